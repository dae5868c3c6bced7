using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenvoTo
{
    /// <summary>
    /// Which corners of a CustomPanel are rounded.
    /// </summary>
    public enum CornerCurveMode
    {
        None,
        BottomLeft,
        TopRight_BottomLeft
    }

    /// <summary>
    /// A Panel drawn with a border in BorderColor and, per CurveMode, corners rounded by
    /// Curvature pixels.
    /// </summary>
    public class CustomPanel : Panel
    {
        public Color BorderColor { get; set; } = Color.Black;

        public int Curvature { get; set; }

        public CornerCurveMode CurveMode { get; set; } = CornerCurveMode.None;

        public CustomPanel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int nTopRight = this.CurveMode == CornerCurveMode.TopRight_BottomLeft ? this.Curvature : 0;
            int nBottomLeft = this.CurveMode != CornerCurveMode.None ? this.Curvature : 0;
            using (GraphicsPath oPath = GetPath(new Rectangle(0, 0, this.Width - 1, this.Height - 1), nTopRight, nBottomLeft))
            using (Pen oPen = new Pen(this.BorderColor))
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.DrawPath(oPen, oPath);
            }
        }

        private static GraphicsPath GetPath(Rectangle r, int nTopRight, int nBottomLeft)
        {
            GraphicsPath oPath = new GraphicsPath();
            oPath.AddLine(r.Left, r.Top, r.Right - nTopRight, r.Top);
            if (nTopRight > 0)
                oPath.AddArc(r.Right - 2 * nTopRight, r.Top, 2 * nTopRight, 2 * nTopRight, 270, 90);
            oPath.AddLine(r.Right, r.Top + nTopRight, r.Right, r.Bottom);
            oPath.AddLine(r.Right, r.Bottom, r.Left + nBottomLeft, r.Bottom);
            if (nBottomLeft > 0)
                oPath.AddArc(r.Left, r.Bottom - 2 * nBottomLeft, 2 * nBottomLeft, 2 * nBottomLeft, 90, 90);
            oPath.CloseFigure();
            return oPath;
        }
    }
}
