/*
 * One specified power entry of a TCApplication, with description, power P and category. It exposes
 * its composite key through ICollectionItem so generic collection code can identify it.
 */
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SpecifiedPower : ICollectionItem
    {
        public SpecifiedPower()
        {
        }

        public SpecifiedPower(SpecifiedPowerId id, string description, double? p, int? category, TCApplication tcApplication)
        {
            Id = id;
            Description = description;
            P = p;
            Category = category;
            TCApplication = tcApplication;
        }

        public virtual SpecifiedPowerId Id { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual string Description { get; set; }

        public virtual double? P { get; set; }

        public virtual int? Category { get; set; }

        /// <summary>
        /// Returns the same object as Id, typed as the interface, and is null until Id is set.
        /// </summary>
        public virtual ICollectionItemId ItemID
        {
            get { return Id; }
        }
    }
}
