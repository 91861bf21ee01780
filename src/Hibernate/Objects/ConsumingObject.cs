/*
 * Consuming object record that links an address, building, type, diagram document, applications
 * and consumer links. The constructor creates both lists empty, so a new object can be filled in
 * before it is saved.
 */
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class ConsumingObject
    {
        public ConsumingObject()
        {
            TCApplications = new List<TCApplication>();
            Consumers = new List<ConsumingObjectConsumer>();
        }

        public virtual int ID { get; set; }

        public virtual string Name { get; set; }

        public virtual Address Address { get; set; }

        /// <summary>
        /// Stored as a plain int and not checked against ConsumerCategories here.
        /// </summary>
        public virtual int? Category { get; set; }

        public virtual bool? IsConnecting { get; set; }

        public virtual bool? IsConnected { get; set; }

        public virtual bool? IsOldVersion { get; set; }

        public virtual Building Building { get; set; }

        public virtual StoreDocument SingleLineDiagram { get; set; }

        public virtual IList<TCApplication> TCApplications { get; set; }

        public virtual IList<ConsumingObjectConsumer> Consumers { get; set; }

        /// <summary>
        /// Null when no source is set; PmaxSource defines only Spec.
        /// </summary>
        public virtual PmaxSource? PmaxSource { get; set; }

        public virtual ConsumingObjectType Type { get; set; }

        public virtual string Rightholder { get; set; }
    }
}
