/*
 * File attached to a TCApplication: its type, name, date, scanned bytes and file extension, with
 * TCApplicationAttachmentID as its own identifier.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationAttachment
    {
        public TCApplicationAttachment()
        {
        }

        /// <summary>
        /// Sets only the back-reference. It does not add itself to
        /// tcApplication.TCApplicationAttachments; the caller does that if the list must contain
        /// it.
        /// </summary>
        public TCApplicationAttachment(TCApplication tcApplication, TCApplicationAttachmentType type, string attachmentName, DateTime? attachmentDate, byte[] attachmentScan, string fileExt)
        {
            TCApplication = tcApplication;
            TCApplicationAttachmentType = type;
            AttachmentName = attachmentName;
            AttachmentDate = attachmentDate;
            AttachmentScan = attachmentScan;
            FileExt = fileExt;
        }

        public virtual int TCApplicationAttachmentID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual TCApplicationAttachmentType TCApplicationAttachmentType { get; set; }

        public virtual string AttachmentName { get; set; }

        public virtual DateTime? AttachmentDate { get; set; }

        public virtual byte[] AttachmentScan { get; set; }

        public virtual string FileExt { get; set; }
    }
}
