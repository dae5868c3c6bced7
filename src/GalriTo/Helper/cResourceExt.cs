using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace GalriTo.Helper
{
    /// <summary>
    /// Reads images from a resource library: the resources of the assembly at the given path, or
    /// this program's own (FenvoTo.Properties.Resources) when the path is empty. Managed resources
    /// have a single name space, so an image is found by its name alone; the resource type name
    /// the callers pass (e.g. WORLD) is not needed to find it.
    /// </summary>
    public class cResourceExt
    {
        private ResourceManager oResourceManager;

        public void LoadRCDll(string sDllPath)
        {
            if (string.IsNullOrEmpty(sDllPath))
            {
                this.oResourceManager = FenvoTo.Properties.Resources.ResourceManager;
                return;
            }
            Assembly oAssembly = Assembly.LoadFrom(sDllPath);
            string sName = oAssembly.GetManifestResourceNames().First(x => x.EndsWith(".resources"));
            this.oResourceManager = new ResourceManager(sName.Substring(0, sName.Length - ".resources".Length), oAssembly);
        }

        public Image GetImageFromRCFile(string sName, string sType)
        {
            return this.oResourceManager?.GetObject(sName) as Image;
        }

        public void FreeResourceDll()
        {
            this.oResourceManager = null;
        }

        /// <summary>
        /// Returns the part of oImage inside rCrop as a new bitmap.
        /// </summary>
        public Image cropImage(Image oImage, Rectangle rCrop)
        {
            Bitmap oCrop = new Bitmap(rCrop.Width, rCrop.Height);
            using (Graphics g = Graphics.FromImage(oCrop))
            {
                g.DrawImage(oImage, new Rectangle(0, 0, rCrop.Width, rCrop.Height), rCrop, GraphicsUnit.Pixel);
            }
            return oCrop;
        }
    }
}
