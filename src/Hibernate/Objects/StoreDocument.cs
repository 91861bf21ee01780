/*
 * Stored binary document with name, add date, raw bytes and a StoreDocumentType; DocumentID is its
 * persistent identifier.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class StoreDocument
    {
        /// <summary>
        /// The parameterless constructor is protected, leaving it to the persistence layer. Code
        /// outside the class must supply at least a type.
        /// </summary>
        protected StoreDocument()
        {
        }

        public StoreDocument(StoreDocumentType type)
        {
            Type = type;
        }

        public StoreDocument(string documentName, DateTime? addDate, byte[] binaries, StoreDocumentType type)
        {
            DocumentName = documentName;
            AddDate = addDate;
            Binaries = binaries;
            Type = type;
        }

        public virtual int DocumentID { get; set; }

        public virtual string DocumentName { get; set; }

        public virtual DateTime? AddDate { get; set; }

        public virtual byte[] Binaries { get; set; }

        public virtual StoreDocumentType Type { get; set; }
    }
}
