/*
 * SQLite column type names as constants, padded with spaces for concatenating into SQL text.
 */
using System.Data.SQLite;


namespace GalriTo.DBObjects
{
    public struct SQLiteDbType
    {
        public const string INTEGER = " INTEGER ";
        /// <summary>
        /// NUMERIC expands to REAL.
        /// </summary>
        public const string NUMERIC = " REAL ";
        public const string BOOLEAN = " BOOLEAN ";
        public const string DATE = " DATE ";
        public const string TEXT = " TEXT ";
    }
}
