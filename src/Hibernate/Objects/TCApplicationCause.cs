using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationCause : IDictEntry, IComparable
    {
        public virtual int TCApplicationCauseID { get; set; }

        public virtual string Description { get; set; }

        public virtual int DictID
        {
            get { return TCApplicationCauseID; }
        }

        public virtual string DictDescr
        {
            get { return Description; }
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
