/*
 * Street entry; AddressControl lists streets by Name and matches them by StreetID.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Street
    {
        public virtual int StreetID { get; set; }

        public virtual string Name { get; set; }
    }
}
