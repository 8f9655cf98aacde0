/*
 * Checks the DbManager calls for recorders, their states and alarms against the service of the
 * shared StandIn fixture. Recorders made through CreateEnregistreur also get an equipment, an
 * optional ConfEnregistreur and a first state. AddRecorderWithoutState instead inserts a bare row,
 * so the state checks start from nothing. States are added directly with chosen dates and exchange
 * types, and CheckEtatsEnregistreurs, CleanEtatsEnregistreurs and GetEtatCourantEnregistreur are
 * judged by what remains in the tables. The sweeping calls touch every recorder in the service, so
 * the assertions look only at rows the test made itself.
 */
using System;
using System.IO;
using System.Linq;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;
using SvcWcfBddScene4;
using Xunit;

namespace SceneNG.Tests
{
    [Collection("StandIn")]
    public class RecorderTests
    {
        private readonly DbManager _db;
        private readonly Service _service;

        public RecorderTests(StandIn standIn)
        {
            _db = standIn.Db;
            _service = standIn.Service;
        }

        /// <summary>
        /// The recorder is built with actif false, yet CreateEnregistreur is expected to store it
        /// active. With testIfExistAndSkip true and a name already in use, the existing recorder
        /// comes back instead of a new one.
        /// </summary>
        private Enregistreur NewRecorder(string ipAddress = "", bool testIfExistAndSkip = false, string nom = null)
        {
            Enregistreur created;
            string errorMessage;
            Enregistreur enregistreur = Enregistreur.CreateEnregistreur(0, nom ?? Guid.NewGuid().ToString(), "SN-1", "Bus", "", false);
            Assert.True(_db.CreateEnregistreur(null, enregistreur, ipAddress, testIfExistAndSkip, out created, out errorMessage), errorMessage);
            return created;
        }

        private EtatEnregistreur AddState(int idEnregistreur, DateTime date, sbyte typeEchange)
        {
            // Only the recorder id, date and exchange type vary; the other arguments are the same
            // for every state.
            EtatEnregistreur etat = EtatEnregistreur.CreateEtatEnregistreur(0, idEnregistreur, date, "", 21, 22, 22, 22, 22, typeEchange);
            _service.Insert(etat);
            return etat;
        }

        /// <summary>
        /// Inserts straight into the service, bypassing CreateEnregistreur, so the recorder has no
        /// equipment, configuration or state.
        /// </summary>
        private int AddRecorderWithoutState()
        {
            Enregistreur enregistreur = Enregistreur.CreateEnregistreur(0, Guid.NewGuid().ToString(), "", "", "", true);
            _service.Insert(enregistreur);
            return enregistreur.idEnregistreur;
        }

        private EtatEnregistreur[] States(int idEnregistreur)
        {
            // Sorted by date, oldest first, so a state added later by a check comes last.
            return _service.Table<EtatEnregistreur>().Where(e => e.enregistreurs_idEnregistreur == idEnregistreur).OrderBy(e => e.date).ToArray();
        }

        [Fact]
        public void CreateEnregistreurMakesTheEquipmentTheConfigurationAndAFirstState()
        {
            Enregistreur enregistreur = NewRecorder("127.0.0.2");
            // The equipment is found by the recorder's Guid name, which only this test uses.
            Equipement equipement = _service.Table<Equipement>().Single(e => e.nom == enregistreur.nom);
            Assert.Equal(equipement.idEquipement, enregistreur.equipements_idEquipement);
            Assert.True(equipement.actif && enregistreur.actif);
            Assert.Equal("127.0.0.2", _service.Table<ConfEnregistreur>().Single(c => c.enregistreurs_idEnregistreur == enregistreur.idEnregistreur).IpWan);
            // Creation adds exactly one state, of exchange type 32.
            Assert.Equal((sbyte)32, States(enregistreur.idEnregistreur).Single().typeEchange);

            Enregistreur withoutIp = NewRecorder();
            // An empty IP address gives no configuration row at all.
            Assert.DoesNotContain(_service.Table<ConfEnregistreur>(), c => c.enregistreurs_idEnregistreur == withoutIp.idEnregistreur);
        }

        [Fact]
        public void CreateEnregistreurReactivatesAnExistingRecorderAndFillsItsEmptyIpWan()
        {
            Enregistreur enregistreur = NewRecorder();
            // A configuration whose IpWan is empty, so the later creation has a blank to fill.
            _service.Insert(ConfEnregistreur.CreateConfEnregistreur(0, 0, 0, false, "", enregistreur.idEnregistreur));
            Enregistreur recorder;
            Equipement equipement;
            string errorMessage;
            _db.DesactiverEnregistreur(null, enregistreur.idEnregistreur, out recorder, out errorMessage);
            _db.DesactiverEquipement(null, enregistreur.equipements_idEquipement.Value, out equipement, out errorMessage);

            // Same name with testIfExistAndSkip true. The existing id must come back, no second
            // recorder of that name is made, the recorder and equipment are active again, and the
            // empty IpWan takes the new address.
            Enregistreur again = NewRecorder("127.0.0.3", true, enregistreur.nom);
            Assert.Equal(enregistreur.idEnregistreur, again.idEnregistreur);
            Assert.Single(_service.Table<Enregistreur>(), e => e.nom == enregistreur.nom);
            Assert.True(_service.Table<Enregistreur>().Single(e => e.nom == enregistreur.nom).actif);
            Assert.True(_service.Table<Equipement>().Single(e => e.nom == enregistreur.nom).actif);
            Assert.Equal("127.0.0.3", _service.Table<ConfEnregistreur>().Single(c => c.enregistreurs_idEnregistreur == enregistreur.idEnregistreur).IpWan);
        }

        [Fact]
        public void DesactiverEquipementAndDesactiverEnregistreurMakeTheRowInactive()
        {
            Enregistreur enregistreur = NewRecorder();
            Enregistreur recorder;
            Equipement equipement;
            string errorMessage;
            Assert.True(_db.DesactiverEnregistreur(null, enregistreur.idEnregistreur, out recorder, out errorMessage), errorMessage);
            Assert.True(_db.DesactiverEquipement(null, enregistreur.equipements_idEquipement.Value, out equipement, out errorMessage), errorMessage);
            Assert.False(_service.Table<Enregistreur>().Single(e => e.idEnregistreur == enregistreur.idEnregistreur).actif);
            Assert.False(_service.Table<Equipement>().Single(e => e.idEquipement == equipement.idEquipement).actif);

            // An unknown id makes each call return false with a non-empty message.
            Assert.False(_db.DesactiverEnregistreur(null, -1, out recorder, out errorMessage));
            Assert.NotEqual("", errorMessage);
            Assert.False(_db.DesactiverEquipement(null, -1, out equipement, out errorMessage));
            Assert.NotEqual("", errorMessage);
        }

        [Fact]
        public void GetEnregistreurFindsTheRecorderById()
        {
            Enregistreur enregistreur = NewRecorder();
            Enregistreur found;
            string errorMessage;
            Assert.True(_db.GetEnregistreur(null, enregistreur.idEnregistreur, out found, out errorMessage), errorMessage);
            Assert.Equal(enregistreur.nom, found.nom);
            Assert.False(_db.GetEnregistreur(null, -1, out found, out errorMessage));
        }

        [Fact]
        public void GetEtatCourantEnregistreurGivesTheLatestStateAndItsExchangeType()
        {
            Enregistreur enregistreur = NewRecorder();
            // Inserted before the older state but dated an hour ahead, so the current state is
            // chosen by date and not by insertion order. Its type 34 is expected back as
            // ECHANGE_VOLUME.
            EtatEnregistreur latest = AddState(enregistreur.idEnregistreur, DateTime.Now.AddHours(1), 34);
            AddState(enregistreur.idEnregistreur, DateTime.Now.AddDays(-1), 33);
            EnumTypeEchange typeEchange;
            EtatEnregistreur etat;
            string errorMessage;
            Assert.True(_db.GetEtatCourantEnregistreur(null, enregistreur.idEnregistreur, out typeEchange, out etat, out errorMessage), errorMessage);
            Assert.Equal(latest.idEtatEnregistreur, etat.idEtatEnregistreur);
            Assert.Equal(EnumTypeEchange.ECHANGE_VOLUME, typeEchange);

            // A recorder with no state makes the call return false.
            Assert.False(_db.GetEtatCourantEnregistreur(null, AddRecorderWithoutState(), out typeEchange, out etat, out errorMessage));
        }

        [Fact]
        public void CheckEtatsEnregistreursAddsAStateWhereNoneOrAnOldOneIs()
        {
            int withoutState = AddRecorderWithoutState();
            int withOldState = AddRecorderWithoutState();
            // A state 8 days old gets a new type-32 state after the check, while one 6 days old
            // does not, so the limit lies between 6 and 8 days. A recorder with no state gets
            // exactly one.
            AddState(withOldState, DateTime.Now.AddDays(-8), 33);
            int withRecentState = AddRecorderWithoutState();
            AddState(withRecentState, DateTime.Now.AddDays(-6), 33);
            string errorMessage;
            Assert.True(_db.CheckEtatsEnregistreurs(null, out errorMessage), errorMessage);

            Assert.Equal((sbyte)32, States(withoutState).Single().typeEchange);
            // The old state stays, and the new one follows it in date order.
            Assert.Equal(new sbyte[] { 33, 32 }, States(withOldState).Select(e => e.typeEchange));
            Assert.Single(States(withRecentState));
        }

        [Fact]
        public void CleanEtatsEnregistreursDeletesOldStatesWithTheirPartsButKeepsTheCurrentOnes()
        {
            // Temporary images root holding cam/old.jpg, the file named by the Image row of the
            // old state.
            string images = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(images, "cam"));
            File.WriteAllText(Path.Combine(images, "cam", "old.jpg"), "");
            // Set in place on the single configuration row, so later tests keep this root.
            _service.Table<SysConfiguration>().Single().repertoireImages = images;

            int recorder = AddRecorderWithoutState();
            EtatEnregistreur old = AddState(recorder, DateTime.Now.AddDays(-31), 33);
            EtatEnregistreur recent = AddState(recorder, DateTime.Now.AddDays(-29), 33);
            // Camera, micro and image rows hang on the old state and must go with it, along with
            // the image file on disk.
            _service.Insert(new EtatCamera { etatsEnregistreurs_idEtatEnregistreur = old.idEtatEnregistreur });
            _service.Insert(new EtatMicro { etatsEnregistreurs_idEtatEnregistreur = old.idEtatEnregistreur });
            _service.Insert(new Image { etatsEnregistreurs_idEtatEnregistreur = old.idEtatEnregistreur, chemin = "cam", fichier = "old.jpg" });
            int other = AddRecorderWithoutState();
            // At 40 days it is older than the 31-day state that is removed, but it is the other
            // recorder's only, and so latest, state, which the clean must keep.
            EtatEnregistreur oldButCurrent = AddState(other, DateTime.Now.AddDays(-40), 33);

            string errorMessage;
            Assert.True(_db.CleanEtatsEnregistreurs(null, out errorMessage), errorMessage);
            Assert.Equal(new[] { recent }, States(recorder));
            Assert.Equal(new[] { oldButCurrent }, States(other));
            Assert.DoesNotContain(_service.Table<EtatCamera>(), e => e.etatsEnregistreurs_idEtatEnregistreur == old.idEtatEnregistreur);
            Assert.DoesNotContain(_service.Table<EtatMicro>(), e => e.etatsEnregistreurs_idEtatEnregistreur == old.idEtatEnregistreur);
            Assert.DoesNotContain(_service.Table<Image>(), e => e.etatsEnregistreurs_idEtatEnregistreur == old.idEtatEnregistreur);
            Assert.False(File.Exists(Path.Combine(images, "cam", "old.jpg")));
        }

        [Fact]
        public void GetAlarmeGivesTheAlarmWithItsRecorderAndEquipment()
        {
            Enregistreur enregistreur = NewRecorder();
            // The equipment id comes from a recorder made by CreateEnregistreur; Value would throw
            // for a recorder inserted without an equipment.
            Alarme alarme = new Alarme { enregistreurs_idEnregistreur = enregistreur.idEnregistreur, equipements_idEquipement = enregistreur.equipements_idEquipement.Value };
            _service.Insert(alarme);
            Alarme found;
            string errorMessage;
            // The lookup must load the alarm's recorder and its equipment, both checked here by
            // the recorder's name.
            Assert.True(_db.GetAlarme(null, alarme.idAlarme, out found, out errorMessage), errorMessage);
            Assert.Equal(enregistreur.nom, found.enregistreur.nom);
            Assert.Equal(enregistreur.nom, found.equipement.nom);
            Assert.False(_db.GetAlarme(null, -1, out found, out errorMessage));
        }
    }
}
