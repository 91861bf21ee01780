/*
 * One work item of a spec, keyed by spec number and item number, with work type, cost type,
 * parameters, binary data and cost rows; ItemID exposes the key for collection handling.
 */
using System.Collections.Generic;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SpecItem : ICollectionItem
    {
        /// <summary>
        /// Starts with an empty parameter list so ParamByItemNum can search it at once.
        /// </summary>
        public SpecItem()
        {
            SpecItemParams = new List<SpecItemParam>();
        }

        public SpecItem(SpecItemId id, WorkType workType, string details, bool? forExecutor, bool? forInvestProgramm, Spec spec, CostType costType)
            : this()
        {
            Id = id;
            WorkType = workType;
            Details = details;
            ForExecutor = forExecutor;
            ForInvestProgramm = forInvestProgramm;
            Spec = spec;
            CostType = costType;
        }

        public virtual SpecItemId Id { get; set; }

        public virtual Spec Spec { get; set; }

        public virtual WorkType WorkType { get; set; }

        public virtual string Details { get; set; }

        public virtual bool? ForExecutor { get; set; }

        public virtual bool? ForInvestProgramm { get; set; }

        public virtual CostType CostType { get; set; }

        public virtual IList<SpecItemParam> SpecItemParams { get; set; }

        public virtual SpecItemData SpecItemData { get; set; }

        public virtual SpecItemCost SpecItemCost { get; set; }

        public virtual ICollectionItemId ItemID
        {
            get { return Id; }
        }

        /// <summary>
        /// Searches the parameters in order by their work type parameter number and returns the
        /// first match, or null if none matches. Each parameter needs Id, WorkTypeParam and its Id
        /// set, or this throws.
        /// </summary>
        public virtual SpecItemParam ParamByItemNum(int paramNum)
        {
            foreach (SpecItemParam param in SpecItemParams)
            {
                if (param.Id.WorkTypeParam.Id.ParamNum == paramNum)
                    return param;
            }
            return null;
        }
    }
}
