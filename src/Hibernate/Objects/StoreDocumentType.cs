/*
 * Document type exposed as three shared instances with ids 1 to 3. Only those instances are built
 * with an id by this class; the protected constructor allows persistence loading.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class StoreDocumentType
    {
        public static readonly StoreDocumentType ContractBinary = new StoreDocumentType(1);
        public static readonly StoreDocumentType ProjectAttach = new StoreDocumentType(2);
        public static readonly StoreDocumentType ProjectRusTechWatchAttach = new StoreDocumentType(3);

        protected StoreDocumentType()
        {
        }

        private StoreDocumentType(int id)
        {
            StoreDocumentTypeID = id;
        }

        public virtual int StoreDocumentTypeID { get; set; }
    }
}
