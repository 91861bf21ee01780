/*
 * Named locality; Address.Join puts its name first in the full view.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Locality
    {
        public virtual int LocalityID { get; set; }

        public virtual string Name { get; set; }
    }
}
