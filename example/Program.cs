/*
 * Tests the data service connection, printing the error and returning 1 on failure, then prints
 * two reference-table counts, queues one journal entry through LogManager, waits for it to leave
 * the cache and prints the journal row with the highest idJournal, returning 0.
 */
using System;
using System.Linq;
using System.Threading;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;
using SceneNG.Utils;

namespace SceneNG.Example
{
    /// <summary>
    /// Connects to the data service, loads the reference tables and writes a journal entry through LogManager.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            Translator.Load(AppDomain.CurrentDomain.BaseDirectory, "fr");

            string errorMessage;
            if (DbManager.TestConnection(out errorMessage) == false)
            {
                Console.WriteLine("No connection to the data service: " + errorMessage);
                return 1;
            }
            Console.WriteLine("Connected to the data service.");

            DbManager dbManager = new DbManager();
            Console.WriteLine("Reference tables loaded: {0} languages, {1} profiles.",
                              dbManager.ReferenceManager.GetValeurs<Langue>().Count(), dbManager.ReferenceManager.GetValeurs<Profil>().Count());

            LogManager logManager = new LogManager();
            logManager.DbManager = dbManager;
            logManager.StartThreadAddToLogs();
            logManager.WriteInLogsCache(DateTime.Now, "Example started", "", EnumCategorie.INFORMATION, "SceneNG.Example");
            // There is no timeout: polling every 100 ms goes on while the cache holds anything, so
            // StopThreads and the read below run only once it is empty.
            while (logManager.IsValueInLogsCache())
            {
                Thread.Sleep(100);
            }
            logManager.StopThreads();

            // The highest idJournal is taken as the newest row, and the category code is printed
            // as its Categorie label from ReferenceManager.
            Journal journal = dbManager.GetDbContext().Journaux.OrderByDescending(j => j.idJournal).First();
            Console.WriteLine("Journal entry {0} written: '{1}' from {2}, category {3}.", journal.idJournal, journal.description, journal.source,
                              dbManager.ReferenceManager.GetLibelle(typeof(Categorie), journal.categorie));
            return 0;
        }
    }
}
