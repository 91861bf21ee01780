/*
 * A drop-down-list combo box that owner-draws each item on a background colour picked by the
 * item's index from a parallel colour list. Init appends colours, selects the first item and
 * widens the drop-down to fit the longest item text, so items must already be present, since
 * selecting index 0 on an empty list throws.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class ColorComboBox : ComboBox
    {
        /// <summary>
        /// Matched to Items by position; items past its end are drawn on white.
        /// </summary>
        private List<Color> colors = new List<Color>();

        public ColorComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        }

        public void Init(Color[] colors)
        {
            this.colors.AddRange(colors);
            this.SelectedIndex = 0;
            int width = this.DropDownWidth;
            using (Graphics g = this.CreateGraphics())
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    // The width only grows: a 121-pixel drop-down with a 150-pixel label becomes
                    // 150.
                    width = System.Math.Max((int)g.MeasureString(this.Items[i].ToString(), this.Font).Width, width);
                }
            }
            this.DropDownWidth = width;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index == -1) return;
            Graphics g = e.Graphics;
            Color color = Color.White;
            if (e.Index < this.colors.Count) color = this.colors[e.Index];
            using (SolidBrush brush = new SolidBrush(color)) g.FillRectangle(brush, e.Bounds);
            if (e.Index >= 0) using (SolidBrush brush = new SolidBrush(this.ForeColor)) g.DrawString(this.Items[e.Index].ToString(), this.Font, brush, e.Bounds);
            // A dotted focus frame appears only in the open list; otherwise a border in the item
            // colour paints over any earlier focus frame.
            if ((e.State & DrawItemState.Focus) != 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                Pen p = new Pen(Color.Black);
                p.DashStyle = DashStyle.Dot;
                g.DrawRectangle(p, e.Bounds);
                p.Dispose();
            }
            else using (Pen p = new Pen(color)) g.DrawRectangle(p, e.Bounds);
        }

        public List<Color> Colors { get { return this.colors; } }
    }
}
