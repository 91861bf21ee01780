/*
 * Composite key of work type id and parameter number; two keys are equal only when both values
 * match.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class WorkTypeParamId
    {
        public WorkTypeParamId()
        {
        }

        public virtual int WorkTypeID { get; set; }

        public virtual int ParamNum { get; set; }

        public override bool Equals(object obj)
        {
            WorkTypeParamId other = obj as WorkTypeParamId;
            return other != null && other.WorkTypeID == WorkTypeID && other.ParamNum == ParamNum;
        }

        public override int GetHashCode()
        {
            // Example: WorkTypeID 2 and ParamNum 5 give 794 ^ 5 = 799.
            return WorkTypeID * 397 ^ ParamNum;
        }
    }
}
