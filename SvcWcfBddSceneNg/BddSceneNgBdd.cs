namespace SceneNG.SvcWcfBddSceneNg
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.Services.Client;
    using System.Data.Services.Common;


    /// <summary>
    /// Pas de description disponible pour cette table.
    /// </summary>
    [System.Data.Services.Common.EntitySetAttribute("Utilisateurs")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idUtilisateur")]
    public class Utilisateur : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idUtilisateur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _login;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _nom;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _prenom;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _password;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _email;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _phone;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _cellularPhone;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _dateCreation;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _actif;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _profils_idProfil;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Utilisateur CreateUtilisateur(int idUtilisateur, string login, string nom, string prenom, string password, string email, string phone, string cellularPhone, System.DateTime dateCreation, bool actif, sbyte profils_idProfil)
        {
            Utilisateur utilisateur = new Utilisateur();
            utilisateur.idUtilisateur = idUtilisateur;
            utilisateur.login = login;
            utilisateur.nom = nom;
            utilisateur.prenom = prenom;
            utilisateur.password = password;
            utilisateur.email = email;
            utilisateur.phone = phone;
            utilisateur.cellularPhone = cellularPhone;
            utilisateur.dateCreation = dateCreation;			
            utilisateur.actif = actif;			
            utilisateur.profils_idProfil = profils_idProfil;
            return utilisateur;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idUtilisateur
        {
            get
            {
                return this._idUtilisateur;
            }
            set
            {
                this._idUtilisateur = value;
                this.OnPropertyChanged("idUtilisateur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string login
        {
            get
            {
                return this._login;
            }
            set
            {
                this._login = value;
                this.OnPropertyChanged("login");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string nom
        {
            get
            {
                return this._nom;
            }
            set
            {
                this._nom = value;
                this.OnPropertyChanged("nom");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string prenom
        {
            get
            {
                return this._prenom;
            }
            set
            {
                this._prenom = value;
                this.OnPropertyChanged("prenom");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
                this.OnPropertyChanged("password");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string email
        {
            get
            {
                return this._email;
            }
            set
            {
                this._email = value;
                this.OnPropertyChanged("email");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                this._phone = value;
                this.OnPropertyChanged("phone");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string cellularPhone
        {
            get
            {
                return this._cellularPhone;
            }
            set
            {
                this._cellularPhone = value;
                this.OnPropertyChanged("cellularPhone");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime dateCreation
        {
            get
            {
                return this._dateCreation;
            }
            set
            {
                this._dateCreation = value;
                this.OnPropertyChanged("dateCreation");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool actif
        {
            get
            {
                return this._actif;
            }
            set
            {
                this._actif = value;
                this.OnPropertyChanged("actif");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte profils_idProfil
        {
            get
            {
                return this._profils_idProfil;
            }
            set
            {
                this._profils_idProfil = value;
                this.OnPropertyChanged("profils_idProfil");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Connexion> _connexions = new DataServiceCollection<Connexion>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Connexion> connexions
        {
            get
            {
                return this._connexions;
            }
            set
            {
                this._connexions = value;
                this.OnPropertyChanged("connexions");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Profil _profil;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Profil profil
        {
            get
            {
                return this._profil;
            }
            set
            {
                this._profil = value;
                this.OnPropertyChanged("profil");
            }
        }
        #endregion
        #region Notification de changement de propriété
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Déclenche l'événement PropertyChanged
        /// </summary>
        /// <param name="property">Nom de la propriété modifiée.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
	
        #region Constructeur logique
        /// <summary>
        /// Constructeur logique de la classe Utilisateur.
        /// </summary>
        public Utilisateur() : base()
        {
        }
        #endregion
    }
    /// <summary>
    /// Pas de description disponible pour cette table.
    /// </summary>
    [System.Data.Services.Common.EntitySetAttribute("DerniersEtatsEnregistreurs")]
    [System.Data.Services.Common.DataServiceKeyAttribute(new string[] {
                "idEtatEnregistreur",
                "enregistreurs_idEnregistreur",
                "date",
                "version",
                "etatGeneral",
                "etatWLan",
                "etatDisqueDur",
                "etatSAE",
                "etatDechargement",
                "typeEchange"})]
    public class DernierEtatEnregistreur : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEtatEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _date;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _dateDernierDefaut;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _version;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etatGeneral;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etatWLan;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etatDisqueDur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etatSAE;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etatDechargement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _typeEchange;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static DernierEtatEnregistreur CreateDernierEtatEnregistreur(int idEtatEnregistreur, int enregistreurs_idEnregistreur, System.DateTime date, string version, sbyte etatGeneral, sbyte etatWLan, sbyte etatDisqueDur, sbyte etatSAE, sbyte etatDechargement, sbyte typeEchange)
        {
            DernierEtatEnregistreur dernierEtatEnregistreur = new DernierEtatEnregistreur();
            dernierEtatEnregistreur.idEtatEnregistreur = idEtatEnregistreur;
            dernierEtatEnregistreur.enregistreurs_idEnregistreur = enregistreurs_idEnregistreur;
            dernierEtatEnregistreur.date = date;
            dernierEtatEnregistreur.version = version;
            dernierEtatEnregistreur.etatGeneral = etatGeneral;
            dernierEtatEnregistreur.etatWLan = etatWLan;
            dernierEtatEnregistreur.etatDisqueDur = etatDisqueDur;
            dernierEtatEnregistreur.etatSAE = etatSAE;
            dernierEtatEnregistreur.etatDechargement = etatDechargement;			
            dernierEtatEnregistreur.typeEchange = typeEchange;
            return dernierEtatEnregistreur;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEtatEnregistreur
        {
            get
            {
                return this._idEtatEnregistreur;
            }
            set
            {
                this._idEtatEnregistreur = value;
                this.OnPropertyChanged("idEtatEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int enregistreurs_idEnregistreur
        {
            get
            {
                return this._enregistreurs_idEnregistreur;
            }
            set
            {
                this._enregistreurs_idEnregistreur = value;
                this.OnPropertyChanged("enregistreurs_idEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime date
        {
            get
            {
                return this._date;
            }
            set
            {
                this._date = value;
                this.OnPropertyChanged("date");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> dateDernierDefaut
        {
            get
            {
                return this._dateDernierDefaut;
            }
            set
            {
                this._dateDernierDefaut = value;
                this.OnPropertyChanged("dateDernierDefaut");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
                this.OnPropertyChanged("version");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etatGeneral
        {
            get
            {
                return this._etatGeneral;
            }
            set
            {
                this._etatGeneral = value;
                this.OnPropertyChanged("etatGeneral");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etatWLan
        {
            get
            {
                return this._etatWLan;
            }
            set
            {
                this._etatWLan = value;
                this.OnPropertyChanged("etatWLan");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etatDisqueDur
        {
            get
            {
                return this._etatDisqueDur;
            }
            set
            {
                this._etatDisqueDur = value;
                this.OnPropertyChanged("etatDisqueDur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etatSAE
        {
            get
            {
                return this._etatSAE;
            }
            set
            {
                this._etatSAE = value;
                this.OnPropertyChanged("etatSAE");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etatDechargement
        {
            get
            {
                return this._etatDechargement;
            }
            set
            {
                this._etatDechargement = value;
                this.OnPropertyChanged("etatDechargement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte typeEchange
        {
            get
            {
                return this._typeEchange;
            }
            set
            {
                this._typeEchange = value;
                this.OnPropertyChanged("typeEchange");
            }
        }
        #endregion
        #region Notification de changement de propriété
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Déclenche l'événement PropertyChanged
        /// </summary>
        /// <param name="property">Nom de la propriété modifiée.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    /// <summary>
    /// Pas de description disponible pour cette table.
    /// </summary>
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefTypeEchange")]
    [System.Data.Services.Common.EntitySetAttribute("TypesEchanges")]
    public class TypeEchange : INotifyPropertyChanged, IComparable
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefTypeEchange;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static TypeEchange CreateTypeEchange(sbyte idTblRefTypeEchange, sbyte value, string libelle)
        {
            TypeEchange typeEchange = new TypeEchange();
            typeEchange.idTblRefTypeEchange = idTblRefTypeEchange;
            typeEchange.value = value;			
            typeEchange.libelle = libelle;
            return typeEchange;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefTypeEchange
        {
            get
            {
                return this._idTblRefTypeEchange;
            }
            set
            {
                this._idTblRefTypeEchange = value;
                this.OnPropertyChanged("idTblRefTypeEchange");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this.OnPropertyChanged("value");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string libelle
        {
            get
            {
                return this._libelle;
            }
            set
            {
                this._libelle = value;
                this.OnPropertyChanged("libelle");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<EtatEnregistreur> _etatsEnregistreurs = new DataServiceCollection<EtatEnregistreur>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<EtatEnregistreur> etatsEnregistreurs
        {
            get
            {
                return this._etatsEnregistreurs;
            }
            set
            {
                this._etatsEnregistreurs = value;
                this.OnPropertyChanged("etatsEnregistreurs");
            }
        }
        #endregion
        #region Notification de changement de propriété
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Déclenche l'événement PropertyChanged
        /// </summary>
        /// <param name="property">Nom de la propriété modifiée.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
	
        private bool _isTranslated = false;
        private string _translatedName = "";

        [DoNotSerialize]
        public bool IsTranslated
        {
            get { return _isTranslated; }
            set { _isTranslated = value; }
        }
        [DoNotSerialize]
        public string TranslatedLabel
        {
            get
            {
                if (!_isTranslated)
                {
                    _translatedName = SceneNG.Utils.Translator.Translate(this.libelle);
                    _isTranslated = true;
                }
                return _translatedName;
            }
        }

        public int CompareTo(object obj)
        {
            TypeEchange val = obj as TypeEchange;
            if (val == null)
            {
                return 1;
            }
            return TranslatedLabel.CompareTo(val.TranslatedLabel);
        }
    }
    /// <summary>
    /// Pas de description disponible pour cette table.
    /// </summary>
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefEtatAvancement")]
    [System.Data.Services.Common.EntitySetAttribute("EtatsAvancements")]
    public class EtatAvancement : INotifyPropertyChanged, IComparable
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefEtatAvancement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static EtatAvancement CreateEtatAvancement(sbyte idTblRefEtatAvancement, sbyte value, string libelle)
        {
            EtatAvancement etatAvancement = new EtatAvancement();
            etatAvancement.idTblRefEtatAvancement = idTblRefEtatAvancement;
            etatAvancement.value = value;			
            etatAvancement.libelle = libelle;
            return etatAvancement;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefEtatAvancement
        {
            get
            {
                return this._idTblRefEtatAvancement;
            }
            set
            {
                this._idTblRefEtatAvancement = value;
                this.OnPropertyChanged("idTblRefEtatAvancement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this.OnPropertyChanged("value");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string libelle
        {
            get
            {
                return this._libelle;
            }
            set
            {
                this._libelle = value;
                this.OnPropertyChanged("libelle");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<EtatEnregistreur> _etatsEnregistreurs = new DataServiceCollection<EtatEnregistreur>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<EtatEnregistreur> etatsEnregistreurs
        {
            get
            {
                return this._etatsEnregistreurs;
            }
            set
            {
                this._etatsEnregistreurs = value;
                this.OnPropertyChanged("etatsEnregistreurs");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<DechargementSequence> _dechargementSequences = new DataServiceCollection<DechargementSequence>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<DechargementSequence> dechargementSequences
        {
            get
            {
                return this._dechargementSequences;
            }
            set
            {
                this._dechargementSequences = value;
                this.OnPropertyChanged("dechargementSequences");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<DechargementDemande> _dechargementDemandes = new DataServiceCollection<DechargementDemande>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<DechargementDemande> dechargementDemandes
        {
            get
            {
                return this._dechargementDemandes;
            }
            set
            {
                this._dechargementDemandes = value;
                this.OnPropertyChanged("dechargementDemandes");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Enregistrement> _enregistrements = new DataServiceCollection<Enregistrement>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Enregistrement> enregistrements
        {
            get
            {
                return this._enregistrements;
            }
            set
            {
                this._enregistrements = value;
                this.OnPropertyChanged("enregistrements");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Image> _images = new DataServiceCollection<Image>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Image> images
        {
            get
            {
                return this._images;
            }
            set
            {
                this._images = value;
                this.OnPropertyChanged("images");
            }
        }
        #endregion
        #region Notification de changement de propriété
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Déclenche l'événement PropertyChanged
        /// </summary>
        /// <param name="property">Nom de la propriété modifiée.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
	
        private bool _isTranslated = false;
        private string _translatedName = "";

        [DoNotSerialize]
        public bool IsTranslated
        {
            get { return _isTranslated; }
            set { _isTranslated = value; }
        }
        [DoNotSerialize]
        public string TranslatedLabel
        {
            get
            {
                if (!_isTranslated)
                {
                    _translatedName = SceneNG.Utils.Translator.Translate(this.libelle);
                    _isTranslated = true;
                }
                return _translatedName;
            }
        }

        public int CompareTo(object obj)
        {
            EtatAvancement val = obj as EtatAvancement;
            if (val == null)
            {
                return 1;
            }
            return TranslatedLabel.CompareTo(val.TranslatedLabel);
        }
    }
}
