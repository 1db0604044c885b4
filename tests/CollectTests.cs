/*
 * Drives the collect window through reflection and checks that it merges the ptxs tables and photo
 * folders of every subfolder of a root into one output folder. Collect sets the private controls
 * as a user would, calls btnCollect_Click, and returns the captions of the message boxes that
 * TestData.CloseMessageBoxes closes. The test then reruns with one path left empty to show that
 * each part is merged on its own.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Degree.Tests
{
    public class CollectTests
    {
        private static T Field<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Fills in the collect window as a user does, presses 汇总 and returns the message boxes' captions.</summary>
        private static string[] Collect(string dataPath, string photoPath, string output)
        {
            using (FrmCollect form = new FrmCollect())
            {
                // Index 6 is the degree type whose merged table and photo folder are both named
                // ptxs.
                Field<ComboBox>(form, "cboDegreeType").SelectedIndex = 6;
                Field<TextBox>(form, "txtDBFpath").Text = dataPath;
                Field<TextBox>(form, "txtZpPath").Text = photoPath;
                Field<TextBox>(form, "txtCollectPath").Text = output;
                MethodInfo click = typeof(FrmCollect).GetMethod("btnCollect_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                // The click handler is invoked with a null sender, and the captions show how many
                // message boxes it raised.
                return TestData.CloseMessageBoxes(() => click.Invoke(form, new object[] { null, EventArgs.Empty })).ToArray();
            }
        }

        [Fact]
        public void CollectMergesEverySubFoldersTableAndPhotos()
        {
            TestData.Load();
            string root = TestData.NewFolder();
            string output = TestData.NewFolder();
            foreach (string sub in new[] { "a", "b" })
            {
                Directory.CreateDirectory(Path.Combine(root, sub, "ptxs"));
                File.WriteAllText(Path.Combine(root, sub, "ptxs", sub + ".jpg"), sub);
                // Both subfolders hold a photo named same.jpg, so the output should keep that name
                // only once.
                File.WriteAllText(Path.Combine(root, sub, "ptxs", "same.jpg"), sub);
            }
            TestData.MakeTable(Path.Combine(root, "a"), 6, new[] { "xm=张三", "xh=001" }, new[] { "xm=李四", "xh=002" });
            TestData.MakeTable(Path.Combine(root, "b"), 6, new[] { "xm=王五", "xh=003" });

            // Exactly one message box, captioned 提示, is expected.
            Assert.Equal(new[] { "提示" }, Collect(root, root, output));

            Assert.Equal(6, Common.degreeIndex);
            DataTable merged = new DBFManager().getDBF(output, "select * from ptxs");
            Assert.Equal(new[] { "001", "002", "003" }, merged.Rows.Cast<DataRow>().Select(r => r["xh"].ToString()).OrderBy(x => x));
            Assert.Contains("王五", merged.Rows.Cast<DataRow>().Select(r => r["xm"].ToString()));
            Assert.Equal(TestData.Columns(6).Length, merged.Columns.Count);
            // There are three files, not four, because the two same.jpg copies land on one name.
            Assert.Equal(new[] { "a.jpg", "b.jpg", "same.jpg" }, Directory.GetFiles(Path.Combine(output, "ptxs")).Select(Path.GetFileName).OrderBy(x => x));

            // A folder left unchosen merges nothing of its part; the other part is still merged.
            string tablesOnly = TestData.NewFolder();
            // An empty photo path still creates the output's ptxs folder, left empty. An empty
            // data path still yields a ptxs table with no rows.
            Assert.Equal(new[] { "提示" }, Collect(root, "", tablesOnly));
            Assert.Equal(3, new DBFManager().getDBF(tablesOnly, "select * from ptxs").Rows.Count);
            Assert.Empty(Directory.GetFiles(Path.Combine(tablesOnly, "ptxs")));
            string photosOnly = TestData.NewFolder();
            Assert.Equal(new[] { "提示" }, Collect("", root, photosOnly));
            Assert.Equal(0, new DBFManager().getDBF(photosOnly, "select * from ptxs").Rows.Count);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(photosOnly, "ptxs")).Length);
        }
    }
}
