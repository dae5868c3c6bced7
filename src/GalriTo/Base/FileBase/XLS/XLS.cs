/*
 * Byte-sized storage entry types, red/black entry colours and reserved FAT sector marker values.
 */
using System.Windows.Forms;

namespace GalriTo.Base.FileBase.XLS
{   
    internal enum STGTY : byte
    {
        /// <summary>
        /// Invalid is zero; the remaining types count up by one from it.
        /// </summary>
        STGTY_INVALID = 0,
        STGTY_STORAGE,
        STGTY_STREAM,
        STGTY_LOCKBYTES,
        STGTY_PROPERTY,
        STGTY_ROOT
    }
    
    internal enum DECOLOR : byte {DE_RED=0, DE_BLACK=1}  
       
    internal enum FATMARKERS : uint
    {
        FAT_EndOfChain = 0xFFFFFFFE,
        FAT_FreeSpace = 0xffffffff,
        FAT_FatSector = 0xfffffffd,
        FAT_DifSector = 0xfffffffc
    }
}
