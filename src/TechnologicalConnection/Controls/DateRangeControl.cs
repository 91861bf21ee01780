/*
 * Pair of checkable date pickers labelled "с" and "по" forming an optional date range; both start
 * unchecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class DateRangeControl : UserControl
    {
        private Label labelBegin;
        private DateTimePicker dtpBegin;
        private Label labelEnd;
        private DateTimePicker dtpEnd;

        public DateRangeControl()
        {
            InitializeComponent();
        }

        public DateTime? BeginDate
        {
            // An unchecked picker yields null, leaving that end of the range open; Date drops the
            // time part.
            get { return dtpBegin.Checked ? dtpBegin.Value.Date : (DateTime?)null; }
        }

        public DateTime? EndDate
        {
            get { return dtpEnd.Checked ? dtpEnd.Value.Date : (DateTime?)null; }
        }

        private void InitializeComponent()
        {
            labelBegin = new Label();
            dtpBegin = new DateTimePicker();
            labelEnd = new Label();
            dtpEnd = new DateTimePicker();
            SuspendLayout();
            labelBegin.AutoSize = true;
            labelBegin.Location = new Point(0, 4);
            labelBegin.Text = "с";
            dtpBegin.Format = DateTimePickerFormat.Short;
            dtpBegin.ShowCheckBox = true;
            dtpBegin.Checked = false;
            dtpBegin.Location = new Point(15, 0);
            dtpBegin.Size = new Size(110, 20);
            dtpBegin.TabIndex = 0;
            labelEnd.AutoSize = true;
            labelEnd.Location = new Point(130, 4);
            labelEnd.Text = "по";
            dtpEnd.Format = DateTimePickerFormat.Short;
            dtpEnd.ShowCheckBox = true;
            dtpEnd.Checked = false;
            dtpEnd.Location = new Point(152, 0);
            dtpEnd.Size = new Size(110, 20);
            dtpEnd.TabIndex = 1;
            Controls.Add(labelBegin);
            Controls.Add(dtpBegin);
            Controls.Add(labelEnd);
            Controls.Add(dtpEnd);
            Size = new Size(265, 22);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
