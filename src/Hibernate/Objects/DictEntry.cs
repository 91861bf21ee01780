/*
 * Base for dictionary entries that sorts them by description using the current culture.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public abstract class DictEntry : IDictEntry, IComparable
    {
        public abstract int DictID { get; }

        public abstract string DictDescr { get; }

        /// <summary>
        /// Returning 1 makes the other object sort first when it is not an IDictEntry or its key is
        /// zero.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            IDictEntry other = obj as IDictEntry;
            if (other == null || other.DictID == 0)
                return 1;
            return string.Compare(DictDescr, other.DictDescr, StringComparison.CurrentCulture);
        }
    }
}
