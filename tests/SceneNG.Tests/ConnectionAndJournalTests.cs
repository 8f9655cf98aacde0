using System;
using System.Data.Services.Client;
using System.Linq;
using System.Threading;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.Interface;
using SceneNG.SvcWcfBddSceneNg;
using Xunit;

namespace SceneNG.Tests
{
    [Collection("StandIn")]
    public class ConnectionTests
    {
        /// <summary>
        /// Plain property bag for the connection-test flags: the test presets ArretTestConnexion
        /// and reads PremierTestConnexionBddEnEchec back after TestConnection returns.
        /// </summary>
        private class Connecting : IDbConnecting
        {
            public bool TestConnexionBddEnCours { get; set; }
            public bool PremierTestConnexionBddEnEchec { get; set; }
            public bool ArretTestConnexion { get; set; }
        }

        public ConnectionTests(StandIn standIn)
        {
        }

        [Fact]
        public void TestConnectionIsTrueAgainstTheDataService()
        {
            string errorMessage;
            Assert.True(DbManager.TestConnection(out errorMessage), errorMessage);
        }

        [Fact]
        public void TestConnectionFailsWhereNothingListensAndStopsWhenAsked()
        {
            // Points the host at localhost:1, where nothing listens, with a 60-second maximum test
            // duration. Because ArretTestConnexion is already true, the test expects the call to
            // fail, set the first-failure flag, give a non-empty message, and return within 5
            // seconds, long before the 60 configured. The array order must match the expected {
            // false, true, true, true }.
            object result = Isolated.Run(() =>
            {
                Connecting connecting = new Connecting { ArretTestConnexion = true };
                DbManager.DbConnecting = connecting;
                string errorMessage;
                DateTime start = DateTime.Now;
                bool connected = DbManager.TestConnection(out errorMessage);
                bool stoppedBeforeARetry = DateTime.Now - start < TimeSpan.FromSeconds(5);
                AppDomain.CurrentDomain.SetData("result", new[] { connected, connecting.PremierTestConnexionBddEnEchec, errorMessage != "", stoppedBeforeARetry });
            }, "DbServerHostname", "localhost:1", "MaxDurationConnectionTest", "60");
            Assert.Equal(new[] { false, true, true, true }, result);
        }

        [Fact]
        public void TestConnectionWithoutTheHostnameThrowsTheTranslatedMessage()
        {
            // Removes DbServerHostname and loads the French translations, so the expected
            // ApplicationException message is in French. If nothing is thrown, "result" is never
            // set and the equality assertion fails on null.
            object result = Isolated.Run(() =>
            {
                SceneNG.Utils.Translator.Load(AppDomain.CurrentDomain.BaseDirectory, "fr");
                string errorMessage;
                try
                {
                    DbManager.TestConnection(out errorMessage);
                }
                catch (ApplicationException ex)
                {
                    AppDomain.CurrentDomain.SetData("result", ex.Message);
                }
            }, "DbServerHostname", null);
            Assert.Equal("Erreur de configuration : le paramètre DbServerHostname est absent.", result);
        }
    }

    [Collection("StandIn")]
    public class ReferenceTests
    {
        private readonly DbManager _db;

        public ReferenceTests(StandIn standIn)
        {
            _db = standIn.Db;
        }

        [Fact]
        public void ReferencesMapTheEnumValuesToTheDatabase()
        {
            // Builds its own DbManager instead of using the fixture's. The expected values pin the
            // enum-to-database mapping: ADMINISTRATEUR maps to database id 71 and RESTREINT to the
            // "Restreint" label. Utilisateur and Journal, which are not reference tables, give
            // null.
            ReferenceManager references = new DbManager().ReferenceManager;
            Assert.Equal((sbyte)71, references.GetIdBdd<Profil>((sbyte)EnumProfil.ADMINISTRATEUR));
            Assert.Equal("Restreint", ((Profil)references.GetValeur<Profil>((sbyte)EnumProfil.RESTREINT)).libelle);
            Assert.Equal("Erreur", references.GetLibelle(typeof(EtatAvancement), (sbyte)15));
            Assert.Null(references.GetIdBdd<Utilisateur>(1));
            Assert.Null(references.GetValeurs(typeof(Journal)));
        }

        [Fact]
        public void LanguagesLoadOrderedByLabel()
        {
            Assert.Equal(new[] { "Deutsch", "English", "Français" }, _db.ReferenceManager.GetValeurs<Langue>().Select(l => l.libelle));
        }
    }

    [Collection("StandIn")]
    public class JournalTests
    {
        private readonly DbManager _db;

        public JournalTests(StandIn standIn)
        {
            _db = standIn.Db;
        }

        /// <summary>
        /// Reads a journal back by key through a new context; Single fails the test if the row is
        /// missing or duplicated.
        /// </summary>
        private Journal Stored(int idJournal)
        {
            return _db.GetDbContext().Journaux.Where(j => j.idJournal == idJournal).Single();
        }

        [Fact]
        public void AddLogWithACategoryStoresItsDatabaseId()
        {
            string errorMessage;
            // The journal is created with id 0 and category -1. AddLog must fill in the key
            // assigned by the service and replace the category with the database id of
            // AVERTISSEMENT, which is expected to be 52.
            Journal journal = Journal.CreateJournal(0, DateTime.Now, "Tests", "With category", "", -1);
            Assert.True(_db.AddLog(null, journal, EnumCategorie.AVERTISSEMENT, out errorMessage), errorMessage);
            Assert.Equal((sbyte)52, Stored(journal.idJournal).categorie);
        }

        [Fact]
        public void AddLogWithoutCategoryStoresTheJournalAsItIs()
        {
            string errorMessage;
            Journal journal = Journal.CreateJournal(0, DateTime.Now, "Tests", "Without category", "", 53);
            Assert.True(_db.AddLog(null, journal, out errorMessage), errorMessage);
            Assert.Equal("Without category", Stored(journal.idJournal).description);
        }

        [Fact]
        public void BeginAddLogStoresTheJournalOnceEndAddLogReturns()
        {
            string errorMessage;
            IAsyncResult asyncResult;
            SceneNgEntities context = _db.GetDbContext();
            Journal journal = Journal.CreateJournal(0, DateTime.Now, "Tests", "Asynchronous", "", 51);
            // The journal is stored only once EndAddLog has completed the request begun here on
            // the same context, so the read-back comes after it.
            Assert.True(_db.BeginAddLog(context, journal, null, null, out asyncResult, out errorMessage), errorMessage);
            _db.EndAddLog(context, asyncResult);
            Assert.Equal("Asynchronous", Stored(journal.idJournal).description);
        }

        [Fact]
        public void UpdateJournalChangesTheComment()
        {
            string errorMessage;
            Journal journal = Journal.CreateJournal(0, DateTime.Now, "Tests", "To comment", "", 51);
            _db.AddLog(null, journal, out errorMessage);
            Assert.True(_db.UpdateJournal(null, "Seen", journal.idJournal, out errorMessage), errorMessage);
            Assert.Equal("Seen", Stored(journal.idJournal).commentaire);
            // -5 is no stored id, so the update must report failure with a non-empty message
            // instead of throwing.
            Assert.False(_db.UpdateJournal(null, "Seen", -5, out errorMessage));
            Assert.NotEqual("", errorMessage);
        }

        [Fact]
        public void BuildOperationResponseListsTheStatusOfEachChange()
        {
            SceneNgEntities context = _db.GetDbContext();
            // Both inserts go out in one SaveChanges. The expected text has one tab-indented line
            // per change, numbered from 1, each with the 201 status that the insert returns.
            context.AddToJournaux(Journal.CreateJournal(0, DateTime.Now, "Tests", "First", "", 51));
            context.AddToJournaux(Journal.CreateJournal(0, DateTime.Now, "Tests", "Second", "", 51));
            DataServiceResponse response = context.SaveChanges();
            Assert.Equal("\tChange 1 code: 201\n\tChange 2 code: 201\n", _db.BuildOperationResponse(response));
        }

        [Fact]
        public void LogManagerWritesQueuedEntriesInOrder()
        {
            LogManager logManager = new LogManager { DbManager = _db };
            string source = Guid.NewGuid().ToString();
            logManager.WriteInLogsCache(DateTime.Now, "One", "", EnumCategorie.INFORMATION, source);
            logManager.WriteInLogsCache(DateTime.Now, "Two", "", EnumCategorie.ERREUR, source);
            logManager.StartThreadAddToLogs();
            // Polls up to 100 times at 100 ms, so the background writer has at most about 10
            // seconds to drain the cache before StopThreads is asked to stop without forcing.
            for (int i = 0; i < 100 && logManager.IsValueInLogsCache(); i++)
                Thread.Sleep(100);
            Assert.True(logManager.StopThreads(false));

            var stored = _db.GetDbContext().Journaux.Where(j => j.source == source).OrderBy(j => j.idJournal).ToList();
            Assert.Equal(new[] { "One", "Two" }, stored.Select(j => j.description));
            // Category ids expected for INFORMATION and ERREUR, in the order the entries were
            // queued.
            Assert.Equal(new sbyte[] { 51, 53 }, stored.Select(j => j.categorie));
        }

        [Fact]
        public void LogManagerRefusesToStopWhileEntriesWaitUnlessForced()
        {
            // This LogManager has no DbManager, so the queued entry is expected to stay in the
            // cache. A stop without forcing must then refuse, a forced stop must succeed, and
            // afterwards StateThreadAddToBdd is expected to throw NullReferenceException.
            LogManager logManager = new LogManager();
            logManager.StartThreadAddToLogs();
            logManager.WriteInLogsCache(DateTime.Now, "Never written", "", EnumCategorie.INFORMATION, "Tests");
            Assert.False(logManager.StopThreads(false));
            Assert.True(logManager.StopThreads(true));
            Assert.Throws<NullReferenceException>(() => logManager.StateThreadAddToBdd());
        }
    }

    [Collection("StandIn")]
    public class ConfigurationTests
    {
        private readonly DbManager _db;

        public ConfigurationTests(StandIn standIn)
        {
            _db = standIn.Db;
        }

        [Fact]
        public void GetConfigurationReadsItDirectlyAndAsynchronously()
        {
            string errorMessage;
            SysConfiguration configuration;
            Assert.True(_db.GetConfiguration(out configuration, out errorMessage), errorMessage);
            Assert.Equal(90, configuration.nbJoursConservationJournaux);

            IAsyncResult asyncResult;
            SceneNgEntities context = _db.GetDbContext();
            Assert.True(_db.BeginGetConfiguration(context, null, null, out asyncResult, out errorMessage), errorMessage);
            Assert.True(_db.EndGetConfiguration(context, asyncResult, out configuration, out errorMessage), errorMessage);
            Assert.Equal(7, configuration.nbJoursAlerteEtatEnregistreur);
        }

        [Fact]
        public void UpdateSysConfigurationChangesOnlyTheFlaggedFields()
        {
            string errorMessage;
            SysConfiguration configuration, updated;
            _db.GetConfiguration(out configuration, out errorMessage);
            // Two fields change but only the videos flag is passed, so the returned configuration
            // must carry the new day count and the old image folder.
            string images = configuration.repertoireImages;
            configuration.nbJoursConservationVideos += 5;
            configuration.repertoireImages = "Elsewhere";
            Assert.True(_db.UpdateSysConfiguration(null, configuration, EnumUpdateConfiguration.NB_JOURS_CONSERVATION_VIDEOS, out updated, out errorMessage), errorMessage);
            Assert.Equal(configuration.nbJoursConservationVideos, updated.nbJoursConservationVideos);
            Assert.Equal(images, updated.repertoireImages);
            configuration.nbJoursConservationVideos -= 5;
            _db.UpdateSysConfiguration(null, configuration, EnumUpdateConfiguration.NB_JOURS_CONSERVATION_VIDEOS, out updated, out errorMessage);
        }

        [Fact]
        public void CleanLogsRemovesOnlyTheJournalsOlderThanTheConfiguredDays()
        {
            string errorMessage;
            // 91 and 89 days lie on either side of the 90-day retention read in the previous test
            // class, so CleanLogs must delete only the first journal.
            Journal old = Journal.CreateJournal(0, DateTime.Now.AddDays(-91), "Tests", "Old", "", 51);
            Journal recent = Journal.CreateJournal(0, DateTime.Now.AddDays(-89), "Tests", "Recent", "", 51);
            _db.AddLog(null, old, out errorMessage);
            _db.AddLog(null, recent, out errorMessage);
            Assert.True(_db.CleanLogs(null, out errorMessage), errorMessage);
            var ids = _db.GetDbContext().Journaux.Where(j => j.source == "Tests").ToList().Select(j => j.idJournal).ToList();
            Assert.DoesNotContain(old.idJournal, ids);
            Assert.Contains(recent.idJournal, ids);
        }
    }
}
