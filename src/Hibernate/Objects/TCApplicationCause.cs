/*
 * Dictionary entry for application causes; DictID and DictDescr expose its id and Description.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationCause : DictEntry
    {
        public virtual int TCApplicationCauseID { get; set; }

        public virtual string Description { get; set; }

        public override int DictID
        {
            get { return TCApplicationCauseID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }
    }
}
