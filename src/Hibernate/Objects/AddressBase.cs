/*
 * Persisted address core holding the locality, street and building-level text, without flat or
 * entrance, which lets Building use it for a whole building.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class AddressBase
    {
        public virtual int AddressID { get; set; }

        /// <summary>
        /// The property is spelled Localition, and Address.Join reads it under that name.
        /// </summary>
        public virtual Locality Localition { get; set; }

        public virtual Street Street { get; set; }

        public virtual string Building { get; set; }

        public virtual string Housing { get; set; }

        public virtual string Estate { get; set; }

        public virtual string EstateType { get; set; }

        public virtual string Fraction { get; set; }

        public virtual string Note { get; set; }
    }
}
