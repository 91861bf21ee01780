using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationAttachmentType : IDictEntry, IComparable
    {
        public virtual int TCApplicationAttachmentTypeID { get; set; }

        public virtual string AttachmentTypeName { get; set; }

        public virtual bool? IsMandatory { get; set; }

        public virtual int? TCApplicationTemplateID { get; set; }

        public virtual bool? Hide { get; set; }

        public virtual int DictID
        {
            get { return TCApplicationAttachmentTypeID; }
        }

        public virtual string DictDescr
        {
            get { return AttachmentTypeName; }
        }

        public virtual int CompareTo(object obj)
        {
            IDictEntry other = obj as IDictEntry;
            if (other == null || other.DictID == 0)
                return 1;
            return string.Compare(DictDescr, other.DictDescr, StringComparison.CurrentCulture);
        }
    }
}
