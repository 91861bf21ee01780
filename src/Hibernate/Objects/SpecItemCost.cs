/*
 * Cost breakdown row for a spec item that shares the item's SpecItemId key; the constructor takes
 * non-nullable amounts, while the properties also allow null.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SpecItemCost
    {
        /// <summary>
        /// Protected, so outside code must supply the key, the amounts and the item.
        /// </summary>
        protected SpecItemCost()
        {
        }

        public SpecItemCost(SpecItemId id, decimal costSum, decimal costMaterial, decimal costMechanical, SpecItem specItem)
        {
            Id = id;
            CostSum = costSum;
            CostMaterial = costMaterial;
            CostMechanical = costMechanical;
            SpecItem = specItem;
        }

        public virtual SpecItemId Id { get; set; }

        public virtual SpecItem SpecItem { get; set; }

        public virtual decimal? CostSum { get; set; }

        public virtual decimal? CostMaterial { get; set; }

        public virtual decimal? CostMechanical { get; set; }
    }
}
