/*
 * Declares sbyte-backed enumerations for states, exchange types, profiles, rights, log categories,
 * login outcomes and configuration fields; the sbyte base matches the sbyte value properties of
 * the service entity classes.
 */
using System;

namespace SceneNG.Data
{
    // The values are those of the 'value' column of the reference tables of the database.

    public enum EnumEtatAvancement : sbyte
    {
        PREPARATION = 0,
        EN_ATTENTE = 1,
        EN_COURS = 2,
        TERMINE = 3,
        ERREUR = 4,
    }

    public enum EnumEtatFonctionnement : sbyte
    {
        INDETERMINE = 0,
        NORMAL = 1,
    }

    public enum EnumTypeEchange : sbyte
    {
        INCONNUE = 0,
        INITIALISATION = 1,
        MESURE_ATD = 2,
        ECHANGE_VOLUME = 3,
    }

    public enum EnumProfil : sbyte
    {
        /// <summary>
        /// Numbering starts at 1, so default(EnumProfil), which is 0, names no member.
        /// </summary>
        ADMINISTRATEUR = 1,
        RESTREINT = 2,
    }

    public enum EnumDroit : sbyte
    {
        CONSULTATION = 1,
        DECHARGEMENT = 2,
        GESTION_ENREGISTREURS = 3,
        GESTION_UTILISATEURS = 4,
    }

    public enum EnumCategorie : sbyte
    {
        INFORMATION = 1,
        AVERTISSEMENT = 2,
        ERREUR = 3,
    }

    public enum EnumAuthenticationResult : sbyte
    {
        SUCCESS = 0,
        UNKNOWN_LOGIN = 1,
        WRONG_PASSWORD = 2,
        INACTIVE_USER = 3,
        DB_CONNECTION_FAILED = 4,
        OTHER = 5,
    }

    /// <summary>
    /// Each member is its own power of two, so fields combine with |: changing journal and video
    /// retention gives 2 | 4 = 6. Only 64 still fits below sbyte's limit of 127.
    /// </summary>
    [Flags]
    public enum EnumUpdateConfiguration : sbyte
    {
        NB_JOURS_ALERTE_ETAT_ENREGISTREUR = 1,
        NB_JOURS_CONSERVATION_JOURNAUX = 2,
        NB_JOURS_CONSERVATION_VIDEOS = 4,
        NB_JOURS_CONSERVATION_ETATS = 8,
        REPERTOIRE_ENREGISTREMENTS = 16,
        REPERTOIRE_IMAGES = 32,
    }
}
