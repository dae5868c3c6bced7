/*
 * Packs files into archives and unpacks them in two formats. The first is a custom layout inside
 * one GZip stream. Each file becomes a record holding a 32-bit character count, the path's chars
 * at two bytes each, a 32-bit byte count and the raw bytes. Records are simply concatenated with
 * no header or file count; CompressFile writes one and DecompressFile reads one, driven by the
 * public directory and single-file methods. The second format is password-protected ZIP through
 * SharpZipLib, whose four methods log exceptions and return false instead of throwing. Both
 * extraction paths use IsPathInsideDirectory to drop entries that would land outside the target
 * directory.
 */
using System;
using ZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;
using System.IO;
using System.IO.Compression;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace GalriTo.Helper
{
    public class cGzipCompression
    {
        /// <summary>
        /// Receives each file's relative path just before its record is written or read.
        /// </summary>
        public delegate void ProgressDelegate(string sMessage);

        /// <summary>
        /// Writes exactly one record, so the result reads back through DecompressToDirectory as a
        /// one-file archive. The output goes into sDir, and FileMode.Create replaces any existing
        /// file; no progress callback is made here.
        /// </summary>
        public static void CompressSingleFile(string sDir, string sRelativePath, string soutFile)
        {
            string s = Path.Combine(sDir, soutFile);
            using (var outFile = new FileStream(s, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var zipStream = new GZipStream(outFile, CompressionMode.Compress))
            {
                CompressFile(sDir, sRelativePath, zipStream);
            }
        }

        /// <summary>
        /// Compress a file and write it to a zip file stream.
        /// </summary>
        private static void CompressFile(string sDir, string sRelativePath, GZipStream zipStream)
        {
            //Compress file name
            char[] chars = sRelativePath.ToCharArray();
            // The prefix counts characters, not bytes, and DecompressFile reads two bytes per
            // character back. BitConverter uses the machine's byte order, so writer and reader
            // must share endianness.
            zipStream.Write(BitConverter.GetBytes(chars.Length), 0, sizeof(int));
            foreach (char c in chars)
                zipStream.Write(BitConverter.GetBytes(c), 0, sizeof(char));

            //get file content.
            var bytes = GlobalObjects.oHelper.FleReadAllByte((Path.Combine(sDir, sRelativePath)));

            //Compress file content
            zipStream.Write(BitConverter.GetBytes(bytes.Length), 0, sizeof(int));
            zipStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Decompress a file.
        /// </summary>
        /// <returns>False if the end of the zip file is reached.</returns>
        private static bool DecompressFile(string sDir, GZipStream zipStream, ProgressDelegate progress)
        {
            //Decompress file name
            var bytes = new byte[sizeof(int)];
            // A short read of the name-length prefix is the only end marker, because the stream
            // stores no file count; DecompressToDirectory stops looping when this returns false.
            int Readed = zipStream.Read(bytes, 0, 4);
            if (Readed < 4)
                return false;

            int iNameLen = BitConverter.ToInt32(bytes, 0);
            bytes = new byte[sizeof(char)];
            var sb = new StringBuilder();
            for (int i = 0; i < iNameLen; i++)
            {
                zipStream.Read(bytes, 0, 2);
                char c = BitConverter.ToChar(bytes, 0);
                sb.Append(c);
            }
            string sRelativePath = sb.ToString();
            // The path is reported before the directory check, so entries skipped below are still
            // reported.
            if (progress != null)
                progress(sRelativePath);

            //Decompress file content
            bytes = new byte[sizeof(int)];
            zipStream.Read(bytes, 0, 4);
            int iFileLen = BitConverter.ToInt32(bytes, 0);

            bytes = new byte[iFileLen];
            int iTotalRead = 0;
            // A GZipStream read can return fewer bytes than asked, so the loop keeps reading until
            // the declared length is filled or a read returns 0.
            while (iTotalRead < bytes.Length)
            {
                int iRead = zipStream.Read(bytes, iTotalRead, bytes.Length - iTotalRead);
                if (iRead <= 0)
                    break;
                iTotalRead += iRead;
            }

            string sFilePath = Path.Combine(sDir, sRelativePath);
            // Returning true for a skipped path keeps the loop going, and because its content was
            // already consumed the next call starts on the next record. For example, with sDir
            // "C:\out" a stored name "..\x.txt" resolves outside "C:\out\" and is not written.
            if (!IsPathInsideDirectory(sDir, sFilePath))
                return true;
            string sDStr = Path.GetDirectoryName(sFilePath);
            // CreateDirectory also creates any missing intermediate folders, which nested relative
            // paths need.
            if (!Directory.Exists(sDStr))
                Directory.CreateDirectory(sDStr);

            using (var outFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                outFile.Write(bytes, 0, iFileLen);
            }

            return true;
        }

        private static bool IsPathInsideDirectory(string sDir, string sPath)
        {
            // A null or empty sDir means the current directory. The trailing separator stops a
            // sibling with a shared prefix from passing: without it, base "C:\out" would accept
            // "C:\outside\a.txt". The prefix comparison ignores case.
            string sBase = Path.GetFullPath(string.IsNullOrEmpty(sDir) ? "." : sDir);
            if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                sBase += Path.DirectorySeparatorChar;
            return Path.GetFullPath(sPath).StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
        }

        public static void CompressDirectory(string sInDir, string sOutFile, ProgressDelegate progress)
        {
            // The search includes all subdirectories, and the relative paths keep their subfolder
            // parts so DecompressFile can rebuild the tree.
            string[] sFiles = Directory.GetFiles(sInDir, "*.*", SearchOption.AllDirectories);
            // This is the length to cut from each full path to leave the relative path. For
            // example, "C:\data" (7 chars) gives 8, so "C:\data\a\b.txt" becomes "a\b.txt";
            // "C:\data\" already ends in the separator and gives 8 as well.
            int iDirLen = (sInDir[sInDir.Length - 1] == Path.DirectorySeparatorChar) ? sInDir.Length : sInDir.Length + 1;

            using (var outFile = new FileStream(sOutFile, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var zipStream = new GZipStream(outFile, CompressionMode.Compress))
                foreach (string inFile in sFiles)
                {
                    string sRelativePath = inFile.Substring(iDirLen);
                    if (progress != null)
                        progress(sRelativePath);
                    // CompressFile joins sInDir and the relative path again to read the content,
                    // and it stores only the relative path.
                    CompressFile(sInDir, sRelativePath, zipStream);
                }
        }

        public static void DecompressToDirectory(string sCompressedFile, string sDir, ProgressDelegate progress)
        {
            // leaveOpen is true for the GZipStream, but the outer using still closes the file
            // stream.
            using (var inFile = new FileStream(sCompressedFile, FileMode.Open, FileAccess.Read, FileShare.None))
            using (var zipStream = new GZipStream(inFile, CompressionMode.Decompress, true))
                while (DecompressFile(sDir, zipStream, progress)) ;
        }

        internal static bool CompressDiWithPw(string sSecureDPat, string sPw, string sZipFilePath = "")
        {
            bool bResult = true;
            try
            {
                // Only top-level files are taken and subdirectories are ignored. Each entry is
                // named by its bare file name.
                string[] inFiles = Directory.GetFiles(sSecureDPat);

                if (string.IsNullOrEmpty(sZipFilePath))
                {
                    // With no target given, the archive sits beside the folder, e.g. "C:\sec"
                    // becomes "C:\sec.zip".
                    sZipFilePath = sSecureDPat + ".zip";
                }

                // File.Create overwrites an existing archive.
                using (var s = new ZipOutputStream(File.Create(sZipFilePath)))
                {
                    // The password is set before any entry is put, so every entry written
                    // afterwards is encrypted with it.
                    s.Password = sPw;
                    // Level 9 is SharpZipLib's highest compression setting on its 0–9 scale.
                    s.SetLevel(9);
                    foreach (string file in inFiles)
                    {
                        ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);
                        byte[] fileBytes = GlobalObjects.oHelper.FleReadAllByte(file); // read file to byte array.
                        s.Write(fileBytes, 0, fileBytes.Length);
                    }
                    // Finish writes the ZIP central directory, and without it the archive cannot
                    // be read.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                GlobalObjects.AppLogger.LogException("cGzipCompression::CompressDiWithPw", ex);
            }
            return bResult;
        }

        internal static bool CompressFileWithPassword(string sSourceFile, string sDestinationPath, string sPw)
        {
            bool bResult = true;
            try
            {
                using (var s = new ZipOutputStream(File.Create(sDestinationPath)))
                {
                    s.Password = sPw;
                    s.SetLevel(9);
                    byte[] buffer = new byte[4096];
                    ZipEntry entry = new ZipEntry(Path.GetFileName(sSourceFile));
                    // Setup the entry data as required.
                    // Crc and size are handled by the library for seakable streams
                    // so no need to do them here.

                    // Could also use the last write time or similar for the file.
                    entry.DateTime = DateTime.Now;
                    s.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(sSourceFile))
                    {
                        // Using a fixed size buffer here makes no noticeable difference for output
                        // but keeps a lid on memory usage.
                        int sourceBytes;
                        // The loop runs until Read returns 0, and that last pass writes a
                        // zero-length block. The 4096-byte buffer keeps memory flat whatever the
                        // file size.
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            s.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                GlobalObjects.AppLogger.LogException("cGzipCompression::CompressDiWithPw", ex);
            }
            return bResult;
        }
        
        /// <summary>
        ///  used to extract the content of a Zip Archive.
        /// </summary>
        /// <param name="sArchiveFileName">Zip archive to extract.</param>
        /// <param name="sDestination">An absolute path to extract the templates into.</param>
        /// <remarks>If the output destination does not exist, it will be created.</remarks>
        internal static bool ExtractZipFile(string sArchiveFileName, string sDestination)
        {
            ZipFile thisZipFile = null;
            try
            {
                #region Extract Process
                using (FileStream baseInputStream = File.OpenRead(sArchiveFileName))
                {
                    // Assigned before iteration so the finally block can close it even when an
                    // entry throws.
                    thisZipFile = new ZipFile(baseInputStream);
                    // Go thru each zipentry in current ZipFile
                    foreach (ZipEntry curEntry in thisZipFile)
                    {
                        // Directory entries are skipped; the folders that file entries need are
                        // created from their own paths below.
                        if (curEntry.IsFile)
                        {
                            // Does the entry refer to a file (ie.: not a directory)
                            String sFilename = curEntry.Name;

                            // Extract the entry to a buffer (Byte[])
                            byte[] buffer = new byte[4096];
                            Stream zipInput = thisZipFile.GetInputStream(curEntry);

                            // Determine at what directory the entry is
                            String sFullOutPath = Path.Combine(sDestination, sFilename);
                            // Entries whose names resolve outside sDestination are skipped
                            // silently, and extraction carries on with the rest.
                            if (!IsPathInsideDirectory(sDestination, sFullOutPath))
                                continue;
                            String sFullOutDir = Path.GetDirectoryName(sFullOutPath);
                            // A root-level destination can give an empty directory name, and then
                            // no folder is created.
                            if (sFullOutDir.Length > 0)
                                Directory.CreateDirectory(sFullOutDir);

                            // "Extract" the ZipEntry to a file
                            // Uses full path (ie.: preserve the "subtree" set in the ZipFile)
                            using (FileStream fileOutput = File.Create(sFullOutPath))
                            {
                                // File.Create above overwrites an existing file of the same name.
                                StreamUtils.Copy(zipInput, fileOutput, buffer);
                            }
                        }
                    }
                }
                #endregion
                // The finally block still runs after this return, so the ZipFile is closed on
                // success too.
                return true;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cGzipCompression::ExtractZipFile", ex);
                return false;
            }
            finally
            {
                if (thisZipFile != null)
                {
                    /* Fixes a possible fatal error (access/sharing) if there should already
                     be a zipfile instance with a handle to the archive*/
                    thisZipFile.IsStreamOwner = true;
                    thisZipFile.Close();
                }
            }
        }

        public static bool AddFileToZip(string sSourceFile, string sZipFolderPath, string sPw)
        {
            bool bResult = true;
            ZipFile thisZipFile = null;
            try
            {
                // The archive named sZipFolderPath plus ".zip" is opened, not created, so a
                // missing file ends in the catch and returns false.
                thisZipFile = new ZipFile(sZipFolderPath + ".zip");
                thisZipFile.Password = sPw;
                thisZipFile.BeginUpdate();
                thisZipFile.UseZip64 = UseZip64.On;
                // The entry name is taken from sSourceFile as passed, not reduced to its bare file
                // name.
                thisZipFile.Add(sSourceFile, sSourceFile);
                // Nothing reaches the archive until CommitUpdate; the password set above applies
                // to the added entry.
                thisZipFile.CommitUpdate();
                thisZipFile.IsStreamOwner = true;
                thisZipFile.Close();
            }
            catch (Exception ex)
            {
                bResult = false;
                GlobalObjects.AppLogger.LogException("cGzipCompression::AddFileToZip", ex);
            }
            finally
            {
                if (thisZipFile != null)
                    thisZipFile = null;
            }
            return bResult;
        }
    }
}
