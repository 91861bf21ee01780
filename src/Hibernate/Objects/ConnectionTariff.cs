/*
 * Connection tariff dictionary entry; DictID and DictDescr return TariffID and Description, so
 * DictEntry sorting orders tariffs by description.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class ConnectionTariff : DictEntry
    {
        public virtual int TariffID { get; set; }

        public virtual string Description { get; set; }

        public virtual double Cost { get; set; }

        public virtual double CostConst { get; set; }

        public override int DictID
        {
            get { return TariffID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }
    }
}
