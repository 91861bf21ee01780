/*
 * Attribute that attaches a WorkTypeParam instance to a property through its attribute list; the
 * value is fixed at construction.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class ItemParamAttribute : Attribute
    {
        public ItemParamAttribute(WorkTypeParam param)
        {
            TCWorkTypeParam = param;
        }

        public WorkTypeParam TCWorkTypeParam { get; private set; }
    }
}
