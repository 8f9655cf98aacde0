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
    [System.Data.Services.Common.EntitySetAttribute("EtatsFonctionnements")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefEtatFonctionnement")]
    public class EtatFonctionnement : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefEtatFonctionnement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefEtatFonctionnement
        {
            get
            {
                return this._idTblRefEtatFonctionnement;
            }
            set
            {
                this._idTblRefEtatFonctionnement = value;
                this.OnPropertyChanged("idTblRefEtatFonctionnement");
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
    [System.Data.Services.Common.EntitySetAttribute("Droits")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefDroit")]
    public class Droit : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefDroit;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefDroit
        {
            get
            {
                return this._idTblRefDroit;
            }
            set
            {
                this._idTblRefDroit = value;
                this.OnPropertyChanged("idTblRefDroit");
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
    [System.Data.Services.Common.EntitySetAttribute("Categories")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefCategorie")]
    public class Categorie : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefCategorie;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefCategorie
        {
            get
            {
                return this._idTblRefCategorie;
            }
            set
            {
                this._idTblRefCategorie = value;
                this.OnPropertyChanged("idTblRefCategorie");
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
    [System.Data.Services.Common.EntitySetAttribute("Langues")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefLangue")]
    public class Langue : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefLangue;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefLangue
        {
            get
            {
                return this._idTblRefLangue;
            }
            set
            {
                this._idTblRefLangue = value;
                this.OnPropertyChanged("idTblRefLangue");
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
    [System.Data.Services.Common.EntitySetAttribute("Profils")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idTblRefProfil")]
    public class Profil : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _idTblRefProfil;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _value;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _libelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte idTblRefProfil
        {
            get
            {
                return this._idTblRefProfil;
            }
            set
            {
                this._idTblRefProfil = value;
                this.OnPropertyChanged("idTblRefProfil");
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
        private DataServiceCollection<RelProfilDroit> _relProfilsDroits = new DataServiceCollection<RelProfilDroit>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<RelProfilDroit> relProfilsDroits
        {
            get
            {
                return this._relProfilsDroits;
            }
            set
            {
                this._relProfilsDroits = value;
                this.OnPropertyChanged("relProfilsDroits");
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
    [System.Data.Services.Common.EntitySetAttribute("RelProfilsDroits")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idRelProfilDroit")]
    public class RelProfilDroit : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idRelProfilDroit;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _profils_idProfil;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _tblrefdroit_idTblRefDroit;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static RelProfilDroit CreateRelProfilDroit(int idRelProfilDroit, sbyte profils_idProfil, sbyte tblrefdroit_idTblRefDroit)
        {
            RelProfilDroit relProfilDroit = new RelProfilDroit();
            relProfilDroit.idRelProfilDroit = idRelProfilDroit;
            relProfilDroit.profils_idProfil = profils_idProfil;
            relProfilDroit.tblrefdroit_idTblRefDroit = tblrefdroit_idTblRefDroit;
            return relProfilDroit;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idRelProfilDroit
        {
            get
            {
                return this._idRelProfilDroit;
            }
            set
            {
                this._idRelProfilDroit = value;
                this.OnPropertyChanged("idRelProfilDroit");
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

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte tblrefdroit_idTblRefDroit
        {
            get
            {
                return this._tblrefdroit_idTblRefDroit;
            }
            set
            {
                this._tblrefdroit_idTblRefDroit = value;
                this.OnPropertyChanged("tblrefdroit_idTblRefDroit");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Droit _droit;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Droit droit
        {
            get
            {
                return this._droit;
            }
            set
            {
                this._droit = value;
                this.OnPropertyChanged("droit");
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
    [System.Data.Services.Common.EntitySetAttribute("Connexions")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idConnexion")]
    public class Connexion : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idConnexion;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _utilisateurs_idUtilisateur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _hostname;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _processId;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idConnexion
        {
            get
            {
                return this._idConnexion;
            }
            set
            {
                this._idConnexion = value;
                this.OnPropertyChanged("idConnexion");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int utilisateurs_idUtilisateur
        {
            get
            {
                return this._utilisateurs_idUtilisateur;
            }
            set
            {
                this._utilisateurs_idUtilisateur = value;
                this.OnPropertyChanged("utilisateurs_idUtilisateur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string hostname
        {
            get
            {
                return this._hostname;
            }
            set
            {
                this._hostname = value;
                this.OnPropertyChanged("hostname");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int processId
        {
            get
            {
                return this._processId;
            }
            set
            {
                this._processId = value;
                this.OnPropertyChanged("processId");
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
    [System.Data.Services.Common.EntitySetAttribute("Journaux")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idJournal")]
    public class Journal : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idJournal;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _date;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _source;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _description;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _commentaire;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _categorie;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Journal CreateJournal(int idJournal, System.DateTime date, string source, string description, string commentaire, sbyte categorie)
        {
            Journal journal = new Journal();
            journal.idJournal = idJournal;
            journal.date = date;
            journal.source = source;
            journal.description = description;
            journal.commentaire = commentaire;
            journal.categorie = categorie;
            return journal;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idJournal
        {
            get
            {
                return this._idJournal;
            }
            set
            {
                this._idJournal = value;
                this.OnPropertyChanged("idJournal");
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
        public string source
        {
            get
            {
                return this._source;
            }
            set
            {
                this._source = value;
                this.OnPropertyChanged("source");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
                this.OnPropertyChanged("description");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string commentaire
        {
            get
            {
                return this._commentaire;
            }
            set
            {
                this._commentaire = value;
                this.OnPropertyChanged("commentaire");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte categorie
        {
            get
            {
                return this._categorie;
            }
            set
            {
                this._categorie = value;
                this.OnPropertyChanged("categorie");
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
    [System.Data.Services.Common.EntitySetAttribute("DechargementSequences")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idDechargementSequence")]
    public class DechargementSequence : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idDechargementSequence;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _debut;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _fin;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _alarme;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _rangCameras;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _rangMicros;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etat;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static DechargementSequence CreateDechargementSequence(int idDechargementSequence, System.DateTime debut, System.DateTime fin, bool alarme, int enregistreurs_idEnregistreur, string rangCameras, string rangMicros, sbyte etat)
        {
            DechargementSequence dechargementSequence = new DechargementSequence();
            dechargementSequence.idDechargementSequence = idDechargementSequence;
            dechargementSequence.debut = debut;
            dechargementSequence.fin = fin;
            dechargementSequence.alarme = alarme;
            dechargementSequence.enregistreurs_idEnregistreur = enregistreurs_idEnregistreur;
            dechargementSequence.rangCameras = rangCameras;
            dechargementSequence.rangMicros = rangMicros;
            dechargementSequence.etat = etat;
            return dechargementSequence;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idDechargementSequence
        {
            get
            {
                return this._idDechargementSequence;
            }
            set
            {
                this._idDechargementSequence = value;
                this.OnPropertyChanged("idDechargementSequence");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime debut
        {
            get
            {
                return this._debut;
            }
            set
            {
                this._debut = value;
                this.OnPropertyChanged("debut");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime fin
        {
            get
            {
                return this._fin;
            }
            set
            {
                this._fin = value;
                this.OnPropertyChanged("fin");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool alarme
        {
            get
            {
                return this._alarme;
            }
            set
            {
                this._alarme = value;
                this.OnPropertyChanged("alarme");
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
        public string rangCameras
        {
            get
            {
                return this._rangCameras;
            }
            set
            {
                this._rangCameras = value;
                this.OnPropertyChanged("rangCameras");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string rangMicros
        {
            get
            {
                return this._rangMicros;
            }
            set
            {
                this._rangMicros = value;
                this.OnPropertyChanged("rangMicros");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etat
        {
            get
            {
                return this._etat;
            }
            set
            {
                this._etat = value;
                this.OnPropertyChanged("etat");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Enregistreur _enregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Enregistreur enregistreur
        {
            get
            {
                return this._enregistreur;
            }
            set
            {
                this._enregistreur = value;
                this.OnPropertyChanged("enregistreur");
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
    [System.Data.Services.Common.EntitySetAttribute("DechargementDemandes")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idDechargementDemande")]
    public class DechargementDemande : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idDechargementDemande;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _debut;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _fin;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _demandePourImage;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _rangCameras;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _rangMicros;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _lienFtp;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etat;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _enregistrements_idEnregistrement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _dechargementSequences_idDechargementSequence;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idDechargementDemande
        {
            get
            {
                return this._idDechargementDemande;
            }
            set
            {
                this._idDechargementDemande = value;
                this.OnPropertyChanged("idDechargementDemande");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime debut
        {
            get
            {
                return this._debut;
            }
            set
            {
                this._debut = value;
                this.OnPropertyChanged("debut");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime fin
        {
            get
            {
                return this._fin;
            }
            set
            {
                this._fin = value;
                this.OnPropertyChanged("fin");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool demandePourImage
        {
            get
            {
                return this._demandePourImage;
            }
            set
            {
                this._demandePourImage = value;
                this.OnPropertyChanged("demandePourImage");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string rangCameras
        {
            get
            {
                return this._rangCameras;
            }
            set
            {
                this._rangCameras = value;
                this.OnPropertyChanged("rangCameras");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string rangMicros
        {
            get
            {
                return this._rangMicros;
            }
            set
            {
                this._rangMicros = value;
                this.OnPropertyChanged("rangMicros");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string lienFtp
        {
            get
            {
                return this._lienFtp;
            }
            set
            {
                this._lienFtp = value;
                this.OnPropertyChanged("lienFtp");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etat
        {
            get
            {
                return this._etat;
            }
            set
            {
                this._etat = value;
                this.OnPropertyChanged("etat");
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
        public System.Nullable<int> enregistrements_idEnregistrement
        {
            get
            {
                return this._enregistrements_idEnregistrement;
            }
            set
            {
                this._enregistrements_idEnregistrement = value;
                this.OnPropertyChanged("enregistrements_idEnregistrement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<int> dechargementSequences_idDechargementSequence
        {
            get
            {
                return this._dechargementSequences_idDechargementSequence;
            }
            set
            {
                this._dechargementSequences_idDechargementSequence = value;
                this.OnPropertyChanged("dechargementSequences_idDechargementSequence");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DechargementSequence _dechargementSequence;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DechargementSequence dechargementSequence
        {
            get
            {
                return this._dechargementSequence;
            }
            set
            {
                this._dechargementSequence = value;
                this.OnPropertyChanged("dechargementSequence");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Enregistrement _enregistrement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Enregistrement enregistrement
        {
            get
            {
                return this._enregistrement;
            }
            set
            {
                this._enregistrement = value;
                this.OnPropertyChanged("enregistrement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Enregistreur _enregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Enregistreur enregistreur
        {
            get
            {
                return this._enregistreur;
            }
            set
            {
                this._enregistreur = value;
                this.OnPropertyChanged("enregistreur");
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
    [System.Data.Services.Common.EntitySetAttribute("Equipements")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEquipement")]
    public class Equipement : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEquipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _nom;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _actif;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Equipement CreateEquipement(int idEquipement, string nom, bool actif)
        {
            Equipement equipement = new Equipement();
            equipement.idEquipement = idEquipement;
            equipement.nom = nom;
            equipement.actif = actif;
            return equipement;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEquipement
        {
            get
            {
                return this._idEquipement;
            }
            set
            {
                this._idEquipement = value;
                this.OnPropertyChanged("idEquipement");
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
    [System.Data.Services.Common.EntitySetAttribute("Enregistreurs")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEnregistreur")]
    public class Enregistreur : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _nom;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _numeroSerie;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _affectation;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _commentaires;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _actif;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _equipements_idEquipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Enregistreur CreateEnregistreur(int idEnregistreur, string nom, string numeroSerie, string affectation, string commentaires, bool actif)
        {
            Enregistreur enregistreur = new Enregistreur();
            enregistreur.idEnregistreur = idEnregistreur;
            enregistreur.nom = nom;
            enregistreur.numeroSerie = numeroSerie;
            enregistreur.affectation = affectation;
            enregistreur.commentaires = commentaires;
            enregistreur.actif = actif;
            return enregistreur;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEnregistreur
        {
            get
            {
                return this._idEnregistreur;
            }
            set
            {
                this._idEnregistreur = value;
                this.OnPropertyChanged("idEnregistreur");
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
        public string numeroSerie
        {
            get
            {
                return this._numeroSerie;
            }
            set
            {
                this._numeroSerie = value;
                this.OnPropertyChanged("numeroSerie");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string affectation
        {
            get
            {
                return this._affectation;
            }
            set
            {
                this._affectation = value;
                this.OnPropertyChanged("affectation");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string commentaires
        {
            get
            {
                return this._commentaires;
            }
            set
            {
                this._commentaires = value;
                this.OnPropertyChanged("commentaires");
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
        public System.Nullable<int> equipements_idEquipement
        {
            get
            {
                return this._equipements_idEquipement;
            }
            set
            {
                this._equipements_idEquipement = value;
                this.OnPropertyChanged("equipements_idEquipement");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Equipement _equipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Equipement equipement
        {
            get
            {
                return this._equipement;
            }
            set
            {
                this._equipement = value;
                this.OnPropertyChanged("equipement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<ConfEnregistreur> _confEnregistreurs = new DataServiceCollection<ConfEnregistreur>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<ConfEnregistreur> confEnregistreurs
        {
            get
            {
                return this._confEnregistreurs;
            }
            set
            {
                this._confEnregistreurs = value;
                this.OnPropertyChanged("confEnregistreurs");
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
    [System.Data.Services.Common.EntitySetAttribute("ConfEnregistreurs")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idConfEnregistreur")]
    public class ConfEnregistreur : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idConfEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _version;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _portWan;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _lectureSeule;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _IpWan;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static ConfEnregistreur CreateConfEnregistreur(int idConfEnregistreur, int version, int portWan, bool lectureSeule, string IpWan, int enregistreurs_idEnregistreur)
        {
            ConfEnregistreur confEnregistreur = new ConfEnregistreur();
            confEnregistreur.idConfEnregistreur = idConfEnregistreur;
            confEnregistreur.version = version;
            confEnregistreur.portWan = portWan;
            confEnregistreur.lectureSeule = lectureSeule;
            confEnregistreur.IpWan = IpWan;
            confEnregistreur.enregistreurs_idEnregistreur = enregistreurs_idEnregistreur;
            return confEnregistreur;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idConfEnregistreur
        {
            get
            {
                return this._idConfEnregistreur;
            }
            set
            {
                this._idConfEnregistreur = value;
                this.OnPropertyChanged("idConfEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int version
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
        public int portWan
        {
            get
            {
                return this._portWan;
            }
            set
            {
                this._portWan = value;
                this.OnPropertyChanged("portWan");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool lectureSeule
        {
            get
            {
                return this._lectureSeule;
            }
            set
            {
                this._lectureSeule = value;
                this.OnPropertyChanged("lectureSeule");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string IpWan
        {
            get
            {
                return this._IpWan;
            }
            set
            {
                this._IpWan = value;
                this.OnPropertyChanged("IpWan");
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
    [System.Data.Services.Common.EntitySetAttribute("EtatsEnregistreurs")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEtatEnregistreur")]
    public class EtatEnregistreur : INotifyPropertyChanged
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
        public static EtatEnregistreur CreateEtatEnregistreur(int idEtatEnregistreur, int enregistreurs_idEnregistreur, System.DateTime date, string version, sbyte etatGeneral, sbyte etatWLan, sbyte etatDisqueDur, sbyte etatSAE, sbyte etatDechargement, sbyte typeEchange)
        {
            EtatEnregistreur etatEnregistreur = new EtatEnregistreur();
            etatEnregistreur.idEtatEnregistreur = idEtatEnregistreur;
            etatEnregistreur.enregistreurs_idEnregistreur = enregistreurs_idEnregistreur;
            etatEnregistreur.date = date;
            etatEnregistreur.version = version;
            etatEnregistreur.etatGeneral = etatGeneral;
            etatEnregistreur.etatWLan = etatWLan;
            etatEnregistreur.etatDisqueDur = etatDisqueDur;
            etatEnregistreur.etatSAE = etatSAE;
            etatEnregistreur.etatDechargement = etatDechargement;
            etatEnregistreur.typeEchange = typeEchange;
            return etatEnregistreur;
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
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private TypeEchange _typeEchangeAvecEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public TypeEchange typeEchangeAvecEnregistreur
        {
            get
            {
                return this._typeEchangeAvecEnregistreur;
            }
            set
            {
                this._typeEchangeAvecEnregistreur = value;
                this.OnPropertyChanged("typeEchangeAvecEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Enregistreur _enregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Enregistreur enregistreur
        {
            get
            {
                return this._enregistreur;
            }
            set
            {
                this._enregistreur = value;
                this.OnPropertyChanged("enregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<EtatCamera> _etatsCameras = new DataServiceCollection<EtatCamera>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<EtatCamera> etatsCameras
        {
            get
            {
                return this._etatsCameras;
            }
            set
            {
                this._etatsCameras = value;
                this.OnPropertyChanged("etatsCameras");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<EtatMicro> _etatsMicros = new DataServiceCollection<EtatMicro>(null, TrackingMode.None);

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<EtatMicro> etatsMicros
        {
            get
            {
                return this._etatsMicros;
            }
            set
            {
                this._etatsMicros = value;
                this.OnPropertyChanged("etatsMicros");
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
    }
    /// <summary>
    /// Pas de description disponible pour cette table.
    /// </summary>
    [System.Data.Services.Common.EntitySetAttribute("EtatsCameras")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEtatCamera")]
    public class EtatCamera : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEtatCamera;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _etatsEnregistreurs_idEtatEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEtatCamera
        {
            get
            {
                return this._idEtatCamera;
            }
            set
            {
                this._idEtatCamera = value;
                this.OnPropertyChanged("idEtatCamera");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int etatsEnregistreurs_idEtatEnregistreur
        {
            get
            {
                return this._etatsEnregistreurs_idEtatEnregistreur;
            }
            set
            {
                this._etatsEnregistreurs_idEtatEnregistreur = value;
                this.OnPropertyChanged("etatsEnregistreurs_idEtatEnregistreur");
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
    [System.Data.Services.Common.EntitySetAttribute("EtatsMicros")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEtatMicro")]
    public class EtatMicro : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEtatMicro;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _etatsEnregistreurs_idEtatEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEtatMicro
        {
            get
            {
                return this._idEtatMicro;
            }
            set
            {
                this._idEtatMicro = value;
                this.OnPropertyChanged("idEtatMicro");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int etatsEnregistreurs_idEtatEnregistreur
        {
            get
            {
                return this._etatsEnregistreurs_idEtatEnregistreur;
            }
            set
            {
                this._etatsEnregistreurs_idEtatEnregistreur = value;
                this.OnPropertyChanged("etatsEnregistreurs_idEtatEnregistreur");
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
    [System.Data.Services.Common.EntitySetAttribute("Images")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idImage")]
    public class Image : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idImage;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _etatsEnregistreurs_idEtatEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _chemin;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _fichier;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idImage
        {
            get
            {
                return this._idImage;
            }
            set
            {
                this._idImage = value;
                this.OnPropertyChanged("idImage");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int etatsEnregistreurs_idEtatEnregistreur
        {
            get
            {
                return this._etatsEnregistreurs_idEtatEnregistreur;
            }
            set
            {
                this._etatsEnregistreurs_idEtatEnregistreur = value;
                this.OnPropertyChanged("etatsEnregistreurs_idEtatEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string chemin
        {
            get
            {
                return this._chemin;
            }
            set
            {
                this._chemin = value;
                this.OnPropertyChanged("chemin");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string fichier
        {
            get
            {
                return this._fichier;
            }
            set
            {
                this._fichier = value;
                this.OnPropertyChanged("fichier");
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
    [System.Data.Services.Common.EntitySetAttribute("Alarmes")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idAlarme")]
    public class Alarme : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idAlarme;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _equipements_idEquipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idAlarme
        {
            get
            {
                return this._idAlarme;
            }
            set
            {
                this._idAlarme = value;
                this.OnPropertyChanged("idAlarme");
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
        public int equipements_idEquipement
        {
            get
            {
                return this._equipements_idEquipement;
            }
            set
            {
                this._equipements_idEquipement = value;
                this.OnPropertyChanged("equipements_idEquipement");
            }
        }
        #endregion
        #region Propriétés de navigation
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Enregistreur _enregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Enregistreur enregistreur
        {
            get
            {
                return this._enregistreur;
            }
            set
            {
                this._enregistreur = value;
                this.OnPropertyChanged("enregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Equipement _equipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Equipement equipement
        {
            get
            {
                return this._equipement;
            }
            set
            {
                this._equipement = value;
                this.OnPropertyChanged("equipement");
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
    [System.Data.Services.Common.EntitySetAttribute("Enregistrements")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idEnregistrement")]
    public class Enregistrement : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idEnregistrement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _debut;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _fin;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _image;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _chemin;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _fichier;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private long _taille;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private long _tailleActuelle;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private decimal _taillePourcentage;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _micro;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _camera;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private sbyte _etat;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _enregistreurs_idEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _equipements_idEquipement;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Enregistrement CreateEnregistrement(int idEnregistrement, System.DateTime debut, System.DateTime fin, bool image, string chemin, string fichier, long taille, long tailleActuelle, decimal taillePourcentage, bool micro, bool camera, sbyte etat, int enregistreurs_idEnregistreur)
        {
            Enregistrement enregistrement = new Enregistrement();
            enregistrement.idEnregistrement = idEnregistrement;
            enregistrement.debut = debut;
            enregistrement.fin = fin;
            enregistrement.image = image;
            enregistrement.chemin = chemin;
            enregistrement.fichier = fichier;
            enregistrement.taille = taille;
            enregistrement.tailleActuelle = tailleActuelle;
            enregistrement.taillePourcentage = taillePourcentage;
            enregistrement.micro = micro;
            enregistrement.camera = camera;
            enregistrement.etat = etat;
            enregistrement.enregistreurs_idEnregistreur = enregistreurs_idEnregistreur;
            return enregistrement;
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idEnregistrement
        {
            get
            {
                return this._idEnregistrement;
            }
            set
            {
                this._idEnregistrement = value;
                this.OnPropertyChanged("idEnregistrement");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime debut
        {
            get
            {
                return this._debut;
            }
            set
            {
                this._debut = value;
                this.OnPropertyChanged("debut");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime fin
        {
            get
            {
                return this._fin;
            }
            set
            {
                this._fin = value;
                this.OnPropertyChanged("fin");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool image
        {
            get
            {
                return this._image;
            }
            set
            {
                this._image = value;
                this.OnPropertyChanged("image");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string chemin
        {
            get
            {
                return this._chemin;
            }
            set
            {
                this._chemin = value;
                this.OnPropertyChanged("chemin");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string fichier
        {
            get
            {
                return this._fichier;
            }
            set
            {
                this._fichier = value;
                this.OnPropertyChanged("fichier");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public long taille
        {
            get
            {
                return this._taille;
            }
            set
            {
                this._taille = value;
                this.OnPropertyChanged("taille");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public long tailleActuelle
        {
            get
            {
                return this._tailleActuelle;
            }
            set
            {
                this._tailleActuelle = value;
                this.OnPropertyChanged("tailleActuelle");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public decimal taillePourcentage
        {
            get
            {
                return this._taillePourcentage;
            }
            set
            {
                this._taillePourcentage = value;
                this.OnPropertyChanged("taillePourcentage");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool micro
        {
            get
            {
                return this._micro;
            }
            set
            {
                this._micro = value;
                this.OnPropertyChanged("micro");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool camera
        {
            get
            {
                return this._camera;
            }
            set
            {
                this._camera = value;
                this.OnPropertyChanged("camera");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public sbyte etat
        {
            get
            {
                return this._etat;
            }
            set
            {
                this._etat = value;
                this.OnPropertyChanged("etat");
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
        public System.Nullable<int> equipements_idEquipement
        {
            get
            {
                return this._equipements_idEquipement;
            }
            set
            {
                this._equipements_idEquipement = value;
                this.OnPropertyChanged("equipements_idEquipement");
            }
        }
        #endregion
        #region Propriétés de navigation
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
    [System.Data.Services.Common.EntitySetAttribute("SysConfigurations")]
    [System.Data.Services.Common.DataServiceKeyAttribute("idSysConfiguration")]
    public class SysConfiguration : INotifyPropertyChanged
    {
        #region Propriétés scalaires
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _idSysConfiguration;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _nbJoursAlerteEtatEnregistreur;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _nbJoursConservationJournaux;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _nbJoursConservationVideos;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _nbJoursConservationEtats;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _repertoireEnregistrements;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _repertoireImages;

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int idSysConfiguration
        {
            get
            {
                return this._idSysConfiguration;
            }
            set
            {
                this._idSysConfiguration = value;
                this.OnPropertyChanged("idSysConfiguration");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int nbJoursAlerteEtatEnregistreur
        {
            get
            {
                return this._nbJoursAlerteEtatEnregistreur;
            }
            set
            {
                this._nbJoursAlerteEtatEnregistreur = value;
                this.OnPropertyChanged("nbJoursAlerteEtatEnregistreur");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int nbJoursConservationJournaux
        {
            get
            {
                return this._nbJoursConservationJournaux;
            }
            set
            {
                this._nbJoursConservationJournaux = value;
                this.OnPropertyChanged("nbJoursConservationJournaux");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int nbJoursConservationVideos
        {
            get
            {
                return this._nbJoursConservationVideos;
            }
            set
            {
                this._nbJoursConservationVideos = value;
                this.OnPropertyChanged("nbJoursConservationVideos");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int nbJoursConservationEtats
        {
            get
            {
                return this._nbJoursConservationEtats;
            }
            set
            {
                this._nbJoursConservationEtats = value;
                this.OnPropertyChanged("nbJoursConservationEtats");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string repertoireEnregistrements
        {
            get
            {
                return this._repertoireEnregistrements;
            }
            set
            {
                this._repertoireEnregistrements = value;
                this.OnPropertyChanged("repertoireEnregistrements");
            }
        }

        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string repertoireImages
        {
            get
            {
                return this._repertoireImages;
            }
            set
            {
                this._repertoireImages = value;
                this.OnPropertyChanged("repertoireImages");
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
}
