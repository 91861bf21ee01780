/*
 * Lets an owner report which item type it manages and create numbered items.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Interfaces
{
    public interface ICollector
    {
        bool ColectionIsManaged(Type itemType);

        object AddItem(Type itemType, int itemNum);
    }
}
