/*
 * Converts a nullable boolean to and from the words "Да" and "Нет" for a property grid. It offers
 * a fixed drop-down of three values: unset, true and false.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class BooleanTypeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Exclusive standard values limit the grid field to a drop-down of these entries; null
            // comes first so the unset state can be picked.
            return new StandardValuesCollection(new object[] { null, true, false });
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            if (text == "Да")
                return true;
            if (text == "Нет")
                return false;
            // Any other text, including an empty string, becomes null (unset).
            return null;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string))
                return base.ConvertTo(context, culture, value, destinationType);
            if (value is bool)
                return (bool)value ? "Да" : "Нет";
            // A null or non-boolean value is shown as an empty string, which converts back to
            // null.
            return string.Empty;
        }
    }
}
