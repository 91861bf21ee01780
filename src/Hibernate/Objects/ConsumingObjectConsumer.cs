/*
 * Link row between a consuming object and a consumer, with an Inspected flag for each link; the
 * two-argument constructor leaves ConsumingObject unset, so the caller must assign it.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class ConsumingObjectConsumer
    {
        public ConsumingObjectConsumer()
        {
        }

        public ConsumingObjectConsumer(bool inspected, Consumer consumer)
        {
            Inspected = inspected;
            Consumer = consumer;
        }

        public virtual int ConsumingObjectConsumerID { get; set; }

        public virtual ConsumingObject ConsumingObject { get; set; }

        public virtual Consumer Consumer { get; set; }

        public virtual bool? Inspected { get; set; }
    }
}
