/*
 * Holds one TableDeReference per reference entity type and serves lookups on them through a
 * dictionary keyed by the entity's Type. The constructor first creates and registers the tables,
 * then fills them from the data service context with lists queried in a fixed sort order. Every
 * public lookup finds the table for the requested type and forwards the call to it. For a type
 * that was never registered, each lookup returns null instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using SceneNG.SvcWcfBddSceneNg;

namespace SceneNG.Business
{
    //"classe réponsable" du lien entre les tables de références et les classes métier :
    //- chargement des tables de références depuis l'ORM
    //- conservation des tables chargées retourner à la demande
    //- correspondance idBdd <=> valeur métier associée (ex: 0 => fini, 1 => à faire, ...)
    public class ReferenceManager
    {
        #region definition des tables de references

        /// <summary>
        /// Each field is also stored in _dicTablesReferences, so filling a table through the field
        /// is seen by the dictionary-based lookups.
        /// </summary>
        private TableDeReference _trefEtatsAvancements;
        private TableDeReference _trefEtatsFonctionnements;
        private TableDeReference _trefTypesEchanges;
        private TableDeReference _trefDroits;
        private TableDeReference _trefCategories;
        private TableDeReference _trefLangues;
        private TableDeReference _trefProfils;

        #endregion

        //Dictionnaire <Type <=> TableDeReference> permettant d'accéder aux tables de références à partir de l'interface générique "IReference"
        private Dictionary<Type, TableDeReference> _dicTablesReferences = new Dictionary<Type, TableDeReference>();

        /// <summary>
        /// With a null dbContext the manager is still usable: all seven tables exist and are
        /// registered, but no values are loaded into them.
        /// </summary>
        public ReferenceManager(SceneNgEntities dbContext)
        {
            // Must run before InitReferences, which writes into the fields that this call creates;
            // reversing them would dereference null fields.
            InitTablesDeReferences();
            InitReferences(dbContext);
        }

        //on déclare chaque table de références puis on l'ajoute au dictionnaire sous son type
        private void InitTablesDeReferences()
        {
            _trefEtatsAvancements = new TableDeReference(typeof (EtatAvancement));
            _trefEtatsFonctionnements = new TableDeReference(typeof(EtatFonctionnement));
            _trefTypesEchanges = new TableDeReference(typeof (TypeEchange));
            _trefDroits = new TableDeReference(typeof (Droit));
            _trefCategories = new TableDeReference(typeof (Categorie));
            _trefLangues = new TableDeReference(typeof (Langue));
            _trefProfils = new TableDeReference(typeof (Profil));

            // Dictionary.Add throws on a duplicate key, so each type can be registered only once.
            _dicTablesReferences.Add(typeof (EtatAvancement), _trefEtatsAvancements);
            _dicTablesReferences.Add(typeof (EtatFonctionnement), _trefEtatsFonctionnements);
            _dicTablesReferences.Add(typeof (TypeEchange), _trefTypesEchanges);
            _dicTablesReferences.Add(typeof (Droit), _trefDroits);
            _dicTablesReferences.Add(typeof (Categorie), _trefCategories);
            _dicTablesReferences.Add(typeof (Langue), _trefLangues);
            _dicTablesReferences.Add(typeof (Profil), _trefProfils);
        }


        //on récupère sur le serveur les tables de références pour les ajouter aux TableDeReferences du manager
        private void InitReferences(SceneNgEntities dbContext)
        {
            // A null context skips loading entirely, so tables stay registered but empty.
            if (dbContext != null)
            {
                // The OrderBy is part of the data service query; ToList executes it, so each table
                // receives its values already sorted by value.
                IQueryable<EtatAvancement> requeteLEtatAvancementBdd = 
                    dbContext.EtatsAvancements.OrderBy(c => c.value);
                _trefEtatsAvancements.AddValeurs(requeteLEtatAvancementBdd.ToList(), true);

                IQueryable<EtatFonctionnement> requeteLEtatFonctionnementBdd = 
                    dbContext.EtatsFonctionnements.OrderBy(c => c.value);
                _trefEtatsFonctionnements.AddValeurs(requeteLEtatFonctionnementBdd.ToList(), true);

                IQueryable<TypeEchange> requeteLTypeEchangeBdd = 
                    dbContext.TypesEchanges.OrderBy(c => c.value);
                _trefTypesEchanges.AddValeurs(requeteLTypeEchangeBdd.ToList(), true);

                IQueryable<Droit> requeteLDroitBdd = dbContext.Droits.OrderBy(c => c.value);
                _trefDroits.AddValeurs(requeteLDroitBdd.ToList(), true);

                IQueryable<Categorie> requeteLCategorieBdd = dbContext.Categories.OrderBy(c => c.value);
                _trefCategories.AddValeurs(requeteLCategorieBdd.ToList(), true);

                // Langue is the only table loaded with false as the second argument, and one of
                // the two sorted by libelle instead of value.
                IQueryable<Langue> requeteLLangueBdd = dbContext.Langues.OrderBy(c => c.libelle);
                _trefLangues.AddValeurs(requeteLLangueBdd.ToList(), false);

                // Profil is sorted by libelle like Langue but keeps the true flag used by the
                // other tables.
                IQueryable<Profil> requeteLProfilBdd = dbContext.Profils.OrderBy(c => c.libelle);
                _trefProfils.AddValeurs(requeteLProfilBdd.ToList(), true);
            }
        }

        /// <summary>
        /// Returns null for an unregistered type, so callers must check the result.
        /// </summary>
        public TableDeReference GetTableDeReference(Type type)
        {
            if (_dicTablesReferences.ContainsKey(type))
            {
                return _dicTablesReferences[type];
            }
            return null;
        }

        /// <summary>
        /// Untyped variant for callers that only have a Type at run time; the table supplies the
        /// IDictionary.
        /// </summary>
        public IDictionary GetValeurs(Type type)
        {
            if (_dicTablesReferences.ContainsKey(type))
            {
                return _dicTablesReferences[type].GetValeurs();
            }
            return null;
        }

        /// <summary>
        /// The key is typeof(T) exactly, so a subclass or interface of a registered entity finds no
        /// table and gets null.
        /// </summary>
        public IEnumerable<T> GetValeurs<T>()
        {
            var type = typeof (T);
            if (_dicTablesReferences.ContainsKey(type))
            {
                return _dicTablesReferences[type].GetValeurs<T>();
            }
            return null;
        }

        /// <summary>
        /// Returns object because the table's result is passed through untyped; null also means the
        /// type is not registered.
        /// </summary>
        public object GetValeur<T>(sbyte idSysteme)
        {
            var type = typeof (T);
            if (_dicTablesReferences.ContainsKey(type))
            {
                return _dicTablesReferences[type].GetValeur<T>(idSysteme);
            }
            return null;
        }

        /// <summary>
        /// Nullable so that an unregistered type can return null rather than a valid-looking id
        /// such as 0.
        /// </summary>
        public sbyte? GetIdBdd<T>(sbyte idSysteme)
        {
            var type = typeof (T);
            if (_dicTablesReferences.ContainsKey(type))
            {
                return _dicTablesReferences[type].GetIdBdd<T>(idSysteme);
            }
            return null;
        }

        /// <summary>
        /// The table is chosen from the runtime type of value, so value must not be null: GetType
        /// would throw a NullReferenceException.
        /// </summary>
        public string GetLibelle(object value)
        {
            var tref = GetTableDeReference(value.GetType());
            if (tref != null)
            {
                return tref.GetLibelle(value);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as above, but the caller names the type and gives a database id instead of
        /// an entity instance.
        /// </summary>
        public string GetLibelle(Type type, sbyte idBdd)
        {
            var tref = GetTableDeReference(type);
            if (tref != null)
            {
                return tref.GetLibelle(idBdd);
            }
            return null;
        }
    }
}
