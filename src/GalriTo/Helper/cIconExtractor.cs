namespace GalriTo.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using TAFactory.IconPack;

    public class cIconExtractor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBase64StringforIcon(string sFileName)
        {
            string base64String = null;
            Icon icon = null;
            try
            {
                List<Icon> icons = IconHelper.ExtractAllIcons(sFileName);
                if (icons.Count > 0)
                {
                    // Example: a file holding icons 16 and 48 wide yields the 16 one, while a file
                    // holding only a 48-wide icon leaves icon null and takes the fallback.
                    icon = icons.Where<Icon>(x => x.Width == 0x20).FirstOrDefault<Icon>();
                    if (icon == null)
                    {
                        icon = icons.Where<Icon>(x => x.Width == 0x18).FirstOrDefault<Icon>();
                    }
                    if (icon == null)
                    {
                        icon = icons.Where<Icon>(x => x.Width == 0x10).FirstOrDefault<Icon>();
                    }
                }
                if (icon != null)
                {
                    base64String = IconToBase64String(icon);
                }
                else
                {
                    // The fallback's result is encoded by the following null check.
                    icon = Utils.ExtractIcon(sFileName);
                }
                if (icon != null)
                {
                    base64String = IconToBase64String(icon);
                }
            }
            catch (Exception exception)
            {
                // The fallback runs before logging, and its own exception is ignored, so the first
                // exception is the one logged and the result can stay null.
                try
                {
                    icon = Utils.ExtractIcon(sFileName);
                    if (icon != null)
                    {
                        base64String = IconToBase64String(icon);
                    }
                }
                catch (Exception)
                {
                }
                GlobalObjects.AppLogger.LogException("GetBase64StringforIcon", exception);
            }
            return base64String;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IconToBase64String(Icon image)
        {
            string str = string.Empty;
            // Major version 8 or above gets an inline data URI, while 7 or below gets a PNG file
            // path.
            if (GlobalObjects.IEVerion.Major > 7)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream);
                    str = Convert.ToBase64String(stream.ToArray());
                    stream.Close();
                }
                return ("data:image/jpg;base64," + str);
            }
            // A random file name keeps each call from overwriting an earlier file, and this code
            // does not delete the written file.
            string path = Path.Combine(GlobalObjects.GetIconSavePath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".png");
            // The icon is rescaled to 24x24 whatever size it had.
            new Bitmap(image.ToBitmap(), new Size(0x18, 0x18)).Save(path, ImageFormat.Png);
            return ("file://" + path.Replace(@"\", "/"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ImageToBase64String(Image image, ImageFormat format)
        {
            MemoryStream stream = new MemoryStream();
            // A null format falls back to the image's own RawFormat.
            image.Save(stream, format ?? image.RawFormat);
            string str = Convert.ToBase64String(stream.ToArray());
            stream.Close();
            return ("data:image/jpg;base64," + str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetImageFromURL(string sURL)
        {
            string str = "";
            return str;
        }
    }
}
