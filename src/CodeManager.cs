/*
 * Loads code lists from XML files under the startup folder into static tables, hashtables and
 * strings that the rest of the program reads. initCodeTables fills codeTables, degreeTypeTable and
 * the code-to-name hashtables, and must run only once. ChangeUnitLoadCode rebuilds the restriction
 * strings from comboinfo.xml and the accreditation files, and it can run again. Each restriction
 * string is a comma-separated list of single-quoted codes, built by appending and then dropping
 * the trailing comma. Config.xml supplies and stores the unit code, unit name and year range, and
 * these are mirrored into fields of Common.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Windows.Forms;

using System.Collections;
using System.Text;

namespace Degree
{
    public class CodeManager
    {
        public CodeManager()
        {
        }
        /// <summary>
        /// Keyed by the lower-cased file name from Common.codeFiles. Each value is that file's
        /// codes as a quoted list, so rows 01 and 02 give '01','02'.
        /// </summary>
        public static Hashtable codeTables = new Hashtable();
        public static DataTable conferTable = new DataTable();

        /// <summary>
        /// 申请类型数据
        /// </summary>
        public static DataTable degreeTypeTable = new DataTable();

        /// <summary>
        /// 学位类别表
        /// </summary>
        public static Hashtable hsDegreeSort = new Hashtable();
        /// <summary>
        /// 一级学科
        /// </summary>
        public static Hashtable hsFirstSubject = new Hashtable();

        /// <summary>
        /// 二级学科
        /// </summary>
        public static Hashtable hsSecondSubject = new Hashtable();

        /// <summary>
        /// 本科专业
        /// </summary>
        public static Hashtable hsBachelorSpecialty = new Hashtable();
        /// <summary>
        /// 专业领域
        /// </summary>
        public static Hashtable hsSpecialtyDomain = new Hashtable();
        /// <summary>
        /// Holds every row of comboinfo.xml once ChangeUnitLoadCode has run, and is null before
        /// that.
        /// </summary>
        public static DataRow[] ComboinfoRows;
        /// <summary>
        /// A second call throws ArgumentException, because codeTables.Add and the hashtable loaders
        /// would add keys that are already present. A missing file is skipped in this loop, but
        /// initDegreeSort and initZy, which run afterwards, need their files to exist.
        /// </summary>
        public static void initCodeTables()
        {
            degreeTypeTable = GetDataTableFromXML(Application.StartupPath + "\\Config\\DegreeType.xml");
            for (int i = 0; i < Common.codeFiles.Length; i++)
            {
                string codefield = "CODE";
                // Only index 24 of Common.codeFiles reads the zszydm column. Reordering that array
                // changes which file this applies to.
                if (i == 24)
                    codefield = "zszydm";//自设专业编码
                string codeFile = Application.StartupPath + @"\code\" + Common.codeFiles[i] + ".xml";
                DataTable code = GetDataTableFromXML(codeFile);
                // A missing file adds no key, so later lookups in codeTables for that name find
                // nothing.
                if (code != null)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int j = 0; j < code.Rows.Count; j++)
                    {
                        // Only the first value is written without a leading comma, so the list
                        // never starts with a separator.
                        if (j == 0)
                        {
                            sb.Append("'");
                            sb.Append(code.Rows[j][codefield]);
                            sb.Append("'");
                        }
                        else
                        {
                            sb.Append(",'");
                            sb.Append(code.Rows[j][codefield]);
                            sb.Append("'");
                        }
                    }

                    // Keys are lower-cased, so lookups must use lower-case names.
                    codeTables.Add(Common.codeFiles[i].ToLower(), sb.ToString());
                }
            }
            initDegreeSort();
            initZy();
        }

        /// <summary>
        /// 初始化学位类别
        /// </summary>
        public static void initDegreeSort()
        {
            // Fills hsDegreeSort with CODE to NAME, which ErrorInfo.Xwlbm reads. A missing file
            // makes code null and the loop throws NullReferenceException.
            string codeFile = Application.StartupPath + @"\code\codedegreesort.xml";
            DataTable code = GetDataTableFromXML(codeFile);
            for (int i = 0; i < code.Rows.Count; i++)
            {
                // A repeated CODE makes Add throw ArgumentException and stops the load.
                hsDegreeSort.Add(code.Rows[i]["CODE"].ToString(), code.Rows[i]["NAME"].ToString());
            }
        }

        #region 修改单位重新加载相关代码

        //条件表达式
        public static string confer20ySubject = "";
        public static string confer30ySubject = "";//硕士一级学科条件
        public static string confer20eSubject = "";
        public static string confer30eSubject = "";//硕士二级学科条件
        public static string conferZy23Subject = "";//专业学位专业领域硕士的的专业领域限制
        public static string conferZy33Subject = "";//专业学位专业领域硕博的的专业领域限制
        public static string conferDegreeSort23 = "";//专业学位学位类别限制
        public static string conferDegreeSort33 = "";//专业学位学位类别限制

        public static string conferEjxk32sq3 = "";//32硕士申请学位本人二级学科限制（不在此范围需要填写研究方向）
        public static string conferEjxk32sq12 = "";//32硕士申请学位本人一级学科限制（不在此范围需要填写专业）
        public static string conferZszy = "";//自设专业限制
        public static string bsYjxkConfer = "";//31博士申请学位，本人一级学科限制（不在此范围需要填写研究方向）
        public static string xszyConfer = "";//学术类型本科并且所学专业不在学位办认可的本科的范围，需要填写所学专业
        /// <summary>
        /// 根据单位情况，重新加载本科及硕士的学位类别，一级学科，二级学科代码
        /// </summary>
        public static void ChangeUnitLoadCode()
        {
            //加载硕博连读相关学位类别，专业学位相关专业领域有限制的
            initConferSubject();
            //加载学术学位专业领域策略的条件
            initZyConferLy();

            // Select() with no filter returns all rows. If comboinfo.xml is missing,
            // initConferSubject above has already thrown before this line runs.
            ComboinfoRows = GetDataTableFromXML(Application.StartupPath + @"\code\comboinfo.xml").Select();
            //加载自设专业策略的条件
            initZszy();
            //加载国家认定院校本科限制
            initAccreditbachelor();

        }
        /// <summary>
        /// 加载自设专业策略的条件
        /// </summary>
        public static void initZszy()
        {
            // Cleared first so a reload does not add onto the previous list. A missing file leaves
            // it empty.
            conferZszy = "";
            string codeFile = Application.StartupPath + @"\code\CodeIndependentSpecialty.xml";
            DataTable code = GetDataTableFromXML(codeFile);
            if (null != code)
            {
                for (int i = 0; i < code.Rows.Count; i++)
                {
                    // Every row is added, repeats included. Codes A and B give 'A','B', before the
                    // trailing comma is removed below.
                    conferZszy += "'" + code.Rows[i]["zszydm"].ToString() + "',";
                }
                if (conferZszy.Length > 0)
                {
                    string last = conferZszy.Substring(conferZszy.Length - 1);
                    if (last == ",")
                    {
                        conferZszy = conferZszy.Substring(0, conferZszy.Length - 1);
                    }
                }
            }
        }

        /// <summary>
        /// 加载国家认定院校本科的限制
        /// </summary>
        public static void initAccreditbachelor()
        {
            // Cleared first so each reload starts from an empty list.
            xszyConfer = "";
            string codeFile = Application.StartupPath + @"\code\codeaccreditbachelor.xml";
            DataTable code = GetDataTableFromXML(codeFile);
            if (code != null)
            {
                for (int i = 0; i < code.Rows.Count; i++)
                {
                    //专业不重复
                    if (!xszyConfer.Contains("'" + code.Rows[i]["zydm"].ToString() + "'"))
                    {
                        // The Contains check uses the quoted form, so it matches whole codes only:
                        // '12' is not found inside '123'.
                        xszyConfer += "'" + code.Rows[i]["zydm"].ToString() + "',";
                    }
                }
                // Whenever a code was added, the last character is the trailing comma, so it is
                // cut without checking.
                if (xszyConfer.Length > 1)
                {
                    xszyConfer = xszyConfer.Substring(0, xszyConfer.Length - 1);
                }
            }
        }
        /// <summary>
        /// 初始化一级学科，二级学科，本科专业，专业领域
        /// </summary>
        public static void initZy()
        {
            // The position in this array picks the hashtable in the loop below: 0 is
            // hsFirstSubject, 1 hsSecondSubject, 2 hsBachelorSpecialty and 3 hsSpecialtyDomain.
            string[] codeFiles = { "CodeFirstSubject", "CodeSecondSubject", "CodeBachelorSpecialty", "CodeSpecialtyDomain" };
            for (int j = 0; j < codeFiles.Length; j++)
            {
                string codeFile = Application.StartupPath + @"\code\" + codeFiles[j] + ".xml";
                // Each of the four files must exist, or the row loop throws
                // NullReferenceException. Each CODE must be unique, or Add throws
                // ArgumentException.
                DataTable code = GetDataTableFromXML(codeFile);

                for (int i = 0; i < code.Rows.Count; i++)
                {
                    if (j == 0)
                    {
                        hsFirstSubject.Add(code.Rows[i]["CODE"].ToString(), code.Rows[i]["NAME"].ToString());
                    }
                    else if (j == 1)
                    {
                        hsSecondSubject.Add(code.Rows[i]["CODE"].ToString(), code.Rows[i]["NAME"].ToString());
                    }
                    else if (j == 2)
                    {
                        hsBachelorSpecialty.Add(code.Rows[i]["CODE"].ToString(), code.Rows[i]["NAME"].ToString());
                    }
                    else if (j == 3)
                    {
                        hsSpecialtyDomain.Add(code.Rows[i]["CODE"].ToString(), code.Rows[i]["NAME"].ToString());
                    }

                }
            }
        }
        /// <summary>
        /// 初始化专业领域策略条件字符串值
        /// </summary>
        public static void initZyConferLy()
        {
            // Only the two degree-sort strings are cleared here. If the file is missing, the
            // method returns before conferZy23Subject and conferZy33Subject are reassigned, so
            // they keep their earlier values.
            conferDegreeSort23 = "";
            conferDegreeSort33 = "";
            string codeFile = Application.StartupPath + @"\code\codeaccreditspecialty.xml";
            DataTable code = GetDataTableFromXML(codeFile);

            if (code == null)
            {
                return;
            }
            StringBuilder sb23 = new StringBuilder();
            StringBuilder sb33 = new StringBuilder();
            Hashtable hsZy23Ly = new Hashtable();
            for (int i = 0; i < code.Rows.Count; i++)
            {
                // Rows with DEGREELEVEL 23 feed the 23 strings and rows with 33 feed the 33
                // strings; any other level is ignored. Domain codes are appended for every row,
                // while degree codes are added only when not already listed.
                if (code.Rows[i]["DEGREELEVEL"].ToString() == "23")
                {
                    if (sb23.Length == 0)
                    {
                        sb23.Append("'" + code.Rows[i]["SPECIALTYDOMAINCODE"].ToString() + "'");
                    }
                    else
                    {
                        sb23.Append(",'" + code.Rows[i]["SPECIALTYDOMAINCODE"].ToString() + "'");
                    }
                    //学位类别多个不重复的
                    if (!conferDegreeSort23.Contains("'" + code.Rows[i]["DEGREECODE"].ToString() + "'"))
                    {
                        // A DEGREECODE X found on two rows is added once as 'X',; the trailing
                        // comma is removed after the loop.
                        conferDegreeSort23 += "'" + code.Rows[i]["DEGREECODE"].ToString() + "',";
                    }
                }
                else if (code.Rows[i]["DEGREELEVEL"].ToString() == "33")
                {
                    if (sb33.Length == 0)
                    {
                        sb33.Append("'" + code.Rows[i]["SPECIALTYDOMAINCODE"].ToString() + "'");
                    }
                    else
                    {
                        sb33.Append(",'" + code.Rows[i]["SPECIALTYDOMAINCODE"].ToString() + "'");
                    }
                    //学位类别多个不重复的
                    if (!conferDegreeSort33.Contains("'" + code.Rows[i]["DEGREECODE"].ToString() + "'"))
                    {
                        conferDegreeSort33 += "'" + code.Rows[i]["DEGREECODE"].ToString() + "',";
                    }

                }
            }
            // Built with StringBuilder and a first-item check, so these two strings carry no
            // trailing comma and need no trimming.
            conferZy23Subject = sb23.ToString();
            conferZy33Subject = sb33.ToString();
            if (conferDegreeSort23.Length > 0)
            {
                string last = conferDegreeSort23.Substring(conferDegreeSort23.Length - 1);
                if (last == ",")
                {
                    conferDegreeSort23 = conferDegreeSort23.Substring(0, conferDegreeSort23.Length - 1);
                }
            }
            if (conferDegreeSort33.Length > 0)
            {
                string last = conferDegreeSort33.Substring(conferDegreeSort33.Length - 1);
                if (last == ",")
                {
                    conferDegreeSort33 = conferDegreeSort33.Substring(0, conferDegreeSort33.Length - 1);
                }
            }
        }
        /// <summary>
        /// 初始化本硕专业限制条件
        /// </summary>
        public static void initConferSubject()
        {
            // These remember the code last recorded for each group. A new code is appended only
            // when it differs from that value, so adjacent repeats collapse but repeats separated
            // by other codes stay.
            string first_20 = "";
            string second_20 = "";

            string first_30 = "";
            string second_30 = "";

            conferEjxk32sq3 = "";
            conferEjxk32sq12 = "";
            bsYjxkConfer = "";

            string codeFile = Application.StartupPath + @"\code\comboinfo.xml";
            // comboinfo.xml must exist, or the loop below throws NullReferenceException.
            DataTable code = GetDataTableFromXML(codeFile);

            StringBuilder sb20y = new StringBuilder();
            StringBuilder sb30y = new StringBuilder();
            StringBuilder sb20e = new StringBuilder();
            StringBuilder sb30e = new StringBuilder();
            for (int i = 0; i < code.Rows.Count; i++)
            {
                // Levels 20 and 21 go to the 20 builders. Every other level, not only 30, goes to
                // the 30 builders in the else branch.
                if (code.Rows[i]["DEGREELEVEL"].ToString() == "21" || code.Rows[i]["DEGREELEVEL"].ToString() == "20")
                {
                    if (sb20y.Length == 0)
                    {
                        sb20y.Append("'");
                        sb20y.Append(code.Rows[i]["FIRSTSUBJECTCODE"]);
                        sb20y.Append("'");

                    }
                    else
                    {
                        // The first row of the group is written above without setting first_20.
                        // For first codes 0101, 0201, 0201, the result is '0101','0201'.
                        if (first_20 != code.Rows[i]["FIRSTSUBJECTCODE"].ToString())
                        {
                            sb20y.Append(",'");
                            sb20y.Append(code.Rows[i]["FIRSTSUBJECTCODE"]);
                            sb20y.Append("'");
                        }
                        first_20 = code.Rows[i]["FIRSTSUBJECTCODE"].ToString();
                    }
                    if (sb20e.Length == 0)
                    {
                        // Empty second-subject codes are skipped, so no '' entry appears in the
                        // list.
                        if (code.Rows[i]["SECONDSUBJECTCODE"].ToString().Length > 0)
                        {
                            sb20e.Append("'");
                            sb20e.Append(code.Rows[i]["SECONDSUBJECTCODE"]);
                            sb20e.Append("'");
                        }
                    }
                    else
                    {
                        if (second_20 != code.Rows[i]["SECONDSUBJECTCODE"].ToString())
                        {
                            if (code.Rows[i]["SECONDSUBJECTCODE"].ToString().Length > 0)
                            {
                                sb20e.Append(",'");
                                sb20e.Append(code.Rows[i]["SECONDSUBJECTCODE"]);
                                sb20e.Append("'");
                            }
                        }

                        // second_20 is updated even when the code is empty. second_30 below only
                        // tracks non-empty codes.
                        second_20 = code.Rows[i]["SECONDSUBJECTCODE"].ToString();
                    }
                }
                else
                {
                    if (code.Rows[i]["DEGREELEVEL"].ToString() == "30")
                    {
                        // Only level-30 rows feed these two strings, with no duplicate check. When
                        // COEQUALITYSTUDENTCODE is 3, the second-subject code is added if present;
                        // otherwise the first-subject code is added.
                        if (code.Rows[i]["COEQUALITYSTUDENTCODE"].ToString() == "3")
                        {
                            //专业学位，限制申请学位人二级学科（不在此范围，需要填写研究方向，满族语言文学除外）
                            if (code.Rows[i]["SECONDSUBJECTCODE"].ToString().Length > 0)
                            {
                                conferEjxk32sq3 += "'" + code.Rows[i]["SECONDSUBJECTCODE"].ToString() + "',";
                            }
                        }
                        else
                        {
                            //专业学位，限制申请学位人一级学科（不在此范围，需要填写专业，满族语言文学除外）
                            conferEjxk32sq12 += "'" + code.Rows[i]["FIRSTSUBJECTCODE"].ToString() + "',";
                        }

                    }
                    if (sb30y.Length == 0)
                    {
                        sb30y.Append("'");
                        sb30y.Append(code.Rows[i]["FIRSTSUBJECTCODE"]);
                        sb30y.Append("'");
                    }
                    else
                    {
                        if (first_30 != code.Rows[i]["FIRSTSUBJECTCODE"].ToString())
                        {
                            sb30y.Append(",'");
                            sb30y.Append(code.Rows[i]["FIRSTSUBJECTCODE"]);
                            sb30y.Append("'");
                        }
                        first_30 = code.Rows[i]["FIRSTSUBJECTCODE"].ToString();
                    }
                    if (sb30e.Length == 0)
                    {
                        if (code.Rows[i]["SECONDSUBJECTCODE"].ToString().Length > 0)
                        {
                            sb30e.Append("'");
                            sb30e.Append(code.Rows[i]["SECONDSUBJECTCODE"]);
                            sb30e.Append("'");
                        }

                    }
                    else
                    {
                        if (code.Rows[i]["SECONDSUBJECTCODE"].ToString().Length > 0)
                        {
                            if (second_30 != code.Rows[i]["SECONDSUBJECTCODE"].ToString())
                            {
                                sb30e.Append(",'");
                                sb30e.Append(code.Rows[i]["SECONDSUBJECTCODE"]);
                                sb30e.Append("'");
                            }
                            second_30 = code.Rows[i]["SECONDSUBJECTCODE"].ToString();
                        }
                    }
                }
            }
            confer20ySubject = sb20y.ToString();
            confer20eSubject = sb20e.ToString();
            confer30ySubject = sb30y.ToString();
            confer30eSubject = sb30e.ToString();
            // Each of these strings ends in a comma whenever it is non-empty, so its last
            // character is dropped.
            if (conferEjxk32sq3.Length > 0)
            {
                string last = conferEjxk32sq3.Substring(conferEjxk32sq3.Length - 1);
                if (last == ",")
                {
                    conferEjxk32sq3 = conferEjxk32sq3.Substring(0, conferEjxk32sq3.Length - 1);
                }
            }
            if (conferEjxk32sq12.Length > 0)
            {
                string last = conferEjxk32sq12.Substring(conferEjxk32sq12.Length - 1);
                if (last == ",")
                {
                    conferEjxk32sq12 = conferEjxk32sq12.Substring(0, conferEjxk32sq12.Length - 1);
                }
            }
            // codeaccredit.xml may be missing, in which case bsYjxkConfer stays empty. Otherwise
            // every row's FIRSTSUBJECTCODE is added, repeats included.
            string codeFile2 = Application.StartupPath + @"\code\codeaccredit.xml";
            DataTable code2 = GetDataTableFromXML(codeFile2);
            if (code2 != null)
            {
                for (int i = 0; i < code2.Rows.Count; i++)
                {
                    bsYjxkConfer += "'" + code2.Rows[i]["FIRSTSUBJECTCODE"].ToString() + "',";
                }
            }
            if (bsYjxkConfer.Length > 0)
            {
                string last = bsYjxkConfer.Substring(bsYjxkConfer.Length - 1);
                if (last == ",")
                {
                    bsYjxkConfer = bsYjxkConfer.Substring(0, bsYjxkConfer.Length - 1);
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取单位信息
        /// </summary>
        /// <returns></returns>
        public static string GetUniversityInfo()
        {
            // Returns the code and name joined by a comma, so code C and name N give "C,N". A
            // missing node throws NullReferenceException. Setting XmlResolver to null stops the
            // document from resolving external DTDs or entities.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + "\\Config\\Config.xml");
            string infos = doc.SelectSingleNode("SystemInfo/universityCode").InnerText + "," + doc.SelectSingleNode("SystemInfo/universityName").InnerText;
            return infos;
        }
        /// <summary>
        /// 初始化工作年限（用于校验入学、毕业年月及学历日期是否有效）
        /// </summary>
        public static void InitWorkyear()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + "\\Config\\Config.xml");
            // workyear is stored as start,end. Without a comma, Split gives one element and index
            // 1 throws IndexOutOfRangeException, which is not caught here.
            string workyear = doc.SelectSingleNode("SystemInfo/workyear").InnerText;
            Common.startDate = workyear.Split(',')[0];
            Common.endDate = workyear.Split(',')[1];
        }
        /// <summary>
        /// 设置单位信息
        /// </summary>
        /// <param name="m_code">单位代码</param>
        /// <param name="m_name">单位名称</param>
        /// <param name="m_year">学制</param>
        /// <returns></returns>
        public static bool SetUniversityInfo(string m_code, string m_name, string m_year)
        {
            try
            {
                // Turns the shown range into the stored form: 至 becomes the separator and hyphens
                // are removed, so a-b至c-d is saved as ab,cd.
                m_year = m_year.Replace("至", ",");
                m_year = m_year.Replace("-", "");
                // Split before saving: a range without the separator throws here, before the file
                // is changed.
                Common.endDate = m_year.Split(',')[1];
                Common.startDate = m_year.Split(',')[0];
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(Application.StartupPath + "\\Config\\Config.xml");
                XmlNode node = doc.SelectSingleNode("SystemInfo/universityCode");
                node.InnerText = m_code;
                XmlNode node1 = doc.SelectSingleNode("SystemInfo/universityName");
                node1.InnerText = m_name;
                XmlNode node2 = doc.SelectSingleNode("SystemInfo/workyear");
                node2.InnerText = m_year;
                doc.Save(Application.StartupPath + "\\Config\\Config.xml");
                // Common.unitCode and unitName change only after the save succeeds. startDate and
                // endDate were set earlier, so a failed load or save leaves them changed while the
                // file stays untouched.
                Common.unitCode = m_code;
                Common.unitName = m_name;
                return true;
            }
            catch
            {
                // Every exception, such as a missing Config.xml or node, is reported only as
                // false.
                return false;
            }
        }

        public static DataTable dsColInfos = new DataTable();

        /// <summary>
        /// Replaces dsColInfos with the first table of CheckConfig.xml, and keeps the previous
        /// table when the file is missing. A file that yields no tables makes ds.Tables[0] throw.
        /// </summary>
        public static void initColInfos()
        {
            string xmlFile = Application.StartupPath + "\\Config\\CheckConfig.xml";
            if (File.Exists(xmlFile))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(xmlFile);
                dsColInfos = ds.Tables[0];
            }
        }

        /// <summary>
        /// 从XML中加载DataTable
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromXML(string xmlpath)
        {
            // Returns only the first table the DataSet infers. It returns null for a missing file
            // or for a file with no tables, so callers must check for null.
            if (File.Exists(xmlpath))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(xmlpath);
                if (ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Loads file n of Common.codeFiles and reads the first two child elements of each ROWDATA
        /// child as trimmed, lower-cased text. It returns true when this finishes, and false on any
        /// exception, such as a missing file, no ROWDATA node, or a row with fewer than two
        /// children.
        /// </summary>
        private bool getCodeInfo(int n)
        {
            try
            {
                string codeFile = Application.StartupPath + @"\code\" + Common.codeFiles[n] + ".xml";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(codeFile);
                XmlNode node = doc.SelectSingleNode("ROWDATA");
                for (int j = 0; j < node.ChildNodes.Count; j++)
                {
                    string code = node.ChildNodes[j].ChildNodes[0].InnerText.Trim().ToLower();
                    string name = node.ChildNodes[j].ChildNodes[1].InnerText.Trim().ToLower();
                }
                return true;
            }
            catch
            {
                return false;
            }

        }
    }



}
