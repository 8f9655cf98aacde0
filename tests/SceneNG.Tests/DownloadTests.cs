/*
 * Checks the DbManager calls for download sequences, download requests and recordings against the
 * service that the shared StandIn fixture starts. Each test builds its rows through Service.Insert
 * or a DbManager creation call, then calls one DbManager method with a null context. It then reads
 * the result back through Service.Table, or through the objects it inserted, to see what changed.
 * Rows get Guid names and their own ids, so tests sharing the one service stay apart, except where
 * a method sweeps every row, as CleanEnregistrements does. Every sequence and request time comes
 * from the fixed start _debut, which keeps generated file names predictable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;
using SvcWcfBddScene4;
using Xunit;

namespace SceneNG.Tests
{
    /// <summary>
    /// Joins the xUnit collection that receives the single StandIn instance through the
    /// constructor. Tests in one collection do not run in parallel, which the before-and-after
    /// reads here depend on.
    /// </summary>
    [Collection("StandIn")]
    public class DownloadTests
    {
        private readonly DbManager _db;
        private readonly Service _service;
        /// <summary>
        /// Fixed start of every sequence and request. CreateEnregistrement builds the file name
        /// from it, so the expected name in that test can be written out literally.
        /// </summary>
        private readonly DateTime _debut = new DateTime(2026, 3, 4, 5, 6, 7);

        public DownloadTests(StandIn standIn)
        {
            _db = standIn.Db;
            _service = standIn.Service;
        }

        /// <summary>
        /// Inserts an equipment with a Guid name and a recorder of the same name linked to it.
        /// equipements_idEquipement is set before the insert because the recording test expects
        /// that equipment id on the new recording.
        /// </summary>
        private Enregistreur NewRecorder()
        {
            Equipement equipement = Equipement.CreateEquipement(0, Guid.NewGuid().ToString(), true);
            _service.Insert(equipement);
            Enregistreur enregistreur = Enregistreur.CreateEnregistreur(0, equipement.nom, "", "", "", true);
            enregistreur.equipements_idEquipement = equipement.idEquipement;
            _service.Insert(enregistreur);
            return enregistreur;
        }

        /// <summary>
        /// Goes through DbManager.CreateDechargementSequence rather than a direct insert, passing 0
        /// as the recorder id and the recorder as navigation property. The stored row is expected
        /// to take its recorder id from that property. The returned copy carries the assigned id.
        /// </summary>
        private DechargementSequence NewSequence(Enregistreur enregistreur)
        {
            DechargementSequence sequence = DechargementSequence.CreateDechargementSequence(0, _debut, _debut.AddMinutes(10), false, 0, "1", "2", 0);
            sequence.enregistreur = enregistreur;
            DechargementSequence created;
            string errorMessage;
            Assert.True(_db.CreateDechargementSequence(null, sequence, out created, out errorMessage), errorMessage);
            return created;
        }

        private DechargementDemande NewDemande(Enregistreur enregistreur, DechargementSequence sequence, EnumEtatAvancement etat, int? idEnregistrement = null)
        {
            // The state enum is turned into its database id through ReferenceManager.GetIdBdd, and
            // Value throws if the reference table has no such entry. A null sequence leaves the
            // request on its own, which the download-list and clean tests use.
            DechargementDemande demande = new DechargementDemande
            {
                debut = _debut, fin = _debut.AddMinutes(10), rangCameras = "1", rangMicros = "", lienFtp = "ftp://recorder/videos/v.mp4",
                etat = _db.ReferenceManager.GetIdBdd<EtatAvancement>((sbyte)etat).Value, enregistreurs_idEnregistreur = enregistreur.idEnregistreur,
                dechargementSequences_idDechargementSequence = sequence == null ? (int?)null : sequence.idDechargementSequence,
                enregistrements_idEnregistrement = idEnregistrement,
            };
            _service.Insert(demande);
            return demande;
        }

        private Enregistrement NewEnregistrement(Enregistreur enregistreur, DateTime debut, string fichier)
        {
            Enregistrement enregistrement = Enregistrement.CreateEnregistrement(0, debut, debut.AddMinutes(1), false, "videos", fichier, 0, 0, 0, false, true, 12, enregistreur.idEnregistreur);
            _service.Insert(enregistrement);
            return enregistrement;
        }

        /// <summary>
        /// Reads straight from the service table and returns null once the row is gone, so
        /// deletions can be checked.
        /// </summary>
        private DechargementSequence StoredSequence(int id)
        {
            return _service.Table<DechargementSequence>().SingleOrDefault(s => s.idDechargementSequence == id);
        }

        [Fact]
        public void ASequenceIsCreatedInPreparationUpdatedAndDeletedWithItsRequests()
        {
            Enregistreur enregistreur = NewRecorder();
            DechargementSequence sequence = NewSequence(enregistreur);
            // 11 is the state the test expects on a sequence just created.
            Assert.Equal((sbyte)11, StoredSequence(sequence.idDechargementSequence).etat);
            Assert.Equal(enregistreur.idEnregistreur, StoredSequence(sequence.idDechargementSequence).enregistreurs_idEnregistreur);

            string errorMessage;
            DechargementSequence changes = DechargementSequence.CreateDechargementSequence(0, _debut, _debut.AddHours(1), true, enregistreur.idEnregistreur, "3", "4", 0);
            // The update takes the target from the id argument and the values from changes. fin,
            // alarme and both ranks are expected to follow changes, while the stored state stays
            // 11.
            Assert.True(_db.UpdateDechargementSequence(null, changes, sequence.idDechargementSequence, out errorMessage), errorMessage);
            DechargementSequence stored = StoredSequence(sequence.idDechargementSequence);
            Assert.Equal(new object[] { _debut.AddHours(1), true, "3", "4", (sbyte)11 }, new object[] { stored.fin, stored.alarme, stored.rangCameras, stored.rangMicros, stored.etat });

            // The request is attached after the update so that the delete has a linked row, and
            // deleting the sequence must remove that request too.
            DechargementDemande demande = NewDemande(enregistreur, sequence, EnumEtatAvancement.EN_ATTENTE);
            Assert.True(_db.DeleteDechargementSequence(null, sequence, out errorMessage), errorMessage);
            Assert.Null(StoredSequence(sequence.idDechargementSequence));
            Assert.DoesNotContain(demande, _service.Table<DechargementDemande>());
        }

        [Fact]
        public void GetDechargementDemandeGivesTheRequestWithWhatItIsLinkedTo()
        {
            Enregistreur enregistreur = NewRecorder();
            DechargementSequence sequence = NewSequence(enregistreur);
            Enregistrement enregistrement = NewEnregistrement(enregistreur, _debut, "a.mp4");
            DechargementDemande demande = NewDemande(enregistreur, sequence, EnumEtatAvancement.EN_COURS, enregistrement.idEnregistrement);
            DechargementDemande found;
            string errorMessage;
            // The lookup must fill every navigation property checked below: the sequence, the
            // sequence's recorder, the recording and the request's own recorder.
            Assert.True(_db.GetDechargementDemande(null, demande.idDechargementDemande, out found, out errorMessage), errorMessage);
            Assert.Equal(sequence.idDechargementSequence, found.dechargementSequence.idDechargementSequence);
            Assert.Equal(enregistreur.nom, found.dechargementSequence.enregistreur.nom);
            Assert.Equal("a.mp4", found.enregistrement.fichier);
            Assert.Equal(enregistreur.nom, found.enregistreur.nom);
        }

        [Fact]
        public void GetDechargementDemandesToDownloadGivesTheRecordersRequestsStillToDo()
        {
            Enregistreur enregistreur = NewRecorder();
            // ERREUR, EN_COURS and EN_ATTENTE are the states that must come back. The list is in
            // creation order, while the returned ids are sorted ascending before comparing, so the
            // test expects ids to be handed out in increasing order.
            List<int> expected = new[] { EnumEtatAvancement.ERREUR, EnumEtatAvancement.EN_COURS, EnumEtatAvancement.EN_ATTENTE }
                .Select(etat => NewDemande(enregistreur, null, etat).idDechargementDemande).ToList();
            // A finished request, one in preparation and a waiting request of another recorder
            // must all be left out.
            NewDemande(enregistreur, null, EnumEtatAvancement.TERMINE);
            NewDemande(enregistreur, null, EnumEtatAvancement.PREPARATION);
            NewDemande(NewRecorder(), null, EnumEtatAvancement.EN_ATTENTE);
            List<DechargementDemande> demandes;
            string errorMessage;
            Assert.True(_db.GetDechargementDemandesToDownload(null, enregistreur.idEnregistreur, out demandes, out errorMessage), errorMessage);
            Assert.Equal(expected, demandes.Select(d => d.idDechargementDemande).OrderBy(id => id));
        }

        [Fact]
        public void UpdateEtatDechargementDemandeStoresTheStatesDatabaseId()
        {
            DechargementDemande demande = NewDemande(NewRecorder(), null, EnumEtatAvancement.EN_ATTENTE);
            string errorMessage;
            // The enum value goes in, and the state's database id is expected on the row: TERMINE
            // as 14. The assertion reads the demande object the test inserted, so the change is
            // expected on that same object.
            Assert.True(_db.UpdateEtatDechargementDemande(null, demande.idDechargementDemande, EnumEtatAvancement.TERMINE, out errorMessage), errorMessage);
            Assert.Equal((sbyte)14, demande.etat);
        }

        [Fact]
        public void CreateEnregistrementWaitsLinkedToTheRequestAndTheEquipmentUnderItsFormattedPath()
        {
            Enregistreur enregistreur = NewRecorder();
            DechargementDemande demande = NewDemande(enregistreur, null, EnumEtatAvancement.EN_COURS);
            Enregistrement created;
            string errorMessage;
            // The request has no recording before the call. Afterwards its
            // enregistrements_idEnregistrement must point to the new recording.
            Assert.True(_db.CreateEnregistrement(null, enregistreur.idEnregistreur, demande, out created, out errorMessage), errorMessage);
            Enregistrement stored = _service.Table<Enregistrement>().Single(e => e.idEnregistrement == created.idEnregistrement);
            Assert.Equal((sbyte)12, stored.etat);
            Assert.Equal(enregistreur.equipements_idEquipement, stored.equipements_idEquipement);
            Assert.Equal(created.idEnregistrement, demande.enregistrements_idEnregistrement);
            // The request has rangCameras "1" and an empty rangMicros, so the recording is
            // expected to have camera set, micro clear and the recorder's name as its folder.
            Assert.Equal(new object[] { true, false }, new object[] { stored.camera, stored.micro });
            Assert.Equal(enregistreur.nom, stored.chemin);
            // Name built from request start, request end, recorder id and recording id. Start
            // 2026-03-04 05:06:07 and an end ten minutes later give
            // 2026-03-04_05h06m07s_2026-03-04_05h16m07s, and recorder 7 with recording 9 would end
            // in _(Id7_9).mp4.
            Assert.Equal(string.Format("2026-03-04_05h06m07s_2026-03-04_05h16m07s_(Id{0}_{1}).mp4", enregistreur.idEnregistreur, created.idEnregistrement), stored.fichier);
        }

        [Fact]
        public void UpdateEtatEnregistrementChangesOnlyWhatIsGivenDirectlyOrThroughTheService()
        {
            Enregistrement enregistrement = NewEnregistrement(NewRecorder(), _debut, "b.mp4");
            string errorMessage;
            // A null argument leaves its field as it was. Here taille goes to 1000 and
            // taillePourcentage to 10, while tailleActuelle stays 0 and etat stays 12.
            Assert.True(_db.UpdateEtatEnregistrement(null, enregistrement.idEnregistrement, 1000, null, 10m, null, out errorMessage), errorMessage);
            Assert.Equal(new object[] { 1000L, 0L, 10m, (sbyte)12 }, new object[] { enregistrement.taille, enregistrement.tailleActuelle, enregistrement.taillePourcentage, enregistrement.etat });

            // End is given the same context as Begin, together with the IAsyncResult that Begin
            // returned. The values are checked only after End.
            SceneNgEntities context = _db.GetDbContext();
            IAsyncResult asyncResult;
            // This time taille is null and stays 1000, while tailleActuelle becomes 500, the
            // percentage 50.5, and EN_COURS is stored as 13.
            Assert.True(_db.BeginUpdateEtatEnregistrement(context, enregistrement.idEnregistrement, null, 500, 50.5m, EnumEtatAvancement.EN_COURS, null, null, out asyncResult, out errorMessage), errorMessage);
            _db.EndUpdateEtatEnregistrement(context, asyncResult);
            Assert.Equal(new object[] { 1000L, 500L, 50.5m, (sbyte)13 }, new object[] { enregistrement.taille, enregistrement.tailleActuelle, enregistrement.taillePourcentage, enregistrement.etat });
        }

        [Fact]
        public void UpdateEtatDechargementSequenceTakesTheStateOfTheRequests()
        {
            Enregistreur enregistreur = NewRecorder();
            DechargementSequence sequence = NewSequence(enregistreur);
            DechargementDemande first = NewDemande(enregistreur, sequence, EnumEtatAvancement.TERMINE);
            NewDemande(enregistreur, sequence, EnumEtatAvancement.EN_ATTENTE);
            string errorMessage;
            // One finished request and one waiting request give the sequence 13, the id stored for
            // EN_COURS in the test above.
            Assert.True(_db.UpdateEtatDechargementSequence(null, sequence.idDechargementSequence, out errorMessage), errorMessage);
            Assert.Equal((sbyte)13, StoredSequence(sequence.idDechargementSequence).etat);

            // Set only on the inserted object, with no new insert, so the service is expected to
            // see the change through that same object. A request at 15 beside a waiting one then
            // makes the sequence 15.
            first.etat = 15;
            _db.UpdateEtatDechargementSequence(null, sequence.idDechargementSequence, out errorMessage);
            Assert.Equal((sbyte)15, StoredSequence(sequence.idDechargementSequence).etat);
            // An id with no sequence makes the call return false.
            Assert.False(_db.UpdateEtatDechargementSequence(null, -1, out errorMessage));
        }

        [Fact]
        public void CleanEnregistrementsDeletesOldRecordingsWithTheirFilesSequencesAndRequests()
        {
            // Temporary recordings root with a videos folder. Only old.mp4 exists on disk, so the
            // clean has to get past the missing files of the other recordings.
            string videos = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(videos, "videos"));
            File.WriteAllText(Path.Combine(videos, "videos", "old.mp4"), "");
            // Changed in place on the single configuration row, which CleanEnregistrements is
            // expected to use as the root. The row keeps this value for later tests.
            _service.Table<SysConfiguration>().Single().repertoireEnregistrements = videos;

            Enregistreur enregistreur = NewRecorder();
            DechargementSequence sequence = NewSequence(enregistreur);
            // Recordings aged 31 and 32 days must be removed and the one aged 29 days kept, so the
            // cut-off lies between 29 and 31 days before now.
            Enregistrement old = NewEnregistrement(enregistreur, DateTime.Now.AddDays(-31), "old.mp4");
            Enregistrement lone = NewEnregistrement(enregistreur, DateTime.Now.AddDays(-32), "lone.mp4");
            Enregistrement recent = NewEnregistrement(enregistreur, DateTime.Now.AddDays(-29), "recent.mp4");
            DechargementDemande inSequence = NewDemande(enregistreur, sequence, EnumEtatAvancement.TERMINE, old.idEnregistrement);
            // This request has no recording, yet it is still expected to go, along with the
            // sequence it shares with the old recording's request.
            DechargementDemande otherOfSequence = NewDemande(enregistreur, sequence, EnumEtatAvancement.TERMINE);
            DechargementDemande loneDemande = NewDemande(enregistreur, null, EnumEtatAvancement.TERMINE, lone.idEnregistrement);
            DechargementDemande recentDemande = NewDemande(enregistreur, null, EnumEtatAvancement.TERMINE, recent.idEnregistrement);

            string errorMessage;
            Assert.True(_db.CleanEnregistrements(null, out errorMessage), errorMessage);
            // Only this recorder's rows are compared, since the clean runs over every recording in
            // the shared service.
            Assert.Equal(new[] { recent }, _service.Table<Enregistrement>().Where(e => e.enregistreurs_idEnregistreur == enregistreur.idEnregistreur));
            Assert.Equal(new[] { recentDemande }, _service.Table<DechargementDemande>().Where(d => d.enregistreurs_idEnregistreur == enregistreur.idEnregistreur));
            Assert.Null(StoredSequence(sequence.idDechargementSequence));
            // The old recording's file, root/videos/old.mp4, must be gone from disk.
            Assert.False(File.Exists(Path.Combine(videos, "videos", "old.mp4")));
        }
    }
}
