// Stand-in for the ExcelDataReader 2.x API (namespace Excel: ExcelReaderFactory, IExcelDataReader),
// whose version is not served here. It hands the work to ExcelDataReader 3.6 (namespace
// ExcelDataReader). As in 2.x, a file that the reader can't open gives a reader whose IsValid is
// false instead of an exception. AsDataSet is written here (ExcelDataReader.DataSet is not served):
// one table per sheet, columns Column0, Column1, ... and every row, the first one included.
// Only the members that the program calls are here.

using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        bool IsValid { get; }
        int FieldCount { get; }
        object this[int i] { get; }
        bool Read();
        bool NextResult();
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new ExcelReader(() => ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        }

        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new ExcelReader(() => ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }

        private class ExcelReader : IExcelDataReader
        {
            private readonly ExcelDataReader.IExcelDataReader oReader;

            public ExcelReader(Func<ExcelDataReader.IExcelDataReader> fnCreate)
            {
                try
                {
                    oReader = fnCreate();
                }
                catch (Exception)
                {
                    oReader = null;
                }
            }

            public bool IsValid => oReader != null;

            public int FieldCount => oReader.FieldCount;

            public object this[int i] => oReader.GetValue(i);

            public bool Read() => oReader.Read();

            public bool NextResult() => oReader.NextResult();

            // Reads the whole workbook from its start, so it may be called more than once.
            public DataSet AsDataSet()
            {
                DataSet oDataSet = new DataSet();
                oReader.Reset();
                do
                {
                    DataTable oTable = oDataSet.Tables.Add();
                    oTable.TableName = oReader.Name;
                    while (oReader.Read())
                    {
                        while (oTable.Columns.Count < oReader.FieldCount)
                        {
                            oTable.Columns.Add("Column" + oTable.Columns.Count, typeof(object));
                        }
                        DataRow oRow = oTable.Rows.Add();
                        for (int i = 0; i < oReader.FieldCount; i++)
                        {
                            oRow[i] = oReader.GetValue(i);
                        }
                    }
                }
                while (oReader.NextResult());
                return oDataSet;
            }

            public void Close()
            {
                oReader?.Close();
            }

            public void Dispose()
            {
                oReader?.Dispose();
            }
        }
    }
}
