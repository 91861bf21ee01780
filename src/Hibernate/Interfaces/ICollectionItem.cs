/*
 * Exposes an item's composite key so collection owners can match items.
 */
namespace Lanrinix.InfoPower.Hibernate.Interfaces
{
    public interface ICollectionItem
    {
        ICollectionItemId ItemID { get; }
    }
}
