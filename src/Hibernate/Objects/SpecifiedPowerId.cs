/*
 * Composite key of application id and item number for SpecifiedPower. It can be built from a plain
 * id or from an owning TCApplication whose id is read on each access. Items created while the
 * application's id is still 0 therefore report the owner's id once it is assigned.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class SpecifiedPowerId : ICollectionItemId
    {
        private int tcApplicationId;

        /// <summary>
        /// Not serialized. After a round trip only tcApplicationId remains, so an owner-based key
        /// reads whatever was stored there.
        /// </summary>
        [NonSerialized]
        private TCApplication owner;

        public SpecifiedPowerId()
        {
        }

        public SpecifiedPowerId(int tcApplicationId, int itemNum)
        {
            this.tcApplicationId = tcApplicationId;
            ItemNum = itemNum;
        }

        public SpecifiedPowerId(TCApplication owner, int itemNum)
        {
            this.owner = owner;
            ItemNum = itemNum;
        }

        public virtual int TCApplicationID
        {
            // A stored 0 means unset. For example, stored 0 with owner.TCApplicationID 15 returns
            // 15. Any nonzero stored id wins over the owner.
            get { return tcApplicationId == 0 && owner != null ? owner.TCApplicationID : tcApplicationId; }
            set { tcApplicationId = value; }
        }

        public virtual int ItemNum { get; set; }

        public virtual int CollectionItemNum
        {
            get { return ItemNum; }
        }

        public override bool Equals(object obj)
        {
            SpecifiedPowerId other = obj as SpecifiedPowerId;
            return other != null && other.TCApplicationID == TCApplicationID && other.ItemNum == ItemNum;
        }

        public override int GetHashCode()
        {
            // Goes through TCApplicationID, so an owner-based key's hash follows the owner's
            // current id.
            return TCApplicationID * 397 ^ ItemNum;
        }
    }
}
