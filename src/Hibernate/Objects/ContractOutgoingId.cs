/*
 * Composite key of contract number and item number, with value equality and hashing as composite
 * ids need. It holds either a fixed contract number or the owning contract, and reads the owner's
 * number until a nonzero number is stored.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class ContractOutgoingId : ICollectionItemId
    {
        private int contractId;

        /// <summary>
        /// Left out of serialization, so a deserialized key keeps only the stored number.
        /// </summary>
        [NonSerialized]
        private Contract owner;

        public ContractOutgoingId()
        {
        }

        public ContractOutgoingId(int contractId, int itemNum)
        {
            this.contractId = contractId;
            ItemNum = itemNum;
        }

        public ContractOutgoingId(Contract owner, int itemNum)
        {
            this.owner = owner;
            ItemNum = itemNum;
        }

        public virtual int ContractID
        {
            // Example: a key built from an owner has contractId 0, so it returns owner.ContractID,
            // which may change once the contract gets its number.
            get { return contractId == 0 && owner != null ? owner.ContractID : contractId; }
            set { contractId = value; }
        }

        public virtual int ItemNum { get; set; }

        public virtual int CollectionItemNum
        {
            get { return ItemNum; }
        }

        public override bool Equals(object obj)
        {
            ContractOutgoingId other = obj as ContractOutgoingId;
            return other != null && other.ContractID == ContractID && other.ItemNum == ItemNum;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (ContractID*397)^ItemNum; contract
            // 2 and item 3 give 794^3 = 793.
            return ContractID * 397 ^ ItemNum;
        }
    }
}
