// Stand-in for the maker's control library (Lanrinix.Controls): the text cell of the number columns; it parses
// what is typed to T whatever the cell held before (a string put in by code included), and an emptied cell to
// the style's DataSourceNullValue.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    internal class NumberCell<T> : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(T); }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is string && ((string)formattedValue).Trim().Length == 0)
            {
                return cellStyle.DataSourceNullValue;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter,
                valueTypeConverter ?? TypeDescriptor.GetConverter(typeof(T)));
        }
    }
}
