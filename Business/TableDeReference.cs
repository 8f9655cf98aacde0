using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
namespace SceneNG.Business
{
    /// <summary>
    /// Classe générique pour gérer les tables de référence
    /// </summary>
    public class TableDeReference
    {
        /// <summary>
        /// Type de la valeur de référence (lien vers la table de la BDD)
        /// </summary>
        protected Type _typeValeurReference = null;
        /// <summary>
        /// Type de la valeur de référence (lien vers la table de la BDD)
        /// </summary>
        public Type typeValeurReference
        {
            get { return _typeValeurReference; }
            set { _typeValeurReference = value; }
        }

        #region proprietes
        /// <summary>
        /// Valeurs de référence
        /// </summary>
        public Dictionary<object, Object> TableValeurs
        {
            get { return this._tableValeurs; }
            set { this._tableValeurs = value; }
        }

        /// <summary>
        /// Valeurs de référence
        /// </summary>
        public Dictionary<object, Object> TableValeursParIdSysteme
        {
            get { return this._tableValeursParIdSysteme; }
            set { this._tableValeursParIdSysteme = value; }
        }

        #endregion


        #region variables
        /// <summary>
        /// valeurs de référence de la bdd 
        /// </summary>
        protected Dictionary<object, Object> _tableValeurs = new Dictionary<object, object>();

        /// <summary>
        /// valeurs de référence issues de l'énumération système
        /// </summary>
        protected Dictionary<Object, Object> _tableValeursParIdSysteme = new Dictionary<object, object>();


        #endregion

        #region constructeurs

        public TableDeReference() { }
        public TableDeReference(Type typeValeurReference)
        {
            _typeValeurReference = typeValeurReference;
        }
        #endregion

        #region public
        /// <summary>
        /// Ajouter des valeurs de référence à la table de référence
        /// </summary>
        /// <param name="values">valeurs à ajouter à la table de référence</param>
        public void AddValeurs(IEnumerable values, bool isEnum)
        {
            if (values == null)
                return;

            // SceneNG.Data.libelleCamera
            if (isEnum)
            {
                // The enum type is looked up by name, "SceneNG.Data.Enum" plus the reference
                // type's name. If it cannot be resolved, nothing is added, not even to
                // TableValeurs.
                Type tEnum = Type.GetType("SceneNG.Data.Enum" + this.typeValeurReference.Name);
                if (tEnum != null)
                {
                    Array eValues = Enum.GetValues(tEnum);

                    foreach (Object value in values)
                    {
                        // Only exact type matches are kept, so subclasses are skipped. This check
                        // is outside the try, so a null element throws here.
                        if (value.GetType() == this.typeValeurReference)
                        {
                            // Any failure skips the item silently. This covers a missing "value"
                            // or "idTblRef…" property (GetProperty returns null) and values that
                            // overflow sbyte.
                            try
                            {
                                Object OValue = this.typeValeurReference.GetProperty("value").GetValue(value, null);
                                Object OIdBdd = this.typeValeurReference.GetProperty("idTblRef" + this.typeValeurReference.Name).GetValue(value, null);

                                foreach (Object OeValue in eValues)
                                {
                                    // Both sides are compared as sbyte, so enum or property values
                                    // outside -128..127 throw and the item is dropped.
                                    if (System.Convert.ToSByte(OeValue) == System.Convert.ToSByte(OValue))
                                    {
                                        // The first item with a given database id wins. Later
                                        // duplicates are ignored for both tables.
                                        if (!_tableValeurs.ContainsKey(OIdBdd))
                                        {
                                            this._tableValeurs.Add(OIdBdd, value);

                                            // An item whose system id is already taken is still
                                            // kept in TableValeurs, but it cannot be found by
                                            // system id.
                                            if (!this._tableValeursParIdSysteme.ContainsKey(OValue))
                                            {
                                                this._tableValeursParIdSysteme.Add(OValue, value);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            else
            {
                foreach (Object value in values)
                {
                    if (value.GetType() == this.typeValeurReference)
                    {
                        try
                        {
                            Object OIdBdd = this.typeValeurReference.GetProperty("idTblRef" + this.typeValeurReference.Name).GetValue(value, null); // libelleCamera.idTblRef
                            // The first item with a given database id wins, and later duplicates
                            // are ignored.
                            if (!_tableValeurs.ContainsKey(OIdBdd))
                                this._tableValeurs.Add(OIdBdd, value);
                        }
                        catch { }
                    }
                }
            }

        }

        /// <summary>
        /// Retourne la table de correspondance des références
        /// </summary>
        /// <returns></returns>
        public IDictionary GetValeurs()
        {
            // Shallow copy: the caller can change the dictionary freely, but the value objects are
            // shared with this table.
            return new Dictionary<Object, Object>(this._tableValeurs);
        }

        /// <summary>
        /// Valeurs de reference de type T
        /// </summary>
        /// <typeparam name="T">type de la valeur a chercher</typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetValeurs<T>()
        {
            return this._tableValeurs.Values.OfType<T>();
        }

        /// <summary>
        /// Valeur de reference a partir de l idsysteme
        /// </summary>
        /// <typeparam name="T">type de la valeur a chercher</typeparam>
        /// <param name="idSysteme">id</param>
        /// <returns></returns>
        public Object GetValeur<T>(sbyte idSysteme)
        {
            // Keys are the boxed "value" property objects. A boxed sbyte only equals a stored key
            // that is also an sbyte, so other numeric property types never match.
            if (this._tableValeursParIdSysteme.ContainsKey(idSysteme))
                return this._tableValeursParIdSysteme[idSysteme];
            return null;
        }

        /// <summary>
        /// Retourne l'id BDD en fonction de l'idSysteme
        /// </summary>
        /// <typeparam name="T">type de la valeur a chercher</typeparam>
        /// <param name="idSysteme">id</param>
        /// <returns></returns>
        public sbyte? GetIdBdd<T>(sbyte idSysteme)
        {
            if (this._tableValeursParIdSysteme.ContainsKey(idSysteme))
            {
                try
                {
                    // Returns null when the id property is not an sbyte, because the "as" cast
                    // fails instead of throwing.
                    return typeValeurReference.GetProperty("idTblRef" + this.typeValeurReference.Name).GetValue(this._tableValeursParIdSysteme[idSysteme], null) as sbyte?;
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Retourne le libele
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetLibelle(Object value)
        {
            try
            {
                // The id is read from the argument, but the label comes from the stored instance
                // with that id.
                Object OIdBdd = this.typeValeurReference.GetProperty("idTblRef" + this.typeValeurReference.Name).GetValue(value, null);
                if (OIdBdd != null && this._tableValeurs.ContainsKey(OIdBdd))
                {
                    Object OLibelle = this.typeValeurReference.GetProperty("libelle").GetValue(this._tableValeurs[OIdBdd], null);
                    if (OLibelle != null)
                        return OLibelle.ToString();
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Retourne le libele par rapport a l idbdd
        /// </summary>
        /// <param name="idBdd"></param>
        /// <returns></returns>
        public string GetLibelle(sbyte idBdd)
        {
            // This matches only when the stored keys are boxed sbyte ids.
            if (this._tableValeurs.ContainsKey(idBdd))
            {
                try
                {
                    Object OLibelle = this.typeValeurReference.GetProperty("libelle").GetValue(this._tableValeurs[idBdd], null);
                    if (OLibelle != null)
                        return OLibelle.ToString();
                }
                catch { }
            }

            return null;
        }
        #endregion

    }
}
