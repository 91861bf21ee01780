using System;
using System.Collections.Generic;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class WorkType : IDictEntry, IComparable
    {
        public WorkType()
        {
            WorkTypeParams = new List<WorkTypeParam>();
        }

        public virtual int WorkTypeID { get; set; }

        public virtual string Description { get; set; }

        public virtual string WorkTypeClass { get; set; }

        public virtual string PrintingTemplate { get; set; }

        public virtual string CostExpr { get; set; }

        public virtual string InvestProgramTemplate { get; set; }

        public virtual CostType CostType { get; set; }

        public virtual IList<WorkTypeParam> WorkTypeParams { get; set; }

        public virtual int DictID
        {
            get { return WorkTypeID; }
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

        public override string ToString()
        {
            return Description;
        }
    }
}
