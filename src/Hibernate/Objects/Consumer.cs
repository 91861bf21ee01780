/*
 * Consumer with a name and optional nominal voltage and power; null means the value is not set.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Consumer
    {
        public virtual int ConsumerID { get; set; }

        public virtual string Name { get; set; }

        public virtual double? Unom { get; set; }

        public virtual double? Pnom { get; set; }
    }
}
