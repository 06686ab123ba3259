/*
 * Runs its steps in order, feeding the later ones from the first: the dealer fields read from
 * DMS.DAT become the CSV row and the INI keys, and each file written is read back and printed. It
 * returns 1 when ASROM.DAT does not open and 0 otherwise.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VeltaRio.Canada.Controls;
using VeltaRio.Common;

namespace VeltaRio.Common.Example
{
    /// <summary>
    /// Uses the common library as a caller would: the dealer record of the DMS through DealerInfo,
    /// a CSV file through CsvFile, an INI file through IniFile, and a form of AscTextBox fields
    /// filled from a DMS file through AscUserControlCommon. It prints what it reads and writes.
    /// Usage: VeltaRio.Common.Example.exe [outputFolder], with AVB32_ROOT set to a sample DMS
    /// (stubs/avb32/make-sample-dms.sh).
    /// </summary>
    internal static class Program
    {
        private const string DataPath = "C:\\APG\\DATA";

        /// <summary>
        /// Windows Forms controls are created below, and they need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // CreateDirectory does nothing when the folder exists, so a second run overwrites the
            // same files.
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "veltario-example");
            Directory.CreateDirectory(folder);

            #region  Dealer 

            DealerInfo dealer = new DealerInfo(DataPath);
            Console.WriteLine("Dealer (" + DataPath + "\\DMS.DAT):");
            Console.WriteLine("  ACNO " + dealer.ACNO);
            Console.WriteLine("  NM   " + dealer.NM);
            Console.WriteLine("  AD   " + dealer.AD);
            Console.WriteLine("  CS   " + dealer.CS);
            Console.WriteLine("  PH   " + dealer.PH);

            #endregion

            #region  CSV 

            string csv = Path.Combine(folder, "dealer.csv");
            // FileMode.Create empties an existing file; the stream is closed at the end of the
            // using block, before File.ReadAllText reads the file back.
            using (FileStream output = new FileStream(csv, FileMode.Create))
            {
                CsvFile.WriteLine(new string[] { "ACNO", "NAME", "CITY" }, output);
                CsvFile.WriteLine(new string[] { dealer.ACNO, dealer.NM, dealer.CS }, output);
            }
            Console.WriteLine("Wrote " + csv + ":");
            Console.Write(File.ReadAllText(csv));

            DataTable table = new DataTable();
            CsvFile.LoadDataTable(ref table, csv, true);
            Console.WriteLine("Read back " + table.Rows.Count + " row(s):");
            foreach (DataRow row in table.Rows)
                foreach (DataColumn column in table.Columns)
                    Console.WriteLine("  " + column.ColumnName + " = " + row[column]);

            #endregion

            #region  INI 

            IniFile ini = new IniFile();
            // WriteKey and ReadKey take no path, so FILE must be set before the first of them.
            ini.FILE = Path.Combine(folder, "dealer.ini");
            ini.WriteKey("Dealer", "ACNO", dealer.ACNO);
            ini.WriteKey("Dealer", "Name", dealer.NM);
            ini.WriteKey("Options", "Upload", "Yes");
            Console.WriteLine("Wrote " + ini.FILE + ":");
            Console.Write(File.ReadAllText(ini.FILE));
            Console.WriteLine("Read back:");
            Console.WriteLine("  [Dealer] ACNO = " + ini.ReadKey("Dealer", "ACNO"));
            Console.WriteLine("  [Options] Upload = " + ini.ReadKeyBoolean("Options", "Upload"));
            // No Missing key is ever written, so this prints what ReadKey gives for an absent key;
            // the quotes show an empty result.
            Console.WriteLine("  [Options] Missing = \"" + ini.ReadKey("Options", "Missing") + "\"");
            Hashtable section = IniFile.ReadSectionHashTable(ini.FILE, "Dealer");
            foreach (DictionaryEntry entry in section)
                Console.WriteLine("  [Dealer] section: " + entry.Key + " = " + entry.Value);

            #endregion

            #region  Form 

            // The first repair order of ASROM.DAT, shown in a form of AscTextBox fields.
            ApgFile apg = new ApgFile();
            // A nonzero result means the file did not open; the try/finally starts only after a
            // successful open, so Close is only called on an opened file.
            if (apg.Open(DataPath + "\\ASROM.DAT", ApgGeneral.GetAdPath(DataPath) + "\\S\\ASROM.FID", "", 5, AVBFILEMODES.AVBRANDOM, AVBFILEFLAGS.AVBREADONLY) != 0)
            {
                Console.WriteLine(AscUserControlCommon.GetApgErrorExceptionMessage(apg));
                return 1;
            }
            try
            {
                // The form is filled from the current record, so the file must be positioned
                // before CopyFormFrom.
                apg.FirstRecord(1);
                Form form = new Form();
                form.Text = "Repair order";
                // Each AddField adds a label and a box, and the call order sets the rows from top
                // to bottom.
                AddField(form, "RO", "RO", E_FIELDTYPE.x_Alpha, 6);
                AddField(form, "Opened", "CMO/CDAY/CYR", E_FIELDTYPE.D_Date, 8);
                AddField(form, "Customer", "NAME", E_FIELDTYPE.X_AlphaUpper, 30);
                AddField(form, "VIN", "VIN", E_FIELDTYPE.X_AlphaUpper, 17);
                AscUserControlCommon.CopyFormFrom(ref form, ref apg, true);
                // Show with a single DoEvents creates and paints the window, as a console Main
                // runs no message loop; Close removes it again.
                form.Show();
                Application.DoEvents();
                Console.WriteLine("Form \"" + form.Text + "\" from " + apg.DATFILE + ":");
                foreach (Control c in form.Controls)
                    if (c is AscTextBox)
                        Console.WriteLine("  " + ((AscTextBox)c).APGFIELDNAME + " = " + c.Text);
                form.Close();
            }
            finally
            {
                // Runs even when reading the record or building the form throws.
                apg.Close();
            }

            #endregion

            return 0;
        }

        /// <summary>
        /// Adds a label and an AscTextBox bound to a DMS field below the form's last field.
        /// </summary>
        private static void AddField(Form form, string label, string fieldName, E_FIELDTYPE fieldType, int length)
        {
            // Each field adds two controls, so Controls.Count / 2 counts the fields already
            // placed: first top 12, second 12 + 1 * 28 = 40, fourth 96; the label sits 3 pixels
            // lower to line up with the box's text.
            int top = 12 + form.Controls.Count / 2 * 28;
            Label l = new Label();
            l.Text = label;
            l.SetBounds(12, top + 3, 80, 20);
            AscTextBox box = new AscTextBox();
            box.FIELDTYPE = fieldType;
            box.APGFIELDNAME = fieldName;
            box.MaxLength = length;
            box.Location = new System.Drawing.Point(96, top);
            form.Controls.Add(l);
            form.Controls.Add(box);
        }
    }
}
