/*
 * Read-only view of a dynamic property's value and attributes, implemented by GenericProperty.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public interface IGenericProperty
    {
        object Value { get; }

        Attribute[] Attributes { get; }
    }
}
