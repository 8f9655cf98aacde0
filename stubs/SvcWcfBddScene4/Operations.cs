// STAND-IN, not the real data service: the service operations of stubs/SvcWcfBddScene4, the in-memory
// replacement of the SvcWcfBddScene4 data service. Each public method answers the operation of its name; its
// parameters come from the query string, as URI literals.
using System;
using System.Collections.Generic;
using System.Linq;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;

namespace SvcWcfBddScene4
{
    public class Operations
    {
        private readonly Service _service;

        public Operations(Service service)
        {
            _service = service;
        }

        public bool TestConnection()
        {
            return true;
        }

        public SysConfiguration Configuration()
        {
            return _service.Table<SysConfiguration>().First();
        }

        public void UpdateConfiguration(int nbJoursAlerteEtatEnregistreur, int nbJoursConservationJournaux, int nbJoursConservationVideos,
                                        int nbJoursConservationEtats, string repertoireEnregistrements, string repertoireImages, int flags)
        {
            SysConfiguration configuration = Configuration();
            EnumUpdateConfiguration update = (EnumUpdateConfiguration)flags;
            if (update.HasFlag(EnumUpdateConfiguration.NB_JOURS_ALERTE_ETAT_ENREGISTREUR))
                configuration.nbJoursAlerteEtatEnregistreur = nbJoursAlerteEtatEnregistreur;
            if (update.HasFlag(EnumUpdateConfiguration.NB_JOURS_CONSERVATION_JOURNAUX))
                configuration.nbJoursConservationJournaux = nbJoursConservationJournaux;
            if (update.HasFlag(EnumUpdateConfiguration.NB_JOURS_CONSERVATION_VIDEOS))
                configuration.nbJoursConservationVideos = nbJoursConservationVideos;
            if (update.HasFlag(EnumUpdateConfiguration.NB_JOURS_CONSERVATION_ETATS))
                configuration.nbJoursConservationEtats = nbJoursConservationEtats;
            if (update.HasFlag(EnumUpdateConfiguration.REPERTOIRE_ENREGISTREMENTS))
                configuration.repertoireEnregistrements = repertoireEnregistrements;
            if (update.HasFlag(EnumUpdateConfiguration.REPERTOIRE_IMAGES))
                configuration.repertoireImages = repertoireImages;
        }

        public void UpdateEtatEnregistrement(int idEnregistrement, long? taille, long? tailleActuelle, decimal? pourcentage, sbyte? etat)
        {
            Enregistrement enregistrement = Find<Enregistrement>(e => e.idEnregistrement == idEnregistrement);
            if (taille != null)
                enregistrement.taille = taille.Value;
            if (tailleActuelle != null)
                enregistrement.tailleActuelle = tailleActuelle.Value;
            if (pourcentage != null)
                enregistrement.taillePourcentage = pourcentage.Value;
            if (etat != null)
                enregistrement.etat = etat.Value;
        }

        /// <summary>
        /// The sequence takes the state of its requests: in error if one is, finished when all are, under way
        /// when one is under way or finished, else waiting. A sequence without requests keeps its state.
        /// </summary>
        public void UpdateEtatDechargementSequence(int idDechargementSequence)
        {
            DechargementSequence sequence = Find<DechargementSequence>(s => s.idDechargementSequence == idDechargementSequence);
            List<EtatAvancement> etats = _service.Table<EtatAvancement>().ToList();
            List<EnumEtatAvancement> values = _service.Table<DechargementDemande>()
                .Where(d => d.dechargementSequences_idDechargementSequence == idDechargementSequence)
                .Select(d => (EnumEtatAvancement)etats.Single(e => e.idTblRefEtatAvancement == d.etat).value).ToList();
            if (values.Count == 0)
                return;
            EnumEtatAvancement value = values.Contains(EnumEtatAvancement.ERREUR) ? EnumEtatAvancement.ERREUR
                : values.All(v => v == EnumEtatAvancement.TERMINE) ? EnumEtatAvancement.TERMINE
                : values.Contains(EnumEtatAvancement.EN_COURS) || values.Contains(EnumEtatAvancement.TERMINE) ? EnumEtatAvancement.EN_COURS
                : EnumEtatAvancement.EN_ATTENTE;
            sequence.etat = etats.Single(e => e.value == (sbyte)value).idTblRefEtatAvancement;
        }

        public int RoutineAuthentification(string login, string password, bool testPassword, string hostname, int processId)
        {
            Utilisateur utilisateur = _service.Table<Utilisateur>().FirstOrDefault(u => u.login == login);
            if (utilisateur == null)
                return (int)EnumAuthenticationResult.UNKNOWN_LOGIN;
            if (utilisateur.actif == false)
                return (int)EnumAuthenticationResult.INACTIVE_USER;
            if (testPassword && utilisateur.password != password)
                return (int)EnumAuthenticationResult.WRONG_PASSWORD;
            if (FindConnexion(login, hostname, processId) == null)
            {
                Connexion connexion = new Connexion();
                connexion.utilisateurs_idUtilisateur = utilisateur.idUtilisateur;
                connexion.hostname = hostname;
                connexion.processId = processId;
                _service.Insert(connexion);
            }
            return (int)EnumAuthenticationResult.SUCCESS;
        }

        public bool RoutineSignalerUtilisateur(string login, string hostname, int processId)
        {
            return FindConnexion(login, hostname, processId) != null;
        }

        public void RoutineDeconnexion(string login, string hostname, int processId)
        {
            Connexion connexion = FindConnexion(login, hostname, processId);
            if (connexion != null)
                _service.Remove(connexion);
        }

        public void RoutineNettoyageJournaux(int nbJours)
        {
            DateTime limite = DateTime.Now.AddDays(-nbJours);
            foreach (Journal journal in _service.Table<Journal>().Where(j => j.date < limite).ToList())
                _service.Remove(journal);
        }

        /// <summary>
        /// The latest state, by date, of each recorder.
        /// </summary>
        public IEnumerable<object> EtatsEnregistreursCourants()
        {
            return _service.Table<EtatEnregistreur>().GroupBy(e => e.enregistreurs_idEnregistreur)
                .Select(g => g.OrderByDescending(e => e.date).ThenByDescending(e => e.idEtatEnregistreur).First()).ToList();
        }

        private T Find<T>(Func<T, bool> predicate)
        {
            T row = _service.Table<T>().FirstOrDefault(predicate);
            if (row == null)
                throw new KeyNotFoundException("No " + typeof(T).Name + " has this key.");
            return row;
        }

        private Connexion FindConnexion(string login, string hostname, int processId)
        {
            Utilisateur utilisateur = _service.Table<Utilisateur>().FirstOrDefault(u => u.login == login);
            return utilisateur == null ? null : _service.Table<Connexion>().FirstOrDefault(c => c.utilisateurs_idUtilisateur == utilisateur.idUtilisateur
                                                                                               && c.hostname == hostname && c.processId == processId);
        }
    }
}
