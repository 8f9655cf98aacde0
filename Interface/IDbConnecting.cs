namespace SceneNG.Interface
{
    /// <summary>
    /// The three flags are independent booleans with setters, so nothing stops a stop request and a
    /// running check from being set at the same time.
    /// </summary>
    public interface IDbConnecting
    {
        /// <summary>
        /// Indique que l'on est en cours de test de connexion à la BDD.
        /// </summary>
        bool TestConnexionBddEnCours
        {
            // Settable from outside, so any holder of the interface can mark a check as running.
            get;
            set;
        }

        /// <summary>
        /// Indique si le premier test de connexion à la BDD a échoué.
        /// </summary>
        bool PremierTestConnexionBddEnEchec
        {
            get;
            set;
        }

        /// <summary>
        /// Indique que l'on souhaite arrêter le test de connexion.
        /// </summary>
        bool ArretTestConnexion
        {
            get;
            set;
        }
    }
}
