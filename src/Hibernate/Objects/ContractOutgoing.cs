/*
 * One payment under a contract, keyed by a composite id of contract number and item number; ItemID
 * exposes that key through ICollectionItem, so generic collection code can match items.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class ContractOutgoing : ICollectionItem
    {
        public ContractOutgoing()
        {
        }

        /// <summary>
        /// The key's contract number and the contract argument are set independently here.
        /// </summary>
        public ContractOutgoing(ContractOutgoingId id, DateTime? date, decimal? paySize, decimal? companyPart, string details, Contract contract)
        {
            Id = id;
            Date = date;
            PaySize = paySize;
            CompanyPart = companyPart;
            Details = details;
            Contract = contract;
        }

        public virtual ContractOutgoingId Id { get; set; }

        public virtual Contract Contract { get; set; }

        public virtual DateTime? Date { get; set; }

        public virtual decimal? PaySize { get; set; }

        public virtual decimal? CompanyPart { get; set; }

        public virtual string Details { get; set; }

        public virtual ICollectionItemId ItemID
        {
            get { return Id; }
        }
    }
}
