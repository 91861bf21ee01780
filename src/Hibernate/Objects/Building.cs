/*
 * Building at a base address that groups its consuming objects; the constructor starts the list
 * empty, so callers can add items without null checks.
 */
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Building
    {
        public Building()
        {
            ConsumingObjects = new List<ConsumingObject>();
        }

        public virtual int ID { get; set; }

        public virtual AddressBase Address { get; set; }

        public virtual IList<ConsumingObject> ConsumingObjects { get; set; }
    }
}
