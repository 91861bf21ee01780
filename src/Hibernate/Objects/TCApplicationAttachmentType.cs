/*
 * Dictionary entry for attachment types, with mandatory, template and hide settings. DictID and
 * DictDescr expose the id and name to generic DictEntry handling.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationAttachmentType : DictEntry
    {
        public virtual int TCApplicationAttachmentTypeID { get; set; }

        public virtual string AttachmentTypeName { get; set; }

        public virtual bool? IsMandatory { get; set; }

        public virtual int? TCApplicationTemplateID { get; set; }

        public virtual bool? Hide { get; set; }

        public override int DictID
        {
            get { return TCApplicationAttachmentTypeID; }
        }

        public override string DictDescr
        {
            get { return AttachmentTypeName; }
        }
    }
}
