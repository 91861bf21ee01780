/*
 * Composite key pairing a SpecItem with a WorkTypeParam. Equality and hashing compare the Id
 * values of the two referenced entities rather than the object references, so keys built from
 * different instances of the same rows match.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    [Serializable]
    public class SpecItemParamId
    {
        public SpecItemParamId()
        {
        }

        public SpecItemParamId(SpecItem specItem, WorkTypeParam workTypeParam)
        {
            SpecItem = specItem;
            WorkTypeParam = workTypeParam;
        }

        public virtual SpecItem SpecItem { get; set; }

        public virtual WorkTypeParam WorkTypeParam { get; set; }

        public override bool Equals(object obj)
        {
            SpecItemParamId other = obj as SpecItemParamId;
            // object.Equals is static, so two null parts compare equal and a null part never
            // equals a non-null one.
            return other != null && Equals(KeyOf(other.SpecItem), KeyOf(SpecItem))
                && Equals(KeyOf(other.WorkTypeParam), KeyOf(WorkTypeParam));
        }

        public override int GetHashCode()
        {
            object specItemKey = KeyOf(SpecItem);
            object workTypeParamKey = KeyOf(WorkTypeParam);
            // A null part hashes as 0. Multiplying the first part by 397 before the XOR keeps
            // (A,B) and (B,A) from always sharing a hash.
            return (specItemKey == null ? 0 : specItemKey.GetHashCode()) * 397
                ^ (workTypeParamKey == null ? 0 : workTypeParamKey.GetHashCode());
        }

        /// <summary>
        /// Boxed as object so either Id type can feed object.Equals and GetHashCode; a missing
        /// reference yields null.
        /// </summary>
        private static object KeyOf(SpecItem specItem)
        {
            return specItem == null ? null : specItem.Id;
        }

        private static object KeyOf(WorkTypeParam workTypeParam)
        {
            return workTypeParam == null ? null : workTypeParam.Id;
        }
    }
}
