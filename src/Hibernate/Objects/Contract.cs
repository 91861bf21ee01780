/*
 * Connection contract for one application, with signing dates, cost and a list of payments. PaySum
 * totals the payments, and PayState reports Payed once that total reaches a positive Cost. As an
 * ICollector, the contract creates numbered ContractOutgoing items. Each item's key reads the
 * contract number from this contract while it has no number of its own, so items added now follow
 * a contract number assigned later.
 */
using System;
using System.Collections.Generic;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Contract : ICollector
    {
        public Contract()
        {
            ContractOutgoings = new List<ContractOutgoing>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so ContractOutgoings is never null.
        /// </summary>
        public Contract(int contractId, TCApplication tcApplication)
            : this()
        {
            ContractID = contractId;
            TCApplication = tcApplication;
        }

        public virtual int ContractID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual string ContractNumber { get; set; }

        public virtual DateTime? ConclusionDate { get; set; }

        public virtual DateTime? SigningCompanyDate { get; set; }

        public virtual DateTime? SigningApplicantDate { get; set; }

        public virtual Employee Executor { get; set; }

        public virtual decimal? Cost { get; set; }

        public virtual int? CompanyPercent { get; set; }

        public virtual ConnectionTariff ConnectionTariff { get; set; }

        public virtual StoreDocument ContractBinary { get; set; }

        public virtual IList<ContractOutgoing> ContractOutgoings { get; set; }

        public virtual bool? AdditionalContract { get; set; }

        public virtual OptionalContractType? ContractTypeOpt { get; set; }

        public virtual decimal? AdditionalCost { get; set; }

        public virtual DateTime? SigningCompany1 { get; set; }

        public virtual DateTime? SigningApplicant1 { get; set; }

        public virtual bool? Discord { get; set; }

        public virtual DateTime? DiscordCompanySign { get; set; }

        public virtual DateTime? DiscordApplicantSign { get; set; }

        public virtual bool? Coordination { get; set; }

        public virtual DateTime? CoordinationCompanySign { get; set; }

        public virtual DateTime? CoordinationApplicantSign { get; set; }

        /// <summary>
        /// Null pay sizes count as zero, and an empty list gives 0. Example: payments 100, null and
        /// 50 give 150.
        /// </summary>
        public virtual decimal PaySum
        {
            get
            {
                decimal sum = 0;
                foreach (ContractOutgoing outgoing in ContractOutgoings)
                    sum += outgoing.PaySize ?? 0;
                return sum;
            }
        }

        public virtual TCContractState? PayState
        {
            get
            {
                // A comparison with a null Cost is false, so a contract without a cost gets no
                // state. Example: Cost 150 and PaySum 150 give Payed; PaySum 149 gives null.
                if (Cost > 0 && PaySum >= Cost)
                    return TCContractState.Payed;
                return null;
            }
        }

        public virtual bool ColectionIsManaged(Type itemType)
        {
            return itemType == typeof(ContractOutgoing);
        }

        /// <summary>
        /// Always creates a ContractOutgoing, whatever itemType says; ColectionIsManaged tells
        /// which type that is. The key holds this contract as its owner, so ContractID is read when
        /// it is needed rather than now.
        /// </summary>
        public virtual object AddItem(Type itemType, int itemNum)
        {
            ContractOutgoing item = new ContractOutgoing();
            item.Id = new ContractOutgoingId(this, itemNum);
            item.Contract = this;
            ContractOutgoings.Add(item);
            return item;
        }
    }
}
