/*
 * Checks what TestData.Load reads from the shipped configuration: the unit code and name, the
 * working date range, the column and code tables, and the quoted code lists that CodeManager
 * builds for rule conditions. The second test saves new unit settings through
 * CodeManager.SetUniversityInfo and reloads them. In a finally block it restores the shipped
 * Config.xml and the static fields, which other tests share.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Degree.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ShippedFilesLoadAndBuildTheRulesConditions()
        {
            TestData.Load();

            Assert.Equal("10999", Common.unitCode);
            Assert.Equal("示例大学", Common.unitName);
            Assert.Equal("20260101", Common.startDate);
            Assert.Equal("20261231", Common.endDate);
            // Every degree table name has column rows, and every code table that a column names is
            // loaded under its lower-case name.
            Assert.All(Common.DegreeTableNames, name => Assert.NotEmpty(CodeManager.dsColInfos.Select("DEGREEINDEX='" + name + "'")));
            Assert.All(CodeManager.dsColInfos.Rows.Cast<System.Data.DataRow>().Select(r => r["CODETABLE"].ToString()).Where(t => t.Length > 0),
                table => Assert.True(CodeManager.codeTables.ContainsKey(table.ToLower()), table));
            Assert.True(CodeManager.codeTables["codesecondsubject"].ToString().Split(',').Length > 130);
            Assert.Equal("工学硕士", CodeManager.hsDegreeSort["308"]);
            Assert.Equal("计算机软件与理论", CodeManager.hsSecondSubject["081202"]);

            // Each condition is a comma-joined list of quoted codes. conferZy23Subject ends with
            // an empty code ''.
            Assert.Equal("'0101','0812','0701'", CodeManager.confer20ySubject);
            Assert.Equal("'010101','081201','081202','081203','070101','070104'", CodeManager.confer20eSubject);
            Assert.Equal("'0202','0812','0701','0101'", CodeManager.confer30ySubject);
            Assert.Equal("'020204','081202','081203','070101','070104','010101'", CodeManager.conferEjxk32sq3);
            Assert.Equal("'0812','0701'", CodeManager.conferEjxk32sq12);
            Assert.Equal("'0812','0701'", CodeManager.bsYjxkConfer);
            Assert.Equal("'085271','085273',''", CodeManager.conferZy23Subject);
            Assert.Equal("'255','254'", CodeManager.conferDegreeSort23);
            Assert.Equal("'355','352','353'", CodeManager.conferDegreeSort33);
            Assert.Equal("'0812Z1','0701Z1'", CodeManager.conferZszy);
            Assert.Equal("'020101','050101','050201','070101','080202','080901','080902','120204','000000'", CodeManager.xszyConfer);
        }

        [Fact]
        public void SaveUnitSettingsWritesConfigOnlyForAValidRange()
        {
            TestData.Load();
            string config = Path.Combine(Application.StartupPath, "Config", "Config.xml");
            // The shipped text is kept so that the finally block can write it back even when an
            // assertion fails.
            string shipped = File.ReadAllText(config);
            try
            {
                // The range 2025-01-01至2025-12-31 is saved, and InitWorkyear reads it back as
                // 20250101 and 20251231.
                Assert.True(CodeManager.SetUniversityInfo("10888", "新大学", "2025-01-01至2025-12-31"));
                string saved = File.ReadAllText(config);
                // Clearing the dates first shows that the values come from the saved file.
                Common.startDate = Common.endDate = "";
                CodeManager.InitWorkyear();
                Assert.Equal("20250101", Common.startDate);
                Assert.Equal("20251231", Common.endDate);
                Assert.Equal("10888,新大学", CodeManager.GetUniversityInfo());
                // The main window reloads the conditions after saving; lists of the last load are replaced.
                CodeManager.conferDegreeSort23 = CodeManager.conferDegreeSort33 = "'251'";
                // ChangeUnitLoadCode rebuilds both lists from the files, replacing the '251' set
                // just before.
                CodeManager.ChangeUnitLoadCode();
                Assert.Equal("'255','254'", CodeManager.conferDegreeSort23);
                Assert.Equal("'355','352','353'", CodeManager.conferDegreeSort33);

                // A range without 至 is refused: false is returned, Config.xml keeps its text, and
                // the unit code and start date stay as saved.
                Assert.False(CodeManager.SetUniversityInfo("10777", "旧大学", "20250101"));
                Assert.Equal(saved, File.ReadAllText(config));
                Assert.Equal("10888", Common.unitCode);
                Assert.Equal("20250101", Common.startDate);
            }
            finally
            {
                File.WriteAllText(config, shipped);
                CodeManager.InitWorkyear();
                // The unit code and name are set back by hand to the shipped values that the first
                // test asserts.
                Common.unitCode = "10999";
                Common.unitName = "示例大学";
            }
        }
    }
}
