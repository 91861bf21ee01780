// Stand-in for the maker's control library (Lanrinix.Controls): a group box whose caption is a check box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class CheckGroup : GroupBox
    {
        private const int BoxSize = 13;
        private CheckState checkState = CheckState.Unchecked;

        public CheckGroup()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event EventHandler CheckStateChanged;

        public bool ThreeState { get; set; }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                {
                    return;
                }
                checkState = value;
                Invalidate();
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private Rectangle CaptionBounds
        {
            get
            {
                Size text = TextRenderer.MeasureText(Text, Font);
                return new Rectangle(6, 0, BoxSize + 6 + text.Width, Math.Max(BoxSize, text.Height));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || !CaptionBounds.Contains(e.Location))
            {
                return;
            }
            switch (checkState)
            {
                case CheckState.Unchecked:
                    CheckState = CheckState.Checked;
                    break;
                case CheckState.Checked:
                    CheckState = ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
                    break;
                default:
                    CheckState = CheckState.Unchecked;
                    break;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle caption = CaptionBounds;
            int top = caption.Height / 2;

            g.ExcludeClip(caption);
            ControlPaint.DrawBorder3D(g, new Rectangle(0, top, Width, Height - top), Border3DStyle.Etched);
            g.ResetClip();

            Rectangle box = new Rectangle(caption.X + 1, (caption.Height - BoxSize) / 2, BoxSize, BoxSize);
            ButtonState state = Enabled ? ButtonState.Normal : ButtonState.Inactive;
            if (checkState == CheckState.Indeterminate)
            {
                ControlPaint.DrawMixedCheckBox(g, box, state | ButtonState.Checked);
            }
            else
            {
                ControlPaint.DrawCheckBox(g, box, checkState == CheckState.Checked ? state | ButtonState.Checked : state);
            }
            TextRenderer.DrawText(g, Text, Font, new Point(box.Right + 4, (caption.Height - Font.Height) / 2),
                Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
