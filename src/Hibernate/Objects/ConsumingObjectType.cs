/*
 * Dictionary entry for consuming object types; it exposes ConsumingObjectTypeID and Description as
 * its DictEntry key and text.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class ConsumingObjectType : DictEntry
    {
        public virtual int ConsumingObjectTypeID { get; set; }

        public virtual string Description { get; set; }

        public override int DictID
        {
            get { return ConsumingObjectTypeID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }
    }
}
