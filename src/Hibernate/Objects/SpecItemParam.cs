/*
 * Persistent value of one work-type parameter for a spec item.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SpecItemParam
    {
        public SpecItemParam()
        {
        }

        public virtual SpecItemParamId Id { get; set; }

        public virtual string ParamValue { get; set; }
    }
}
