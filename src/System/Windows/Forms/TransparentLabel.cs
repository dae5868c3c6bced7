/*
 * Draws its text in ForeColor and never paints a background, so whatever lies behind the control
 * shows through. Extended style 0x20 and an empty OnPaintBackground work together for this.
 * OnPaint draws at the left edge, or right-aligns the text when RightToLeft is Yes. Setting Text,
 * RightToLeft or Font recreates the window handle, which makes the control redraw over the current
 * background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class TransparentLabel : Control
    {
        public TransparentLabel()
            : base()
        {
            // The label cannot receive focus through the Tab key.
            TabStop = false;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x20; //création du control en tant que control transparent  
                return createParams;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do Nothing (Needed for transparency)
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush solidBrush = new SolidBrush(ForeColor))
            {
                if (RightToLeft == RightToLeft.Yes)
                {
                    // The text is measured so it can end at the right edge: with Width 100 and a
                    // measured width of 60, drawing starts at x = 40.
                    SizeF size = e.Graphics.MeasureString(Text, Font);
                    e.Graphics.DrawString(Text, Font, solidBrush, Width - size.Width, 0);
                }
                else
                {
                    // x = -1 shifts the text one pixel left of the control's edge.
                    e.Graphics.DrawString(Text, Font, solidBrush, -1, 0);
                }
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Recreating the handle forces a fresh window, so the new text is drawn without
                // leftover pixels from the old text.
                RecreateHandle();
            }
        }

        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
                RecreateHandle();
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                RecreateHandle();
            }

        }

    }
}
