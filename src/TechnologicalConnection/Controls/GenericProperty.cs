/*
 * Plain holder for one dynamic property shown in a property grid: id, display name, value,
 * category, description, value type and attributes such as an editor or converter. Only Value can
 * change after construction.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class GenericProperty : IGenericProperty
    {
        public GenericProperty(int id, string name, object value, string category, string description, Type propertyType, Attribute[] attributes)
        {
            ID = id;
            Name = name;
            Value = value;
            Category = category;
            Description = description;
            PropertyType = propertyType;
            Attributes = attributes;
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Written by the grid through the collection's descriptor when the user edits the field.
        /// </summary>
        public object Value { get; set; }

        public string Category { get; private set; }

        public string Description { get; private set; }

        public Type PropertyType { get; private set; }

        public Attribute[] Attributes { get; private set; }
    }
}
