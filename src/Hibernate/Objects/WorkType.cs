/*
 * Dictionary entry for a kind of work. It holds class name, printing and invest program templates,
 * a cost expression and cost type, and its parameter definitions.
 */
using System;
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class WorkType : DictEntry
    {
        /// <summary>
        /// Starts with an empty parameter list, so parameters can be added without a null check.
        /// </summary>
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

        public override int DictID
        {
            get { return WorkTypeID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }

        /// <summary>
        /// Returns Description, so controls that display the object directly show its description;
        /// the result is null if Description is unset.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
