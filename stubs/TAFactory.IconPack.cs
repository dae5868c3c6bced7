// Stand-in for TAFactory.IconPack (IconHelper and Utils, icon extraction from files): only
// IconHelper.ExtractAllIcons and Utils.ExtractIcon. Icon files give the sizes they hold; other
// files give the icon the system shows for them, through System.Drawing.

using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TAFactory.IconPack
{
    public static class IconHelper
    {
        /// <summary>
        /// The icons of a file: for an .ico file one per size it holds (16, 24, 32, 48 wide),
        /// for other files the one associated icon.
        /// </summary>
        public static List<Icon> ExtractAllIcons(string sFileName)
        {
            List<Icon> lstIcons = new List<Icon>();
            if (!string.Equals(Path.GetExtension(sFileName), ".ico", System.StringComparison.OrdinalIgnoreCase))
            {
                lstIcons.Add(Utils.ExtractIcon(sFileName));
                return lstIcons;
            }
            foreach (int nSize in new[] { 16, 24, 32, 48 })
            {
                Icon oIcon = new Icon(sFileName, nSize, nSize);
                if (oIcon.Width == nSize)
                {
                    lstIcons.Add(oIcon);
                }
            }
            return lstIcons;
        }
    }

    public static class Utils
    {
        public static Icon ExtractIcon(string sFileName)
        {
            return Icon.ExtractAssociatedIcon(sFileName);
        }
    }
}
