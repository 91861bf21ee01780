// Stand-in for the maker's control library (Lanrinix.Controls): a grid column whose cells hold DateTime values,
// edited with a date picker.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn()
            : base(new CalendarCell())
        {
        }
    }

    internal class CalendarCell : DataGridViewCell
    {
        public CalendarCell()
        {
            Style.Format = "d";
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override Type FormattedValueType
        {
            get { return typeof(string); }
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl control = (CalendarEditingControl)DataGridView.EditingControl;
            object value = GetValue(rowIndex);
            control.SetInitialValue(value is DateTime ? (DateTime)value : DateTime.Today);
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            Control control = DataGridView == null ? null : DataGridView.EditingControl;
            if (control != null && control.Parent == DataGridView)
            {
                control.Visible = false;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
            {
                using (SolidBrush brush = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            string text = formattedValue as string;
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0 && !string.IsNullOrEmpty(text))
            {
                Rectangle textBounds = new Rectangle(cellBounds.X + 2, cellBounds.Y, cellBounds.Width - 4, cellBounds.Height - 1);
                TextRenderer.DrawText(graphics, text, cellStyle.Font, textBounds,
                    selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }

    internal class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool loading;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                string text = value as string;
                if (!string.IsNullOrEmpty(text))
                {
                    SetInitialValue(DateTime.Parse(text));
                }
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        internal void SetInitialValue(DateTime value)
        {
            loading = true;
            Value = value;
            loading = false;
            EditingControlValueChanged = false;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (!loading)
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            }
            base.OnValueChanged(eventargs);
        }
    }
}
