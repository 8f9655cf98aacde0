namespace SceneNG.SvcWcfBddSceneNg
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Services.Client;
    using System.Globalization;
    using System.Linq;
    using SceneNG.Data;

    /// <summary>
    /// Contexte du service de données SvcWcfBddScene4.
    /// </summary>
    public partial class SceneNgEntities : DataServiceContext
    {
        /// <summary>
        /// Initialise un nouvel objet SceneNgEntities.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public SceneNgEntities(Uri serviceRoot) :
                base(serviceRoot)
        {
        }

        /// <summary>
        /// Initialise un nouvel objet SceneNgEntities qui ignore les propriétés absentes des classes.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public SceneNgEntities(Uri serviceRoot, bool ignoreMissingProperties) :
                this(serviceRoot)
        {
            this.IgnoreMissingProperties = ignoreMissingProperties;
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<EtatAvancement> EtatsAvancements
        {
            get
            {
                if ((this._EtatsAvancements == null))
                {
                    this._EtatsAvancements = base.CreateQuery<EtatAvancement>("EtatsAvancements");
                }
                return this._EtatsAvancements;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<EtatAvancement> _EtatsAvancements;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<EtatFonctionnement> EtatsFonctionnements
        {
            get
            {
                if ((this._EtatsFonctionnements == null))
                {
                    this._EtatsFonctionnements = base.CreateQuery<EtatFonctionnement>("EtatsFonctionnements");
                }
                return this._EtatsFonctionnements;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<EtatFonctionnement> _EtatsFonctionnements;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<TypeEchange> TypesEchanges
        {
            get
            {
                if ((this._TypesEchanges == null))
                {
                    this._TypesEchanges = base.CreateQuery<TypeEchange>("TypesEchanges");
                }
                return this._TypesEchanges;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<TypeEchange> _TypesEchanges;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Droit> Droits
        {
            get
            {
                if ((this._Droits == null))
                {
                    this._Droits = base.CreateQuery<Droit>("Droits");
                }
                return this._Droits;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Droit> _Droits;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Categorie> Categories
        {
            get
            {
                if ((this._Categories == null))
                {
                    this._Categories = base.CreateQuery<Categorie>("Categories");
                }
                return this._Categories;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Categorie> _Categories;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Langue> Langues
        {
            get
            {
                if ((this._Langues == null))
                {
                    this._Langues = base.CreateQuery<Langue>("Langues");
                }
                return this._Langues;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Langue> _Langues;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Profil> Profils
        {
            get
            {
                if ((this._Profils == null))
                {
                    this._Profils = base.CreateQuery<Profil>("Profils");
                }
                return this._Profils;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Profil> _Profils;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Utilisateur> Utilisateurs
        {
            get
            {
                if ((this._Utilisateurs == null))
                {
                    this._Utilisateurs = base.CreateQuery<Utilisateur>("Utilisateurs");
                }
                return this._Utilisateurs;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Utilisateur> _Utilisateurs;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Journal> Journaux
        {
            get
            {
                if ((this._Journaux == null))
                {
                    this._Journaux = base.CreateQuery<Journal>("Journaux");
                }
                return this._Journaux;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Journal> _Journaux;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<DechargementSequence> DechargementSequences
        {
            get
            {
                if ((this._DechargementSequences == null))
                {
                    this._DechargementSequences = base.CreateQuery<DechargementSequence>("DechargementSequences");
                }
                return this._DechargementSequences;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<DechargementSequence> _DechargementSequences;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<DechargementDemande> DechargementDemandes
        {
            get
            {
                if ((this._DechargementDemandes == null))
                {
                    this._DechargementDemandes = base.CreateQuery<DechargementDemande>("DechargementDemandes");
                }
                return this._DechargementDemandes;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<DechargementDemande> _DechargementDemandes;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Equipement> Equipements
        {
            get
            {
                if ((this._Equipements == null))
                {
                    this._Equipements = base.CreateQuery<Equipement>("Equipements");
                }
                return this._Equipements;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Equipement> _Equipements;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Enregistreur> Enregistreurs
        {
            get
            {
                if ((this._Enregistreurs == null))
                {
                    this._Enregistreurs = base.CreateQuery<Enregistreur>("Enregistreurs");
                }
                return this._Enregistreurs;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Enregistreur> _Enregistreurs;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<ConfEnregistreur> ConfEnregistreurs
        {
            get
            {
                if ((this._ConfEnregistreurs == null))
                {
                    this._ConfEnregistreurs = base.CreateQuery<ConfEnregistreur>("ConfEnregistreurs");
                }
                return this._ConfEnregistreurs;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<ConfEnregistreur> _ConfEnregistreurs;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<EtatEnregistreur> EtatsEnregistreurs
        {
            get
            {
                if ((this._EtatsEnregistreurs == null))
                {
                    this._EtatsEnregistreurs = base.CreateQuery<EtatEnregistreur>("EtatsEnregistreurs");
                }
                return this._EtatsEnregistreurs;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<EtatEnregistreur> _EtatsEnregistreurs;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<EtatEnregistreur> EtatsEnregistreursCourants
        {
            get
            {
                if ((this._EtatsEnregistreursCourants == null))
                {
                    this._EtatsEnregistreursCourants = base.CreateQuery<EtatEnregistreur>("EtatsEnregistreursCourants");
                }
                return this._EtatsEnregistreursCourants;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<EtatEnregistreur> _EtatsEnregistreursCourants;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Alarme> Alarmes
        {
            get
            {
                if ((this._Alarmes == null))
                {
                    this._Alarmes = base.CreateQuery<Alarme>("Alarmes");
                }
                return this._Alarmes;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Alarme> _Alarmes;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<Enregistrement> Enregistrements
        {
            get
            {
                if ((this._Enregistrements == null))
                {
                    this._Enregistrements = base.CreateQuery<Enregistrement>("Enregistrements");
                }
                return this._Enregistrements;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<Enregistrement> _Enregistrements;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceQuery<RelProfilDroit> RelProfilsDroits
        {
            get
            {
                if ((this._RelProfilsDroits == null))
                {
                    this._RelProfilsDroits = base.CreateQuery<RelProfilDroit>("RelProfilsDroits");
                }
                return this._RelProfilsDroits;
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceQuery<RelProfilDroit> _RelProfilsDroits;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToUtilisateurs(Utilisateur utilisateur)
        {
            base.AddObject("Utilisateurs", utilisateur);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToDechargementSequences(DechargementSequence dechargementSequence)
        {
            base.AddObject("DechargementSequences", dechargementSequence);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToEquipements(Equipement equipement)
        {
            base.AddObject("Equipements", equipement);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToEnregistreurs(Enregistreur enregistreur)
        {
            base.AddObject("Enregistreurs", enregistreur);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToConfEnregistreurs(ConfEnregistreur confEnregistreur)
        {
            base.AddObject("ConfEnregistreurs", confEnregistreur);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToEtatsEnregistreurs(EtatEnregistreur etatEnregistreur)
        {
            base.AddObject("EtatsEnregistreurs", etatEnregistreur);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToEnregistrements(Enregistrement enregistrement)
        {
            base.AddObject("Enregistrements", enregistrement);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToJournaux(Journal journal)
        {
            base.AddObject("Journaux", journal);
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public void AddToRelProfilsDroits(RelProfilDroit relProfilDroit)
        {
            base.AddObject("RelProfilsDroits", relProfilDroit);
        }

        #region Opérations de service
        public bool TestConnection()
        {
            return this.Execute<bool>(Operation("TestConnection")).Single();
        }

        public SysConfiguration Configuration
        {
            get
            {
                return this.Execute<SysConfiguration>(Operation("Configuration")).Single();
            }
        }

        public IAsyncResult BeginGetConfiguration(AsyncCallback callback, object state)
        {
            return this.BeginExecute<SysConfiguration>(Operation("Configuration"), callback, state);
        }

        public SysConfiguration EndGetConfiguration(IAsyncResult asyncResult)
        {
            return this.EndExecute<SysConfiguration>(asyncResult).Single();
        }

        public void UpdateConfiguration(SysConfiguration configuration, EnumUpdateConfiguration flags)
        {
            this.Execute<bool>(Operation("UpdateConfiguration", "nbJoursAlerteEtatEnregistreur", configuration.nbJoursAlerteEtatEnregistreur,
                                         "nbJoursConservationJournaux", configuration.nbJoursConservationJournaux,
                                         "nbJoursConservationVideos", configuration.nbJoursConservationVideos,
                                         "nbJoursConservationEtats", configuration.nbJoursConservationEtats,
                                         "repertoireEnregistrements", configuration.repertoireEnregistrements,
                                         "repertoireImages", configuration.repertoireImages, "flags", (int)flags)).ToList();
        }

        public IAsyncResult BeginUpdateEtatEnregistrement(int idEnregistrement, long? taille, long? tailleActuelle, decimal? pourcentage, sbyte? etat,
                                                          AsyncCallback callback, object state)
        {
            return this.BeginExecute<bool>(Operation("UpdateEtatEnregistrement", "idEnregistrement", idEnregistrement, "taille", taille,
                                                     "tailleActuelle", tailleActuelle, "pourcentage", pourcentage, "etat", etat), callback, state);
        }

        public void EndUpdateEtatEnregistrement(IAsyncResult asyncResult)
        {
            this.EndExecute<bool>(asyncResult).ToList();
        }

        public void UpdateEtatDechargementSequence(int idDechargementSequence)
        {
            this.Execute<bool>(Operation("UpdateEtatDechargementSequence", "idDechargementSequence", idDechargementSequence)).ToList();
        }

        public int RoutineAuthentification(string login, string password, bool testPassword, string hostname, int processId)
        {
            return this.Execute<int>(Operation("RoutineAuthentification", "login", login, "password", password, "testPassword", testPassword,
                                               "hostname", hostname, "processId", processId)).Single();
        }

        public bool RoutineSignalerUtilisateur(string login, string hostname, int processId)
        {
            return this.Execute<bool>(Operation("RoutineSignalerUtilisateur", "login", login, "hostname", hostname, "processId", processId)).Single();
        }

        public void RoutineDeconnexion(string login, string hostname, int processId)
        {
            this.Execute<bool>(Operation("RoutineDeconnexion", "login", login, "hostname", hostname, "processId", processId)).ToList();
        }

        public void RoutineNettoyageJournaux(int nbJours)
        {
            this.Execute<bool>(Operation("RoutineNettoyageJournaux", "nbJours", nbJours)).ToList();
        }

        /// <summary>
        /// Uri relative d'une opération de service, ses paramètres (nom, valeur) écrits en littéraux de l'URI.
        /// </summary>
        private static Uri Operation(string name, params object[] parameters)
        {
            string uri = name;
            for (int i = 0; i < parameters.Length; i += 2)
            {
                object value = parameters[i + 1];
                string literal;
                if (value == null)
                    literal = "null";
                else if (value is string)
                    literal = "'" + Uri.EscapeDataString(((string)value).Replace("'", "''")) + "'";
                else if (value is bool)
                    literal = (bool)value ? "true" : "false";
                else if (value is long)
                    literal = ((long)value).ToString(CultureInfo.InvariantCulture) + "L";
                else if (value is decimal)
                    literal = ((decimal)value).ToString(CultureInfo.InvariantCulture) + "M";
                else
                    literal = Convert.ToString(value, CultureInfo.InvariantCulture);
                uri += (i == 0 ? "?" : "&") + parameters[i] + "=" + literal;
            }
            return new Uri(uri, UriKind.Relative);
        }
        #endregion
    }
}
