/*
 * Reads and writes users, recorders, equipment, unloading sequences and demands, recordings, logs,
 * rights and configuration through a remote data-service context (SceneNgEntities). Most methods
 * return success as a bool and put the error text in an out string. Most instance methods take an
 * optional context: passing null makes them open a fresh one through GetDbContext, built from the
 * configured host and timeout, so callers can either share one context across calls or let each
 * call stand alone. Methods that filter or write reference values first turn enum members into
 * database ids through the ReferenceManager built in the constructor. Begin methods store their
 * context in a weak table keyed by the IAsyncResult, so the matching End method can complete the
 * call when no context is passed. The static TestConnection polls the service with retries and
 * reports progress through the shared IDbConnecting object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Data.Services.Client;
using System.Xml.Linq;
using System.Configuration;

using SceneNG.Interface;
using SceneNG.Utils;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;

namespace SceneNG.Business
{
    public class DbManager
    {
        //-------------------------------------------------------------------------------------------
        #region Static methods

        //-------------------------------------------------------------------------------------------
        public static IDbConnecting DbConnecting
        {
            // Shared by all instances and threads. TestConnection writes its first-failure flag to
            // this object and polls its stop flag, so assigning it before a test lets an observer
            // show a warning and stop the retries. Left null, both features are simply skipped.
            get
            {
                return _iDbConnecting;
            }
            set
            {
                _iDbConnecting = value;
            }
        }

        //-------------------------------------------------------------------------------------------
        public static bool TestConnection(out string errorMessage)
        {
            // Returns true as soon as one probe succeeds inside the allowed window. On false,
            // errorMessage holds the text and stack of the last exception, or stays empty when
            // every probe answered false without throwing. A missing host name is not reported as
            // false: it is thrown as an ApplicationException.
            errorMessage = "";

            // Reinit.
            if (DbConnecting != null)
            {
                // Cleared before the first probe, so a flag left true by an earlier test does not
                // raise a warning for this one.
                DbConnecting.PremierTestConnexionBddEnEchec = false;
            }

            // Default window in seconds. It applies when the MaxDurationConnectionTest key is
            // absent or its value cannot be converted; for example "abc" raises a FormatException
            // and the catch restores 20.
            int iTimeout = 20;
            try
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("MaxDurationConnectionTest"))
                {
                    iTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["MaxDurationConnectionTest"]);
                }
            }
            catch
            {
                // Default.
                iTimeout = 20;
            }
            // Window in milliseconds: the default 20 s gives 20000.
            int iMaxDurationInMilliSecond = 1000 * iTimeout;

            string serviceUri = "";
            try
            {
                // The bare Exception thrown when the key is missing is caught just below and
                // replaced by the translated configuration error. A missing key and a failing
                // format therefore surface as the same ApplicationException, raised before any
                // probe runs.
                if (ConfigurationManager.AppSettings.AllKeys.Contains("DbServerHostname"))
                {
                    // The host name fills the {0} slot of the static address template.
                    serviceUri = String.Format(UriSvcWcfBdd, ConfigurationManager.AppSettings["DbServerHostname"]);
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                throw new ApplicationException(Translator.Translate("BDD_ERROR_CONFIG#1", "DbServerHostname"));
            }

            // Loop state. isFirstIteration skips the pause before the first probe and triggers the
            // one-time warning after it. The loop ends on success, on a stop request, or when the
            // window has elapsed.
            bool isFirstIteration   = true;
            bool isConnected        = false;
            bool isAborted          = false;
            DateTime dateStart      = DateTime.Now;
            // Elapsed ticks are compared with milliseconds times 10,000, since one tick is 100 ns;
            // the 10000L literal makes the product a long. With 20 s the limit is 200,000,000
            // ticks. The check runs before each pause, so a probe can still start right at the
            // limit: when probes fail instantly, attempts run near 0, 5, 10, 15 and 20 s.
            while (   (DateTime.Now.Ticks - dateStart.Ticks < iMaxDurationInMilliSecond * 10000L)
                   && (isConnected == false) && (isAborted == false))
            {
                // Sleep.
                if (isFirstIteration == false)
                {
                    // Five-second pause between probes. Because of it, the real duration can
                    // exceed the window by up to one pause plus one probe.
                    Thread.Sleep(5000);
                }
                try
                {
                    Uri svcUri = new Uri(serviceUri);
                    // A new context is built for each probe instead of through GetDbContext,
                    // because this static method has no instance settings. The five-second timeout
                    // set on it bounds each single probe.
                    SceneNgEntities dbContext = new SceneNgEntities(svcUri, true);
                    dbContext.Timeout = 5; // Seconds.
                    if (dbContext.TestConnection() == true)
                    {
                        isConnected = true;
                    }
                }
                catch (Exception ex)
                {
                    // Only the latest failure is kept: each exception overwrites the text of the
                    // previous one.
                    errorMessage = ex.Message;
                    if (ex.StackTrace != null)
                    {
                        errorMessage += Environment.NewLine + ex.StackTrace.ToString();
                    }
                }

                // Warn for the first try in fail.
                if (isFirstIteration == true)
                {
                    isFirstIteration = false;
                    // Raised only after the first probe and only if it failed, so an observer can
                    // warn the user while retries continue. Later failures leave the flag as it
                    // is.
                    if ((isConnected == false) && (DbConnecting != null))
                    {
                        DbConnecting.PremierTestConnexionBddEnEchec = true;
                    }
                }

                // Abort connection.
                if (DbConnecting != null)
                {
                    // Polled after every probe, the first included. A true value ends the loop
                    // before the next pause, so a stop request takes effect after at most one
                    // pause plus one probe.
                    isAborted = DbConnecting.ArretTestConnexion;
                }
            }

            return isConnected;
        }

        //-------------------------------------------------------------------------------------------
        #endregion

        #region Fields

        //-------------------------------------------------------------------------------------------
        private static IDbConnecting _iDbConnecting = null;
        /// <summary>
        /// Composite format for the service address; String.Format puts the configured host name in
        /// {0}. Both TestConnection and the constructor use it.
        /// </summary>
        private static string UriSvcWcfBdd = "https://{0}/SvcWcfBddScene4/SvcWcfBddScene4.svc/";

        //-------------------------------------------------------------------------------------------
        // Objects associated: TABLEAU_REFERENCE.
        private ReferenceManager _referenceManager;

        /// <summary>
        /// Full service address, set once by the constructor. GetDbContext parses it into a Uri for
        /// every new context, so a malformed host only fails when a context is built.
        /// </summary>
        private string _serviceUri = "";
        /// <summary>
        /// Per-request timeout in seconds given to each context from GetDbContext. It stays 10 when
        /// RequestTimeout is missing or cannot be converted.
        /// </summary>
        private int _timeout = 10;

        // Context of each asynchronous call, for its End when the caller passed no context to its Begin.
        private readonly ConditionalWeakTable<IAsyncResult, SceneNgEntities> _asyncContexts = new ConditionalWeakTable<IAsyncResult, SceneNgEntities>();

        #endregion

        #region Properties

        //-------------------------------------------------------------------------------------------
        public ReferenceManager ReferenceManager
        {
            get
            {
                // Built once in the constructor around its own context. Methods call GetIdBdd on
                // it to map enum members to database ids, and treat either a null result or an
                // exception as a reference-table mismatch.
                return _referenceManager;
            }
        }

        //-------------------------------------------------------------------------------------------
        private string ServiceUri
        {
            get
            {
                return _serviceUri;
            }
            set
            {
                _serviceUri = value;
            }
        }

        //-------------------------------------------------------------------------------------------
        public int Timeout
        {
            get
            {
                // Changing this after construction only affects contexts created later. The
                // context held by the ReferenceManager keeps the value read during construction,
                // because the int is copied into it.
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        #endregion

        #region Constructors

        //-------------------------------------------------------------------------------------------
        public DbManager()
        {
            // Uri.
            ServiceUri = String.Format(UriSvcWcfBdd, ConfigurationManager.AppSettings["DbServerHostname"]);

            // Timeout.
            try
            {
                // A present but non-numeric value throws a FormatException and falls to the catch:
                // "30" gives 30, while "thirty" gives 10.
                if (ConfigurationManager.AppSettings.AllKeys.Contains("RequestTimeout"))
                {
                    Timeout = Convert.ToInt32(ConfigurationManager.AppSettings["RequestTimeout"]);
                }
                else
                {
                    Timeout = 10;
                }
            }
            catch
            {
                Timeout = 10;
            }

            // Runs last so that the context it receives already carries the timeout read above.
            // The host key is read earlier without the presence check that TestConnection makes; a
            // missing key passes null to String.Format, which formats it as empty text.
            _referenceManager = new ReferenceManager(this.GetDbContext());
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        #region Methods

        //-------------------------------------------------------------------------------------------
        public SceneNgEntities GetDbContext()
        {
            // Each call builds an independent context from the stored address and timeout, and
            // nothing is cached. Changes queued on one context are therefore invisible to another
            // until saved, which is why callers that need several steps together pass their own
            // context.
            Uri svcUri = new Uri(ServiceUri);
            SceneNgEntities dbContext = new SceneNgEntities(svcUri, true);
            dbContext.Timeout = Timeout; // Seconds.
            // Post tunneling sends update and delete requests as POST with the real verb in a
            // header, a DataServiceContext option for hosts that only accept GET and POST.
            dbContext.UsePostTunneling = true;
            return dbContext;
        }

        //-------------------------------------------------------------------------------------------
        public bool CreateUtilisateur(SceneNgEntities dbContext, Utilisateur utilisateur, out Utilisateur newUtilisateur, out string errorMessage)
        {
            // Returns false with an empty message when utilisateur is null. The new row takes the
            // login, names, password and contact fields from the argument, the current time, and
            // the active flag set to true.
            newUtilisateur = null;
            errorMessage = "";

            bool isOk = false;
            if (utilisateur != null)
            {
                try
                {
                    // The profile id is read through utilisateur.profil, so that navigation must
                    // be loaded. When it is null, the NullReferenceException is caught below and
                    // reported as a false result with its message.
                    Utilisateur newObject = Utilisateur.CreateUtilisateur(0, utilisateur.login, utilisateur.nom, utilisateur.prenom, utilisateur.password, utilisateur.email, utilisateur.phone, utilisateur.cellularPhone, DateTime.Now, true, utilisateur.profil.idTblRefProfil);

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    dbContext2.AddToUtilisateurs(newObject);
                    dbContext2.SaveChanges();

                    newUtilisateur = newObject;
                    isOk = true;
                }
                catch (Exception ex)
                {
                    // Setting isOk and returning false give the same outcome. Any failure ends
                    // here with only the exception message, including a rejected save.
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateUtilisateur(SceneNgEntities dbContext, Utilisateur utilisateur, int idUtilisateurToUpdate,
                                      out bool reactivated, out string errorMessage)
        {
            // reactivated is true only when the stored row was inactive and the incoming one is
            // active, so callers can react to an account coming back. The login and creation date
            // are never copied. The profile comes from the profils_idProfil foreign key, not from
            // the profil navigation used on create.
            errorMessage = "";
            reactivated = false;

            bool isOk = false;
            if (utilisateur != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    // Single throws when no row has the id; the catch turns this into false with
                    // the service message.
                    Utilisateur objectToUpdate = dbContext2.Utilisateurs.Where(c => c.idUtilisateur == idUtilisateurToUpdate).Single();
                    if (objectToUpdate.actif == false && utilisateur.actif == true)
                    {
                        reactivated = true;
                    }
                    objectToUpdate.nom              = utilisateur.nom;
                    objectToUpdate.prenom           = utilisateur.prenom;
                    objectToUpdate.email            = utilisateur.email;
                    objectToUpdate.phone            = utilisateur.phone;
                    objectToUpdate.cellularPhone    = utilisateur.cellularPhone;
                    objectToUpdate.actif            = utilisateur.actif;
                    objectToUpdate.profils_idProfil = utilisateur.profils_idProfil;
                    // A blank or whitespace-only password keeps the stored one, so an edit form
                    // can leave the field empty. For example "  " changes nothing, while any other
                    // text replaces the stored value as given.
                    if (String.IsNullOrWhiteSpace(utilisateur.password) == false)
                    {
                        objectToUpdate.password = utilisateur.password;
                    }

                    // Marks the tracked entity as modified so that the following SaveChanges sends
                    // it.
                    dbContext2.UpdateObject(objectToUpdate);
                    dbContext2.SaveChanges();

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateJournal(SceneNgEntities dbContext, string commentaire, int idJournalToUpdate, out string errorMessage)
        {
            // Changes only the comment of an existing log entry; an unknown id fails through
            // Single and returns false.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                Journal objectToUpdate = dbContext2.Journaux.Where(c => c.idJournal == idJournalToUpdate).Single();
                objectToUpdate.commentaire = commentaire;

                dbContext2.UpdateObject(objectToUpdate);
                dbContext2.SaveChanges();

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CreateDechargementSequence(SceneNgEntities dbContext, DechargementSequence dechargement, out DechargementSequence newDechargement, out string errorMessage)
        {
            // New sequences always start in the PREPARATION progress state, whatever
            // dechargement.etat holds. The recorder id is read through dechargement.enregistreur,
            // so that navigation must be loaded or the call fails with a caught
            // NullReferenceException. A null argument returns false with an empty message.
            newDechargement = null;
            errorMessage = "";

            bool isOk = false;
            if (dechargement != null)
            {
                try
                {
                    // Reference(s).
                    //      EtatAvancement.
                    sbyte? idBddEtatAvancement = null;
                    try
                    {
                        // The id is resolved before any service call, so a reference mismatch
                        // returns without touching the database. A null id and a thrown lookup
                        // both produce the translated reference-table message instead of an
                        // exception text.
                        idBddEtatAvancement = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(EnumEtatAvancement.PREPARATION));
                        if (idBddEtatAvancement == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }

                    DechargementSequence newObject = DechargementSequence.CreateDechargementSequence(0, dechargement.debut,
                                                                                                     dechargement.fin, dechargement.alarme,
                                                                                                     dechargement.enregistreur.idEnregistreur,
                                                                                                     dechargement.rangCameras, dechargement.rangMicros,
                                                                                                     idBddEtatAvancement.Value);

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    dbContext2.AddToDechargementSequences(newObject);
                    dbContext2.SaveChanges();

                    newDechargement = newObject;
                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateDechargementSequence(SceneNgEntities dbContext, DechargementSequence dechargement, int idDechargementToUpdate, out string errorMessage)
        {
            // The recorder, range and time fields are overwritten from the argument; the recorder
            // is taken from the enregistreurs_idEnregistreur foreign key, not from the navigation
            // that create reads.
            errorMessage = "";

            bool isOk = false;
            if (dechargement != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    DechargementSequence objectToUpdate = dbContext2.DechargementSequences
                        .Expand("enregistreur").Expand("enregistreur/equipement")
                        .Where(c => c.idDechargementSequence == idDechargementToUpdate).Single();
                    
                    objectToUpdate.debut                        = dechargement.debut;
                    objectToUpdate.fin                          = dechargement.fin;
                    objectToUpdate.alarme                       = dechargement.alarme;
                    objectToUpdate.rangCameras                  = dechargement.rangCameras;
                    objectToUpdate.rangMicros                   = dechargement.rangMicros;
                    objectToUpdate.enregistreurs_idEnregistreur = dechargement.enregistreurs_idEnregistreur;
                    // etat is copied only when positive, so a caller that leaves it at 0 keeps the
                    // stored progress state: etat 0 keeps it, while any positive id replaces it.
                    if (dechargement.etat > 0)
                    {
                        objectToUpdate.etat                     = dechargement.etat;
                    }

                    dbContext2.UpdateObject(objectToUpdate);
                    dbContext2.SaveChanges();

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool DeleteDechargementSequence(SceneNgEntities dbContext, DechargementSequence dechargement, out string errorMessage)
        {
            // Returns false with an empty message when dechargement is null. The lookup uses only
            // the id of the passed entity, so the argument may come from another context or from a
            // different query.
            errorMessage = "";

            bool isOk = false;
            if (dechargement != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    DechargementSequence objectToUpdate = dbContext2.DechargementSequences.Expand("dechargementDemandes")
                        .Where(c => c.idDechargementSequence == dechargement.idDechargementSequence).Single();

                    List<DechargementDemande> listDemande = objectToUpdate.dechargementDemandes.ToList();
                    // The sequence's demands are deleted and saved in their own SaveChanges before
                    // the sequence itself, so the service sees no child rows when the parent is
                    // removed. If the second save fails, the demands stay deleted and the method
                    // still returns false.
                    if (listDemande.Count > 0)
                    {
                        foreach (DechargementDemande demande in listDemande)
                        {
                            dbContext2.DeleteObject(demande);
                        }

                        dbContext2.SaveChanges();
                    }

                    dbContext2.DeleteObject(objectToUpdate);
                    dbContext2.SaveChanges();

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateSysConfiguration(SceneNgEntities dbContext, SysConfiguration configuration, EnumUpdateConfiguration flags, out SysConfiguration updatedConfiguration, out string errorMessage)
        {
            // Hands the configuration and flags to the context's UpdateConfiguration, then reads
            // Configuration from the same context to return it. A null configuration returns false
            // with an empty message.
            updatedConfiguration = null;
            errorMessage = "";

            bool isOk = false;
            if (configuration != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    // Update configuration table.
                    dbContext2.UpdateConfiguration(configuration, flags);
                    updatedConfiguration = dbContext2.Configuration;
                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetCountActiveAdmin(SceneNgEntities dbContext, out int nbAdmin, out string errorMessage)
        {
            // Counts users that have the administrator profile id and the active flag set;
            // inactive administrators are not counted. nbAdmin stays 0 on any failure.
            nbAdmin = 0;
            errorMessage = "";

            bool isOk = false;
            try
            {
                // Reference(s).
                //      Profil.
                sbyte? idBddProfilAdmin = null;
                try
                {
                    idBddProfilAdmin = ReferenceManager.GetIdBdd<Profil>(Convert.ToSByte(EnumProfil.ADMINISTRATEUR));
                    if (idBddProfilAdmin == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }
                catch
                {
                    errorMessage = GetErrorMessageTableReference();
                    return false;
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                // idBddProfilAdmin is a nullable compared inside the query; the null case has
                // already returned above, so the filter always uses a real id.
                var users = dbContext2.Utilisateurs.Where(c => c.profils_idProfil == idBddProfilAdmin && c.actif == true);
                int nb = users.Count();
                nbAdmin = nb;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool DesactiverUtilisateur(SceneNgEntities dbContext, int idUtilisateurToUpdate, out Utilisateur updatedUtilisateur, out string errorMessage)
        {
            // Idempotent: an already inactive user is returned as loaded, nothing is saved, and
            // the result is still true. An unknown id fails through Single.
            updatedUtilisateur = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                Utilisateur objectToUpdate = dbContext2.Utilisateurs.Where(c => c.idUtilisateur == idUtilisateurToUpdate).Single();
                if (objectToUpdate.actif == true)
                {
                    objectToUpdate.actif = false;
                    dbContext2.UpdateObject(objectToUpdate);
                    dbContext2.SaveChanges();
                }

                updatedUtilisateur = objectToUpdate;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool DesactiverEquipement(SceneNgEntities dbContext, int idEquipementToUpdate, out Equipement updatedEquipement, out string errorMessage)
        {
            // Same pattern as DesactiverUtilisateur, applied to equipment. Only an active row is
            // changed and saved, and the loaded entity is returned in every successful case.
            updatedEquipement = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                Equipement objectToUpdate = dbContext2.Equipements.Where(c => c.idEquipement == idEquipementToUpdate).Single();
                if (objectToUpdate.actif == true)
                {
                    objectToUpdate.actif = false;
                    dbContext2.UpdateObject(objectToUpdate);
                    dbContext2.SaveChanges();
                }

                updatedEquipement = objectToUpdate;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CreateEnregistreur(SceneNgEntities dbContext, Enregistreur enregistreur, string ipAddress, bool testIfExistAndSkip, out Enregistreur newEnregistreur, out string errorMessage)
        {
            // Registers a recorder by name in up to five steps, each with its own SaveChanges:
            // ensure an active equipment of the same name, reuse or create the recorder, fill or
            // create a configuration with the address, then add an initial state if needed.
            // Nothing is undone when a later step fails, so a false result can leave earlier rows
            // written.
            newEnregistreur = null;
            errorMessage = "";

            bool isOk = false;
            if (enregistreur != null)
            {
                try
                {
                    // Reference(s).
                    //      TypeEchange.
                    //      EtatFonctionnement.
                    sbyte? idBddTypeInit   = null;
                    sbyte? idBddEtatInit   = null;
                    sbyte? idBddEtatNormal = null;
                    try
                    {
                        // All three ids are resolved up front: the exchange type INITIALISATION
                        // and the functioning states INDETERMINE and NORMAL are needed for the
                        // state row created at the end.
                        idBddTypeInit   = ReferenceManager.GetIdBdd<TypeEchange>(Convert.ToSByte(EnumTypeEchange.INITIALISATION));
                        idBddEtatInit   = ReferenceManager.GetIdBdd<EtatFonctionnement>(Convert.ToSByte(EnumEtatFonctionnement.INDETERMINE));
                        idBddEtatNormal = ReferenceManager.GetIdBdd<EtatFonctionnement>(Convert.ToSByte(EnumEtatFonctionnement.NORMAL));
                        if (idBddTypeInit == null || idBddEtatInit == null || idBddEtatNormal == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    // Verify if Equipement exists.
                    Equipement equipement = dbContext2.Equipements.Where(c => c.nom == enregistreur.nom).SingleOrDefault();
                    // SingleOrDefault throws when two equipment rows share the name, which fails
                    // the whole call. A missing equipment is created active, and an inactive one
                    // is reactivated, so the recorder always ends linked to an active equipment.
                    if (equipement == null)
                    {
                        // Create.
                        equipement = Equipement.CreateEquipement(0, enregistreur.nom, true);
                        dbContext2.AddToEquipements(equipement);
                        dbContext2.SaveChanges();
                    }
                    else
                    {
                        if (equipement.actif == false)
                        {
                            // Update.
                            equipement.actif = true;
                            dbContext2.UpdateObject(equipement);
                            dbContext2.SaveChanges();
                        }
                    }

                    // Verify if enregistreur exists.
                    Enregistreur dbEnregistreur = null;
                    bool isExisting = false;
                    // An existing recorder is looked up by name, reused and reactivated only when
                    // testIfExistAndSkip is true. When it is false, a new recorder row is always
                    // created, even if one with the same name already exists.
                    if (testIfExistAndSkip == true)
                    {
                        dbEnregistreur = dbContext2.Enregistreurs.Expand("confEnregistreurs")
                            .Where(c => c.nom == enregistreur.nom).SingleOrDefault();
                        if (dbEnregistreur != null)
                        {
                            isExisting = true;

                            if (dbEnregistreur.actif == false)
                            {
                                // Update.
                                dbEnregistreur.actif = true;
                                dbContext2.UpdateObject(dbEnregistreur);
                                dbContext2.SaveChanges();
                            }
                        }
                    }

                    // Create if not existing.
                    if (isExisting == false)
                    {
                        // Unknown status: should be created by the Service but we couldn't wait without any other information
                        //                 about it, so create an "empty" one anyway to know that it exists.
                        //                 The Service will know it, it has a ConfEnregistreur with the TypeEchange = INITIALISATION.
                        dbEnregistreur = Enregistreur.CreateEnregistreur(0, enregistreur.nom, enregistreur.numeroSerie, enregistreur.affectation, enregistreur.commentaires, true);
                        // Links the new recorder to the equipment ensured above; that equipment's
                        // id is available because it was saved first.
                        dbEnregistreur.equipements_idEquipement = equipement.idEquipement;

                        dbContext2.AddToEnregistreurs(dbEnregistreur);
                        dbContext2.SaveChanges();
                    }

                    // Verify if configuration exists.
                    ConfEnregistreur confEnregistreur = null;
                    // Configuration cases: an existing recorder with an address gets its
                    // configuration with the highest id filled only if its IpWan is blank, or a
                    // new configuration when it has none. A new recorder with an address gets a
                    // new configuration. A blank address leaves configurations untouched in every
                    // case, and an IpWan already set is never overwritten.
                    if (testIfExistAndSkip == true && isExisting == true)
                    {
                        if (String.IsNullOrWhiteSpace(ipAddress) == false)
                        {
                            // Search the last non-readonly configuration.
                            if (dbEnregistreur.confEnregistreurs != null && dbEnregistreur.confEnregistreurs.Count > 0)
                            {
                                confEnregistreur = dbEnregistreur.confEnregistreurs.OrderByDescending(oConf => oConf.idConfEnregistreur).FirstOrDefault();
                                if (confEnregistreur != null)
                                {
                                    if (String.IsNullOrWhiteSpace(confEnregistreur.IpWan) == true)
                                    {
                                        // Update.
                                        confEnregistreur.IpWan = ipAddress;
                                        dbContext2.UpdateObject(confEnregistreur);
                                        dbContext2.SaveChanges();
                                    }
                                }
                                else
                                {
                                    // Create.
                                    confEnregistreur = ConfEnregistreur.CreateConfEnregistreur(0, 0, 0, false, ipAddress, dbEnregistreur.idEnregistreur);
                                    dbContext2.AddToConfEnregistreurs(confEnregistreur);
                                    dbContext2.SaveChanges();
                                }
                            }
                            else
                            {
                                // Create.
                                confEnregistreur = ConfEnregistreur.CreateConfEnregistreur(0, 0, 0, false, ipAddress, dbEnregistreur.idEnregistreur);
                                dbContext2.AddToConfEnregistreurs(confEnregistreur);
                                dbContext2.SaveChanges();
                            }

                        }
                    }
                    else
                    {
                        if (String.IsNullOrWhiteSpace(ipAddress) == false)
                        {
                            // Create.
                            confEnregistreur = ConfEnregistreur.CreateConfEnregistreur(0, 0, 0, false, ipAddress, dbEnregistreur.idEnregistreur);
                            dbContext2.AddToConfEnregistreurs(confEnregistreur);
                            dbContext2.SaveChanges();
                        }
                    }

                    // For a new Enregistreur or if the connection is unknown, add/update the status if it is not programmed.
                    EtatEnregistreur etatLast = dbContext2.EtatsEnregistreurs
                        .Expand("typeEchangeAvecEnregistreur")
                        .Where(c => c.enregistreurs_idEnregistreur == dbEnregistreur.idEnregistreur)
                        .OrderByDescending(c => c.date).FirstOrDefault();

                    // A new state is added when the recorder has none, or when the latest by date
                    // is older than nbJoursAlerteEtatEnregistreur days and not of type
                    // INITIALISATION. Example: with 7 days and now at noon on the 10th, maxDate is
                    // noon on the 3rd; a last MESURE_ATD state from the 2nd adds one, an
                    // INITIALISATION state does not. A stale recorder is therefore reset only
                    // once.
                    bool isToAdd = false;
                    if (etatLast == null)
                    {
                        isToAdd = true;
                    }
                    else
                    {
                        SysConfiguration sysConfig = dbContext2.Configuration;
                        int nbJours = sysConfig.nbJoursAlerteEtatEnregistreur;
                        DateTime now = DateTime.Now;
                        DateTime maxDate = now.Subtract(new TimeSpan(nbJours, 0, 0, 0));

                        // Verify if we have to declare the Enregistreur is OK/Good.
                        if (etatLast.date < maxDate && etatLast.typeEchangeAvecEnregistreur.idTblRefTypeEchange != idBddTypeInit.Value)
                        {
                            isToAdd = true;
                        }
                    }

                    if (isToAdd == true)
                    {
                        DateTime date = DateTime.Now;
                        // The new state gets the INDETERMINE id as its first state value, NORMAL
                        // for the next four, and INITIALISATION as its exchange type;
                        // dateDernierDefaut receives the same timestamp as the state date.
                        etatLast = EtatEnregistreur.CreateEtatEnregistreur(0, dbEnregistreur.idEnregistreur, date, "",
                                                                           idBddEtatInit.Value, idBddEtatNormal.Value,
                                                                           idBddEtatNormal.Value, idBddEtatNormal.Value,
                                                                           idBddEtatNormal.Value, idBddTypeInit.Value);
                        etatLast.dateDernierDefaut = date;
                        dbContext2.AddToEtatsEnregistreurs(etatLast);
                        dbContext2.SaveChanges();
                    }

                    // Returns the reused or created recorder entity, not the object passed in; its
                    // id is the database one.
                    newEnregistreur = dbEnregistreur;
                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool DesactiverEnregistreur(SceneNgEntities dbContext, int idEnregistreurToUpdate, out Enregistreur updatedEnregistreur, out string errorMessage)
        {
            // Same deactivation pattern as for users and equipment: only an active recorder is
            // changed and saved. Its states and configurations are left as they are.
            updatedEnregistreur = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                Enregistreur objectToUpdate = dbContext2.Enregistreurs.Where(c => c.idEnregistreur == idEnregistreurToUpdate).Single();
                if (objectToUpdate.actif == true)
                {
                    objectToUpdate.actif = false;
                    dbContext2.UpdateObject(objectToUpdate);
                    dbContext2.SaveChanges();
                }

                updatedEnregistreur = objectToUpdate;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetEnregistreur(SceneNgEntities dbContext, int idEnregistreur, out Enregistreur enregistreur, out string errorMessage)
        {
            // Loads the recorder without expanding any navigation; an unknown id makes Single
            // throw, giving false and the message.
            enregistreur = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                Enregistreur foundEnregistreur = dbContext2.Enregistreurs.Where(p => p.idEnregistreur == idEnregistreur).Single();
                enregistreur = foundEnregistreur;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetEtatCourantEnregistreur(SceneNgEntities dbContext, int idEnregistreur, out EnumTypeEchange typeEchange, out EtatEnregistreur etatEnregistreur, out string errorMessage)
        {
            // The latest state by date is mapped back to the enum by comparing its typeEchange id
            // with the three resolved ids; any other id leaves INCONNUE while still returning
            // true. With no state at all, the method returns false with an empty message, which
            // callers must tell apart from an error.
            typeEchange = EnumTypeEchange.INCONNUE;
            etatEnregistreur = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                // Reference(s).
                //      TypeEchange.
                sbyte? idBddTypeMesureATD  = null;
                sbyte? idBddTypeEchangeVol = null;
                sbyte? idBddTypeInit       = null;
                try
                {
                    idBddTypeMesureATD  = ReferenceManager.GetIdBdd<TypeEchange>(Convert.ToSByte(EnumTypeEchange.MESURE_ATD));
                    idBddTypeEchangeVol = ReferenceManager.GetIdBdd<TypeEchange>(Convert.ToSByte(EnumTypeEchange.ECHANGE_VOLUME));
                    idBddTypeInit       = ReferenceManager.GetIdBdd<TypeEchange>(Convert.ToSByte(EnumTypeEchange.INITIALISATION));
                    if (idBddTypeMesureATD == null || idBddTypeEchangeVol == null || idBddTypeInit == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }
                catch
                {
                    errorMessage = GetErrorMessageTableReference();
                    return false;
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                EtatEnregistreur etat = dbContext2.EtatsEnregistreurs.Where(p => p.enregistreurs_idEnregistreur == idEnregistreur)
                    .OrderByDescending(p => p.date).FirstOrDefault();

                if (etat != null)
                {
                    etatEnregistreur = etat;
                    if (etat.typeEchange == idBddTypeEchangeVol.Value)
                    {
                        typeEchange = EnumTypeEchange.ECHANGE_VOLUME;
                    }
                    else if (etat.typeEchange == idBddTypeMesureATD.Value)
                    {
                        typeEchange = EnumTypeEchange.MESURE_ATD;
                    }
                    else if (etat.typeEchange == idBddTypeInit.Value)
                    {
                        typeEchange = EnumTypeEchange.INITIALISATION;
                    }

                    isOk = true;
                }
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetUtilisateurEtDroits(SceneNgEntities dbContext, string login, bool isAnonymous,
                                           out Utilisateur utilisateur, out List<EnumDroit> droits, out string errorMessage)
        {
            // Rights come from the profile's profile-right links, each converted by a direct cast
            // of droit.value to EnumDroit. Duplicates are dropped with Contains, so the list keeps
            // the order in which rights were first seen. Links whose right is not loaded are
            // skipped.
            utilisateur = null;
            droits = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                Utilisateur foundUtilisateur = null;
                List<EnumDroit> foundDroits = new List<EnumDroit>();

                // User.
                if (isAnonymous == false)
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    // Expands the profile, its links and their rights in one request, so the loop
                    // below reads them without further calls. An unknown login leaves utilisateur
                    // null and droits empty, yet still returns true.
                    foundUtilisateur = dbContext2.Utilisateurs.Expand("profil").Expand("profil/relProfilsDroits").Expand("profil/relProfilsDroits/droit")
                                                              .Where(p => p.login == login).SingleOrDefault();

                    // Get user rights.
                    if (foundUtilisateur != null)
                    {
                        List<RelProfilDroit> listProfilDroit = null;
                        if (foundUtilisateur.profil != null && foundUtilisateur.profil.relProfilsDroits != null)
                        {
                            listProfilDroit = foundUtilisateur.profil.relProfilsDroits.ToList();
                            foreach (RelProfilDroit obj in listProfilDroit)
                            {
                                if (obj.droit != null)
                                {
                                    EnumDroit enumDroit = (EnumDroit)obj.droit.value;
                                    if (foundDroits.Contains(enumDroit) == false)
                                    {
                                        foundDroits.Add(enumDroit);
                                    }

                                }
                            }
                        }
                    }
                }
                // Anonymous.
                else
                {
                    // Reference(s).
                    //      Profil.
                    sbyte? idBddProfilRestreint = null;
                    try
                    {
                        idBddProfilRestreint = ReferenceManager.GetIdBdd<Profil>(Convert.ToSByte(EnumProfil.RESTREINT));
                        if (idBddProfilRestreint == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }

                    // The anonymous user exists only in memory and is never added to a context. It
                    // carries the given login, empty text fields, the current time and the
                    // restricted profile id.
                    foundUtilisateur = Utilisateur.CreateUtilisateur(0, login, "", "", "", "", "", "", DateTime.Now, true, idBddProfilRestreint.Value);

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    // The restricted profile is loaded with its links and rights. If it is
                    // missing, the anonymous user gets an empty rights list and the call still
                    // succeeds.
                    Profil profil = dbContext2.Profils.Expand("relProfilsDroits").Expand("relProfilsDroits/droit")
                        .Where(p => p.idTblRefProfil == idBddProfilRestreint.Value).SingleOrDefault();

                    // Get anonymous rights.
                    List<RelProfilDroit> listProfilDroit = null;
                    if (profil != null && profil.relProfilsDroits != null)
                    {
                        listProfilDroit = profil.relProfilsDroits.ToList();
                        foreach (RelProfilDroit obj in listProfilDroit)
                        {
                            if (obj.droit != null)
                            {
                                EnumDroit enumDroit = (EnumDroit)obj.droit.value;
                                if (foundDroits.Contains(enumDroit) == false)
                                {
                                    foundDroits.Add(enumDroit);
                                }
                            }
                        }
                    }
                }

                utilisateur = foundUtilisateur;
                droits = foundDroits;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetAlarme(SceneNgEntities dbContext, int idAlarme, out Alarme alarme, out string errorMessage)
        {
            alarme = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                // Loads the alarm with its recorder and equipment in the same request; an unknown
                // id fails through Single.
                Alarme foundAlarme = dbContext2.Alarmes.Expand("enregistreur").Expand("equipement").Where(p => p.idAlarme == idAlarme).Single();
                alarme = foundAlarme;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetDechargementDemande(SceneNgEntities dbContext, int idDechDemande, out DechargementDemande dechDemande, out string errorMessage)
        {
            dechDemande = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                // Expands the sequence, its recorder, the linked recording and the demand's own
                // recorder, so callers can read all of them without further requests.
                DechargementDemande foundDechDemande = dbContext2.DechargementDemandes.Expand("dechargementSequence").Expand("enregistrement")
                    .Expand("dechargementSequence/enregistreur").Expand("enregistreur")
                    .Where(p => p.idDechargementDemande == idDechDemande).Single();
                dechDemande = foundDechDemande;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetDechargementDemandesToDownload(SceneNgEntities dbContext, int idEnregistreur,
                                                      out List<DechargementDemande> listeDechDemandes, out string errorMessage)
        {
            // Selects the demands of one recorder that are waiting, running or in error, so failed
            // demands are offered again and finished ones are left out. The list is empty, not
            // null, when nothing matches.
            listeDechDemandes = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                // Reference(s).
                //      EtatAvancement.
                sbyte? idBddEtatEnErreur = null;
                sbyte? idBddEtatEnCours  = null;
                sbyte? idBddEtatEnAttente = null;
                try
                {
                    idBddEtatEnErreur = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(EnumEtatAvancement.ERREUR));
                    idBddEtatEnCours  = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(EnumEtatAvancement.EN_COURS));
                    idBddEtatEnAttente = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(EnumEtatAvancement.EN_ATTENTE));
                    if (idBddEtatEnErreur == null || idBddEtatEnCours == null || idBddEtatEnAttente == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }
                catch
                {
                    errorMessage = GetErrorMessageTableReference();
                    return false;
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                var request = dbContext2.DechargementDemandes.Expand("dechargementSequence").Expand("enregistrement").Expand("dechargementSequence/enregistreur")
                    .Expand("enregistreur")
                    .Where(p => p.enregistreurs_idEnregistreur == idEnregistreur && (p.etat == idBddEtatEnErreur || p.etat == idBddEtatEnCours ||
                p.etat == idBddEtatEnAttente));

                // ToList runs the query; the filter and expands are sent in that single request.
                listeDechDemandes = request.ToList();
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateEtatDechargementDemande(SceneNgEntities dbContext, int idDdechDemandeToUpdate, EnumEtatAvancement etat, out string errorMessage)
        {
            // The requested progress enum is turned into its database id before the demand is
            // loaded, so an enum value with no reference row fails with the reference message and
            // no read.
            errorMessage = "";

            bool isOk = false;
            try
            {
                // Reference(s).
                //      EtatAvancement.
                sbyte? idBddEtatAvancement = null;
                try
                {
                    idBddEtatAvancement = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(etat));
                    if (idBddEtatAvancement == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }
                catch
                {
                    errorMessage = GetErrorMessageTableReference();
                    return false;
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                DechargementDemande objectToUpdate = dbContext2.DechargementDemandes.Where(c => c.idDechargementDemande == idDdechDemandeToUpdate).Single();
                objectToUpdate.etat                = idBddEtatAvancement.Value;

                dbContext2.UpdateObject(objectToUpdate);
                dbContext2.SaveChanges();

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CreateEnregistrement(SceneNgEntities dbContext, int idEnregistreur,
                                         DechargementDemande dechDemande,
                                         out Enregistrement newEnregistrement,
                                         out string errorMessage)
        {
            // Requires a positive recorder id and a demand, otherwise returns false with an empty
            // message. Three saves run in order: insert the recording so its id exists, link the
            // demand to that id, then write the directory and file name built from it. A failure
            // after the first save leaves a recording without a path.
            newEnregistrement = null;
            errorMessage = "";

            bool isOk = false;
            if (idEnregistreur > 0 && dechDemande != null)
            {
                try
                {
                    // Reference(s).
                    //      EtatAvancement.
                    sbyte? idBddEtatAvancement = null;
                    try
                    {
                        idBddEtatAvancement = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(EnumEtatAvancement.EN_ATTENTE));
                        if (idBddEtatAvancement == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    Enregistreur enr = dbContext2.Enregistreurs.Expand("equipement").Where(c => c.idEnregistreur == idEnregistreur).Single();

                    // The recording starts EN_ATTENTE with empty path fields and zero sizes. The
                    // first of the two flags is true when rangMicros is not blank, the second when
                    // rangCameras is not blank; for example rangMicros "1-2" with a blank
                    // rangCameras gives true then false.
                    Enregistrement newObject = Enregistrement.CreateEnregistrement(0, dechDemande.debut, dechDemande.fin,
                                                                                   dechDemande.demandePourImage, "", "", 0, 0, 0,
                                                                                   String.IsNullOrWhiteSpace(dechDemande.rangMicros) == false,
                                                                                   String.IsNullOrWhiteSpace(dechDemande.rangCameras) == false,
                                                                                   idBddEtatAvancement.Value,
                                                                                   idEnregistreur);
                    // The equipment id is set only when the recorder has a linked equipment;
                    // otherwise that column keeps its default.
                    if (enr.equipement != null)
                    {
                        newObject.equipements_idEquipement = enr.equipement.idEquipement;
                    }

                    dbContext2.AddToEnregistrements(newObject);
                    dbContext2.SaveChanges();

                    // Update dechargement demands.
                    DechargementDemande foundDechDemande = dbContext2.DechargementDemandes.Where(c => c.idDechargementDemande == dechDemande.idDechargementDemande).Single();
                    // The demand is reloaded by id in this context instead of using the argument,
                    // which may belong to another context or be stale.
                    foundDechDemande.enregistrements_idEnregistrement = newObject.idEnregistrement;
                    dbContext2.UpdateObject(foundDechDemande);
                    dbContext2.SaveChanges();

                    // For the dest path.
                    string dirName = "";
                    string fileName = "";
                    // The extension comes from the demand's FTP link. Tools.FormatFilePath
                    // combines it with the recorder name, the recorder and recording ids and the
                    // time range to produce the directory and file name.
                    string extension = Tools.ParseExtension(dechDemande.lienFtp);

                    Tools.FormatFilePath(enr.nom, enr.idEnregistreur.ToString(), newObject.idEnregistrement.ToString(),
                                         dechDemande.debut, dechDemande.fin, extension, out dirName, out fileName);

                    // Update Enregistrement with the path.
                    newObject.chemin = dirName;
                    newObject.fichier = fileName;
                    dbContext2.UpdateObject(newObject);
                    dbContext2.SaveChanges();

                    newEnregistrement = newObject;
                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateEtatEnregistrement(SceneNgEntities dbContext, int idEnregistrementToUpdate, long? taille, long? tailleActuelle, decimal? pourcentage, EnumEtatAvancement? etat,
                                             out string errorMessage)
        {
            // Partial update: each null argument leaves its column unchanged, so a progress report
            // can send only tailleActuelle and pourcentage. With all four arguments null, the row
            // is still loaded and saved with no change.
            errorMessage = "";

            bool isOk = false;
            try
            {
                sbyte? idBddEtatAvancement = null;
                if (etat != null)
                {
                    // Convert enum into Bdd reference id.
                    try
                    {
                        idBddEtatAvancement = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(etat));
                        if (idBddEtatAvancement == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                Enregistrement objectToUpdate = dbContext2.Enregistrements.Where(c => c.idEnregistrement == idEnregistrementToUpdate).Single();
                if (etat != null)
                {
                    // idBddEtatAvancement is non-null here: etat was non-null, and a failed lookup
                    // has already returned above.
                    objectToUpdate.etat = idBddEtatAvancement.Value;
                }
                if (taille != null)
                {
                    objectToUpdate.taille = taille.Value;
                }
                if (tailleActuelle != null)
                {
                    objectToUpdate.tailleActuelle = tailleActuelle.Value;
                }
                if (pourcentage != null)
                {
                    objectToUpdate.taillePourcentage = pourcentage.Value;
                }

                dbContext2.UpdateObject(objectToUpdate);
                dbContext2.SaveChanges();

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool BeginUpdateEtatEnregistrement(SceneNgEntities dbContext, int idEnregistrementToUpdate,
                                                  long? taille, long? tailleActuelle, decimal? pourcentage, EnumEtatAvancement? etat,
                                                  AsyncCallback callback, object state, out IAsyncResult asyncResult, out string errorMessage)
        {
            // Starts the update on the service without waiting, so true only means the request
            // began. The caller must later call EndUpdateEtatEnregistrement with the returned
            // IAsyncResult to complete it and to see any failure.
            asyncResult = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                sbyte? idBddEtatAvancement = null;
                if (etat != null)
                {
                    // Convert enum into Bdd reference id.
                    try
                    {
                        idBddEtatAvancement = ReferenceManager.GetIdBdd<EtatAvancement>(Convert.ToSByte(etat));
                        if (idBddEtatAvancement == null)
                        {
                            errorMessage = GetErrorMessageTableReference();
                            return false;
                        }
                    }
                    catch
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                // The lock covers both the Begin call and the registration, and GetAsyncContext
                // takes the same lock, so an End running on a callback thread waits until the
                // context is stored. Keys are held weakly: an entry lasts as long as its
                // IAsyncResult is reachable. Add throws if the same result is registered twice.
                lock (_asyncContexts)
                {
                    asyncResult = dbContext2.BeginUpdateEtatEnregistrement(idEnregistrementToUpdate, taille, tailleActuelle, pourcentage, idBddEtatAvancement, callback, state);
                    _asyncContexts.Add(asyncResult, dbContext2);
                }
                
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public void EndUpdateEtatEnregistrement(SceneNgEntities dbContext, IAsyncResult asyncResult)
        {
            // With no context passed, the one stored at Begin is looked up; if none is found, the
            // call does nothing. Exceptions from the service's End call reach the caller, unlike
            // in the bool-returning methods.
            if (dbContext == null)
            {
                dbContext = this.GetAsyncContext(asyncResult);
            }
            if (dbContext != null)
            {
                dbContext.EndUpdateEtatEnregistrement(asyncResult);
            }
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateEtatDechargementSequence(SceneNgEntities dbContext, int idDechSequenceToUpdate, out string errorMessage)
        {
            // Passes only the id to the context's UpdateEtatDechargementSequence; how the new
            // state is worked out lies in that call.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                dbContext2.UpdateEtatDechargementSequence(idDechSequenceToUpdate);

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool AddLog(SceneNgEntities dbContext, Journal journal, out string errorMessage)
        {
            // Inserts the journal entry exactly as given, category included. A null journal
            // returns false with an empty message.
            errorMessage = "";

            bool isOk = false;
            if (journal != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    dbContext2.AddToJournaux(journal);
                    dbContext2.SaveChanges();

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool AddLog(SceneNgEntities dbContext, Journal journal, EnumCategorie categorie, out string errorMessage)
        {
            // Overwrites journal.categorie with the id for categorie before inserting, so the
            // caller's object is changed even if the save fails. This lookup has no catch of its
            // own, so an exception from GetIdBdd reports its text rather than the reference
            // message.
            errorMessage = "";

            bool isOk = false;
            if (journal != null)
            {
                try
                {
                    // Reference(s).
                    //      Categorie.
                    sbyte? idBddCategorie = null;
                    idBddCategorie = ReferenceManager.GetIdBdd<Categorie>(Convert.ToSByte(categorie));
                    if (idBddCategorie == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                    journal.categorie = idBddCategorie.Value;

                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    dbContext2.AddToJournaux(journal);
                    dbContext2.SaveChanges();

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool BeginAddLog(SceneNgEntities dbContext, Journal journal, AsyncCallback callback, object state, out IAsyncResult asyncResult, out string errorMessage)
        {
            // The entry is queued on the context right away and only the save runs asynchronously.
            // If BeginSaveChanges throws, the entry stays queued on that context and goes out with
            // its next save.
            asyncResult = null;
            errorMessage = "";

            bool isOk = false;
            if (journal != null)
            {
                try
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                    dbContext2.AddToJournaux(journal);
                    // Same locking as in BeginUpdateEtatEnregistrement, pairing the pending save
                    // with its context for EndAddLog.
                    lock (_asyncContexts)
                    {
                        asyncResult = dbContext2.BeginSaveChanges(callback, state);
                        _asyncContexts.Add(asyncResult, dbContext2);
                    }

                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    errorMessage = ex.Message;
                    return false;
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public void EndAddLog(SceneNgEntities dbContext, IAsyncResult asyncResult)
        {
            // EndSaveChanges completes the save and rethrows its failure to the caller. When no
            // context can be found, nothing happens and the entry's outcome is never observed.
            if (dbContext == null)
            {
                dbContext = this.GetAsyncContext(asyncResult);
            }
            if (dbContext != null)
            {
                dbContext.EndSaveChanges(asyncResult);
            }
        }

        //-------------------------------------------------------------------------------------------
        public string BuildOperationResponse(DataServiceResponse response)
        {
            // Builds a text report with one line per change: its status code, plus an extra line
            // when that change carries an error. Batch responses start with the batch code. For
            // example, a batch of two where the second change fails gives the batch line, then
            // "Change 1 code: 201", "Change 2 code: 400" and "Change 2 error: ...".
            string resultInfo = string.Empty;
            int count = 1;
            // Instead of checking the Http status code in the DataServiceResponse,
            // we should enumerate each operation response to determine
            // if each individual operation was successful.
            if (response.IsBatchResponse)
            {
                resultInfo = string.Format("Batch operation response code: {0}\n",
                    response.BatchStatusCode);
            }

            foreach (ChangeOperationResponse change in response)
            {
                resultInfo += string.Format("\tChange {0} code: {1}\n",
                    count.ToString(),
                    change.StatusCode.ToString());

                if (change.Error != null)
                {
                    resultInfo += string.Format("\tChange {0} error: {1}\n",
                        count.ToString(),
                        change.Error.Message);
                }

                count++;
            }

            return resultInfo;
        }

        //-------------------------------------------------------------------------------------------
        public bool Authentification(SceneNgEntities dbContext, string login, string password, bool testPassword,
                                     string hostname, int processId, out EnumAuthenticationResult authResult, out string errorMessage)
        {
            // The routine's integer result is cast straight to EnumAuthenticationResult, so its
            // values must match the enum. Any exception sets DB_CONNECTION_FAILED, whatever its
            // cause, and the message gets the stack trace appended. The catch does not return
            // early, but the result is still false.
            authResult = EnumAuthenticationResult.OTHER;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                int result = dbContext2.RoutineAuthentification(login, password, testPassword, hostname, processId);
                authResult = (EnumAuthenticationResult)result;

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                authResult = EnumAuthenticationResult.DB_CONNECTION_FAILED;

                errorMessage = ex.Message;
                if (ex.StackTrace != null)
                {
                    errorMessage += Environment.NewLine + ex.StackTrace.ToString();
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool SignalerUtilisateur(SceneNgEntities dbContext, string login, string hostname, int processId, out bool signalDone, out string errorMessage)
        {
            // signalDone mirrors the routine's answer, so a true return with signalDone false
            // means the call worked but the routine answered false. On failure, the message
            // carries the stack trace as in Authentification.
            signalDone = false;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                bool result = dbContext2.RoutineSignalerUtilisateur(login, hostname, processId);
                signalDone = result;

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;

                errorMessage = ex.Message;
                if (ex.StackTrace != null)
                {
                    errorMessage += Environment.NewLine + ex.StackTrace.ToString();
                }
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool Deconnexion(SceneNgEntities dbContext, string login, string hostname, int processId, out string errorMessage)
        {
            // Calls the disconnect routine with the same login, host and process triple used by
            // Authentification and SignalerUtilisateur.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                dbContext2.RoutineDeconnexion(login, hostname, processId);

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool UpdateRelProfilDroit(SceneNgEntities dbContext, Profil profil, Droit droit, bool actif, out string errorMessage)
        {
            // Makes the link between profile and right match actif: it creates the link when
            // missing and actif is true, deletes it when present and actif is false, and otherwise
            // does nothing. A null profile or right returns true without any call. SingleOrDefault
            // throws if duplicate links exist.
            errorMessage = "";

            bool isOk = false;
            try
            {
                if (profil != null && droit != null)
                {
                    SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                    RelProfilDroit relProfilDroit = dbContext2.RelProfilsDroits
                            .Where(c => c.profils_idProfil == profil.idTblRefProfil && c.tblrefdroit_idTblRefDroit == droit.idTblRefDroit)
                            .SingleOrDefault();
                    if (relProfilDroit == null)
                    {
                        // Create.
                        if (actif == true)
                        {
                            relProfilDroit = RelProfilDroit.CreateRelProfilDroit(0, profil.idTblRefProfil, droit.idTblRefDroit);

                            dbContext2.AddToRelProfilsDroits(relProfilDroit);
                            dbContext2.SaveChanges();
                        }
                    }
                    else
                    {
                        if (actif == false)
                        {
                            // Delete.
                            dbContext2.DeleteObject(relProfilDroit);
                            dbContext2.SaveChanges();
                        }
                    }
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool GetConfiguration(out SysConfiguration sysConfig, out string errorMessage)
        {
            // Takes no context and always opens a fresh one, so it never sees changes queued on a
            // caller's context.
            errorMessage = "";
            sysConfig = null;

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext = this.GetDbContext();
                sysConfig = dbContext.Configuration;
                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool BeginGetConfiguration(SceneNgEntities dbContext, AsyncCallback callback, object state, out IAsyncResult asyncResult, out string errorMessage)
        {
            asyncResult = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                lock (_asyncContexts)
                {
                    asyncResult = dbContext2.BeginGetConfiguration(callback, state);
                    // Registered under the same lock as the other Begin methods, so
                    // EndGetConfiguration can find this context.
                    _asyncContexts.Add(asyncResult, dbContext2);
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool EndGetConfiguration(SceneNgEntities dbContext, IAsyncResult asyncResult, out SysConfiguration sysConfig, out string errorMessage)
        {
            // Unlike the other End methods, this one catches the service exception and returns
            // false with its message. It also returns false with an empty message when no stored
            // context is found.
            sysConfig = null;
            errorMessage = "";

            bool isOk = false;
            try
            {
                if (dbContext == null)
                {
                    dbContext = this.GetAsyncContext(asyncResult);
                }
                if (dbContext != null)
                {
                    sysConfig = dbContext.EndGetConfiguration(asyncResult);
                    isOk = true;
                }
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CheckEtatsEnregistreurs(SceneNgEntities dbContext, out string errorMessage)
        {
            // Adds an INITIALISATION state for each recorder whose current state is stale and not
            // already of that type, then adds the same kind of state for every recorder that has
            // no current state at all, inactive ones included. Each new state is saved on its own,
            // so a failure partway through leaves the earlier ones written.
            errorMessage = "";

            bool isOk = false;
            try
            {
                // Reference(s).
                //      TypeEchange.
                //      EtatFonctionnement.
                sbyte? idBddTypeInit       = null;
                sbyte? idBddEtatInit       = null;
                sbyte? idBddEtatNormal     = null;
                try
                {
                    idBddTypeInit        = ReferenceManager.GetIdBdd<TypeEchange>(Convert.ToSByte(EnumTypeEchange.INITIALISATION));
                    idBddEtatInit        = ReferenceManager.GetIdBdd<EtatFonctionnement>(Convert.ToSByte(EnumEtatFonctionnement.INDETERMINE));
                    idBddEtatNormal      = ReferenceManager.GetIdBdd<EtatFonctionnement>(Convert.ToSByte(EnumEtatFonctionnement.NORMAL));
                    if (idBddTypeInit == null || idBddEtatInit == null || idBddEtatNormal == null)
                    {
                        errorMessage = GetErrorMessageTableReference();
                        return false;
                    }
                }
                catch
                {
                    errorMessage = GetErrorMessageTableReference();
                    return false;
                }

                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;

                var etats = from row in dbContext2.EtatsEnregistreursCourants.Expand("typeEchangeAvecEnregistreur")
                            orderby row.date descending select row;

                // Conversion.
                List<EtatEnregistreur> listEtats = etats.ToList();

                var enregistreurs = from row in dbContext2.Enregistreurs select row;
                // ToDictionary throws on duplicate ids. The dictionary starts with every recorder
                // and loses each one that has a current state in the loop below, so the entries
                // left are the recorders without any state.
                Dictionary<int, Enregistreur> dict = enregistreurs.ToDictionary(o => o.idEnregistreur);

                SysConfiguration sysConfig = dbContext2.Configuration;
                int nbJours = sysConfig.nbJoursAlerteEtatEnregistreur;
                DateTime now = DateTime.Now;
                // Same staleness rule as in CreateEnregistreur: with nbJoursAlerteEtatEnregistreur
                // set to 3, a current state dated more than three days before now is stale. A
                // value of 0 makes every state dated before now stale.
                DateTime maxDate = now.Subtract(new TimeSpan(nbJours, 0, 0, 0)); // In days.

                foreach (EtatEnregistreur etat in listEtats)
                {
                    dict.Remove(etat.enregistreurs_idEnregistreur);
                    if (etat.date < maxDate && etat.typeEchangeAvecEnregistreur.idTblRefTypeEchange != idBddTypeInit.Value)
                    {
                        DateTime date = now;
                        EtatEnregistreur newObject = EtatEnregistreur.CreateEtatEnregistreur(0, etat.enregistreurs_idEnregistreur, date, "",
                                                                                             idBddEtatInit.Value, idBddEtatNormal.Value,
                                                                                             idBddEtatNormal.Value, idBddEtatNormal.Value,
                                                                                             idBddEtatNormal.Value, idBddTypeInit.Value);
                        newObject.dateDernierDefaut = date;
                        dbContext2.AddToEtatsEnregistreurs(newObject);
                        dbContext2.SaveChanges();
                    }
                }

                // Check if all Enregistreurs are present.
                foreach (Enregistreur enregistreur in dict.Values)
                {
                    DateTime date = now;
                    EtatEnregistreur newObject = EtatEnregistreur.CreateEtatEnregistreur(0, enregistreur.idEnregistreur, date, "",
                                                                                         idBddEtatInit.Value, idBddEtatNormal.Value,
                                                                                         idBddEtatNormal.Value, idBddEtatNormal.Value,
                                                                                         idBddEtatNormal.Value, idBddTypeInit.Value);
                    newObject.dateDernierDefaut = date;
                    dbContext2.AddToEtatsEnregistreurs(newObject);
                    dbContext2.SaveChanges();
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CleanLogs(SceneNgEntities dbContext, out string errorMessage)
        {
            // A retention of zero or less disables the cleanup entirely. Otherwise the day count
            // is passed to the service routine, which performs the deletion.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                SysConfiguration sysConfig = dbContext2.Configuration;

                // Journaux.
                int nbJours = sysConfig.nbJoursConservationJournaux;
                if (nbJours > 0)
                {
                    dbContext2.RoutineNettoyageJournaux(nbJours);
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CleanEnregistrements(SceneNgEntities dbContext, out string errorMessage)
        {
            // With a positive nbJoursConservationVideos, old recordings are removed children
            // first: whole sequences found through their demands, then demands without a sequence,
            // then the recording rows and their files. A zero or negative value disables this
            // cleanup.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                SysConfiguration sysConfig = dbContext2.Configuration;

                // Enregistrements.
                int nbJours     = sysConfig.nbJoursConservationVideos;
                string repEnr   = sysConfig.repertoireEnregistrements;
                if (nbJours > 0)
                {
                    // Example: 30 days, with now at noon on the 31st, gives a limit at noon on the
                    // 1st; recordings whose debut is earlier are selected.
                    DateTime dateLimite = DateTime.Now.Subtract(new TimeSpan(nbJours, 0, 0, 0)); // In days.
                    var listResult = dbContext2.Enregistrements.Expand("dechargementDemandes").Expand("dechargementDemandes/dechargementSequence")
                                               .Where(p => p.debut < dateLimite);
                    List<Enregistrement> listEnregistrements = listResult.ToList();

                    if (listEnregistrements.Count > 0)
                    {
                        // Keying by id collapses duplicates when several recordings share a
                        // sequence or demand, so each one is deleted only once.
                        Dictionary<int, DechargementSequence> dicDechSequences = new Dictionary<int, DechargementSequence>();
                        Dictionary<int, DechargementDemande> dicDechDemandes = new Dictionary<int, DechargementDemande>();
                        foreach (Enregistrement enregistrement in listEnregistrements)
                        {
                            List<DechargementDemande> listDechDemande = enregistrement.dechargementDemandes.ToList();
                            if (listDechDemande.Count > 0)
                            {
                                // Intialize and sort.
                                foreach (DechargementDemande demande in listDechDemande)
                                {
                                    if (demande.dechargementSequence != null)
                                    {
                                        if (!dicDechSequences.ContainsKey(demande.dechargementSequence.idDechargementSequence))
                                        {
                                            dicDechSequences.Add(demande.dechargementSequence.idDechargementSequence, demande.dechargementSequence);
                                        }
                                    }
                                    else
                                    {
                                        if (!dicDechDemandes.ContainsKey(demande.idDechargementDemande))
                                        {
                                            dicDechDemandes.Add(demande.idDechargementDemande, demande);
                                        }
                                    }
                                }
                            }
                        }

                        // Now, delete in order.
                        // DechargementSequence (With the associated DechargementDemande).
                        if (dicDechSequences.Count > 0)
                        {
                            foreach (DechargementSequence sequence in dicDechSequences.Values)
                            {
                                // Each sequence is deleted through DeleteDechargementSequence on a
                                // new context of its own, which also removes its demands. The
                                // first failure stops the cleanup with that method's message, and
                                // sequences already deleted stay deleted.
                                if (DeleteDechargementSequence(null, sequence, out errorMessage) == false)
                                {
                                    // Stop the procedure.
                                    return false;
                                }
                            }
                        }

                        // DechargementDemande.
                        if (dicDechDemandes.Count > 0)
                        {
                            foreach (DechargementDemande demande in dicDechDemandes.Values)
                            {
                                // Demands with no sequence are removed in one save, before the
                                // recordings they point to.
                                dbContext2.DeleteObject(demande);
                            }
                            dbContext2.SaveChanges();
                        }

                        // Any remaining Enregistrement (old video files without demand).
                        foreach (Enregistrement enregistrement in listEnregistrements)
                        {
                            try
                            {
                                // Physical (not in BDD).
                                string foundPath = Path.Combine(repEnr, enregistrement.chemin, enregistrement.fichier);
                                File.Delete(foundPath);
                            }
                            catch
                            {
                            }

                            dbContext2.DeleteObject(enregistrement);
                        }

                        // A single save sends every recording deletion queued in the loop.
                        dbContext2.SaveChanges();
                    }
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        public bool CleanEtatsEnregistreurs(SceneNgEntities dbContext, out string errorMessage)
        {
            // Removes states older than nbJoursConservationEtats days, skipping any that is a
            // current state so each recorder keeps its latest one. Camera states, micro states and
            // images, with their files, go in a first save; the parent states follow in a second
            // save, so the service never sees a parent removed while its children remain.
            errorMessage = "";

            bool isOk = false;
            try
            {
                SceneNgEntities dbContext2 = dbContext == null ? this.GetDbContext() : dbContext;
                SysConfiguration sysConfig = dbContext2.Configuration;

                // Etat des enregistreurs.
                int nbJours = sysConfig.nbJoursConservationEtats;
                string repImg = sysConfig.repertoireImages;
                if (nbJours > 0)
                {
                    DateTime dateLimite = DateTime.Now.Subtract(new TimeSpan(nbJours, 0, 0, 0)); // In days.
                    var listResult = dbContext2.EtatsEnregistreurs.Expand("enregistreur").Expand("etatsCameras").Expand("etatsMicros").Expand("images")
                                               .Where(p => p.date < dateLimite);
                    List<EtatEnregistreur> listEtats = listResult.ToList();

                    if (listEtats.Count > 0)
                    {
                        // To speed the process, memorize the list of 'EtatEnregistreurs Courants'
                        // which shouldn't be deleted.
                        var query = from row in dbContext2.EtatsEnregistreursCourants
                                    select row;
                        // Keyed by state id so each old state is checked without another query.
                        // ToDictionary throws on duplicate ids.
                        Dictionary<int, EtatEnregistreur> dicEtatsCourant = query.ToDictionary(p => p.idEtatEnregistreur);

                        // First, delete 'Etats Camera/Micro' or 'Image' ('Etats Courant' should have been cleaned avoiding deleting
                        // the last status).
                        bool hasToSave = false;
                        foreach (EtatEnregistreur etat in listEtats)
                        {
                            if (dicEtatsCourant.ContainsKey(etat.idEtatEnregistreur) == false)
                            {
                                // Set for any non-current old state, even one without children, so
                                // the save below may send no deletion.
                                hasToSave = true;

                                List<EtatCamera> etatsCameras = etat.etatsCameras.ToList();
                                if (etatsCameras.Count > 0)
                                {
                                    foreach (EtatCamera etatCamera in etatsCameras)
                                    {
                                        dbContext2.DeleteObject(etatCamera);
                                    }
                                }

                                List<EtatMicro> etatsMicros = etat.etatsMicros.ToList();
                                if (etatsMicros.Count > 0)
                                {
                                    foreach (EtatMicro etatMicro in etatsMicros)
                                    {
                                        dbContext2.DeleteObject(etatMicro);
                                    }
                                }

                                List<Image> images = etat.images.ToList();
                                if (images.Count > 0)
                                {
                                    foreach (Image image in images)
                                    {
                                        // Physical (not in BDD).
                                        try
                                        {
                                            // The image file is deleted from disk with errors
                                            // ignored, before its row is marked for deletion.
                                            string foundPath = Path.Combine(repImg, image.chemin, image.fichier);
                                            File.Delete(foundPath);
                                        }
                                        catch
                                        {
                                        }

                                        dbContext2.DeleteObject(image);
                                    }
                                }
                            }
                        }

                        // Now, we can spare the "Etats Enregistreur Courant".
                        if (hasToSave == true)
                        {
                            dbContext2.SaveChanges();
                            // Reset so the second pass decides on its own whether a final save is
                            // needed.
                            hasToSave = false;
                        }

                        // And delete the rest.
                        foreach (EtatEnregistreur etat in listEtats)
                        {
                            if (dicEtatsCourant.ContainsKey(etat.idEtatEnregistreur) == false)
                            {
                                hasToSave = true;
                                // Only states outside the current set are deleted; their children
                                // went out in the first save.
                                dbContext2.DeleteObject(etat);
                            }
                        }

                        // In a final step, save all the deletion.
                        if (hasToSave == true)
                        {
                            dbContext2.SaveChanges();
                        }
                    }
                }

                isOk = true;
            }
            catch (Exception ex)
            {
                isOk = false;
                errorMessage = ex.Message;
                return false;
            }

            return isOk;
        }

        //-------------------------------------------------------------------------------------------
        private string GetErrorMessageTableReference()
        {
            // Uses the translated text when translations have loaded, and a fixed English sentence
            // otherwise, so the message never depends on a missing translation.
            string message = "";
            if (Translator.LoadingOK == true)
            {
                message = Translator.Translate("INTERNAL_ERROR_TBLREF#0");
            }
            else
            {
                message = "An internal error occured: mismatch with a reference value of the database";
            }

            return message;
        }

        //-------------------------------------------------------------------------------------------
        private SceneNgEntities GetAsyncContext(IAsyncResult asyncResult)
        {
            // Returns null when the result was never registered or its entry is gone. Entries are
            // not removed after End; they disappear only once the IAsyncResult is no longer
            // reachable.
            SceneNgEntities dbContext = null;
            lock (_asyncContexts)
            {
                _asyncContexts.TryGetValue(asyncResult, out dbContext);
            }

            return dbContext;
        }

        #endregion
    }
}
