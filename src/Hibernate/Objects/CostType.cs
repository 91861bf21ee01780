/*
 * Cost type dictionary entry that carries total, material and mechanical costs, with CostTypeID
 * and Description as its DictEntry key and text.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class CostType : DictEntry
    {
        public virtual int CostTypeID { get; set; }

        public virtual string Description { get; set; }

        /// <summary>
        /// Non-nullable, unlike the cost fields of SpecItemCost.
        /// </summary>
        public virtual decimal CostSum { get; set; }

        public virtual decimal CostMaterial { get; set; }

        public virtual decimal CostMechanical { get; set; }

        public override int DictID
        {
            get { return CostTypeID; }
        }

        public override string DictDescr
        {
            get { return Description; }
        }
    }
}
