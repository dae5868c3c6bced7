using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// An item of ImagedComboBox: a picture, the text shown, and a key.
    /// </summary>
    public class ComboBoxItem
    {
        public Image Image { get; set; }

        public string Value { get; set; }

        public int Key { get; set; }

        public override string ToString()
        {
            return this.Value;
        }
    }

    /// <summary>
    /// A ComboBox that draws each ComboBoxItem's image before its text (DrawMode is set to an
    /// owner-draw mode by the form).
    /// </summary>
    public class ImagedComboBox : ComboBox
    {
        public void RemoveItems()
        {
            this.Items.Clear();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object oItem = this.Items[e.Index];
                Image oImage = (oItem as ComboBoxItem)?.Image;
                int nLeft = e.Bounds.Left + 2;
                if (oImage != null)
                {
                    e.Graphics.DrawImage(oImage, nLeft, e.Bounds.Top + (e.Bounds.Height - oImage.Height) / 2, oImage.Width, oImage.Height);
                    nLeft += oImage.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, oItem.ToString(), e.Font, new Rectangle(nLeft, e.Bounds.Top, e.Bounds.Right - nLeft, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
