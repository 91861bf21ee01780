/*
 * Shows a fixed list of application status filters in a drop-down, painting each entry on its own
 * background color and turning the selected position into a TCStatus. Text comes from appStatus by
 * index, so its order has to match both the color switch and SelectedStatus.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Objects;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class StatusComboBox : ComboBox
    {
        public static readonly string[] appStatus = { "Все заявки", "Начаты", "Без даты окончания", "Без тех. условий", "Без договора", 
                                                      "Подходят сроки", "Просрочены", "Готовые", "Не актуальные" };

        public StatusComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            // The user can pick only listed entries and can never type text.
            DropDownStyle = ComboBoxStyle.DropDownList;
            ImeMode = ImeMode.NoControl;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Graphics argraph = e.Graphics;
            // White stays for any index no case matches, including -1.
            Color argcol = Color.White;
            switch (e.Index)
            {
                case (int)TCStatus.Start: argcol = Color.LightGray; break;
                case (int)TCStatus.NoEndDate: argcol = Color.Gray; break;
                case (int)TCStatus.NoTU: argcol = Color.Orange; break;
                case (int)TCStatus.NoContract: argcol = Color.GreenYellow; break;
                case (int)TCStatus.Hurrying: argcol = Color.Yellow; break;
                case (int)TCStatus.Over: argcol = Color.Red; break;
                case 7: argcol = Color.Cyan; break;
                case (int)TCStatus.Old: argcol = Color.LightBlue; break;
            }

            using (SolidBrush brush = new SolidBrush(argcol)) argraph.FillRectangle(brush, e.Bounds);

            // Index is -1 when nothing is selected, and the guard keeps appStatus from being read
            // out of range.
            if(e.Index >= 0)
                using (SolidBrush brush = new SolidBrush(ForeColor)) argraph.DrawString(appStatus[e.Index], Font, brush, e.Bounds);

            // A dotted black frame marks the focused entry in the open list; otherwise the frame
            // uses the background color, hiding any earlier focus frame.
            if ((e.State & DrawItemState.Focus) != 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                Pen myPen = new Pen(Color.Black);
                myPen.DashStyle = DashStyle.Dot;
                argraph.DrawRectangle(myPen, e.Bounds);
                myPen.Dispose();
            }
            else
                using (Pen myPen = new Pen(argcol)) argraph.DrawRectangle(myPen, e.Bounds);
        }

        public TCStatus SelectedStatus
        {
            get
            {
                // Positions 0, 7 and -1 all fall through to TCStatus.All; for example, position 6
                // returns Over.
                switch (SelectedIndex)
                {
                    case 1: return TCStatus.Start;
                    case 2: return TCStatus.NoEndDate;
                    case 3: return TCStatus.NoTU;
                    case 4: return TCStatus.NoContract;
                    case 5: return TCStatus.Hurrying;
                    case 6: return TCStatus.Over;
                    case 8: return TCStatus.Old;
                }
                return TCStatus.All;
            }
        }
    }
}
