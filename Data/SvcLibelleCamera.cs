/*
 * Data contract carrying a camera label and an sbyte rank. Both members are required and
 * serialized in order, label first and rank second. The label starts as an empty string and the
 * rank as zero.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace SceneNG.Data
{
    [DataContract(Namespace = "http://www.cybetor.com/data")]
    public class SvcLibelleCamera
    {
        private string libelle = "";
        [DataMember(IsRequired = true, Order = 0x0)]
        [DefaultValue("")]
        public string Libelle
        {
            get
            {
                return this.libelle;
            }
            set
            {
                this.libelle = value;
            }
        }

        /// <summary>
        /// Starts at 0, the same value given by the DefaultValue attribute below.
        /// </summary>
        private sbyte rang = 0;
        [DataMember(IsRequired = true, Order = 0x1)]
        [DefaultValue(0)]
        public sbyte Rang
        {
            get
            {
                return this.rang;
            }
            set
            {
                this.rang = value;
            }
        }
    }
}
