/*
 * Test helpers share one settings load and build DBF tables from the degree type's column rows so
 * that tests can run on known data. Load must run before Columns or MakeTable, because both read
 * the column table that the settings fill. NewFolder gives MakeTable a separate folder to write
 * into.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FoxProSql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Degree.Tests
{
    /// <summary>
    /// Loads the shipped settings once, as the start does, and makes DBF tables of a degree type's
    /// CheckConfig.xml columns in new folders.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Static, so the settings load once per test process; tests run one at a time under the
        /// assembly attribute above.
        /// </summary>
        private static bool loaded;

        public static void Load()
        {
            if (!loaded)
            {
                Program.LoadSettings();
                loaded = true;
            }
        }

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a distinct
            // folder name.
            string folder = Path.Combine(Path.GetTempPath(), "degree-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The columns of a degree type's table: its CheckConfig.xml rows.</summary>
        public static DataRow[] Columns(int degreeIndex)
        {
            // Filters the column rows whose DEGREEINDEX equals the type's table name, not its
            // number.
            return CodeManager.dsColInfos.Select("DEGREEINDEX='" + Common.DegreeTableNames[degreeIndex] + "'");
        }

        /// <summary>Writes the degree type's table; each record is "col=value" pairs, other columns blank.</summary>
        public static string MakeTable(string folder, int degreeIndex, params string[][] records)
        {
            DataRow[] columns = Columns(degreeIndex);
            List<KeyValuePair<string, int>> fields = columns.Select(c => new KeyValuePair<string, int>(
                c["COLNAME"].ToString(), int.Parse(c["TEXTLENGTH"].ToString()) + 2)).ToList();
            List<string[]> rows = new List<string[]>();
            foreach (string[] record in records)
            {
                string[] row = fields.Select(f => "").ToArray();
                foreach (string pair in record)
                {
                    // The split is at the first '=', so "NOTE=a=b" sets NOTE to "a=b". A pair with
                    // no '=' throws here.
                    string name = pair.Substring(0, pair.IndexOf('='));
                    int index = fields.FindIndex(f => f.Key.Equals(name, StringComparison.OrdinalIgnoreCase));
                    Assert.True(index >= 0, "no column " + name + " in type " + degreeIndex);
                    // If a column is named twice, the last value wins.
                    row[index] = pair.Substring(pair.IndexOf('=') + 1);
                }
                rows.Add(row);
            }
            string file = Path.Combine(folder, Common.DegreePingyin[degreeIndex] + ".DBF");
            // The file is created with its fields before any rows are appended.
            DbfFile.Create(file, fields);
            DbfFile.Append(file, rows);
            return file;
        }

        /// <summary>Runs an action that ends in a MessageBox, closing each box shown; returns their captions.</summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            List<string> captions = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Copies the open forms first, because closing a form changes the collection
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stops the timer even when the action throws.
                timer.Stop();
            }
            return captions;
        }
    }
}
