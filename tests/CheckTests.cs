/*
 * Runs CheckDegree's validation over DBF tables built in fresh folders, and asserts the error
 * text, verdict and counters it produces. Each test loads the shipped settings with TestData.Load
 * and writes a table with TestData.MakeTable. Choose then sets the static Common fields that
 * CheckDegree reads, so it must run before a CheckDegree is made. Records are lists of
 * "field=value" pairs: Clean gives a master's record that passes, and With overrides single fields
 * to break one rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Degree.Tests
{
    public class CheckTests
    {
        /// <summary>A master's record (type 3) that breaks no rule.</summary>
        private static string[] Clean(string xm, string zjhm, string n)
        {
            // Each varying field gets the suffix n so that records differ. csrq is cut from the ID
            // number's birth-date digits, so 110101199805120011 gives 19980512 and the two fields
            // agree.
            return new[] { "xwsydwm=10999", "xh=202300" + n, "ksh=2310999000" + n, "xm=" + xm, "xmpy=ZHANG SAN", "xbm=1",
                "csrq=" + zjhm.Substring(6, 8), "gbm=156", "mzm=01", "zjlxm=01", "zjhm=" + zjhm, "zzmmm=13", "hkszssm=110000",
                "ksfsm=01", "qzxwm=408", "qzxwdwm=10001", "hqzxwny=202306", "rxny=202309", "byny=202606", "xwlbm=308",
                "yjxksy=否", "zydm=081202", "dsxm=李四", "lwtm=论文题目" + n, "lwgjc=检查" + n + "，数据，规则", "hxwrq=20260620",
                "xwzsbh=109993202600000" + n, "qxm=01", "gzdwxzm=10", "gzdwssm=110000", "gzxzm=10", "zp=p" + n + ".jpg" };
        }

        private static string[] With(string[] record, params string[] changes)
        {
            // Drops every pair whose key matches a change's key and appends the changes. With(r,
            // "byny=202613") therefore replaces byny and moves it to the end, and a change with a
            // new key is simply added.
            return record.Where(p => !changes.Any(c => c.Split('=')[0] == p.Split('=')[0])).Concat(changes).ToArray();
        }

        /// <summary>Picks the degree type, its table in the folder and the photo folder, as the main window does.</summary>
        private static void Choose(int degreeIndex, string folder, string photoPath)
        {
            // Common is static and shared by all tests, so each test sets it again. dbfName is set
            // before getDBF because the query names that table.
            Common.degreeIndex = degreeIndex;
            Common.dbfPath = folder;
            Common.dbfName = Common.DegreePingyin[degreeIndex];
            Common.degreeDataTable = new DBFManager().getDBF(Common.dbfPath, "select * from " + Common.dbfName);
            Common.FormPhotoPath = photoPath;
        }

        private static DataTable Check(int degreeIndex, string folder, string photoPath, out CheckDegree check)
        {
            Choose(degreeIndex, folder, photoPath);
            check = new CheckDegree();
            check.onDownLoadProgress += delegate { };
            return check.checkData();
        }

        private static string Errors(DataTable result, string xm)
        {
            // Joins, with ';', the errMsg of every row whose xm matches. A name with no row yields
            // an empty string, as does a row whose errMsg is empty.
            return string.Join(";", result.Select("xm='" + xm + "'").Select(r => r["errMsg"].ToString()));
        }

        [Fact]
        public void CheckListsEachRecordsErrors()
        {
            TestData.Load();
            string folder = TestData.NewFolder();
            // The two 王五 records share a name, an ID number and xh 2023009 but differ in the
            // fields Clean suffixes. 李明 has month 13 in byny, and 赵六 has only two keywords.
            TestData.MakeTable(folder, 3,
                Clean("张三", "110101199805120011", "1"),
                With(Clean("李明", "110101199703150031", "2"), "byny=202613"),
                With(Clean("王五", "110101199001010015", "3"), "xh=2023009"),
                With(Clean("王五", "110101199001010015", "4"), "xh=2023009"),
                With(Clean("赵六", "110101199511110019", "5"), "lwgjc=只有，两个"));

            CheckDegree check;
            DataTable result = Check(3, folder, "", out check);

            Assert.Equal("", Errors(result, "张三"));
            Assert.Equal("毕业年月格式无效(不能通过)", Errors(result, "李明"));
            Assert.Equal("关键词个数应该在3—5个之间(不能通过)", Errors(result, "赵六"));
            DataRow[] twins = result.Select("xm='王五'");
            Assert.Equal(2, twins.Length);
            // Both duplicates carry the same three messages in this order, each marked as blocking
            // or manually passable.
            Assert.All(twins, r => Assert.Equal("数据重复(不能通过),学号重复(可手动通过),身份证件号重复(不能通过)", r["errMsg"]));
            Assert.Equal("工学硕士", twins[0]["xwlbm"]);
            Assert.Equal("不能通过", twins[0]["校验结果"]);
            // Four records fail (李明, 赵六 and both 王五), and with a blocking error present the test
            // expects CheckResult 0.
            Assert.Equal(4, check.noPassCount);
            Assert.Equal(0, check.CheckResult);
        }

        [Fact]
        public void PhotoCheckCopiesMatchedPhotosAndPassesMissingOnes()
        {
            TestData.Load();
            string folder = TestData.NewFolder();
            string photos = TestData.NewFolder();
            // Only p1.jpg exists, so 张三 (zp=p1.jpg) matches and 李明 (zp=p2.jpg) does not.
            File.WriteAllText(Path.Combine(photos, "p1.jpg"), "photo");
            TestData.MakeTable(folder, 3, Clean("张三", "110101199805120011", "1"), Clean("李明", "110101199703150031", "2"));

            CheckDegree check;
            DataTable result = Check(3, folder, photos, out check);

            Assert.Equal("", Errors(result, "张三"));
            Assert.Equal("照片在选择的目录中不存在(可手动通过)", Errors(result, "李明"));
            Assert.Equal("可以手动通过", result.Rows[0]["校验结果"]);
            // With only a manually passable error left, CheckResult is 2 rather than 0.
            Assert.Equal(2, check.CheckResult);
            string copied = Path.Combine(Application.StartupPath, "Data", "ZP", Common.unitCode, "xlss", "p1.jpg");
            Assert.True(File.Exists(copied), copied);
            Assert.StartsWith("共有1个学生的照片已匹配成功", Common.photoMessage);
            // Removes the copied photos so the Data folder does not carry over to later runs.
            Directory.Delete(Path.Combine(Application.StartupPath, "Data"), true);
        }

        [Fact]
        public void DegreeTypeWithoutZydmJoinsARecordsErrors()
        {
            TestData.Load();
            string folder = TestData.NewFolder();
            // A type-9 record with no zydm field. Its hxwrq of 20270620 lies past the shipped
            // range end of 20261231, and its certificate number starts with Z.
            TestData.MakeTable(folder, 9, new[] { "xwsydwm=10999", "xh=1", "ksh=1", "xm=张三", "xmpy=ZHANG SAN", "xbm=1",
                "csrq=19980512", "gbm=156", "mzm=01", "zzmmm=13", "zjlxm=01", "zjhm=110101199805120011", "rxny=202209",
                "byny=202606", "xz=4", "xwlbm=451", "hxwrq=20270620", "xwzsbh=Z109994202600001", "zp=p1.jpg" });

            CheckDegree check;
            DataTable result = Check(9, folder, "", out check);

            DataRow row = Assert.Single(result.Rows.Cast<DataRow>());
            Assert.Equal("获学位日期范围无效,应在20260101至20261231之间(不能通过),学位证书编号不规范(可手动通过)", row["errMsg"]);
            // The result row still has a zydm column, holding an empty string.
            Assert.Equal("", row["zydm"]);
        }

        [Fact]
        public void EveryRuleRunsOnEachDegreeTypesTable()
        {
            TestData.Load();
            // listSql is private, so reflection reads the rule queries that getCheckRules builds.
            FieldInfo listSql = typeof(CheckDegree).GetField("listSql", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int degreeIndex = 0; degreeIndex < 10; degreeIndex++)
            {
                string folder = TestData.NewFolder();
                TestData.MakeTable(folder, degreeIndex, new[] { "xm=张三" });
                Choose(degreeIndex, folder, "");
                CheckDegree check = new CheckDegree();
                check.getCheckRules();
                // Each rule query must run on that type's one-field table. The message names the
                // degree index and the query that came back null.
                foreach (string sql in (List<string>)listSql.GetValue(check))
                    Assert.True(new DBFManager().getDBF(folder, sql) != null, degreeIndex + ": " + sql);
            }
        }
    }
}
