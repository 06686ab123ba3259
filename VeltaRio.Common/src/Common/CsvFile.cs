/*
 * Reads and writes comma-separated text and moves it between files, streams and DataTables.
 * CreateCsvRecord quotes and escapes one row, and WriteLine writes it as ASCII ending in CRLF.
 * ParseCsvRecord splits one line with a regular expression. The loaders read one line per record
 * and take column names from a header row or number them FIELD1, FIELD2 and so on. The writers
 * emit a header of column names followed by every row.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VeltaRio.Common
{
    public class CsvFile
    {
        public static void ClearStringArray(ref string[] values)
        {
            int i;
            int loopTo = values.Length - 1;
            for (i = 0; i <= loopTo; i++)
                values[i] = "";
        }

        /// <summary>
        /// Fields are joined with commas. A field is quoted when it holds a quote, comma or line
        /// feed, and its quotes are doubled first, so a"b becomes "a""b". The passed array is
        /// rewritten in place: nulls become empty and quotes stay doubled.
        /// </summary>
        public static string CreateCsvRecord(string[] @values)
        {
            bool IsQuoted;
            int i;
            string Out = "";

            int loopTo = values.Length - 1;
            for (i = 0; i <= loopTo; i++)
            {
                if (i > 0)
                    Out += ",";
                IsQuoted = false;
                if (values[i] is null)
                    values[i] = "";
                if (values[i].IndexOf("\"") > -1)
                {
                    values[i] = values[i].Replace("\"", "\"\"");
                    IsQuoted = true;
                }
                if (values[i].IndexOf(",") > -1)
                    IsQuoted = true;
                if (values[i].IndexOf("\n") > -1)
                    IsQuoted = true;
                if (IsQuoted)
                {
                    Out = Out + "\"" + values[i] + "\"";
                }
                else
                {
                    Out += values[i];
                }
            }
            return Out;
        }

        public static string[] ParseCsvRecord(string value)
        {
            value = value.Trim();
            // Trim leaves some trailing characters, so this loop also strips any final character
            // outside printable ASCII 33 to 126, such as a control character, until the string is
            // empty or ends in a printable one.
            var lastCode = value.Length == 0 ? 0 : Strings.Asc(value.Substring(value.Length - 1, 1));
            while (!(value.Length == 0 | lastCode >= 33 & lastCode <= 126))
            {
                value = value.Substring(0, value.Length - 1);
                lastCode = value.Length == 0 ? 0 : Strings.Asc(value.Substring(value.Length - 1, 1));
            }

            // Each repetition reads one field. A field that opens with a quote runs to a closing
            // quote, allowing doubled quotes and quotes not followed by a comma, and the balancing
            // group quote requires that closing quote. Any other field runs to the next comma.
            // Field captures become array entries in order, taken as matched, so doubled quotes
            // inside a quoted field stay doubled.
            var objPattern = Regex.Match(value, "(?m)^((?(\")\"(?<quote>)|(?<=(^|,)))(?<field>(?(quote)(\"\"|[^\"]|\"(?!,))|[^,])*?)(?(quote)\"(?<-quote>))(?($)|,))+");
            var FieldList = new string[objPattern.Groups["field"].Captures.Count - 1 + 1];
            int i;
            int loopTo = objPattern.Groups["field"].Captures.Count - 1;
            for (i = 0; i <= loopTo; i++)
                FieldList[i] = objPattern.Groups["field"].Captures[i].Value;
            return FieldList;
        }

        public static void WriteLine(string[] values, Stream output)
        {
            string s = CreateCsvRecord(values) + "\r\n";
            // ASCII gives one byte per character, so s.Length is the byte count; non-ASCII
            // characters are written as question marks.
            output.Write(Encoding.ASCII.GetBytes(s), 0, s.Length);
        }

        public static DataTable CreateDataTableFromHeaderRow(string file, string TableName)
        {
            DataTable dtStructure;
            var objStreamReader = new StreamReader(file);
            dtStructure = CreateDataTableFromHeaderRow(ref objStreamReader, TableName);
            objStreamReader.Close();
            return dtStructure;
        }

        /// <summary>
        /// Reads exactly one line. Each field, with spaces removed and upper-cased, becomes a
        /// column, so First Name becomes FIRSTNAME; two headers that end up the same make
        /// Columns.Add throw.
        /// </summary>
        public static DataTable CreateDataTableFromHeaderRow(ref StreamReader input, string TableName)
        {
            DataTable dtStructure;
            dtStructure = new DataTable(TableName);
            DataColumn objDataColumn;
            string[] FieldList = ParseCsvRecord(input.ReadLine());
            var j = FieldList.Length;
            string Col;
            for (int i = 0, loopTo = j - 1; i <= loopTo; i++)
            {
                Col = FieldList[i];
                Col = Col.Replace(" ", "").ToUpper();
                objDataColumn = new DataColumn(Col);
                dtStructure.Columns.Add(objDataColumn);

            }
            return dtStructure;
        }

        /// <summary>
        /// The table is passed by ref because it is replaced by a new unnamed table built from the
        /// header when a header row is expected and dt has no columns.
        /// </summary>
        public static void LoadDataTable(ref DataTable dt, string file, bool HasHeaderRow)
        {
            var objStreamReader = new StreamReader(file);
            if (HasHeaderRow)
            {
                if (dt.Columns.Count == 0)
                {
                    dt = CreateDataTableFromHeaderRow(ref objStreamReader, "");
                }
                else
                {
                    objStreamReader.ReadLine();
                    // if there is already a structure in dt, skip reading header row.
                }
            }
            LoadDataTable(ref dt, objStreamReader);
            objStreamReader.Close();
        }

        /// <summary>
        /// If the table still has no columns, the first record read creates FIELD1 to FIELDn.
        /// Fields are stored by position, and a shorter record leaves the remaining columns at
        /// their defaults.
        /// </summary>
        public static void LoadDataTable(ref DataTable dt, StreamReader input)
        {
            // While rows are added, notifications, index upkeep and constraints are suspended;
            // EndLoadData restores them and may throw if a row breaks a constraint.
            dt.BeginLoadData();
            while (!input.EndOfStream)
            {
                DataRow dr;
                string[] FieldList = ParseCsvRecord(input.ReadLine());
                if (dt.Columns.Count == 0)
                {
                    int i;
                    int loopTo = FieldList.Length - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        var objDataColumn = new DataColumn("FIELD" + (i + 1).ToString());
                        dt.Columns.Add(objDataColumn);
                    }
                }
                dr = dt.NewRow();


                int i1;
                int loopTo1 = FieldList.Length - 1;
                for (i1 = 0; i1 <= loopTo1; i1++)
                    dr[i1] = FieldList[i1];
                dt.Rows.Add(dr);
            }
            dt.EndLoadData();
        }

        /// <summary>
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public static void WriteDataTable(ref DataTable dt, ref string file)
        {
            var objStream = new FileStream(file, FileMode.Create);
            WriteDataTable(ref dt, ref objStream);
            objStream.Close();
        }

        /// <summary>
        /// This overload exists because a ref parameter accepts only its exact type, so a
        /// FileStream variable cannot be passed as ref Stream. DBNull is written as an empty field.
        /// FieldList is reused, but every entry is reassigned before each row because
        /// CreateCsvRecord rewrites it.
        /// </summary>
        public static void WriteDataTable(ref DataTable dt, ref FileStream output)
        {
            DataRow dr;
            string[] FieldList = new string[dt.Columns.Count - 1 + 1];
            int i;
            int loopTo = dt.Columns.Count - 1;
            for (i = 0; i <= loopTo; i++)
                FieldList[i] = dt.Columns[i].ColumnName;
            WriteLine(FieldList, output);
            foreach (var currentDr in dt.Rows)
            {
                dr = (DataRow)currentDr;
                int i2;
                int loopTo1 = dt.Columns.Count - 1;
                for (i2 = 0; i2 <= loopTo1; i2++)
                    FieldList[i2] = Convert.IsDBNull(dr[i2]) ? "" : Conversions.ToString(dr[i2]);
                WriteLine(FieldList, output);
            }
        }

        public static void WriteDataTable(ref DataTable dt, ref Stream output)
        {
            DataRow dr;
            string[] FieldList = new string[dt.Columns.Count - 1 + 1];
            int i;
            int loopTo = dt.Columns.Count - 1;
            for (i = 0; i <= loopTo; i++)
                FieldList[i] = dt.Columns[i].ColumnName;
            WriteLine(FieldList, output);
            foreach (var currentDr in dt.Rows)
            {
                dr = (DataRow)currentDr;
                int i2;
                int loopTo1 = dt.Columns.Count - 1;
                for (i2 = 0; i2 <= loopTo1; i2++)
                    FieldList[i2] = Convert.IsDBNull(dr[i2]) ? "" : Conversions.ToString(dr[i2]);
                WriteLine(FieldList, output);
            }
        }

    }
}
