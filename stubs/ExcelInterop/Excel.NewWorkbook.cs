// Stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel), the part 006 (MisaRel)
// uses: a new workbook whose first sheet is filled cell by cell (values, number formats, fonts,
// styles), then saved as an .xlsx package written here (cell values only; formatting is kept in
// memory but not written).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167, xlWBATChart = -4109 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152, xlHAlignGeneral = 1 }
    public enum XlFileFormat { xlOpenXMLWorkbook = 51, xlWorkbookDefault = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlSaveConflictResolution { xlUserResolution = 1, xlLocalSessionChanges = 2, xlOtherSessionChanges = 3 }

    public partial class Application
    {
        /// <summary>Excel's window; there is none here.</summary>
        public bool Visible { get; set; }
    }

    public partial class Workbooks
    {
        /// <summary>
        /// Template is ignored: every new workbook has one worksheet, even for xlWBATChart, where
        /// Excel would give a chart sheet.
        /// </summary>
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public partial class Workbook
    {
        private Sheets m_sheets;

        internal Workbook()
        {
            m_sheets = new Sheets();
            m_sheets.Add(new Worksheet());
        }

        public Sheets Worksheets { get { return m_sheets; } }

        /// <summary>Writes the workbook's first sheet as an .xlsx file (".xlsx" is added when missing).</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            // Only Filename is used; FileFormat, Password, AccessMode and the other arguments have
            // no effect, and the file holds the first sheet only, named Sheet1.
            string path = Convert.ToString(Filename);
            if (!path.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                path += ".xlsx";
            ((Worksheet)m_sheets[1]).Write(path);
        }
    }

    /// <summary>The sheets of a workbook, numbered from 1.</summary>
    public class Sheets : List<object>
    {
        /// <summary>
        /// Only a number selects a sheet here; Excel's Sheets also accept a sheet name.
        /// </summary>
        public new object this[int index] { get { return base[index - 1]; } }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public object Color { get; set; }
    }

    public class Interior
    {
        public object Color { get; set; }
    }

    /// <summary>A cell or a block of cells of a sheet.</summary>
    public class Range
    {
        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2) { Sheet = sheet; Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2; }
        internal Worksheet Sheet;
        internal int Row1, Col1, Row2, Col2;
        /// <summary>
        /// Font, fill, alignment, number format and style are kept on this Range object only and
        /// never reach the cells or the saved file.
        /// </summary>
        public Font Font { get; } = new Font();
        public Interior Interior { get; } = new Interior();
        public object HorizontalAlignment { get; set; }
        public object NumberFormat { get; set; }
        public object Style { get; set; }
        public Range Cells { get { return this; } }
        /// <summary>
        /// Only the top-left cell is read or set: in Excel, setting Value2 of a multi-cell range to
        /// one value fills every cell, and reading it gives an array.
        /// </summary>
        public object Value2 { get { return Sheet.Get(Row1, Col1); } set { Sheet.Set(Row1, Col1, value); } }
        /// <summary>
        /// Does nothing and reports success; Excel resizes the columns to fit their contents.
        /// </summary>
        public object AutoFit() { return true; }
    }

    /// <summary>The cells of a sheet: Cells[row, column] reads a cell and takes a value.</summary>
    public class CellIndexer
    {
        private readonly Worksheet m_sheet;
        internal CellIndexer(Worksheet sheet) { m_sheet = sheet; }
        public object this[int row, int column]
        {
            get { return new Range(m_sheet, row, column, row, column); }
            set { m_sheet.Set(row, column, value is Range ? ((Range)value).Value2 : value); }
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet m_sheet;
        internal RangeIndexer(Worksheet sheet) { m_sheet = sheet; }
        public Range this[object cell1, object cell2]
        {
            get { Range a = (Range)cell1, b = (Range)cell2; return new Range(m_sheet, a.Row1, a.Col1, b.Row2, b.Col2); }
        }
    }

    public class Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> m_cells = new SortedDictionary<int, SortedDictionary<int, object>>();

        public Worksheet()
        {
            Cells = new CellIndexer(this);
            Range = new RangeIndexer(this);
            Columns = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
        }

        public CellIndexer Cells { get; private set; }
        public RangeIndexer Range { get; private set; }
        public Range Columns { get; private set; }

        internal void Set(int row, int column, object value)
        {
            if (!m_cells.ContainsKey(row))
                m_cells[row] = new SortedDictionary<int, object>();
            m_cells[row][column] = value;
        }

        internal object Get(int row, int column)
        {
            SortedDictionary<int, object> r;
            object v;
            return m_cells.TryGetValue(row, out r) && r.TryGetValue(column, out v) ? v : null;
        }

        private static string ColumnName(int column)
        {
            string name = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        internal void Write(string path)
        {
            StringBuilder rows = new StringBuilder();
            foreach (KeyValuePair<int, SortedDictionary<int, object>> row in m_cells)
            {
                rows.Append("<row r=\"" + row.Key + "\">");
                foreach (KeyValuePair<int, object> cell in row.Value)
                {
                    string reference = ColumnName(cell.Key) + row.Key;
                    object v = cell.Value;
                    if (v is int || v is long || v is float || v is double || v is decimal)
                        rows.Append("<c r=\"" + reference + "\"><v>" + Convert.ToString(v, CultureInfo.InvariantCulture) + "</v></c>");
                    else if (v != null)
                        rows.Append("<c r=\"" + reference + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(Convert.ToString(v, CultureInfo.InvariantCulture)) + "</t></is></c>");
                }
                rows.Append("</row>");
            }
            using (FileStream fs = new FileStream(path, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Add(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Add(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Add(zip, "xl/worksheets/sheet1.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
            }
        }

        private static void Add(ZipArchive zip, string entry, string content)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open(), new UTF8Encoding(false)))
                w.Write(content);
        }
    }
}
