using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A Label that, like cStyleTabButton, takes MainFont on Windows version 6 and later and
    /// AlternateFont before it; while the chosen one is null, Font stays as set.
    /// </summary>
    public class cLabel : Label
    {
        private Font m_AlternateFont;

        private Font m_MainFont;

        public Font AlternateFont
        {
            get { return this.m_AlternateFont; }
            set { this.m_AlternateFont = value; this.ApplyVersionFont(); }
        }

        public Font MainFont
        {
            get { return this.m_MainFont; }
            set { this.m_MainFont = value; this.ApplyVersionFont(); }
        }

        private void ApplyVersionFont()
        {
            Font oFont = Environment.OSVersion.Version.Major < 6 ? this.m_AlternateFont : this.m_MainFont;
            if (oFont != null)
                this.Font = oFont;
        }
    }
}
