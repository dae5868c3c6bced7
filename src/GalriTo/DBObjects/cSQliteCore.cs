/*
 * Wraps a System.Data.SQLite connection for a Windows Forms program. It builds connection strings
 * from a folder and file name, reads queries into DataSets, inserts rows with parameters, runs raw
 * statements, checks whether a table exists, and writes batched DataSet changes back.
 * CreateConnection points dbconn and BulkConnection at the same connection object, so opening or
 * closing one affects the other. FillEmptyDataSet must run before BulkUpdateByDataSet, which
 * reuses its adapter and DataSet. Most methods log exceptions through GlobalObjects.AppLogger and
 * return a default value, but getCount and ExeQry let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace GalriTo.DBObjects
{
    /// <summary>
    /// Each query method opens and closes the connection itself, so callers do not need to manage
    /// connection state between calls.
    /// </summary>
    public class cSQliteCore
    {
        /// <summary>
        /// Remains null after the parameterless constructor until CreateConnection or the
        /// DatabaseConnection setter assigns it; DatabaseConnectionString and every query method
        /// read it.
        /// </summary>
        SQLiteConnection dbconn;

        readonly SQLiteCommand comm;

        readonly SQLiteCommand syncSQLiteCommand;

        /// <summary>
        /// Each SelectCommand and getCount call replaces this with a new DataSet, so any reference
        /// a caller holds to an earlier result stays separate from the next one.
        /// </summary>
        public DataSet ds;

        readonly SQLiteDataAdapter ada;

        /// <summary>
        /// These numeric codes are the values callers put in the byte arrays of field types given
        /// to SelectCommand and insertRecord.
        /// </summary>
        public enum DataType
        {
            String = 1,
            Number = 2,
            DateTime = 3
        }

        public int uiMinId;

        /// <summary>
        /// CreateConnection assigns it the same object as dbconn, and the batch-update pair works
        /// through it.
        /// </summary>
        public SQLiteConnection _bulkConnection;
        public SQLiteCommand oCommand; //SQL Command object
        public SQLiteCommandBuilder oCommandBuilder; //SQL Command builder object
        public SQLiteDataAdapter oAdatpter; //SQL Data Adapater object
        public DataSet oDsUpdate; //SQL Dataset Object
        public SQLiteConnection BulkConnection 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bulkConnection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bulkConnection = value; }
        }


        /// <summary>
        /// The value returned here is handed to the six-argument CreateConnectionString overload as
        /// sPw and used as a format argument in CreateConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPass()
        {
            return "DB_PASSWORD_PLACEHOLDER";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetUserName()
        {
            return "DB_USER_PLACEHOLDER";
        }

        /// <summary>
        /// Leaves dbconn null, so a connection must be supplied with CreateConnection or
        /// DatabaseConnection before any query runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cSQliteCore()
        {
            comm = new SQLiteCommand();
            syncSQLiteCommand = new SQLiteCommand();
            ada = new SQLiteDataAdapter();
            uiMinId = 100000;

        }
        /// <summary>
        /// to Crete a new instance of CSQLiteCore with connectionstring.
        /// </summary>
        /// <param name="connectionString">Connection string of the database.</param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public cSQliteCore(string connectionString)
        {
            comm = new SQLiteCommand();
            syncSQLiteCommand = new SQLiteCommand();
            ada = new SQLiteDataAdapter();
            uiMinId = 100000;

            // Unlike CreateConnection, this constructor does not assign _bulkConnection, so
            // BulkConnection stays null after it.
            dbconn = new SQLiteConnection(connectionString);
        }
        /// <summary>
        /// Propert definition for Getting or Setting the Database Connection string
        /// </summary>
        public string DatabaseConnectionString
        {
            // Reads through dbconn, so this throws NullReferenceException while dbconn is still
            // null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dbconn.ConnectionString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dbconn.ConnectionString = value; }
        }
        /// <summary>
        /// Property Defnition for DatabaseConnection
        /// </summary>
        public SQLiteConnection DatabaseConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dbconn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dbconn = value; }
        }

        /// <summary>
        /// Splits DatabasePath at its last backslash into folder and file and builds the connection
        /// string. For example, C:\data\app.db gives folder C:\data and file app.db, and
        /// Path.Combine joins them again. A bare file name is placed in
        /// GlobalObjects.GetSecurityDBPath().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateConnection(string DatabasePath, bool IsCompressed = true, bool CreateNew = true, string sUserName = "", string sPw = "")
        {
            string sFOlderPath = string.Empty;
            string DbFileName = sFOlderPath;
            sFOlderPath = sFOlderPath;
            if (DatabasePath.Contains(@"\"))
            {
                sFOlderPath = DatabasePath.Substring(0, DatabasePath.LastIndexOf(@"\"));
                DbFileName = DatabasePath.Substring(DatabasePath.LastIndexOf(@"\") + 1);
            }
            else
            {
                sFOlderPath = GlobalObjects.GetSecurityDBPath();
                DbFileName = DatabasePath;
            }

            // Unlike the CreateConnectionString overloads, this template also has a Password
            // entry.
            string sDbPathDataSource = "Data Source={0};Version=3;New={1};Compress={2};UTF8Encoding=True;Password={3}";

            string sConnString = string.Format(sDbPathDataSource, Path.Combine(sFOlderPath, DbFileName), CreateNew, IsCompressed, GetUserName(), GetPass());

            // On first use it creates the connection; later calls reuse the same object with a new
            // string.
            if (dbconn == null)
            {
                dbconn = new SQLiteConnection(sConnString);
                _bulkConnection = DatabaseConnection;
            }
            else
            {
                // Closes an open connection before changing its string, so the new settings apply
                // on the next Open.
                if (dbconn.State == ConnectionState.Open)
                {
                    dbconn.Close();
                }
                dbconn.ConnectionString = sConnString;
                if (_bulkConnection.State == ConnectionState.Open)
                {
                    _bulkConnection.Close();
                }
                // Keeps BulkConnection pointing at the same object as DatabaseConnection after the
                // change.
                _bulkConnection = DatabaseConnection;
            }

        }

        /// <summary>
        /// Uses the folder from GlobalObjects.GetSecurityDBPath() and passes the flags on to the
        /// full overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateConnectionString(string databaseName, bool IsCompressed, bool CreateNew)
        {
            return CreateConnectionString(GlobalObjects.GetSecurityDBPath(), databaseName, IsCompressed, CreateNew, GetUserName(), GetPass());
        }

        /// <summary>
        ///  To Create a Connection string in SQLite database.
        /// </summary>
        /// <param name="DatabasePath">To define the SQLite configuration.</param>
        /// <param name="databaseName">Name of the database name to be created.</param>
        /// <param name="IsCompressed">Boolean property defines to compress or not compress a file.</param>
        /// <param name="CreateNew">Boolean property to create new file.</param>
        /// <returns>connectionstring</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateConnectionString(string DatabasePath, string databaseName, bool IsCompressed, bool CreateNew)
        {
            // Passes on to the six-argument overload, which does the formatting.
            return CreateConnectionString(DatabasePath, databaseName, IsCompressed, CreateNew, GetUserName(), GetPass());
        }


        /// <summary>
        /// Defaults both IsCompressed and CreateNew to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateConnectionString(string DatabasePath, string databaseName)
        {
            return CreateConnectionString(DatabasePath, databaseName, true, true, GetUserName(), GetPass());

        }


        /// <summary>
        /// Splits the path at the last backslash in the same way CreateConnection does, then calls
        /// the full overload with compression and New both true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateConnectionString(string DatabaseFullPath)
        {
            string sFOlderPath = string.Empty;
            string DbFileName = sFOlderPath;
            sFOlderPath = sFOlderPath;
            if (DatabaseFullPath.Contains(@"\"))
            {
                sFOlderPath = DatabaseFullPath.Substring(0, DatabaseFullPath.LastIndexOf(@"\"));
                DbFileName = DatabaseFullPath.Substring(DatabaseFullPath.LastIndexOf(@"\") + 1);
            }
            else
            {
                sFOlderPath = GlobalObjects.GetSecurityDBPath();
                DbFileName = DatabaseFullPath;
            }
            return CreateConnectionString(sFOlderPath, DbFileName, true, true, GetUserName(), GetPass());
        }


        /// <summary>
        /// To Create a Connection string in SQLite database.
        /// </summary>
        /// <param name="DatabasePath">To define the SQLite configuration.</param>
        /// <param name="databaseName">Name of the database name to be created.</param>
        /// <param name="IsCompressed">Boolean property defines to compress or not compress a file.</param>
        /// <param name="CreateNew">Boolean property to create new file.</param>
        /// <returns>connectionstring</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateConnectionString(string DatabasePath, string databaseName, bool IsCompressed, bool CreateNew, string sUserName, string sPw)
        {

            // The result reads like "Data
            // Source=C:\data\app.db;Version=3;New=True;Compress=True;UTF8Encoding=True", because
            // bool values are formatted as True or False.
            string sDbPathDataSource = "Data Source={0};Version=3;New={1};Compress={2};UTF8Encoding=True";
            string sConnString = string.Format(sDbPathDataSource, Path.Combine(DatabasePath, databaseName), CreateNew, IsCompressed);
           
            return sConnString;

        }

        /// <summary>
        /// To Fill Empty and fill Data into respective object for Insert, Delete and Update only.
        /// For Select Query please use FillDataSet
        /// </summary>
        /// <param name="sQuery">SQL Query</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillEmptyDataSet(string sQuery)
        {
            // Rebuilds oDsUpdate, oCommand, oAdatpter and oCommandBuilder on each call, so only
            // the most recent query can be saved by BulkUpdateByDataSet. A failure is logged, and
            // the fields may then be only partly set.
            try
            {
                //Fill Dataset object which will be used for updating changes to database


                oDsUpdate = new DataSet();

                //Intialize oCommand
                oCommand = new SQLiteCommand(sQuery, BulkConnection);
                oAdatpter = new SQLiteDataAdapter(oCommand);
                // Attaching the command builder to the adapter lets oAdatpter.Update generate the
                // insert, update and delete statements from this select. Without it, Update has no
                // commands for changed rows.
                oCommandBuilder = new SQLiteCommandBuilder(oAdatpter);

                // Fill the Dataset using command 
                oAdatpter.Fill(oDsUpdate);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GalriTo.DBObjects.cSQliteCore.FillEmptyDataSet", ex);
            }
        }
        /// <summary>
        /// To Bulk Update Database by Data Set Object
        /// </summary>
        /// <returns>True or False as per the Transaction</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool BulkUpdateByDataSet()
        {



            // Saves the changes in the first table of the DataSet loaded by FillEmptyDataSet,
            // inside one transaction on BulkConnection. It returns true only after the commit
            // succeeds.
            bool IsTransactionCompleted = false;

            try
            {
                // Returns false without touching the database if FillEmptyDataSet was never
                // called, or if the first table has no rows.
                if (oDsUpdate == null)
                {
                    return false;
                }

                if (oDsUpdate.Tables[0].Rows.Count == 0)
                {
                    return false;
                }


                // BulkConnection must be closed here, because Open on a connection that is already
                // open throws, and the catch below then returns false.
                BulkConnection.Open();
                using (SQLiteTransaction tr = _bulkConnection.BeginTransaction())
                {
                    // Update runs the generated statement for each added, modified or deleted row
                    // inside the transaction, so the commit applies them all together.
                    oAdatpter.Update(oDsUpdate.Tables[0]);
                    tr.Commit();

                    // Disposes the DataSet after a successful commit, so FillEmptyDataSet must be
                    // called again before the next batch.
                    oDsUpdate.Dispose();
                    IsTransactionCompleted = true;
                }

                _bulkConnection.Close();

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GalriTo.DBObjects.cSQliteCore.BulkUpdateByDataSet", ex);
            }

            return IsTransactionCompleted;
        }

        /// <summary>
        /// #To enable _ as space in label boud with text. To pass parameters in select clause.
        /// </summary>
        /// <param name="sSqlQuery"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet SelectCommand(string sSqlQuery)
        {
            // Runs sSqlQuery on dbconn and returns the filled DataSet, also storing it in ds. On
            // failure it logs the query and returns whatever ds holds, which may be empty.
            ds = new DataSet();

            try
            {
                ds.Clear();
                using (SQLiteCommand sqc = new SQLiteCommand(sSqlQuery, dbconn))
                {
                    using (SQLiteDataAdapter adapter1 = new SQLiteDataAdapter(sqc))
                    {
                        // Fill opens a closed connection itself and leaves it as it found it, so
                        // no explicit Open is needed.
                        adapter1.Fill(ds); // fill data in DataSet object
                        sqc.Dispose();
                        adapter1.Dispose();
                        // Closes the connection in case it was already open before the call.
                        dbconn.Close();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException($"GalriTo.DBObjects.cSQliteCore.SelectCommand::{sSqlQuery}", ex);
                return ds;
            }

        }
        /// <summary>
        /// # To enable _ as space in label boud with text. To pass parameters in select clause.
        /// </summary>
        /// <param name="sSqlQuery"></param>
        /// <param name="sWhere"></param>
        /// <param name="sFieldName"></param>
        /// <param name="byFieldType"></param>
        /// <param name="sFieldValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet SelectCommand(string sSqlQuery, string sWhere, object[] sFieldName, byte[] byFieldType, object[] sFieldValue)
        {
            // Appends " WHERE " and sWhere to the query and binds one parameter per entry of the
            // three parallel arrays. The names in sWhere must match the array names with an @
            // prefix, for example sWhere "Id=@Id" with name "Id".
            ds = new DataSet();

            try
            {
                ds.Clear();
                string sQuery = "";

                // If the three arrays differ in length, no query runs and an empty DataSet is
                // returned.
                if (sFieldName.Length == byFieldType.Length && byFieldType.Length == sFieldValue.Length)
                {
                    sQuery = sSqlQuery + @" WHERE " + sWhere;

                    using (SQLiteCommand sqc = new SQLiteCommand(sQuery, dbconn))
                    {
                        for (byte ii = 0; ii < sFieldValue.Length; ii++)
                        {
                            // Type 1 binds the value as text, type 2 converts it with
                            // Convert.ToInt32, and type 3 converts it with Convert.ToDateTime. Any
                            // other code binds no parameter for that entry.
                            if (byFieldType[ii] == (byte)DataType.String)
                            {
                                sqc.Parameters.Add("@" + sFieldName[ii], DbType.AnsiStringFixedLength, 4000).Value =
                                    Convert.ToString(sFieldValue[ii]);
                            }
                            else if (byFieldType[ii] == (byte)DataType.Number)
                            {
                                sqc.Parameters.Add("@" + sFieldName[ii], DbType.Double).Value =
                                    Convert.ToInt32(sFieldValue[ii]);
                            }
                            else if (byFieldType[ii] == (byte)DataType.DateTime)
                            {
                                sqc.Parameters.Add("@" + sFieldName[ii], DbType.Currency).Value =
                                    Convert.ToDateTime(sFieldValue[ii]);
                            }
                        }

                        using (SQLiteDataAdapter adapter1 = new SQLiteDataAdapter(sqc))
                        {
                            adapter1.Fill(ds); // fill data in DataSet object
                            adapter1.Dispose();
                        }

                        sqc.Dispose();
                    }

                    return ds;
                }
                // Reached only when the array lengths differ; ds is still empty here.
                return ds;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException($"GalriTo.DBObjects.cSQliteCore.SelectCommand:: :{sSqlQuery} :{sWhere}", ex);
                return ds;
            }
        }

        /// <summary>
        /// Because the field name is quoted as a string literal, COUNT counts every row of
        /// sTableName, whatever field is named. Errors are not caught here and reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getCount(string sTableName, string sFieldName)
        {
            ds = new DataSet();
            string squery = "";
            int r = 0;
            // For field Name and table T the query is SELECT COUNT('Name')[cnt] FROM T, and the
            // [cnt] alias is the column read below.
            squery = @"SELECT COUNT('" + (sFieldName ?? "").Replace("'", "''") + @"')[cnt] FROM " + sTableName;
            SQLiteCommand cmd_ = new SQLiteCommand(squery, dbconn);
            SQLiteDataAdapter da_ = new SQLiteDataAdapter(cmd_);
            da_.Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                r = Convert.ToInt32(ds.Tables[0].Rows[0]["cnt"]);
            }
            // Clears the shared ds after reading the count, so it holds no rows once this returns.
            ds.Clear();

            return r;
        }
        /// <summary>
        /// Inserts one row built from parallel arrays of column names, type codes and values, and
        /// returns the affected-row count from ExecuteNonQuery. Any failure is logged and gives 0,
        /// the same as an insert that wrote nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int insertRecord(string sTableName, object[] sFieldName, byte[] sFieldType, object[] sFieldValue)
        {
            try
            {
                int RetVal = 0;
                string sql = "";
                string sql1 = "";
                string sFldNames = "";
                // For names {Name, Age} this builds "Name,Age" and "@Name,@Age", with no comma
                // after the last entry. The loop length comes from sFieldValue, so the name and
                // type arrays must be at least that long.
                for (int ii = 0; ii < sFieldValue.Length; ii++)
                {
                    if (ii != sFieldValue.Length - 1)
                    {
                        sFldNames = sFldNames + Convert.ToString(sFieldName[ii]) + ",";
                        sql1 = sql1 + @"@" + Convert.ToString(sFieldName[ii]) + ",";
                    }
                    else
                    {
                        sFldNames = sFldNames + Convert.ToString(sFieldName[ii]);
                        sql1 = sql1 + @"@" + Convert.ToString(sFieldName[ii]);
                    }
                }

                // Empty value arrays leave sql1 empty, so nothing runs and 0 is returned. An empty
                // table name also gives 0.
                if (sql1 != "" && sql1 != null && sTableName != "")
                {
                    sql = "INSERT INTO " + sTableName + "(" + sFldNames + ") values (" + sql1 + ");";

                    using (SQLiteCommand cmd_ = dbconn.CreateCommand())
                    {
                        cmd_.CommandText = sql;
                        for (byte ii = 0; ii < sFieldValue.Length; ii++)
                        {
                            // Type codes are compared as text, so the byte 1 becomes "1" and
                            // matches here.
                            if (Convert.ToString(sFieldType[ii]) == "1") /*this is string - ANSI Standard PADDED - ansi2000*/
                            {
                                cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.AnsiStringFixedLength, 5000).Value = Convert.ToString(sFieldValue[ii]);
                            }
                            else if (Convert.ToString(sFieldType[ii]) == "2") /*numeric*/
                            {
                                // For numbers, an empty string stores NULL. The text true or false
                                // in any case stores 1 or 0, and any other value is converted with
                                // Convert.ToInt32, which throws into the catch if the text is not
                                // an integer.
                                if (sFieldValue[ii].ToString() != string.Empty)
                                {
                                    if (sFieldValue[ii].ToString().ToLower() == "true")
                                    {
                                        cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.Double).Value = 1;
                                    }
                                    else if (sFieldValue[ii].ToString().ToLower() == "false")
                                    {
                                        cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.Double).Value = 0;
                                    }
                                    else
                                    {
                                        cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.Double).Value = Convert.ToInt32(sFieldValue[ii]);
                                    }
                                }
                                else
                                {
                                    cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.Double).Value = DBNull.Value;
                                }
                            }
                            else if (Convert.ToString(sFieldType[ii]) == "3") /*dateTime*/
                            {
                                cmd_.Parameters.Add("@" + Convert.ToString(sFieldName[ii]), DbType.Currency).Value = Convert.ToDateTime(sFieldValue[ii]);
                            }
                        }


                        // Closes and reopens the connection so the insert always starts from a
                        // fresh Open, whatever state earlier calls left.
                        if (dbconn.State == ConnectionState.Open)
                        {
                            dbconn.Close();
                        }
                        dbconn.Open();
                        RetVal = cmd_.ExecuteNonQuery(CommandBehavior.Default);

                        dbconn.Close();
                        cmd_.Dispose();
                    }

                    return RetVal;
                }

                return 0;
            }
            catch (Exception ex)
            {
                // Also closes the connection so a failed insert does not leave it open for the
                // next call.
                GlobalObjects.AppLogger.LogException($"GalriTo.DBObjects.cSQliteCore.insertRecord::{sTableName}", ex);
                dbconn.Close();
                if (comm != null) comm.Dispose();
                return 0;
            }
        }
        /// <summary>
        ///  Check if Table Exist or not
        /// Finds if the table exists or not
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <returns>True if exists, false otherwise</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool doesTableExist(string tableName)
        {

            // First checks that the database file named in the connection string exists, then
            // looks the table up in sqlite_master. A missing file, a missing table or any error
            // gives false.
            bool IsExist = false;

            try
            {
                // Lower-cases the whole connection string, so the search key "data source="
                // matches whatever case the string uses.
                string SQLiteConnectionForString = dbconn.ConnectionString.ToLower();
                if (SQLiteConnectionForString.IndexOf("data source=") != -1)
                {
                    SQLiteConnectionForString = SQLiteConnectionForString.Substring(SQLiteConnectionForString.IndexOf("data source=") + "data source=".Length);
                    // Cuts the path at the next semicolon. If no semicolon follows, Substring
                    // throws and the catch returns false.
                    SQLiteConnectionForString = SQLiteConnectionForString.Substring(0, SQLiteConnectionForString.IndexOf(";"));
                    if (!File.Exists(SQLiteConnectionForString))
                    {
                        return false;
                    }
                }

                using (SQLiteCommand cmd = new SQLiteCommand(dbconn))
                {
                    if (dbconn.State == ConnectionState.Open)
                    {
                        dbconn.Close();
                    }
                    dbconn.Open();
                    cmd.CommandText = "select * from [sqlite_master] where [type]='table' and [name]=@tableName";
                    // The lower-cased name is compared with = against sqlite_master. Because
                    // SQLite's = is case-sensitive by default, a table matches only if its name is
                    // stored in lower case.
                    cmd.Parameters.AddWithValue("@tableName", tableName.ToLower());
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    // Any matching row means the table exists; the row's contents are not read.
                    if (reader.HasRows)
                    {
                        IsExist = true;
                    }
                    else
                    {
                        IsExist = false;
                    }
                    reader.Dispose();
                    dbconn.Close();
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException($"GalriTo.DBObjects.cSQliteCore.doesTableExist::{tableName}", ex);
                IsExist = false;
            }

            return IsExist;
        }

        /// <summary>
        /// Runs sQuery as a non-query statement and returns the affected-row count. An empty string
        /// returns 0 without touching the database. Exceptions are not caught and reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExeQry(string sQuery)
        {
            int RetVal = 0;
            if (sQuery != "")
            {
                // This local variable hides the readonly field of the same name, so the field is
                // not used here.
                using (SQLiteCommand syncSQLiteCommand = DatabaseConnection.CreateCommand())
                {

                    syncSQLiteCommand.CommandText = sQuery;
                    // Closes any connection that is not closed, so the Open below does not throw
                    // on an already open connection.
                    if (DatabaseConnection.State != ConnectionState.Closed)
                    {
                        DatabaseConnection.Close();
                    }
                    DatabaseConnection.Open();
                    RetVal = syncSQLiteCommand.ExecuteNonQuery(CommandBehavior.Default);

                    DatabaseConnection.Close();
                    syncSQLiteCommand.Dispose();
                }
                return RetVal;
            }
            return 0;
        }

    }
}
