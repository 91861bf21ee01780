/*
 * Composite key of spec number and item number, with value equality and hashing. A key built from
 * an owning spec reads that spec's number until a nonzero number is stored.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class SpecItemId : ICollectionItemId
    {
        private int specId;

        /// <summary>
        /// Left out of serialization, so a deserialized key keeps only the stored number.
        /// </summary>
        [NonSerialized]
        private Spec owner;

        public SpecItemId()
        {
        }

        public SpecItemId(int specId, int itemNum)
        {
            this.specId = specId;
            ItemNum = itemNum;
        }

        public SpecItemId(Spec owner, int itemNum)
        {
            this.owner = owner;
            ItemNum = itemNum;
        }

        public virtual int SpecID
        {
            // Example: a key built from an owner has specId 0, so it returns owner.SpecID, which
            // may change once the spec gets its number.
            get { return specId == 0 && owner != null ? owner.SpecID : specId; }
            set { specId = value; }
        }

        public virtual int ItemNum { get; set; }

        public virtual int CollectionItemNum
        {
            get { return ItemNum; }
        }

        public override bool Equals(object obj)
        {
            SpecItemId other = obj as SpecItemId;
            return other != null && other.SpecID == SpecID && other.ItemNum == ItemNum;
        }

        public override int GetHashCode()
        {
            // Example: spec 2 and item 3 give (2*397)^3 = 793.
            return SpecID * 397 ^ ItemNum;
        }
    }
}
