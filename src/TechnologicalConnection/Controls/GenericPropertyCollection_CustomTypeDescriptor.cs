/*
 * Presents a list of GenericProperty objects to a property grid as if they were properties of one
 * object. GetProperties wraps each stored property in a private descriptor on every call. The
 * descriptor reads and writes the property's Value directly, so grid edits land in the
 * GenericProperty instances the caller added. The other ICustomTypeDescriptor members defer to
 * TypeDescriptor's default handling of this class, and there is no default property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class GenericPropertyCollection_CustomTypeDescriptor : ICustomTypeDescriptor, IEnumerable
    {
        private readonly List<GenericProperty> properties = new List<GenericProperty>();

        public int Count
        {
            get { return properties.Count; }
        }

        public void AddProperty(GenericProperty property)
        {
            properties.Add(property);
        }

        public void ClearProperties()
        {
            properties.Clear();
        }

        public GenericProperty GetProperty(int index)
        {
            return properties[index];
        }

        public IEnumerator GetEnumerator()
        {
            // Yields the stored GenericProperty objects in insertion order, not their descriptors.
            return properties.GetEnumerator();
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attributes filter is ignored, so every stored property is returned, in insertion
            // order.
            PropertyDescriptor[] descriptors = new PropertyDescriptor[properties.Count];
            for (int i = 0; i < properties.Count; i++)
                descriptors[i] = new GenericPropertyDescriptor(properties[i]);
            return new PropertyDescriptorCollection(descriptors);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning the collection itself makes the grid pass it as the component to GetValue
            // and SetValue, which the descriptors ignore.
            return this;
        }

        private class GenericPropertyDescriptor : PropertyDescriptor
        {
            private readonly GenericProperty property;

            public GenericPropertyDescriptor(GenericProperty property)
                : base("P" + property.ID, property.Attributes)
            {
                this.property = property;
            }

            public override string DisplayName
            {
                get { return property.Name; }
            }

            public override string Description
            {
                get { return property.Description; }
            }

            public override string Category
            {
                // Properties without a category are grouped under "Параметры".
                get { return property.Category ?? "Параметры"; }
            }

            public override Type ComponentType
            {
                get { return typeof(GenericPropertyCollection_CustomTypeDescriptor); }
            }

            public override bool IsReadOnly
            {
                // Every property is editable; there is no per-property read-only switch.
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return property.PropertyType; }
            }

            public override bool CanResetValue(object component)
            {
                // Reset is reported as unavailable, which matches the empty ResetValue below.
                return false;
            }

            public override object GetValue(object component)
            {
                return property.Value;
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
                property.Value = value;
                // Raising the change notification lets handlers registered with AddValueChanged
                // react to the edit.
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool ShouldSerializeValue(object component)
            {
                // False makes the grid draw the value in normal rather than bold type.
                return false;
            }
        }
    }
}
