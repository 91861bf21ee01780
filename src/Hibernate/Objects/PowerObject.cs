/*
 * Named power object; ToString returns Name, which may be null.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class PowerObject
    {
        public virtual int ObjectID { get; set; }

        public virtual string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
