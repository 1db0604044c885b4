/*
 * Holds the process-wide static state that the forms and checks share: the selected degree type,
 * the loaded data file and its records, unit information, photo paths and result markers, plus two
 * text helpers. DegreeTableNames, DegreePingyin and DegreeTypes are parallel arrays of ten
 * entries, read at the position held in degreeIndex, whose order matches the ten items of the
 * degree type combo box. Any form that changes a field here changes it for every other reader.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace Degree
{
    /// <summary>
    /// 全局公用数据：当前检查的学位类型、数据文件、单位信息及照片路径
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 当前选择的学位类型，顺序同学位类型下拉框
        /// </summary>
        public static int degreeIndex = 0;

        /// <summary>
        /// 各学位类型在Config\CheckConfig.xml中的表名(DEGREEINDEX列)
        /// </summary>
        public static string[] DegreeTableNames = { "XLBS", "TDBS", "ZYBS", "XLSS", "TDSS", "ZYSS", "PTXS", "CRXS", "LHXS", "ZYXS" };

        /// <summary>
        /// 各学位类型的拼音简称，用作数据文件名和照片目录名
        /// </summary>
        public static string[] DegreePingyin = { "xlbs", "tdbs", "zybs", "xlss", "tdss", "zyss", "ptxs", "crxs", "lhxs", "zyxs" };

        /// <summary>
        /// 各学位类型的代码
        /// </summary>
        public static string[] DegreeTypes = { "21", "22", "23", "31", "32", "33", "41", "42", "43", "44" };

        /// <summary>
        /// code目录下的代码表文件名，第24项为自设专业(按zszydm取代码)
        /// </summary>
        public static string[] codeFiles = { "CodeSex", "CodeNation", "CodePolitics", "CodeCountry", "CodeCertType",
            "codedegreesort", "CodeFirstSubject", "CodeSecondSubject", "CodeBachelorSpecialty", "CodeSpecialtyDomain",
            "CodePriorDegree", "CodeUniversity", "CodeProvince", "CodeDestination", "CodeUnitType",
            "CodeWorkType", "CodeStudyType", "CodeExamType", "CodeStudyForm", "CodeApplicantType",
            "CodeYesNo", "CodeSchoolSystem", "CodeDiscipline", "CodeDegreeLevel", "CodeIndependentSpecialty" };

        /// <summary>
        /// 数据文件所在目录及表名
        /// </summary>
        public static string dbfPath = "";
        /// <summary>
        /// Empty until a data file is read successfully, and reset to empty when reading fails; the
        /// check button tests its length to require a file.
        /// </summary>
        public static string dbfName = "";

        /// <summary>
        /// 数据文件的全部记录
        /// </summary>
        public static DataTable degreeDataTable = new DataTable();

        /// <summary>
        /// 单位代码、名称及获学位日期范围
        /// </summary>
        public static string unitCode = "";
        /// <summary>
        /// Program.LoadSettings fills unitCode and unitName from one "code,name" string when the
        /// program starts.
        /// </summary>
        public static string unitName = "";
        /// <summary>
        /// FrmMain shows startDate and endDate in one text box joined by 至, for example
        /// 20260101至20261231.
        /// </summary>
        public static string startDate = "";
        public static string endDate = "";

        /// <summary>
        /// 选择的照片目录、检查通过的照片存放目录及照片检查结果
        /// </summary>
        public static string FormPhotoPath = "";
        public static string ToPhotoPath = "";
        /// <summary>
        /// Cleared before each check and added to the end of the summary line under the result
        /// grid.
        /// </summary>
        public static string photoMessage = "";

        /// <summary>
        /// 可手动通过及不能通过的错误标记
        /// </summary>
        public static string CanPassLogo = "(可手动通过)";
        /// <summary>
        /// Both markers are plain text, so they can be appended to or searched for in message
        /// strings.
        /// </summary>
        public static string notPassLogo = "(不能通过)";

        /// <summary>
        /// 年月(YYYYMM)格式
        /// </summary>
        public const string REGEXP_DATE = "'^[0-9]{4}(0[1-9]|1[0-2])$'";

        /// <summary>
        /// 是否包含汉字
        /// </summary>
        public static bool IsChinese(string text)
        {
            // True when at least one character lies in U+4E00–U+9FA5, the basic CJK ideograph
            // block; a null text throws.
            return Regex.IsMatch(text, @"[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// 全角字符转为半角字符
        /// </summary>
        public static string CharConverter(string text)
        {
            // The output has exactly as many characters as the input, so the builder is sized to
            // text.Length; a null text throws here.
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                // The ideographic space U+3000 maps to an ASCII space, and U+FF01–U+FF5E shift
                // down by 0xFEE0 onto U+0021–U+007E, e.g. full-width Ａ U+FF21 becomes A U+0041.
                if (c == '\u3000')
                    sb.Append(' ');
                else if (c >= '\uFF01' && c <= '\uFF5E')
                    sb.Append((char)(c - 0xFEE0));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
