/*
 * Refusal reason dictionary entry; RefusalReasonID and Description serve as its DictEntry key and
 * text for sorting.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class RefusalReason : DictEntry
    {
        public virtual int RefusalReasonID { get; set; }

        public virtual string Description { get; set; }

        public override int DictID
        {
            get { return RefusalReasonID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }
    }
}
