/*
 * Holds the flat and entrance, which Address appends after the building-level parts.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class AddressExtra
    {
        public virtual int AddressExtraID { get; set; }

        public virtual string Flat { get; set; }

        public virtual string Entrance { get; set; }
    }
}
