using System.Runtime.InteropServices.ComTypes;

namespace GalriTo.Base.FileBase.Native
{
    /// <summary>
    /// Corresponds to the STGTY enumeration. "Specifies the object type."
    /// </summary>
    internal enum STGTYFlag
    {
        /// <summary>
        /// These values must stay equal to the native STGTY codes, which start at 1, so interop
        /// reads them correctly.
        /// </summary>
        STGTY_STORAGE = 1,
        STGTY_STREAM = 2,
        STGTY_LOCKBYTES = 3,
        STGTY_PROPERTY = 4
    }

    /// <summary>
    /// No documentation available - shortened to STATFLAG in Microsoft's documentation.
    /// </summary>
    internal enum StatFlag
    {
        /// <summary>
        /// STATFLAG_DEFAULT
        /// </summary>
        STATFLAG_DEFAULT = 0,
        /// <summary>
        /// STATFLAG_NONAME
        /// </summary>
        STATFLAG_NONAME = 1,
        /// <summary>
        /// STATFLAG_NOOPEN
        /// </summary>
        STATFLAG_NOOPEN = 2
    }

    /// <summary>
    /// Despite the name, these are alternative codes, not combinable bits; choose exactly one.
    /// </summary>
    internal enum TCIFlags
    {
        TCI_SRCCHARSET = 0x00000001,
        TCI_SRCCODEPAGE = 0x00000002,
        TCI_SRCFONTSIG = 0x00000003
    }
}
