/*
 * Dictionary row keyed by reference type and id, with value equality so it can act as its own
 * composite key. The two-argument constructor looks up the description through a stateless session
 * taken from the program's repository.
 */
using System;
using Lanrinix.InfoPower.TechnologicalConnection;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class DictItem
    {
        protected DictItem()
        {
        }

        public DictItem(int refTypeId)
        {
            RefTypeID = refTypeId;
        }

        /// <summary>
        /// Builds a separate key object because Get takes the identifier, which for this class is a
        /// DictItem; if no row is found, Description stays null.
        /// </summary>
        public DictItem(int refTypeId, int id)
        {
            RefTypeID = refTypeId;
            ID = id;
            DictItem key = new DictItem(refTypeId);
            key.ID = id;
            DictItem row = Program.InfoPowerRepository.GetStatelessSession().Get<DictItem>(key);
            if (row != null)
                Description = row.Description;
        }

        public virtual int RefTypeID { get; set; }

        public virtual int ID { get; set; }

        public virtual string Description { get; set; }

        public override bool Equals(object obj)
        {
            DictItem other = obj as DictItem;
            return other != null && other.RefTypeID == RefTypeID && other.ID == ID;
        }

        public override int GetHashCode()
        {
            // Example: reference type 1 and id 5 give 397^5 = 392.
            return RefTypeID * 397 ^ ID;
        }

        public override string ToString()
        {
            // Returns an empty string rather than null when there is no description.
            return Description ?? "";
        }
    }
}
