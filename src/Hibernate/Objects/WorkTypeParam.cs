/*
 * Parameter definition of a work type, keyed by WorkTypeParamId; SpecItemParamId pairs it with a
 * spec item.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class WorkTypeParam
    {
        public virtual WorkTypeParamId Id { get; set; }

        public virtual WorkType WorkType { get; set; }

        public virtual string ParamName { get; set; }

        public virtual string Description { get; set; }

        public virtual int ParamClass { get; set; }

        public virtual int? RefTypeID { get; set; }
    }
}
