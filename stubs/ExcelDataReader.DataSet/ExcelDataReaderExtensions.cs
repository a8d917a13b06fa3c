// Stand-in for the ExcelDataReader.DataSet package (not served here): AsDataSet with its default
// configuration: one table per sheet, named after the sheet, columns Column0..ColumnN of type
// object, every row (the first one too) as data.
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader self)
        {
            DataSet result = new DataSet();
            do
            {
                DataTable table = new DataTable(self.Name);
                while (self.Read())
                {
                    while (table.Columns.Count < self.FieldCount)
                        table.Columns.Add("Column" + table.Columns.Count, typeof(object));

                    object[] values = new object[table.Columns.Count];
                    for (int i = 0; i < self.FieldCount; i++)
                        values[i] = self.GetValue(i) ?? System.DBNull.Value;
                    for (int i = self.FieldCount; i < values.Length; i++)
                        values[i] = System.DBNull.Value;
                    table.Rows.Add(values);
                }
                result.Tables.Add(table);
            }
            while (self.NextResult());

            result.AcceptChanges();
            return result;
        }
    }
}
