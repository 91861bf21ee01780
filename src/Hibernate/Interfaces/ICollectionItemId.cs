/*
 * Key contract that reports an item's position number within its owning collection.
 */
namespace Lanrinix.InfoPower.Hibernate.Interfaces
{
    public interface ICollectionItemId
    {
        int CollectionItemNum { get; }
    }
}
