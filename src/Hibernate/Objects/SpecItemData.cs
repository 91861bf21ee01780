/*
 * Binary payload for a spec item under the same SpecItemId key; the constructor sets only the key
 * and the item, leaving Data null.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SpecItemData
    {
        protected SpecItemData()
        {
        }

        public SpecItemData(SpecItemId id, SpecItem specItem)
        {
            Id = id;
            SpecItem = specItem;
        }

        public virtual SpecItemId Id { get; set; }

        public virtual SpecItem SpecItem { get; set; }

        public virtual byte[] Data { get; set; }
    }
}
