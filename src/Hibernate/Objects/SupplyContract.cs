/*
 * Contract record linking a number and date to an Abonent legal entity and an EnergoCompany
 * organization.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SupplyContract
    {
        public virtual string ContractNumber { get; set; }

        public virtual DateTime? ContractDate { get; set; }

        public virtual LegalEntity Abonent { get; set; }

        public virtual Organization EnergoCompany { get; set; }
    }
}
