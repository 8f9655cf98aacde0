/*
 * Buffers log entries in an in-memory queue and writes them to the database through DbManager on a
 * background thread. Callers add entries with WriteInLogsCache, and RunAddToLogs peeks the oldest
 * one and passes it to AddToLogs. The entry is removed only once that reports success, so entries
 * reach the database in order, and a failing one holds back those behind it. Every queue access
 * locks the queue's SyncRoot because callers and the worker share it. StartThreadAddToLogs must
 * run before StateThreadAddToBdd, and StopThreads ends the worker.
 */
namespace SceneNG.Business
{
    using SceneNG.Data;
    using SceneNG.SvcWcfBddSceneNg;
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Client;
    using System.Threading;

    public class LogManager
    {
        /// <summary>
        /// Pending entries, oldest first, shared by callers and the worker thread and always
        /// accessed under its SyncRoot.
        /// </summary>
        private Queue<LogInfos> _queueLogs = new Queue<LogInfos>();

        private Thread _threadAddToLogs;
        private static bool _stopThreadEnCours = false;

        private DbManager _dbManager;
        public static bool StopThreadEnCours { get { return LogManager._stopThreadEnCours; } set { LogManager._stopThreadEnCours = value; } }
        public DbManager DbManager
        {
            get { return _dbManager; }
            set { _dbManager = value; }
        }

        #region methode static

        /// <summary>
        /// Each call creates and starts a new worker, and the background flag keeps it from holding
        /// the process open.
        /// </summary>
        public void StartThreadAddToLogs()
        {
            _threadAddToLogs = new Thread(RunAddToLogs);
            _threadAddToLogs.IsBackground = true;
            _threadAddToLogs.Priority = ThreadPriority.BelowNormal;
            _threadAddToLogs.Name = "Thread d'ajout de logs en base de données de Scene 4";
            _threadAddToLogs.Start();
        }

        /// <summary>
        /// Throws NullReferenceException before StartThreadAddToLogs has run or after StopThreads
        /// has cleared the field.
        /// </summary>
        public ThreadState StateThreadAddToBdd()
        {
            return _threadAddToLogs.ThreadState;
        }

        #endregion

        #region gestion thread
        /// <summary>
        /// Sleeps 100 ms between checks while the queue is empty, then drains it; the loop has no
        /// exit of its own, so it ends only when the thread is aborted.
        /// </summary>
        private void RunAddToLogs(object arg)
        {
            string messageErreur = "";

            while (true)
            {
                try
                {
                    if (IsValueInLogsCache() == false)
                        Thread.Sleep(100);
                    else
                    {
                        while (IsValueInLogsCache())
                        {
                            // The entry stays queued when the write fails and is retried after a 1
                            // s pause, which preserves order.
                            if (AddToLogs(ReadInLogsCache(), out messageErreur))
                                EraseInLogsCache();
                            else
                                Thread.Sleep(1000);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Pauses after any exception so a repeating failure does not spin the loop.
                    Thread.Sleep(1000);
                    Console.WriteLine(ex.Message);
                }
            }
        }
        #endregion

        #region Fonctions AddToLogs

        public bool IsValueInLogsCache()
        {
            bool b = false;
            lock (((System.Collections.ICollection)_queueLogs).SyncRoot)
            {
                b = (_queueLogs.Count > 0);
            }
            return b;
        }

        public int GetLogsCacheCount()
        {
            int nb = -1;
            lock (((System.Collections.ICollection)_queueLogs).SyncRoot)
            {
                nb = _queueLogs.Count;
            }
            return nb;
        }

        public LogInfos ReadInLogsCache()
        {
            LogInfos l;
            lock (((System.Collections.ICollection)_queueLogs).SyncRoot)
            {
                l = _queueLogs.Peek();
            }
            return l;
        }

        public void EraseInLogsCache()
        {
            lock (((System.Collections.ICollection)_queueLogs).SyncRoot)
            {
                _queueLogs.Dequeue();
            }
        }

        public void WriteInLogsCache(DateTime date, string description, string commentaire, EnumCategorie categorie, string source)
        {
            Journal l = Journal.CreateJournal(0, date, source, description, commentaire, -1);
            LogInfos lInfos = new LogInfos(l, categorie);
            lock (((System.Collections.ICollection)_queueLogs).SyncRoot)
            {
                _queueLogs.Enqueue(lInfos);
            }
        }

        public bool AddToLogs(LogInfos log, out string errorMessage)
        {
            errorMessage = "";
            bool b = false;
            // Returns false with an empty message when either the entry or DbManager is null, and
            // turns any exception into false plus its message.
            if (log != null && DbManager != null)
            {
                try
                {
                    SceneNgEntities dbContext = DbManager.GetDbContext();
                    b = DbManager.AddLog(dbContext, log.Log, log.Categorie, out errorMessage);
                }
                catch (Exception ex)
                {
                    b = false;
                    errorMessage = ex.Message;
                }
            }
            return b;
        }

        public bool StopThreads()
        {
            return StopThreads(false);
        }

        public bool StopThreads(bool forceAbort)
        {
            bool reussite = true;

            StopThreadEnCours = true;
            // Unless forced, a non-empty queue makes the call return false and leaves the worker
            // running.
            if (forceAbort == false && IsValueInLogsCache() == true)
                reussite = false;

            if (reussite == true && _threadAddToLogs != null)
            {
                // Clearing the field lets a later StartThreadAddToLogs create a fresh worker.
                _threadAddToLogs.Abort();
                _threadAddToLogs = null;
            }
            StopThreadEnCours = false;

            return reussite;
        }
        #endregion

        /// <summary>
        /// Pairs a journal entry with its category while it waits in the queue.
        /// </summary>
        public class LogInfos
        {
            public Journal Log;
            public EnumCategorie Categorie;

            public LogInfos(Journal log, EnumCategorie categorie)
            {
                Log = log;
                Categorie = categorie;
            }
        }
    }
}
