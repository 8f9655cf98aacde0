/*
 * Checks the DbManager calls for users, profiles, rights, login and presence signalling against
 * the service of the shared StandIn fixture. Users are created through CreateUtilisateur with a
 * Guid login and the password pwd. Stored values are read back through a context from
 * GetDbContext. Profiles and rights come as reference objects from ReferenceManager, and the
 * rights test changes the restricted profile in the shared data before restoring it.
 * Authentification with a host and process number is what makes SignalerUtilisateur report true
 * for that pair until Deconnexion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;
using Xunit;

namespace SceneNG.Tests
{
    [Collection("StandIn")]
    public class UserTests
    {
        private readonly DbManager _db;

        public UserTests(StandIn standIn)
        {
            _db = standIn.Db;
        }

        /// <summary>
        /// The profile enum is turned into its Profil reference object through
        /// ReferenceManager.GetValeur. The Guid login keeps users apart across tests sharing the
        /// service.
        /// </summary>
        private Utilisateur NewUser(EnumProfil profil, string password = "pwd")
        {
            Utilisateur user = Utilisateur.CreateUtilisateur(0, Guid.NewGuid().ToString(), "Nom", "Prénom", password, "a@b.c", "", "", DateTime.Now, false, 0);
            user.profil = (Profil)_db.ReferenceManager.GetValeur<Profil>((sbyte)profil);
            Utilisateur created;
            string errorMessage;
            Assert.True(_db.CreateUtilisateur(null, user, out created, out errorMessage), errorMessage);
            return created;
        }

        /// <summary>
        /// Reads the row through a context from GetDbContext rather than from an object a DbManager
        /// call returned.
        /// </summary>
        private Utilisateur Stored(int idUtilisateur)
        {
            return _db.GetDbContext().Utilisateurs.Where(u => u.idUtilisateur == idUtilisateur).Single();
        }

        [Fact]
        public void CreateUtilisateurStoresAnActiveUserWithItsProfile()
        {
            Utilisateur user = NewUser(EnumProfil.RESTREINT);
            Utilisateur stored = Stored(user.idUtilisateur);
            // The id is expected to be above 1, and the RESTREINT profile is expected to be stored
            // as 72.
            Assert.True(user.idUtilisateur > 1);
            Assert.True(stored.actif);
            Assert.Equal((sbyte)72, stored.profils_idProfil);

            Utilisateur created;
            string errorMessage;
            // A null user makes creation return false.
            Assert.False(_db.CreateUtilisateur(null, null, out created, out errorMessage));
        }

        [Fact]
        public void UpdateUtilisateurChangesTheFieldsAndTellsAReactivation()
        {
            Utilisateur user = NewUser(EnumProfil.RESTREINT);
            bool reactivated;
            string errorMessage;
            // Has an empty login and a blank password. After the update the stored password is
            // still pwd, while nom, email, actif and the profile follow changes.
            Utilisateur changes = Utilisateur.CreateUtilisateur(0, "", "Autre", "Nom", " ", "x@y.z", "1", "2", DateTime.Now, false, 71);
            Assert.True(_db.UpdateUtilisateur(null, changes, user.idUtilisateur, out reactivated, out errorMessage), errorMessage);
            // The user was active and changes sets actif false, so this is no reactivation.
            Assert.False(reactivated);
            Utilisateur stored = Stored(user.idUtilisateur);
            Assert.Equal(new object[] { "Autre", "x@y.z", false, (sbyte)71, "pwd" }, new object[] { stored.nom, stored.email, stored.actif, stored.profils_idProfil, stored.password });

            // Going from inactive back to active is reported as a reactivation, and a non-blank
            // password replaces the stored one.
            changes.actif = true;
            changes.password = "new";
            Assert.True(_db.UpdateUtilisateur(null, changes, user.idUtilisateur, out reactivated, out errorMessage), errorMessage);
            Assert.True(reactivated);
            Assert.Equal("new", Stored(user.idUtilisateur).password);

            // An unknown id fails with a non-empty message.
            Assert.False(_db.UpdateUtilisateur(null, changes, -1, out reactivated, out errorMessage));
            Assert.NotEqual("", errorMessage);
        }

        [Fact]
        public void DesactiverUtilisateurMakesTheUserInactiveAndOnlyActiveAdminsCount()
        {
            int before, after;
            string errorMessage;
            // The count is taken before and after instead of being fixed, since other tests in the
            // collection also add administrators.
            Assert.True(_db.GetCountActiveAdmin(null, out before, out errorMessage), errorMessage);
            Utilisateur admin = NewUser(EnumProfil.ADMINISTRATEUR);
            // A restricted user is added beside the admin and must not change the count.
            NewUser(EnumProfil.RESTREINT);
            _db.GetCountActiveAdmin(null, out after, out errorMessage);
            Assert.Equal(before + 1, after);

            Utilisateur updated;
            Assert.True(_db.DesactiverUtilisateur(null, admin.idUtilisateur, out updated, out errorMessage), errorMessage);
            Assert.False(Stored(admin.idUtilisateur).actif);
            _db.GetCountActiveAdmin(null, out after, out errorMessage);
            // Deactivating the admin takes the count back to its first value, so only active
            // administrators count.
            Assert.Equal(before, after);
        }

        [Fact]
        public void GetUtilisateurEtDroitsGivesTheRightsOfTheProfile()
        {
            Utilisateur user;
            List<EnumDroit> droits;
            string errorMessage;
            // The admin login gives its user and four rights. They are sorted before comparing, so
            // their order in the result does not matter.
            Assert.True(_db.GetUtilisateurEtDroits(null, "admin", false, out user, out droits, out errorMessage), errorMessage);
            Assert.Equal("admin", user.login);
            Assert.Equal(new List<EnumDroit> { EnumDroit.CONSULTATION, EnumDroit.DECHARGEMENT, EnumDroit.GESTION_ENREGISTREURS, EnumDroit.GESTION_UTILISATEURS },
                         droits.OrderBy(d => d).ToList());

            // An unknown login still returns true, with a null user and an empty list of rights.
            Assert.True(_db.GetUtilisateurEtDroits(null, "nobody", false, out user, out droits, out errorMessage), errorMessage);
            Assert.Null(user);
            Assert.Empty(droits);

            // With the flag true, the login guest, which no test creates, still comes back with
            // profile 72 and only CONSULTATION.
            Assert.True(_db.GetUtilisateurEtDroits(null, "guest", true, out user, out droits, out errorMessage), errorMessage);
            Assert.Equal((sbyte)72, user.profils_idProfil);
            Assert.Equal(new List<EnumDroit> { EnumDroit.CONSULTATION }, droits);
        }

        [Fact]
        public void UpdateRelProfilDroitGrantsOnceAndRevokes()
        {
            Profil restreint = (Profil)_db.ReferenceManager.GetValeur<Profil>((sbyte)EnumProfil.RESTREINT);
            Droit dechargement = (Droit)_db.ReferenceManager.GetValeur<Droit>((sbyte)EnumDroit.DECHARGEMENT);
            Utilisateur user = NewUser(EnumProfil.RESTREINT);
            Func<List<EnumDroit>> rights = () =>
            {
                Utilisateur found;
                List<EnumDroit> droits;
                string message;
                _db.GetUtilisateurEtDroits(null, user.login, false, out found, out droits, out message);
                return droits;
            };
            string errorMessage;
            Assert.True(_db.UpdateRelProfilDroit(null, restreint, dechargement, true, out errorMessage), errorMessage);
            Assert.True(_db.UpdateRelProfilDroit(null, restreint, dechargement, true, out errorMessage), errorMessage);
            // Granting twice must leave a single link between profile 72 and right 42.
            Assert.Equal(1, _db.GetDbContext().RelProfilsDroits.Where(r => r.profils_idProfil == 72 && r.tblrefdroit_idTblRefDroit == 42).Count());
            Assert.Contains(EnumDroit.DECHARGEMENT, rights());

            // Revoking brings the restricted profile back to CONSULTATION alone, the same rights
            // the guest case above expects.
            Assert.True(_db.UpdateRelProfilDroit(null, restreint, dechargement, false, out errorMessage), errorMessage);
            Assert.Equal(new List<EnumDroit> { EnumDroit.CONSULTATION }, rights());
        }

        [Fact]
        public void AuthentificationGivesTheResultOfEachCase()
        {
            Utilisateur user = NewUser(EnumProfil.RESTREINT);
            Utilisateur inactive = NewUser(EnumProfil.RESTREINT);
            Utilisateur updated;
            string errorMessage;
            _db.DesactiverUtilisateur(null, inactive.idUtilisateur, out updated, out errorMessage);
            Func<string, string, bool, EnumAuthenticationResult> authenticate = (login, password, testPassword) =>
            {
                EnumAuthenticationResult result;
                string message;
                Assert.True(_db.Authentification(null, login, password, testPassword, "host", 1, out result, out message), message);
                return result;
            };
            Assert.Equal(EnumAuthenticationResult.SUCCESS, authenticate(user.login, "pwd", true));
            Assert.Equal(EnumAuthenticationResult.WRONG_PASSWORD, authenticate(user.login, "bad", true));
            // With testPassword false, a wrong password still succeeds.
            Assert.Equal(EnumAuthenticationResult.SUCCESS, authenticate(user.login, "bad", false));
            Assert.Equal(EnumAuthenticationResult.UNKNOWN_LOGIN, authenticate("nobody", "pwd", true));
            // A deactivated user is reported as inactive even with the right password.
            Assert.Equal(EnumAuthenticationResult.INACTIVE_USER, authenticate(inactive.login, "pwd", true));
            // The login and password travel only over HTTPS.
            Assert.Equal(Uri.UriSchemeHttps, _db.GetDbContext().BaseUri.Scheme);

            EnumAuthenticationResult unreachable;
            // A context bound to port 1, where nothing is expected to answer, makes the call
            // return false with DB_CONNECTION_FAILED.
            SceneNgEntities nowhere = new SceneNgEntities(new Uri("http://localhost:1/SvcWcfBddScene4/SvcWcfBddScene4.svc/"), true);
            Assert.False(_db.Authentification(nowhere, "admin", "admin", true, "host", 1, out unreachable, out errorMessage));
            Assert.Equal(EnumAuthenticationResult.DB_CONNECTION_FAILED, unreachable);
        }

        [Fact]
        public void SignalerUtilisateurIsTrueOnlyForAConnectedHostAndProcessUntilDeconnexion()
        {
            Utilisateur user = NewUser(EnumProfil.RESTREINT);
            EnumAuthenticationResult result;
            bool signalDone;
            string errorMessage;
            _db.Authentification(null, user.login, "pwd", true, "station", 42, out result, out errorMessage);

            // Signalling is true only for the host and process number given at authentication: 42
            // matches, 43 does not.
            Assert.True(_db.SignalerUtilisateur(null, user.login, "station", 42, out signalDone, out errorMessage), errorMessage);
            Assert.True(signalDone);
            _db.SignalerUtilisateur(null, user.login, "station", 43, out signalDone, out errorMessage);
            Assert.False(signalDone);

            // After Deconnexion the same host and process no longer signal.
            Assert.True(_db.Deconnexion(null, user.login, "station", 42, out errorMessage), errorMessage);
            _db.SignalerUtilisateur(null, user.login, "station", 42, out signalDone, out errorMessage);
            Assert.False(signalDone);
        }
    }
}
