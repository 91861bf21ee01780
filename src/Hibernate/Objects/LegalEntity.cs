/*
 * Abstract base for organizations and individuals, with the shared name, address, contact and INN
 * fields.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public abstract class LegalEntity
    {
        public virtual int LegalEntityID { get; set; }

        public virtual string Name { get; set; }

        public virtual Address Address { get; set; }

        public virtual string ContactInfo { get; set; }

        public virtual string INN { get; set; }

        /// <summary>
        /// Tests the runtime type, so no stored flag can disagree with the actual subclass.
        /// </summary>
        public virtual bool IsIndividual
        {
            get { return this is Individual; }
        }
    }
}
