using System.IO;

namespace GalriTo.Helper
{
    /// <summary>
    /// Path joiners for the folder names that cHelper.IsSTKPInstalled puts together.
    /// </summary>
    internal static class api
    {
        internal static readonly string xc15 = Path.DirectorySeparatorChar.ToString();

        internal static readonly string xc16 = Path.DirectorySeparatorChar.ToString();
    }
}
