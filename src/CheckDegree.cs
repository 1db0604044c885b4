/*
 * Validates one degree table read from a DBF file against rules chosen by Common.degreeIndex, and
 * returns the records that fail. checkData calls getCheckRules, whose helpers do one of two
 * things: queue SQL select statements through SetSql, or scan Common.degreeDataTable row by row
 * and record errors at once through AddErrMsg. checkData then runs each queued statement and drops
 * duplicate hits that look like one person under two majors. AddErrMsg merges every message for a
 * record into listMsg. Finally listMsg becomes a seven-column DataTable, CheckResult, isCheck and
 * noPassCount summarise it, and progress is reported through onDownLoadProgress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Degree
{
    /// <summary>
    /// Holds the state of one check run: listSql and listMsg are written by getCheckRules and its
    /// helpers and read by checkData. Only checkData clears them, so calling getCheckRules or any
    /// rule builder on its own keeps appending to the lists left by the previous run.
    /// </summary>
    public class CheckDegree
    {
        #region 定义进度条事件

        /// <summary>
        /// Receives the step just finished and the total number of steps; checkData raises it once
        /// per queued statement and three more times after the statement loop.
        /// </summary>
        public delegate void dDownloadProgress(int current, int total);
        /// <summary>
        /// Backing delegate for the event below; checkData invokes this field directly, so every
        /// handler added through onDownLoadProgress is called on each step.
        /// </summary>
        private dDownloadProgress onDownLoadProgressHandler;
        /// <summary>
        /// The accessors only combine handlers into and remove them from onDownLoadProgressHandler;
        /// adding the same handler twice makes it run twice per step until it is removed twice.
        /// </summary>
        public event dDownloadProgress onDownLoadProgress
        {
            add
            {
                onDownLoadProgressHandler += value;
            }
            remove
            {
                onDownLoadProgressHandler -= value;
            }
        }

        #endregion

        /// <summary>
        /// Each entry is a complete select built by SetSql whose result rows are the records
        /// breaking one rule; entries run in the order getCheckRules added them.
        /// </summary>
        private List<string> listSql = new List<string>();//检查的Sql语句
        /// <summary>
        /// One ErrorInfo per distinct zjhm, ksh and zydm combination; AddErrMsg appends any further
        /// message to the matching entry instead of adding a second one.
        /// </summary>
        public List<ErrorInfo> listMsg = new List<ErrorInfo>();//检查出的错误详细信息
        /// <summary>
        /// Filled by getCheckRules from CodeManager.dsColInfos for the current degree table.
        /// SingleCheck reads its columns by position: column name, label, code table name, code
        /// values and the required flag.
        /// </summary>
        public DataRow[] drsColInfos = null;//数据表中的字段信息
        /// <summary>
        /// SingleCheck compares it with the number of comma-separated entries in a code table: 131
        /// or more entries are checked row by row by SingleCheck2, 130 or fewer become one not
        /// in(...) SQL clause.
        /// </summary>
        private int inNum = 130;//判断数据个数的条件(超过此数量时逐行检查)
        /// <summary>
        /// Set by checkData to listSql.Count plus otherNum after the rules are built and before any
        /// statement runs; with 40 queued statements it is 43.
        /// </summary>
        public int Maximum = 0;//数据总行数
        /// <summary>
        /// Step counter passed to the progress handler; inside the loop it is the statement index
        /// plus one, and after the three final steps it equals Maximum.
        /// </summary>
        public int CurProgress = 0;//当前数据
        /// <summary>
        /// Counts merged records in listMsg, so a record that breaks several rules counts once.
        /// </summary>
        public int noPassCount = 0;//检查不通过的数量
        /// <summary>
        /// 0 when any record holds a message that cannot pass, 2 when every recorded message can be
        /// passed by hand. checkData does not reset it, so a run with no errors leaves it at its
        /// earlier value, which is 3 on a new instance.
        /// </summary>
        public int CheckResult = 3;//检查是否通过
        /// <summary>
        /// Runs each queued statement against the DBF at Common.dbfPath and returns its rows as a
        /// DataTable.
        /// </summary>
        private DBFManager dbfManager = new DBFManager();//dbf数据库操作类
        /// <summary>
        /// Extra progress steps beyond the statements: one after the statement loop, one after
        /// CheckAccredit2 runs or is skipped, and one after the result table is built.
        /// </summary>
        private int otherNum = 3; //检查过程中的其他比较耗时的功能
        /// <summary>
        /// Set back to true by checkData and cleared at the first record whose IsPassCheck is 0;
        /// once it is false, CheckResult stays 0 for the rest of the run.
        /// </summary>
        public bool isCheck = true;//是否没有错误

        public CheckDegree()
        {

        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        public DataTable checkData()
        {
            // Counters and both lists are reset before the rules are rebuilt, because
            // getCheckRules both appends SQL and writes row-scan errors straight into listMsg;
            // without the Clear calls a second run would repeat every rule and error.
            CurProgress = 0;
            isCheck = true;
            listSql.Clear();
            listMsg.Clear();

            // The row-scanning checks inside getCheckRules run here, so their messages enter
            // listMsg before any SQL result and come first when AddErrMsg joins messages for one
            // record.
            getCheckRules();//获取检查规则

            // Computed after getCheckRules so that the total includes every queued statement; if
            // no statement was queued, Maximum is 3 and only the three final steps are reported.
            Maximum = listSql.Count + otherNum;

            //数据循环变量
            string name = "";
            // These remember the last person skipped as a likely two-major duplicate, so that a
            // following row for the same person is skipped too; they are cleared again for each
            // statement that returns rows.
            string zjhm = "";
            string zydm = "";
            for (int i = 0; i < listSql.Count; i++)
            {
                CurProgress = i + 1;
                // Raised before the statement runs, so the handler sees the step currently being
                // worked on, not the one just finished.
                onDownLoadProgressHandler(CurProgress, Maximum); //進度條

                string sql = listSql[i];
                // A null entry or one of at most one character is not run but still counts as a
                // progress step.
                if (sql != null && sql.Length > 1)
                {
                    // Result columns follow SetSql's select list: xm, zjhm, ksh, xwlbm, zydm, the
                    // message and the pass flag. zydm is absent for degreeIndex 9.
                    DataTable dt = dbfManager.getDBF(Common.dbfPath, sql);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        name = "";
                        zjhm = "";
                        zydm = "";

                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            string errMsg = "";
                            int isPassCheck = 0;

                            // With zydm missing for degreeIndex 9, the message and the flag sit
                            // one column further left, at indices 4 and 5 instead of 5 and 6.
                            if (Common.degreeIndex == 9)
                            {
                                errMsg = dt.Rows[j][4].ToString();
                                // The flag is the literal number SetSql wrote into the select
                                // list, or the literal in an embedded union select; int.Parse
                                // throws if the text is not an integer, which ends checkData.
                                isPassCheck = int.Parse(dt.Rows[j][5].ToString().Trim());
                            }
                            else
                            {
                                errMsg = dt.Rows[j][5].ToString();
                                isPassCheck = int.Parse(dt.Rows[j][6].ToString().Trim());
                            }

                            //可手动通过的
                            if (isPassCheck == 2)
                            {
                                // Flag 2 comes only from OnlyCheck's type 17 rules, whose
                                // statements end in order by xm, so the rows of one person sit
                                // next to each other and a comparison with row j+1 finds the pair.
                                if (j + 1 < dt.Rows.Count)
                                {
                                    //如果相同判断为双学士
                                    if (dt.Rows[j]["zjhm"].Equals(dt.Rows[j + 1]["zjhm"])
                                    && dt.Rows[j]["zydm"].ToString() != dt.Rows[j + 1]["zydm"].ToString()
                                    )
                                    {
                                        // The same zjhm with another zydm on the next row marks
                                        // this record as a possible double bachelor's degree.
                                        // AddErrMsg later refuses to extend a record holding this
                                        // text with any further message that contains the word for
                                        // duplicate.
                                        errMsg = "数据重复可能为双学士" + Common.CanPassLogo;
                                    }
                                }
                            }

                            //重复类的错误信息
                            if (Common.degreeIndex < 9 && (errMsg == "数据重复" || errMsg == "身份证件号重复" || errMsg == "考生号重复"))
                            {
                                //相同姓名、身份证号但专业不同的记录,记下后跳过
                                if (j + 1 < dt.Rows.Count
                                    && dt.Rows[j]["xm"].Equals(dt.Rows[j + 1]["xm"]) && dt.Rows[j]["zjhm"].Equals(dt.Rows[j + 1]["zjhm"])
                                    && !dt.Rows[j]["zydm"].Equals(dt.Rows[j + 1]["zydm"]))
                                {
                                    // An exact text comparison works here because these messages
                                    // come from SetSql types 3, 7 and 12, which add no pass
                                    // suffix. Trace: rows A/X then A/Y. Row A/X sees A/Y next with
                                    // a different zydm, stores A and X, and is skipped. Row A/Y
                                    // has nothing below, but its name and zjhm equal the stored
                                    // values and its zydm differs, so it is skipped too. Rows A/X
                                    // and A/X are both reported, since zydm matches.
                                    name = dt.Rows[j]["xm"].ToString().Trim();
                                    zjhm = dt.Rows[j]["zjhm"].ToString().Trim();
                                    zydm = dt.Rows[j]["zydm"].ToString().Trim();
                                    continue;
                                }
                                else if (name == dt.Rows[j]["xm"].ToString().Trim() && zjhm == dt.Rows[j]["zjhm"].ToString().Trim() && !zydm.Equals(dt.Rows[j]["zydm"].ToString().Trim()))
                                {
                                    //与记下的记录为同一个人时，同时也要跳过
                                    continue;
                                }
                            }

                            // Column 4 is zydm except for degreeIndex 9, where it holds the
                            // message, so an empty zydm is passed instead.
                            AddErrMsg(dt.Rows[j][0].ToString(), dt.Rows[j][1].ToString(), dt.Rows[j][2].ToString(), dt.Rows[j][3].ToString(),
                                Common.degreeIndex == 9 ? "" : dt.Rows[j][4].ToString(), errMsg, isPassCheck);
                        }
                    }
                }
            }

            // First of the otherNum steps, reported before CheckAccredit2 runs.
            CurProgress = CurProgress + 1;
            onDownLoadProgressHandler(CurProgress, Maximum); //進度條

            // CheckAccredit2 scans Common.degreeDataTable and records through AddErrMsg, so its
            // messages are joined onto records that the SQL rules already found.
            if (Common.degreeIndex == 0 || Common.degreeIndex == 1 || Common.degreeIndex == 3 || Common.degreeIndex == 4)
            {
                CheckAccredit2("学位类别与学科对应有误"); //判断学位类别与二、一级科目是否对应,主要用于专业代码在数据库不存在的情况
            }

            // Second extra step, taken whether or not CheckAccredit2 ran for this degree table.
            CurProgress = CurProgress + 1;
            onDownLoadProgressHandler(CurProgress, Maximum); //進度條

            //返回的错误结果
            DataTable resultDT = new DataTable();

            //加入姓名列
            DataColumn dc1 = new DataColumn("xm");
            // Each column name is the field name and each caption holds the display text; the
            // column order matches the seven-slot arrays filled further down.
            dc1.Caption = "姓名";
            resultDT.Columns.Add(dc1);

            //加入证件号码列
            DataColumn dc2 = new DataColumn("zjhm");
            dc2.Caption = "身份证件号码";
            resultDT.Columns.Add(dc2);

            //加入考生号列
            DataColumn dc3 = new DataColumn("ksh");
            // For degreeIndex 1 the ksh slot holds sqh, because SetSql and the row scans take sqh
            // as the key for that table.
            if (Common.degreeIndex == 1)
            {
                dc3.Caption = "申请号";
            }
            else
            {
                dc3.Caption = "考生号";
            }
            resultDT.Columns.Add(dc3);

            //加入错误信息列
            DataColumn dc4 = new DataColumn("errMsg");
            dc4.Caption = "错误信息";
            resultDT.Columns.Add(dc4);

            //加入学位类别列
            DataColumn dc5 = new DataColumn("xwlbm");
            dc5.Caption = "学位类别";
            resultDT.Columns.Add(dc5);

            //加入专业列
            DataColumn dc6 = new DataColumn("zydm");
            // For degreeIndex 2 and 5 the zydm slot holds zyxwlym, which SetSql aliases as zydm,
            // so the caption names that field.
            if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
            {
                dc6.Caption = "专业学位领域";
            }
            else
            {
                dc6.Caption = "专业名称";
            }
            resultDT.Columns.Add(dc6);

            //加入校验结果列
            DataColumn dc7 = new DataColumn("校验结果");
            dc7.Caption = "校验结果";
            resultDT.Columns.Add(dc7);

            // Counted before the loop and over merged records, so records that can be passed by
            // hand are included.
            noPassCount = listMsg.Count;
            for (int x = 0; x < listMsg.Count; x++)
            {
                string[] val_result = new string[7];
                val_result[0] = listMsg[x].Xm;
                val_result[1] = listMsg[x].Zjhm;
                val_result[2] = listMsg[x].Ksh;
                val_result[3] = listMsg[x].ErrorMsg;
                val_result[4] = listMsg[x].Xwlbm;

                string zymc = "";

                // Any exception thrown by the code lookups is caught and ignored, and zymc keeps
                // its empty starting value for that record.
                try
                {
                    if (Common.degreeIndex == 0 || Common.degreeIndex == 1 || Common.degreeIndex == 3 || Common.degreeIndex == 4)
                    {
                        // Four characters are looked up as a first-level subject code and six as a
                        // second-level one. Any other length, an empty code included, is shown as
                        // the code followed by the invalid-major text; a five-character code, for
                        // example, shows as itself plus that text.
                        if (listMsg[x].Zydm.Trim().Length == 4)
                        {
                            zymc = CodeManager.hsFirstSubject[listMsg[x].Zydm].ToString();
                        }
                        else if (listMsg[x].Zydm.Trim().Length == 6)
                        {
                            zymc = CodeManager.hsSecondSubject[listMsg[x].Zydm].ToString();
                        }
                        else
                        {
                            zymc = listMsg[x].Zydm + " 此为非法专业";
                        }
                    }
                    else if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
                    {
                        // Unlike the branch above, an empty zyxwlym stays empty here instead of
                        // being marked invalid.
                        if (listMsg[x].Zydm.Length == 6)
                        {
                            zymc = CodeManager.hsSpecialtyDomain[listMsg[x].Zydm].ToString();
                        }
                        else if (listMsg[x].Zydm.Length > 0)
                        {
                            zymc = listMsg[x].Zydm + " 此为非法专业领域";
                        }
                    }
                    else
                    {
                        // For degreeIndex 6 to 8, Zydm already holds zymc, because SetSql and the
                        // row scans pass zymc in that slot; for 9 it is empty.
                        zymc = listMsg[x].Zydm;
                    }
                }
                catch
                {
                }
                val_result[5] = zymc;

                // Trace for flags 1, 0 and 2 in that order: CheckResult becomes 2, then 0 with
                // isCheck set to false, and the third record changes nothing, so the run ends with
                // 0.
                if (isCheck && listMsg[x].IsPassCheck == 0)
                {
                    isCheck = false;
                    CheckResult = 0;
                }
                else if (isCheck && (listMsg[x].IsPassCheck == 1 || listMsg[x].IsPassCheck == 2))
                {
                    CheckResult = 2;
                }

                // Flags 1 and 2 both appear in the table as passable by hand.
                if (listMsg[x].IsPassCheck == 1 || listMsg[x].IsPassCheck == 2)
                {
                    val_result[6] = "可以手动通过";
                }
                else
                {
                    val_result[6] = "不能通过";
                }

                resultDT.Rows.Add(val_result);
            }

            // Third extra step; CurProgress now equals Maximum, since the loop left it at
            // listSql.Count.
            CurProgress = CurProgress + 1;
            onDownLoadProgressHandler(CurProgress, Maximum); //進度條

            return resultDT;
        }

        /// <summary>
        /// 加入错误详情
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="zjhm"></param>
        /// <param name="ksh"></param>
        /// <param name="xwlbm"></param>
        /// <param name="zydm"></param>
        /// <param name="errorMsg"></param>
        /// <param name="isPassCheck"></param>
        private void AddErrMsg(string xm, string zjhm, string ksh, string xwlbm, string zydm, string errMsg, int isPassCheck)
        {
            // Only hard errors get Common.notPassLogo, so the suffix becomes part of the stored
            // text, and the later Contains tests compare against the suffixed message.
            if (isPassCheck == 0)
            {
                errMsg += Common.notPassLogo;
            }

            //组成一个错误对象
            ErrorInfo errInfo = new ErrorInfo();
            if (listMsg != null && listMsg.Count > 0)
            {
                //判断集合中是否已有相同的数据
                for (int i = 0; i < listMsg.Count; i++)
                {
                    ErrorInfo temp = listMsg[i];
                    // Records are matched on zjhm, ksh and zydm, not on xm. One person under two
                    // majors therefore stays two records, while rows with equal keys but different
                    // names merge into one.
                    if (temp.Zjhm == zjhm.Trim() && temp.Ksh == ksh.Trim()
                        && temp.Zydm == zydm.Trim())
                    {
                        //错误信息中尚未包含此错误时
                        if (!temp.ErrorMsg.Contains(errMsg))
                        {
                            //已判断为可能双学士时不再追加重复信息
                            if (!(temp.ErrorMsg.Contains("数据重复可能为") && errMsg.Contains("重复")))
                            {
                                //如果此错误信息可以手动通过,则可以手动通过统一更改为可以手动通过
                                if (temp.IsPassCheck == 1 || temp.IsPassCheck == 2)
                                {
                                    temp.IsPassCheck = isPassCheck;
                                }
                                else
                                {
                                    temp.IsPassCheck = 0;
                                }

                                temp.ErrorMsg = temp.ErrorMsg + "," + errMsg;
                            }
                        }

                        // Returns for any matching record, whether or not text was appended, so a
                        // repeated message changes nothing and no second ErrorInfo is created.
                        return;
                    }
                }
            }

            // Values are stored trimmed because the key test above trims the incoming values
            // before comparing them with the stored ones.
            errInfo.Xm = xm.Trim();
            errInfo.Zjhm = zjhm.Trim();
            errInfo.Ksh = ksh.Trim();
            errInfo.Xwlbm = xwlbm.Trim();
            errInfo.Zydm = zydm.Trim();
            errInfo.ErrorMsg = errMsg;
            errInfo.IsPassCheck = isPassCheck;
            //添加此错误到错误集合
            listMsg.Add(errInfo);
        }

        /// <summary>
        /// 设置sql语句集合
        /// </summary>
        /// <param name="errorType"></param>
        /// <param name="errorInfo"></param>
        /// <param name="wherestring"></param>
        private void SetSql(int errorType, string errorInfo, string wherestring)
        {
            // Error types 5, 6, 15 and 18 mark a rule as passable by hand (flag 1), and type 17
            // gives flag 2; every other type gives 0. The flag is written into the select list as
            // a literal column, and checkData reads it back by position.
            int isPassCheck = 0;

            if (errorType == 5 || errorType == 6 || errorType == 15 || errorType == 18)
            {
                isPassCheck = 1;
                // The pass suffix becomes part of the message text, which is why checkData's exact
                // message comparisons only match rules of other types.
                errorInfo += Common.CanPassLogo;
            }
            else if (errorType == 17)
            {
                isPassCheck = 2;
                errorInfo += Common.CanPassLogo;
            }

            string sql = "";

            // wherestring is written with the common column names. The replacements below make any
            // union select embedded in it return the same columns, in the same order, as the outer
            // select for that table.
            if (Common.degreeIndex == 1)
            {
                wherestring = wherestring.Replace("ksh", "sqh as ksh");

                // errorInfo is placed between single quotes, so it must not itself contain a
                // single quote.
                sql = "select xm,zjhm,sqh as ksh,xwlbm,zydm, '" + errorInfo + "' as errInfo," + isPassCheck + " from " + Common.dbfName + " where " + wherestring;
            }
            else if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
            {
                // Every occurrence of zydm in wherestring is replaced, which turns the union
                // selects from checkNyFormat and QzxwCheck into ones returning zyxwlym under the
                // zydm name.
                wherestring = wherestring.Replace("zydm", "zyxwlym as zydm");

                sql = "select xm,zjhm,ksh,xwlbm,zyxwlym as zydm, '" + errorInfo + "' as errInfo," + isPassCheck + " from " + Common.dbfName + " where " + wherestring;
            }
            else if (Common.degreeIndex == 9)
            {
                // Removes zydm from embedded union select lists, because the outer select for this
                // table has no zydm column; only the form followed by a comma is removed.
                wherestring = wherestring.Replace("zydm,", "");

                sql = "select xm,zjhm,ksh,xwlbm, '" + errorInfo + "' as errInfo," + isPassCheck + " from " + Common.dbfName + " where " + wherestring;
            }
            else if (Common.degreeIndex > 5 && Common.degreeIndex < 9)
            {
                // Only statements holding a union get zymc aliased; a plain where clause keeps
                // zydm as a real column of the table, as in SingleCheck's rule for tables 6 to 8.
                if (wherestring.Contains("union all"))
                {
                    wherestring = wherestring.Replace("zydm,", "zymc as zydm,");
                }

                sql = "select xm,zjhm,ksh,xwlbm,zymc as zydm, '" + errorInfo + "' as errInfo," + isPassCheck + " from " + Common.dbfName + " where " + wherestring;
            }
            else
            {
                // Default select for the remaining tables, which use ksh and zydm under those
                // names.
                sql = "select xm,zjhm,ksh,xwlbm,zydm, '" + errorInfo + "' as errInfo," + isPassCheck + " from " + Common.dbfName + " where " + wherestring;
            }

            //添加到检查集合
            listSql.Add(sql);
        }

        /// <summary>
        /// 获取检查规则
        /// </summary>
        /// <returns></returns>
        public void getCheckRules()
        {
            // Column rules are stored per degree table name, found through Common.DegreeTableNames
            // at the current degreeIndex.
            drsColInfos = CodeManager.dsColInfos.Select("DEGREEINDEX='" + Common.DegreeTableNames[Common.degreeIndex] + "'");

            // The order of the calls below is the order in which statements later run and row
            // scans record errors, and so the order in which messages are joined within one
            // record.
            SingleCheck(); //单列检查
            DoubleCheck(); //双列检查
            checkNyFormat(); //检查日期格式

            SpecialCheck(); //特殊检查项
            CheckSubject(); //检查学科代码

            checkCertificates(); //证书编号检查

            //验证身份证件号码
            VerifyIdCard();

            //检查全局唯一字段
            OnlyCheck();

            //检查论文题目、关键词
            DiscourseCheck();

            //检查国别
            checkGb();

            QzxwCheck(); //前置学位检查项

            DataOnly(); //检查数据唯一性

            //检查学士学位
            if (Common.degreeIndex > 5)
            {
                // BachelorXz repeats this degreeIndex test itself.
                BachelorXz();
            }

            //检查二、一级科目是否有权限
            if (Common.degreeIndex < 9)
            {
                // Authorisation rules are only built for tables 0 to 8.
                CheckAccredit();
            }

            //检查照片
            if (Common.FormPhotoPath.Length > 0)
            {
                // Runs only when a source photo folder was chosen; an empty path skips it, and
                // Common.photoMessage keeps its earlier value.
                CheckPhoto();
            }
        }

        /// <summary>
        /// 检查照片是否存在
        /// </summary>
        private void CheckPhoto()
        {
            // Counts rows whose photo file exists in the source folder, including files already
            // present in the target folder from an earlier run.
            int passPhoto = 0;//成功匹配照片的数目

            System.IO.DirectoryInfo FormPhotoDir = new System.IO.DirectoryInfo(Common.FormPhotoPath);
            // If the source folder does not exist, nothing is checked, no error is recorded and no
            // message is set.
            if (FormPhotoDir.Exists)//判断检查的照片的文件夹是否存在
            {
                // Key field for AddErrMsg's ksh slot; table 1 uses sqh, the same field SetSql
                // aliases as ksh, so photo errors merge with SQL findings for the same record.
                string condition = "ksh";
                if (Common.degreeIndex == 1)
                {
                    condition = "sqh";
                }

                //生成供报送单位上传的照片路径 (用于存放检查通过的照片)
                Common.ToPhotoPath = Application.StartupPath + "\\Data\\ZP\\" + Common.unitCode + "\\" + Common.DegreePingyin[Common.degreeIndex];
                // Target folder under the application folder, built from the unit code and the
                // degree name at the current index; it is created when missing.
                System.IO.DirectoryInfo ToPhotoDir = new System.IO.DirectoryInfo(Common.ToPhotoPath);
                if (!ToPhotoDir.Exists)//判断检查通过的照片的文件夹是否存在
                {
                    ToPhotoDir.Create();
                }

                for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)//循环检查照片
                {
                    string photoName = Common.degreeDataTable.Rows[i]["zp"].ToString().Trim();

                    // Names of four characters or fewer, an empty value included, are not checked
                    // at all and produce no error.
                    if (photoName != null && photoName.Length > 4)
                    {
                        System.IO.FileInfo FormPhotoFile = null;
                        // A name that cannot form a file path makes FileInfo throw; the row is
                        // then skipped, with no error recorded and no count.
                        try
                        {
                            string photoFilename = Common.FormPhotoPath + "\\" + photoName;
                            FormPhotoFile = new System.IO.FileInfo(photoFilename); //文件名为数据表中的照片文件名
                        }
                        catch
                        {
                            continue;
                        }

                        if (FormPhotoFile.Exists)//判读照片文件是否存在
                        {
                            passPhoto++;

                            // A file already in the target folder is kept rather than replaced.
                            if (new System.IO.FileInfo(Common.ToPhotoPath + "\\" + photoName).Exists == false)
                            {
                                FormPhotoFile.CopyTo(Common.ToPhotoPath + "\\" + photoName); //复制检查通过的照片
                            }
                        }
                        else
                        {
                            // Missing photos are passable errors (flag 1). The zydm slot takes
                            // zyxwlym, an empty string, zydm or zymc depending on the table,
                            // matching what SetSql returns there so the keys line up.
                            if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                    Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zyxwlym"].ToString(), "照片在选择的目录中不存在" + Common.CanPassLogo, 1);
                            }
                            else if (Common.degreeIndex == 9)
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                    Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), "", "照片在选择的目录中不存在" + Common.CanPassLogo, 1);
                            }
                            else if (Common.degreeIndex <= 5)
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                    Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zydm"].ToString(), "照片在选择的目录中不存在" + Common.CanPassLogo, 1);
                            }
                            else
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString().Trim(), Common.degreeDataTable.Rows[i]["zjhm"].ToString().Trim(), Common.degreeDataTable.Rows[i][condition].ToString().Trim(),
                                    Common.degreeDataTable.Rows[i]["xwlbm"].ToString().Trim(), Common.degreeDataTable.Rows[i]["zymc"].ToString().Trim(), "照片在选择的目录中不存在" + Common.CanPassLogo, 1);
                            }
                        }
                    }
                }

                // Reports how many rows matched and where the copies were placed.
                Common.photoMessage = "共有" + passPhoto + "个学生的照片已匹配成功，匹配后的照片已存放在" + Common.ToPhotoPath;
            }
        }

        /// <summary>
        /// 单个字段检查2,针对代码数量过多不便用sql检查时逐行检查
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="codes"></param>
        /// <param name="errMsg"></param>
        private void SingleCheck2(string colName, string codes, string errMsg)
        {
            //考生号的字段名
            string condition = "ksh";
            // codes is the whole comma-separated list as one string; a value is in it when its
            // quoted form is, so an empty value or part of a code does not pass.
            if (Common.degreeIndex == 1)
            {
                // Table 1 is keyed by sqh, matching SetSql's alias.
                condition = "sqh";
            }

            // Reads Common.degreeDataTable directly instead of the DBF, one row at a time.
            for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)
            {
                //判断学科代码是否合法
                if (colName.ToLower() == "zydm" && Common.degreeIndex < 6)
                { //当是专业字段时
                    string zydm = Common.degreeDataTable.Rows[i][colName].ToString().Trim();

                    //字符串位数(4位的一级学科,6位的二级学科)
                    if (zydm.Length == 4)
                    {
                        codes = CodeManager.codeTables["codefirstsubject"].ToString();
                    }
                    else if (zydm.Length == 6)
                    {
                        codes = CodeManager.codeTables["codesecondsubject"].ToString();
                    }

                    // The value is trimmed before the quoted search, so surrounding spaces do not
                    // cause a miss; errors from this method are hard (flag 0).
                    if (!codes.Contains("'" + zydm + "'"))
                    {
                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zydm"].ToString(), errMsg, 0);
                    }
                }
                else if (!codes.Contains("'" + Common.degreeDataTable.Rows[i][colName].ToString().Trim() + "'"))
                {
                    // The zydm slot is filled per table as SetSql does: empty for 9, zyxwlym for 2
                    // and 5, zymc for 6 to 8, and zydm otherwise.
                    if (Common.degreeIndex == 9)
                    {
                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), "", errMsg, 0);
                    }
                    else if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
                    {
                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zyxwlym"].ToString(), errMsg, 0);
                    }
                    else
                    {
                        string zydm = Common.degreeDataTable.Rows[i]["zydm"].ToString();
                        if (Common.degreeIndex == 6 || Common.degreeIndex == 7 || Common.degreeIndex == 8)
                        {
                            zydm = Common.degreeDataTable.Rows[i]["zymc"].ToString();
                        }

                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), zydm, errMsg, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 单个字段检查
        /// </summary>
        private void SingleCheck()
        {
            //学位授予单位检查
            SetSql(1, "学位授予单位代码必需是" + Common.unitCode + "", " xwsydwm !='" + Common.unitCode + "'");

            // One rule per column from drsColInfos, the first rule above aside; a required flag of
            // 0 skips the column entirely.
            for (int i = 0; i < drsColInfos.Length; i++)
            {
                string colName = drsColInfos[i][0].ToString().Trim();//得到字段
                string label = drsColInfos[i][1].ToString().Trim();//检查字段含义
                string codesName = drsColInfos[i][2].ToString().Trim().ToLower();//得到字典表名
                string codesValue = drsColInfos[i][3].ToString().Trim();//得到字典表值
                // A required flag that is not an integer makes int.Parse throw, which stops the
                // whole rule build.
                int isNull = int.Parse(drsColInfos[i][4].ToString().Trim());//是否可以为空

                if (isNull == 0)
                {
                    continue;
                }

                int errorType = 1;
                string sql = "";//检查规则sql语句

                //判空
                string errMsg = "";
                // Columns tied to a code table are only tested against the code list; the message
                // still names both the empty case and the unknown-code case.
                if (codesName.Length > 0)
                {
                    errMsg = "或代码不存在";

                    //判断用逗号分割codesValue的一维数组长度是否大于inNum
                    string[] tempCodesValues = CodeManager.codeTables[codesName].ToString().Split(',');
                    // Example: a code table with 200 comma-separated entries is checked row by row
                    // by SingleCheck2, while one with 100 becomes the clause column not in(list).
                    if (tempCodesValues.Length > inNum)
                    {
                        SingleCheck2(colName, CodeManager.codeTables[codesName].ToString(), label + "不能为空" + errMsg);
                        continue;
                    }
                    else
                    {
                        sql = colName + " not in(" + CodeManager.codeTables[codesName] + ")";
                    }
                }
                else if (sql.Length > 0)
                {
                    sql = sql + " and empty(" + colName + ")";
                }
                else
                {
                    // Columns without a code table only get the empty test.
                    sql = " empty(" + colName + ")";
                }

                // A missing photo name is passable by hand (type 18), unlike the other required
                // columns.
                if (colName == "zp")
                {
                    errorType = 18;
                }

                if (sql.Length > 0)
                {
                    SetSql(errorType, label + "不能为空" + errMsg, sql);
                }
            }
            //补充学士学位检查
            if (Common.degreeIndex == 6 || Common.degreeIndex == 7 || Common.degreeIndex == 8)
            {
                // For tables 6 to 8, an empty zydm is a hard error, as is zydm 000000 with an
                // empty ZSZYMC.
                SetSql(1, "学士学位专业不能为空", "empty(zydm) or (zydm ='000000' and empty(ZSZYMC))");
            }
        }

        /// <summary>
        /// 双列字段检查
        /// </summary>
        private void DoubleCheck()
        {
            //检查获前置学位年月是否应该小于获学位年月
            if (Common.degreeIndex < 6)
            {
                // Each date rule first requires both fields to be non-empty, of the expected
                // length after STRCONV(...,2), and accepted by CTOD, so malformed values are left
                // to checkNyFormat. The first six characters are then compared as text, which
                // orders correctly because both start with year then month digits.
                SetSql(11, "获前置学位年月应该早于或等于当前获学位年月", "!empty(HQZXWNY) and !empty(hxwrq) and len(AllTRIM(STRCONV(hxwrq,2)))=8 and len(trim(STRCONV(HQZXWNY,2)))=6"
                    + " and !EMPTY(CTOD(SUBSTR(STRCONV(hqzxwny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(hqzxwny ,2) ,1 ,4)))  and !EMPTY(CTOD(SUBSTR(STRCONV(hxwrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(hxwrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(hxwrq ,2) ,1 ,4)))"
                    + " and SUBSTR(STRCONV(hxwrq,2) , 1 , 6)< SUBSTR(STRCONV(hqzxwny,2) ,1 , 6)");
            }

            //检查出生日期是否应该小于入学年月
            if (Common.degreeIndex != 1 && Common.degreeIndex != 4)
            {
                // Flags a birth date whose year and month come after the entry month; the day of
                // birth is not compared.
                SetSql(11, "出生日期大于入学年月", "!empty(csrq) and !empty(rxny) and len(trim(STRCONV(csrq,2)))=8 and len(trim(STRCONV(rxny,2)))=6"
                    + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4)))  and !EMPTY(CTOD(SUBSTR(STRCONV(csrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(csrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(csrq ,2) ,1 ,4)))"
                    + " and SUBSTR(STRCONV(rxny,2) , 1 , 6)< SUBSTR(STRCONV(csrq,2) ,1 , 6)");

                //检查毕业年月是否与入学年月时长超过2年
                if (Common.degreeIndex == 0 || Common.degreeIndex == 2)
                {
                    // The gap in months is the year difference times 12 plus the month difference;
                    // under 20 months is a hard error for tables 0 and 2. Example: entry month 09
                    // and graduation month 06 one year later give 12 + 6 − 9 = 9, so the row is
                    // flagged; three years later give 33 and pass.
                    SetSql(11, "毕业年月应该晚于入学年月2年以上", " !empty(byny) and !empty(rxny) and len(trim(STRCONV(byny,2)))=6 and len(trim(STRCONV(rxny,2)))=6"
                        + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4)))"
                        + " and !EMPTY(CTOD(SUBSTR(STRCONV(BYNY ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(BYNY ,2) ,1 ,4))) and 20 >"
                        + "((VAL(SUBSTR(STRCONV(byny ,2), 1 , 4)) - VAL(SUBSTR(STRCONV(rxny ,2) , 1 , 4)))*12 + VAL(SUBSTR(STRCONV(byny ,2) , 5 , 2)) -VAL(SUBSTR(STRCONV(rxny ,2 ) , 5 ,2)))");

                    //检查获学位年月是否与入学年月时长超过2年
                    SetSql(11, "获学位年月应该晚于入学年月2年以上", "!empty(hxwrq) and !empty(rxny) and len(trim(STRCONV(hxwrq,2)))=8 and len(trim(STRCONV(rxny,2)))=6"
                        + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4)))"
                        + "  and !EMPTY(CTOD(SUBSTR(STRCONV(hxwrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(hxwrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(hxwrq ,2) ,1 ,4))) and 20 >"
                        + "((VAL(SUBSTR(STRCONV(hxwrq ,2), 1 , 4)) - VAL(SUBSTR(STRCONV(rxny ,2) , 1 , 4)))*12 + VAL(SUBSTR(STRCONV(hxwrq ,2) , 5 , 2)) -VAL(SUBSTR(STRCONV(rxny ,2 ) , 5 ,2)))");
                }
                else
                {
                    // For the other tables the graduation gap uses 18 months and type 18, so it
                    // can be passed by hand; the degree-date gap below keeps 20 months, also as
                    // type 18.
                    SetSql(18, "毕业年月应该晚于入学年月2年以上", "!empty(byny) and !empty(rxny) and len(trim(STRCONV(byny,2)))=6 and len(trim(STRCONV(rxny,2)))=6"
                        + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4))) and !EMPTY(CTOD(SUBSTR(STRCONV(BYNY ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(BYNY ,2) ,1 ,4))) and 18 >"
                        + "((VAL(SUBSTR(STRCONV(byny ,2), 1 , 4)) - VAL(SUBSTR(STRCONV(rxny ,2) , 1 , 4)))*12 + VAL(SUBSTR(STRCONV(byny ,2) , 5 , 2)) -VAL(SUBSTR(STRCONV(rxny ,2 ) , 5 ,2)))");

                    SetSql(18, "获学位年月应该晚于入学年月2年以上", "!empty(hxwrq) and !empty(rxny) and len(trim(STRCONV(hxwrq,2)))=8 and len(trim(STRCONV(rxny,2)))=6"
                        + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4)))  and !EMPTY(CTOD(SUBSTR(STRCONV(hxwrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(hxwrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(hxwrq ,2) ,1 ,4))) and 20 >"
                        + "((VAL(SUBSTR(STRCONV(hxwrq ,2), 1 , 4)) - VAL(SUBSTR(STRCONV(rxny ,2) , 1 , 4)))*12 + VAL(SUBSTR(STRCONV(hxwrq ,2) , 5 , 2)) -VAL(SUBSTR(STRCONV(rxny ,2 ) , 5 ,2)))");
                }
            }
            else
            {
                // Tables 1 and 4 compare the degree date with the application month instead of the
                // entry month.
                SetSql(11, "获学位年月小于申请学位年月", "!empty(hxwrq) and !empty(sqxwny) and len(trim(STRCONV(hxwrq,2)))=8 and len(trim(STRCONV(sqxwny,2)))=6"
                + " and !EMPTY(CTOD(SUBSTR(STRCONV(sqxwny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(sqxwny ,2) ,1 ,4)))  and !EMPTY(CTOD(SUBSTR(STRCONV(hxwrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(hxwrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(hxwrq ,2) ,1 ,4)))"
                + " and SUBSTR(STRCONV(hxwrq,2) , 1 , 6)< SUBSTR(STRCONV(sqxwny,2) ,1 , 6)");
            }

            // For table 7, rows whose XXXSM is 07 or empty are exempt from both rules.
            if (Common.degreeIndex == 7)
            {
                //学习形式为07的可以为空
                SetSql(11, "入学年月不能为空", "AllTRIM(STRCONV(XXXSM ,2))!='07' and !empty(XXXSM) and empty(RXNY)");
                SetSql(11, "入毕业年月不能为空", "AllTRIM(STRCONV(XXXSM ,2))!='07' and !empty(XXXSM) and empty(BYNY)");
            }
        }

        /// <summary>
        /// 检查日期格式
        /// </summary>
        private void checkNyFormat()
        {
            // colNames and labels are parallel arrays; index k pairs each field with its display
            // name in the message.
            string[] colNames = new string[] { "RXNY", "BYNY", "HQZXWNY", "SQXWNY", "CSRQ", "HXWRQ" };
            string[] labels = new string[] { "入学年月", "毕业年月", "获前置学位年月", "申请学位年月", "出生日期", "获学位日期" };
            int dateLength = 0;
            string day = null;

            for (int k = 0; k < colNames.Length; k++)
            {
                dateLength = 6;
                day = "'01'";
                string colName = colNames[k].ToUpper();

                //不需要检查的字段
                if (Common.degreeIndex == 0 || Common.degreeIndex == 3 || Common.degreeIndex == 2 || Common.degreeIndex == 5 || Common.degreeIndex > 5)
                {
                    // Tables 0, 2, 3, 5 and above skip SQXWNY; tables 1 and 4 skip the entry and
                    // graduation months instead.
                    if (colName.Equals("SQXWNY"))
                    {
                        continue;
                    }
                }
                else if (Common.degreeIndex == 1 || Common.degreeIndex == 4)
                {
                    if (colName.Equals("BYNY") || colName.Equals("RXNY"))
                    {
                        continue;
                    }
                }

                // Tables above 5 also skip the prior-degree month, and table 7 also skips the
                // entry and graduation months.
                if (Common.degreeIndex > 5)
                {
                    if (colName.Equals("HQZXWNY") || colName.Equals("SQXWNY"))
                    {
                        continue;
                    }

                    if (Common.degreeIndex == 7)
                    {
                        if (colName.Equals("BYNY") || colName.Equals("RXNY"))
                        {
                            continue;
                        }
                    }
                }

                //年月日格式
                if (colName.Equals("CSRQ") || colName.Equals("HXWRQ"))
                {
                    // Birth and degree dates carry a day, so they need eight characters and take
                    // the day from positions 7 and 8; the other fields need six characters and use
                    // day 01.
                    dateLength = 8;
                    day = "SUBSTR(STRCONV(" + colNames[k] + " ,2) ,7 ,2)";
                }

                // Flags a non-empty value whose length differs from the expected one, or whose
                // year, month and day do not form a date accepted by CTOD.
                SetSql(1, labels[k] + "格式无效", "!empty(" + colNames[k] + ") and (len(AllTRIM(STRCONV(" + colNames[k] + " ,2)))!=" + dateLength
                    + " or EMPTY(CTOD(SUBSTR(STRCONV(" + colNames[k] + " ,2) ,5 ,2) +'/'+" + day + "+'/'+SUBSTR(STRCONV(" + colNames[k] + " ,2) ,1 ,4) )) )");
            }

            //出生日期的最小年龄
            string minAge = "";
            // Lower age bound: 18 for tables 0 to 2, 16 for tables 3 to 5, and 15 for tables above
            // 5.
            if (Common.degreeIndex < 3)
            {
                minAge = "18";
            }
            else if (Common.degreeIndex > 5)
            {
                minAge = "15";
            }
            else
            {
                minAge = "16";
            }

            // Age is the current year minus the birth year. This hard rule (flag 0 from type 1 and
            // from the union literal) catches ages above 80 or below minAge, and the passable rule
            // after it catches 61 to 79 and minAge+1 to 19. With minAge 18: age 17 is hard, 19 is
            // passable, and 18, 20 to 60 and 80 are not flagged.
            SetSql(1, "出生日期需要确认", "!empty(csrq) and LEN(AllTRIM(STRCONV(csrq ,2))) =8 and !EMPTY(CTOD(SUBSTR(STRCONV(csrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(csrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(csrq ,2) ,1 ,4)))"
                + "  and (int(YEAR(DATE()))-val(substr(STRCONV(csrq, 2) , 1 ,4)))>80  \tunion all select xm,zjhm,ksh,xwlbm,zydm, '出生日期需要确认' as errInfo,0  from " + Common.dbfName
                + " where !empty(csrq) and LEN(TRIM(STRCONV(csrq ,2))) =8 and !EMPTY(CTOD(SUBSTR(STRCONV(csrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(csrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(csrq ,2) ,1 ,4)))"
                + "  and (int(YEAR(DATE()))-val(substr(STRCONV(csrq, 2) , 1 ,4)))<" + minAge);

            SetSql(18, "出生日期需要确认", "!empty(csrq) and LEN(TRIM(STRCONV(csrq ,2))) =8 and !EMPTY(CTOD(SUBSTR(STRCONV(csrq ,2) ,5 ,2) +'/'+SUBSTR(STRCONV(csrq ,2) ,7 ,2)+'/'+SUBSTR(STRCONV(csrq ,2) ,1 ,4)))"
                + "  and (((int(YEAR(DATE()))-val(substr(STRCONV(csrq ,2) , 1 ,4)))<80 and (int(YEAR(DATE()))-val(substr(STRCONV(csrq ,2) , 1 ,4)))>60)"
                + " or ((int(YEAR(DATE()))-val(substr(STRCONV(csrq, 2) , 1 ,4)))<20 and (int(YEAR(DATE()))-val(substr(STRCONV(csrq ,2) , 1 ,4)))>" + minAge + "))");

            //在校时间检查
            string validRxByny = "!empty(rxny) and !empty(byny) and LEN(TRIM(STRCONV(rxny ,2))) =6 and  LEN(TRIM(STRCONV(byny ,2))) =6"
                + " and !EMPTY(CTOD(SUBSTR(STRCONV(rxny ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(rxny ,2) ,1 ,4)))  and !EMPTY(CTOD(SUBSTR(STRCONV(BYNY ,2) ,5 ,2) +'/'+'01'+'/'+SUBSTR(STRCONV(BYNY ,2) ,1 ,4)))";
            // yearDiff is completed with the upper year limit and monthDiff is preceded by the
            // lower month limit, so each statement below joins a too-many-years test and a
            // too-few-months test with union all, both passable.
            string yearDiff = "  and (val(substr(STRCONV(byny, 2) ,1 ,4)) -val(substr(STRCONV(rxny ,2) ,1 ,4)))>";
            string monthDiff = " >((VAL(SUBSTR(STRCONV(byny ,2) , 1 , 4)) - VAL(SUBSTR(STRCONV(rxny ,2) , 1 , 4)))*12 + VAL(SUBSTR(STRCONV(byny ,2) , 5 , 2)) -VAL(SUBSTR(STRCONV(rxny ,2) , 5 ,2)))";

            if (Common.degreeIndex == 0 || Common.degreeIndex == 2)
            {
                // Tables 0 and 2: more than 10 years apart, or fewer than 21 months. Example:
                // months 09 and 06 two years apart give 24 − 3 = 21, which is not below 21, so the
                // row passes.
                SetSql(18, "在校时间应在3-10年之间", validRxByny + yearDiff + "10 union all select xm,zjhm,ksh,xwlbm,zydm, '在校时间应在3-10年之间" + Common.CanPassLogo
                    + "'as errInfo,1  from " + Common.dbfName + " where  " + validRxByny + "  and 21" + monthDiff);
            }
            else if (Common.degreeIndex == 3)
            {
                // Table 3 uses more than 5 years or fewer than 12 months.
                SetSql(18, "在校时间应在1-5年之间", validRxByny + yearDiff + "5 union all select xm,zjhm,ksh,xwlbm,zydm, '在校时间应在1-5年之间" + Common.CanPassLogo
                    + "'as errInfo,1  from " + Common.dbfName + " where  " + validRxByny + "  and 12" + monthDiff);
            }
            else if (Common.degreeIndex == 5)
            {
                // Table 5 uses more than 5 years or fewer than 21 months; tables 1 and 4 get no
                // study-length rule.
                SetSql(18, "在校时间应在2-5年之间", validRxByny + yearDiff + "5 union all select xm,zjhm,ksh,xwlbm,zydm, '在校时间应在2-5年之间" + Common.CanPassLogo
                    + "'as errInfo,1  from " + Common.dbfName + " where  " + validRxByny + "  and 21" + monthDiff);
            }
            else if (Common.degreeIndex > 5 && Common.degreeIndex < 9)
            {
                SetSql(18, "在校时间应在2-6年之间", validRxByny + yearDiff + "6 union all select xm,zjhm,ksh,xwlbm,zydm, '在校时间应在2-6年之间" + Common.CanPassLogo
                    + "'as errInfo,1  from " + Common.dbfName + " where  " + validRxByny + "  and 21" + monthDiff);
            }
            else if (Common.degreeIndex == 9)
            {
                // Table 9's union select leaves out zydm so that it matches that table's select
                // list.
                SetSql(18, "在校时间应在2-6年之间", validRxByny + yearDiff + "6 union all select xm,zjhm,ksh,xwlbm, '在校时间应在2-6年之间" + Common.CanPassLogo
                    + "'as errInfo,1  from " + Common.dbfName + " where  " + validRxByny + "  and 21" + monthDiff);
            }

            //获学位日期范围
            SetSql(1, "获学位日期范围无效,应在" + Common.startDate + "至" + Common.endDate + "之间",
                "!empty(hxwrq) and len(trim(STRCONV(hxwrq,2)))=8 and !EMPTY(CTOD(SUBSTR(STRCONV(hxwrq ,2) ,5 ,2) +'/'+ SUBSTR(STRCONV(hxwrq ,2) ,7 ,2) +'/' + SUBSTR(STRCONV(hxwrq ,2) ,1 ,4)))"
                + "  and  !STRCONV(hxwrq ,2) between '" + Common.startDate + "' and '" + Common.endDate + "'");
        }

        /// <summary>
        /// 特殊检查项
        /// </summary>
        private void SpecialCheck2()
        {
            // Table 1 is keyed by sqh, matching SetSql's alias.
            string condition = "ksh";
            if (Common.degreeIndex == 1)
            {
                condition = "sqh";
            }

            // Scans Common.degreeDataTable; every message recorded here is passable (flag 1).
            for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)
            {
                if (Common.degreeIndex < 6)
                {
                    //只针对非大陆的留学生
                    if (!"'156','158','344','446'".Contains(Common.degreeDataTable.Rows[i]["gbm"].ToString().Trim()))
                    {
                        // The Contains test above runs on the raw gbm text against the quoted
                        // list, so an empty gbm counts as listed and the row is skipped.
                        string xm = Common.degreeDataTable.Rows[i]["xm"].ToString().Trim();

                        // For tables 0 to 5, only names for which Common.IsChinese is true are
                        // flagged.
                        if (Common.IsChinese(xm))
                        {
                            if (Common.degreeIndex == 9)
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                    Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), "", "外籍留学生姓名必须为英文字符", 1);
                            }
                            else if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zyxwlym"].ToString(), "外籍留学生姓名必须为英文字符", 1);
                            }
                            else
                            {
                                AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zydm"].ToString(), "外籍留学生姓名必须为英文字符", 1);
                            }
                        }
                    }
                }
                else
                {
                    //8类学士需要检查姓名
                    if (Common.degreeIndex == 8)
                    {
                        string xm = Common.degreeDataTable.Rows[i]["xm"].ToString().Trim();
                        // For table 8 the test is reversed: names for which Common.IsChinese is
                        // false are flagged, keyed with zymc in the zydm slot.
                        if (!Common.IsChinese(xm))
                        {
                            AddErrMsg(xm, Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i]["ksh"].ToString(), Common.degreeDataTable.Rows[i]["xwlbm"].ToString(),
                                Common.degreeDataTable.Rows[i]["zymc"].ToString(), "外籍留学生姓名必须为英文字符", 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 特殊检查项
        /// </summary>
        private void SpecialCheck()
        {
            // Tables 6 and 8 reject rows with both flags set to 是.
            if (Common.degreeIndex == 6 || Common.degreeIndex == 8)
            {
                //是否第二学位与是否辅修学位不能同时为“是”
                SetSql(1, "是否第二学位与是否辅修学位不能同时为“是”", "SFDEXW ='是' and SFFXXW='是'");
            }

            if (Common.degreeIndex < 6 || Common.degreeIndex == 9)
            {
                //民族检查
                SetSql(1, "民族不能为空", "gbm in ('156','158','344','446') and empty(MZM)");
                // For tables 0 to 5 and 9, MZM must be filled for rows whose gbm is in the
                // four-code list and empty for any other gbm.
                SetSql(1, "国别为非中国的民族不能填写", "gbm not in ('156','158','344','446') and !empty(MZM)");

                //政治面貌检查
                SetSql(1, "政治面貌不能为空", "gbm='156' and empty(ZZMMM)");
                // Political status is tied to gbm 156 alone, not to the four-code list used for
                // MZM.
                SetSql(1, "国别为非中国大陆的政治面貌不能填写", "gbm!='156' and !empty(ZZMMM)");
            }

            //外籍学士特殊项
            if (Common.degreeIndex == 6 || Common.degreeIndex == 7)
            {
                // Tables 6 and 7 reject zjlxm 05 outright.
                SetSql(1, "证件类型不能为外籍护照", "zjlxm='05'");

                if (Common.degreeIndex == 7)
                {
                    //入学年月不能为空
                    SetSql(1, "入学年月不能为空", "xxxsm!='07' and empty(rxny)");

                    //毕业年月不能为空
                    SetSql(1, "毕业年月不能为空", "xxxsm!='07' and empty(byny)");
                }
            }

            //姓名拼音不得含有中文字符
            SetSql(18, "姓名拼音不能含有中文或全角字符", "len(AllTRIM(xmpy))-lenc(AllTRIM(xmpy))<>0");

            //姓名拼音不得含有逗号
            SetSql(1, "姓名中包含多音节汉字或包含逗号，请排除错误的拼音", "xmpy like '%,%' and zjlxm<>'05'");

            //判断外籍留学生姓名格式是否正确
            SpecialCheck2();

            //学制不能为空
            if (Common.degreeIndex == 7)
            {
                SetSql(1, "学制不能为空", "xz is null and xxxsm !='07'");
            }

            //姓名为中文
            if (Common.degreeIndex < 6 || Common.degreeIndex == 9)
            {
                // In these expressions len counts bytes and lenc counts characters, so len − lenc
                // is the number of double-byte characters, and a name passes only when that equals
                // lenc. Example: three Chinese characters give 6 − 3 = 3, equal to lenc; one Latin
                // letter plus two Chinese characters give 5 − 3 = 2, not 3, so the row is flagged
                // as type 18, passable.
                SetSql(18, "姓名中包含非中文字符", "gbm in ('156','158','344','446') and len(AllTRIM(xm))-lenc(AllTRIM(xm))<>lenc(AllTRIM(xm))");
            }
            else if (Common.degreeIndex == 6 || Common.degreeIndex == 7)
            {
                SetSql(18, "姓名中包含非中文字符", "len(AllTRIM(xm))-lenc(AllTRIM(xm))<>lenc(AllTRIM(xm))");
            }
            //导师姓名为中文
            if (Common.degreeIndex < 6)
            {
                // Empty supervisor names are exempt from the same test.
                SetSql(18, "导师姓名中包含非中文字符", "!empty(dsxm) and len(AllTRIM(dsxm))-lenc(AllTRIM(dsxm))<>lenc(AllTRIM(dsxm))");
            }

            //攻读本学位前户口所在省市
            if (Common.degreeIndex == 0 || Common.degreeIndex == 2 || Common.degreeIndex == 3 || Common.degreeIndex == 5)
            {
                // For tables 0, 2, 3 and 5, rows with a gbm in the four-code list need HKSZSSM and
                // QXM, and QXM 01 also requires the three employment fields; other gbm values must
                // leave HKSZSSM empty.
                SetSql(1, "攻读本学位前户口所在省市不能为空", "gbm in ('156','158','344','446') and empty(HKSZSSM)");
                SetSql(1, "国别为非中国的攻读本学位前户口所在省市不能填写", "gbm not in('156','158','344','446') and !empty(HKSZSSM)");

                SetSql(1, "去向不能为空", "gbm in ('156','158','344','446') and empty(QXM)");
                SetSql(1, "就业单位性质类别不能为空", "gbm in ('156','158','344','446') and QXM='01' and empty(GZDWXZM)");//单位类别必须存在
                SetSql(1, "就业单位省市不能为空", "gbm in ('156','158','344','446') and QXM='01' and empty(GZDWSSM)");//单位地区必须存在
                SetSql(1, "工作性质不能为空", "gbm in ('156','158','344','446') and QXM='01' and empty(GZXZM)");//工作性质必须存在
            }

            if (Common.degreeIndex == 0)
            {
                // Type 10 gives flag 0, the same as type 1.
                SetSql(10, "攻读类型不能为同等学力申请或其它", "GDLXM in ('46','99') and gbm='156'");
                SetSql(10, "攻读类型不能为同等学力申请", "GDLXM='46' and gbm !='156'");
            }
            else if (Common.degreeIndex == 5)
            {
                SetSql(10, "不能填写无学位", "KSFSM='12' and QZXWM='000'");
            }
            else if (Common.degreeIndex == 4)
            {
                //申请学位学生类别为3时综合考试合格编号不能为空
                SetSql(1, "当申请学位学生类别为‘其他同等学力人员申请硕士学位’时综合考试合格编号不能为空", "SQXWXSLBM='3' and empty(ZHHGBH)");
            }
            else if (Common.degreeIndex == 3)
            {
                // Table 3 accepts only ksfsm 01, 02, 03 or 99 when the field is not null.
                SetSql(1, "考试方式只能填写全国统考(联考)、推荐免试、单独考试或其它", "ksfsm is not null and ksfsm not in('01','02','03','99')");
            }
        }

        /// <summary>
        /// 学科(专业)检查
        /// </summary>
        private void CheckSubject()
        {
            if (Common.degreeIndex == 0 || Common.degreeIndex == 1 || Common.degreeIndex == 3 || Common.degreeIndex == 4)
            {
                //专业代码不能为空
                SetSql(1, "专业代码不能为空", "empty(zydm)");
            }

            if (Common.degreeIndex == 0 || Common.degreeIndex == 3)
            {
                //专业不能为空
                SetSql(1, "专业不能为空", "!empty(qzxwm) and YJXKSY='是' and empty(zydm)");
                // Together with the rule above, zydm is required whenever qzxwm is set and YJXKSY
                // holds either value.
                SetSql(1, "专业不能为空", "!empty(qzxwm) and YJXKSY='否' and empty(zydm)");
            }

            if (Common.degreeIndex < 3)
            {
                // qzxwm values in this list require QZXWXKM, while values matching 4 followed by
                // two characters must leave it empty.
                SetSql(1, "前置学位一级学科不能为空", "qzxwm in ('201','202','203','204','205','206','207','208','209','210','211','212','301','302','303','304','305','306','307','308','309','310','311','312') and empty(QZXWXKM)");
                SetSql(1, "前置学位为**学士的前置学位一级学科不能填写", "qzxwm like '4__' and !empty(QZXWXKM)");
            }

            if (Common.degreeIndex == 1)
            {
                // Table 1 rejects zydm 000000 for every row; table 4 rejects it only for sqxwxslbm
                // 1 and 2.
                SetSql(1, "同等学力不能填写自设专业", "zydm='000000'");
            }
            else if (Common.degreeIndex == 4)
            {
                SetSql(1, "同等学力中高校教师和中职教师不能填写自设专业", "zydm='000000' and sqxwxslbm in('1','2')");
            }

            //按相应学位类别检查专业学位领域
            if (Common.degreeIndex == 5)
            {
                // Type 10 is a hard error; rows with other KSFSM values may leave byny empty.
                SetSql(10, "考试方式为“单独考试”、“推荐免试”、“全国统考(联考)”、“其它”的学生毕业年月不能为空", " empty(byny) and KSFSM in ('01','02','03','99')");

                //对应数据库codeaccreditspecialty中
                string codeFile = System.Windows.Forms.Application.StartupPath + "\\code\\codeaccreditspecialty.xml";
                // Loaded from the XML file under the application folder on every call.
                DataTable dt = CodeManager.GetDataTableFromXML(codeFile);

                // Every data row is compared with every code row until the first match, so the
                // cost grows with both counts.
                for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // A table 5 record errs when its xwlbm matches a DEGREELEVEL 33 row that
                        // lists a domain code while its own zyxwlym is blank; break stops after
                        // that match, so a record gets this message once.
                        if (dt.Rows[j]["DEGREELEVEL"].ToString() == "33" && Common.degreeDataTable.Rows[i]["xwlbm"].ToString() == dt.Rows[j]["DEGREECODE"].ToString() && Common.degreeDataTable.Rows[i]["zyxwlym"].ToString().Trim().Length == 0 && dt.Rows[j]["SPECIALTYDOMAINCODE"].ToString().Trim().Length > 0)
                        {
                            AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i]["ksh"].ToString(),
                                Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zyxwlym"].ToString(), "专业学位领域不能为空", 0);

                            break;
                        }
                    }
                }
            }

            //补充学士学位检查
            if (Common.degreeIndex == 6 || Common.degreeIndex == 7 || Common.degreeIndex == 8)
            {
                SetSql(1, "自设专业名称不能为空", "zydm ='000000' and empty(zszymc)");
            }
        }

        /// <summary>
        /// 检查学位证书编号
        /// </summary>
        private void checkCertificates()
        {
            // Sixteen-character numbers hold the unit code in positions 1 to 5, a level digit in 6
            // and the first four characters of hxwrq in 7 to 10; seventeen-character ones start
            // with a letter and shift the rest by one. All these rules are type 5, passable, and
            // skip rows with an empty hxwrq or a null XWZSBH.
            if (Common.degreeIndex == 0)
            {
                // Example for table 0: the unit code, then 2, then the same four digits that begin
                // hxwrq, then six more characters, sixteen in all.
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=16 or substr(XWZSBH,1,5)!='"
                    + Common.unitCode + "' or substr(XWZSBH,6,1)!='2' or substr(XWZSBH,7,4)<> substr(hxwrq,1,4))");
            }
            //同等学力申请
            else if (Common.degreeIndex == 1)
            {
                // T prefix with level digit 2; UPPER makes a lowercase t acceptable too.
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=17 or substr(UPPER(XWZSBH),1,1)!='T'"
                    + " or substr(XWZSBH,2,5)!='" + Common.unitCode + "' or substr(XWZSBH,7,1)!='2' or substr(XWZSBH,8,4)<>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 2)
            {
                // Z prefix with level digit 2; tables 3 to 5 use level 3 and tables 6 to 9 level 4
                // in the branches below.
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=17 or substr(UPPER(XWZSBH),1,1)!='Z'"
                    + " or substr(XWZSBH,2,5)!='" + Common.unitCode + "' or substr(XWZSBH,7,1)!='2' or substr(XWZSBH,8,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 3)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=16 or substr(XWZSBH,1,5)!='"
                    + Common.unitCode + "' or substr(XWZSBH,6,1)!='3' or substr(XWZSBH,7,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 4)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=17 or substr(UPPER(XWZSBH),1,1)!='T'"
                    + " or substr(XWZSBH,2,5)!='" + Common.unitCode + "' or substr(XWZSBH,7,1)!='3' or substr(XWZSBH,8,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 5)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=17 or substr(UPPER(XWZSBH),1,1)!='Z'"
                    + " or substr(XWZSBH,2,5)!='" + Common.unitCode + "' or substr(XWZSBH,7,1)!='3' or substr(XWZSBH,8,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 6)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=16 or substr(XWZSBH,1,5)!='"
                    + Common.unitCode + "' or substr(XWZSBH,6,1)!='4' or substr(XWZSBH,7,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 7)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=16 or substr(XWZSBH,1,5)!='"
                    + Common.unitCode + "' or substr(XWZSBH,6,1)!='4' or substr(XWZSBH,7,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 8)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=16 or substr(XWZSBH,1,5)!='"
                    + Common.unitCode + "' or substr(XWZSBH,6,1)!='4' or substr(XWZSBH,7,4) <>substr(hxwrq,1,4))");
            }
            else if (Common.degreeIndex == 9)
            {
                SetSql(5, "学位证书编号不规范", "!empty(hxwrq) and XWZSBH is not null and (len(TRIM(XWZSBH))!=17 or substr(UPPER(XWZSBH),1,1)!='Z'"
                    + " or substr(XWZSBH,2,5)!='" + Common.unitCode + "' or substr(XWZSBH,7,1)!='4' or substr(XWZSBH,8,4) <>substr(hxwrq,1,4))");
            }
        }

        /// <summary>
        /// 验证身份证号码
        /// </summary>
        private void VerifyIdCard()
        {
            //证件号码位数太短
            SetSql(1, "您输入的身份证件号码不合法", "!empty(zjhm) and len(TRIM(zjhm))<6");

            //军人证件不是汉字开头
            SetSql(1, "军人证件首字符必须是汉字", "!empty(zjhm) and zjlxm='02' and len(substr(zjhm,0,1))=1");

            //判断身份证位数
            SetSql(14, "身份证号中的长度有误", "!empty(zjhm) and zjlxm='01' and len(AllTRIM(zjhm))<>15 and len(AllTRIM(zjhm))<>18");

            //是否身份证号中的出生日期与填写的出生日期在匹配
            SetSql(14, "身份证号中的出生日期与填写的出生日期不匹配", "!empty(zjhm) and zjlxm='01' and ((len(AllTRIM(zjhm))=18 and substr(zjhm,7,8)<>csrq) "
                + "or (len(AllTRIM(zjhm))=15 and substr(zjhm,7,6)<>substr(csrq,3)))");

            //性别与身份证匹配
            SetSql(6, "身份证号中性别与填写的性别不匹配",
                "zjlxm='01' and !empty(zjhm)  and ((len(TRIM(zjhm))<>15 and len(TRIM(zjhm))<>18) "
                + "or (len(AllTRIM(zjhm))=18 and (substr(zjhm,17,1) not in ('1','3','5','7','9')) and xbm='1') "
                + "or (len(AllTRIM(zjhm))=18 and (substr(zjhm,17,1) not in ('2','4','6','8','0')) and xbm='2') "
                + "or (len(AllTRIM(zjhm))=15 and (substr(zjhm,15,1) not in ('1','3','5','7','9')) and xbm='1') "
                + "or (len(AllTRIM(zjhm))=15 and (substr(zjhm,15,1) not in ('2','4','6','8','0')) and xbm='2') )");
        }

        /// <summary>
        /// 检查全局唯一字段
        /// </summary>
        public void OnlyCheck()
        {
            // For tables 6 to 8, the duplicate rules are added only when at least one row has both
            // a repeated zjhm and a repeated xh; this query runs immediately, while the rules are
            // still being built.
            string sql;
            StringBuilder sb = new StringBuilder();
            if (Common.degreeIndex == 6 || Common.degreeIndex == 7 || Common.degreeIndex == 8)
            {
                sql = "select xm,zjhm,xh from " + Common.dbfName + " where zjhm in(select ZJHM from " + Common.dbfName + " group by ZJHM having count(*)>1) and xh in(select xh from " + Common.dbfName + " group by xh having count(*)>1)";
                DataTable temp = dbfManager.getDBF(Common.dbfPath, sql);
                if (temp != null && temp.Rows.Count > 0)
                {
                    // Keys are the fields joined as text. Each statement ends in order by xm,
                    // which places matching rows next to each other for checkData's comparison
                    // with the following row.
                    sb.Append("!empty(ZSZYMC) and XM+zjhm+XH+zydm+ZSZYMC in (select XM+zjhm+XH+zydm+ZSZYMC from " + Common.dbfName + " where !empty(ZSZYMC) group by XM,zjhm,XH,zydm,ZSZYMC having count(*) > 1) order by xm");
                    // Type 17 gives flag 2 and is the only source of that flag.
                    SetSql(17, "数据重复可能为双学士", sb.ToString());
                    sb = new StringBuilder();
                    sb.Append("empty(ZSZYMC) and XM+zjhm+XH in (select XM+zjhm+XH from " + Common.dbfName + " where empty(ZSZYMC) group by XM,zjhm,XH having count(*) > 1) order by xm ");
                    SetSql(17, "数据重复可能为双学士", sb.ToString());

                    sb = new StringBuilder();
                    sb.Append("!empty(ZSZYMC)  and ZJHM+zydm+XH+ZSZYMC in (select ZJHM+zydm+XH+ZSZYMC from " + Common.dbfName + " where !empty(ZSZYMC) group by ZJHM,zydm,XH,ZSZYMC having count(*) >1) order by xm");
                    // The same keys without xm give the hard duplicate rule, whose rows checkData
                    // may skip when a neighbour shows the same person under another zydm.
                    SetSql(7, "数据重复", sb.ToString());
                    sb = new StringBuilder();
                    sb.Append("empty(ZSZYMC) and ZJHM+zydm+XH in (select ZJHM+zydm+XH from " + Common.dbfName + " where empty(ZSZYMC) group by ZJHM,zydm,XH having count(*) >1) order by xm");
                    SetSql(7, "数据重复", sb.ToString());
                }
            }
            else if (Common.degreeIndex == 1 || Common.degreeIndex == 4)
            {
                sb = new StringBuilder();
                // Tables 1 and 4 use SQH in place of XH.
                sb.Append(" XM+ZJHM+SQH in (select XM+ZJHM+SQH from " + Common.dbfName + " group by XM,ZJHM,SQH having count(*)>1) order by xm");
                SetSql(7, "数据重复", sb.ToString());
            }
            else
            {
                sb = new StringBuilder();
                // The remaining tables key duplicates on name, zjhm and XH, all as a hard error.
                sb.Append(" XM+ZJHM+XH in (select XM+ZJHM+XH from " + Common.dbfName + " group by XM,ZJHM,XH having count(*)>1) order by xm");
                SetSql(7, "数据重复", sb.ToString());
            }
        }

        /// <summary>
        /// 判断是否有权限提交
        /// </summary>
        private void CheckAccredit()
        {
            //学位类型
            string degreeType = Common.DegreeTypes[Common.degreeIndex];
            string xwlbm = "";

            if (Common.degreeIndex == 0 || Common.degreeIndex == 1)
            {
                xwlbm = "20," + degreeType;
            }
            else if (Common.degreeIndex == 3 || Common.degreeIndex == 4)
            {
                xwlbm = "30," + degreeType;
            }
            else
            {
                xwlbm = degreeType;
            }

            // Each authorisation rule is added only when its code list is non-empty, since the
            // list text is pasted into not in(...); an empty list skips that check. All these
            // rules are type 9, flag 0.
            if (Common.degreeIndex == 2)
            {
                if (CodeManager.conferDegreeSort23.Length > 0)
                {
                    if (CodeManager.conferDegreeSort23.Length > 0)//判断是否存在此资格
                    {
                        SetSql(9, "学位类别没有授权", "!empty(xwlbm) and xwlbm not in(" + CodeManager.conferDegreeSort23 + ")");
                    }

                    if (CodeManager.conferZy23Subject.Length > 0)
                    {
                        SetSql(9, "专业学位领域没有授权", "!empty(zyxwlym) and zyxwlym not in (" + CodeManager.conferZy23Subject + ")");
                    }
                }
            }
            else if (Common.degreeIndex == 5)
            {
                if (CodeManager.conferDegreeSort33.Length > 0)
                {
                    if (CodeManager.conferDegreeSort33.Length > 0)//判断是否存在此资格
                    {
                        SetSql(9, "学位类别没有授权", "!empty(xwlbm) and xwlbm not in(" + CodeManager.conferDegreeSort33 + ")");
                    }

                    if (CodeManager.conferZy33Subject.Length > 0)
                    {
                        SetSql(9, "专业学位领域没有授权", "!empty(zyxwlym) and zyxwlym not in (" + CodeManager.conferZy33Subject + ")");
                    }
                }
            }
            else
            {
                if (Common.degreeIndex == 4)
                {
                    if (CodeManager.conferEjxk32sq3.Length > 0)//判断是否存在此资格
                    {
                        // Table 4 splits by applicant category: category 3 is checked on
                        // six-character zydm against one list, and categories 1 and 2 on
                        // four-character zydm against another.
                        SetSql(9, "申请学位学生类别与二级学科对应有误或在此类别下没有授权", "yjxksy='否' and len(zydm)=6 and sqxwxslbm='3' and zydm not in (" + CodeManager.conferEjxk32sq3 + ")");
                    }

                    if (CodeManager.conferEjxk32sq12.Length > 0)
                    {
                        SetSql(9, "申请学位学生类别与一级学科对应有误或在此类别下没有授权", "yjxksy='是' and len(zydm)=4 and sqxwxslbm in('1','2')"
                            + "  and zydm not in (" + CodeManager.conferEjxk32sq12 + ")");
                    }
                }

                if (Common.degreeIndex == 0 || Common.degreeIndex == 1)
                {
                    if (CodeManager.confer20eSubject.Length > 0)
                    {
                        // Tables 0 and 1 use the 20 lists, tables 3 and 4 the 30 lists, chosen by
                        // yjxksy.
                        SetSql(9, "二级学科没有授权", "yjxksy='否' and !empty(zydm) and zydm not in (" + CodeManager.confer20eSubject + ")");
                    }

                    if (CodeManager.confer20ySubject.Length > 0)
                    {
                        SetSql(9, "一级学科没有授权", "yjxksy='是' and !empty(zydm) and zydm not in (" + CodeManager.confer20ySubject + ")");
                    }
                }
                else if (Common.degreeIndex == 3 || Common.degreeIndex == 4)
                {
                    if (CodeManager.confer30eSubject.Length > 0)
                    {
                        SetSql(9, "二级学科没有授权", "yjxksy='否' and !empty(zydm) and zydm not in (" + CodeManager.confer30eSubject + ")");
                    }

                    if (CodeManager.confer30ySubject.Length > 0)
                    {
                        SetSql(9, "一级学科没有授权", "yjxksy='是' and !empty(zydm) and zydm not in (" + CodeManager.confer30ySubject + ")");
                    }
                }

                if (Common.degreeIndex == 0 || Common.degreeIndex == 1 || Common.degreeIndex == 3 || Common.degreeIndex == 4)
                {
                    if (CodeManager.bsYjxkConfer.Length > 0)
                    {
                        // Records with yjxksy 是 must also appear in bsYjxkConfer.
                        SetSql(9, "应为二级学科授予或没有授予权", "yjxksy='是' and !empty(zydm) and zydm not in (" + CodeManager.bsYjxkConfer + ")");
                    }

                    if (Common.degreeIndex == 0 || Common.degreeIndex == 3)
                    {
                        if (CodeManager.conferZszy.Length > 0)
                        {
                            // Only zydm 000000 records with a zszydm are tested against
                            // conferZszy, and only for tables 0 and 3.
                            SetSql(9, "自设专业没有授予权或对应有误", "yjxksy='否' and !empty(zszydm) and zydm='000000' and zszydm not in (" + CodeManager.conferZszy + ")");
                        }
                    }
                }

                //学士判断
                if (Common.degreeIndex == 6 || Common.degreeIndex == 7 || Common.degreeIndex == 8)
                {
                    // Tables 6 to 8 test every non-empty zydm against xszyConfer.
                    SetSql(9, "学士学位专业没有授权或对应有误", "!empty(zydm) and zydm not in (" + CodeManager.xszyConfer + ")");
                }
            }
        }

        /// <summary>
        /// 检查二、一级科目是否与学位类别对应,主要用于专业代码在数据库不存在的情况
        /// </summary>
        /// <returns></returns>
        private void CheckAccredit2(string errMsg)
        {
            //考生号的字段名
            string condition = "ksh";
            // Table 1 is keyed by sqh, matching SetSql's alias.
            if (Common.degreeIndex == 1)
            {
                condition = "sqh";
            }

            bool found = false;
            for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)
            {
                // found is reset for every row. Rows whose yjxksy and code length do not pair, 是
                // with four characters or 否 with six, are not checked here.
                found = false;
                if (Common.degreeDataTable.Rows[i]["yjxksy"].ToString().Trim() == "是" && Common.degreeDataTable.Rows[i]["zydm"].ToString().Trim().Length == 4)
                { //一级科目

                    string zydm = Common.degreeDataTable.Rows[i]["zydm"].ToString().Trim();//专业代码
                    string xwlbm = Common.degreeDataTable.Rows[i]["xwlbm"].ToString().Trim();//学位类别

                    for (int j = 0; j < CodeManager.ComboinfoRows.Length; j++)
                    {
                        // Linear search of CodeManager.ComboinfoRows; a first-level code matches
                        // only together with the record's xwlbm on the same row.
                        if (CodeManager.ComboinfoRows[j]["FIRSTSUBJECTCODE"].ToString() == zydm && CodeManager.ComboinfoRows[j]["DEGREECODE"].ToString() == xwlbm)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // Hard error (flag 0), keyed like the SQL rows, so it joins an existing
                        // record's message when one exists.
                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zydm"].ToString(), errMsg, 0);
                    }
                }
                else if (Common.degreeDataTable.Rows[i]["yjxksy"].ToString().Trim() == "否" && Common.degreeDataTable.Rows[i]["zydm"].ToString().Trim().Length == 6)
                { //二级科目

                    string zydm = Common.degreeDataTable.Rows[i]["zydm"].ToString().Trim();//专业代码
                    string xwlbm = Common.degreeDataTable.Rows[i]["xwlbm"].ToString().Trim();//学位类别

                    for (int j = 0; j < CodeManager.ComboinfoRows.Length; j++)
                    {
                        if (CodeManager.ComboinfoRows[j]["SECONDSUBJECTCODE"].ToString() == zydm && CodeManager.ComboinfoRows[j]["DEGREECODE"].ToString() == xwlbm)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                            Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i]["zydm"].ToString(), errMsg, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 论文特殊检查
        /// </summary>
		public void DiscourseCheck()
        {
            // Thesis rules are built only for tables 0 to 5.
            if (Common.degreeIndex <= 5)
            {
                //论文题目不能一样
                SetSql(18, "论文题目重复", "LWTM in (Select LWTM from " + Common.dbfName + "  where !empty(LWTM) group by LWTM having count(*)>1)");

                //论文关键词不能一样
                SetSql(18, "论文关键词重复", "lwgjc in (Select lwgjc from " + Common.dbfName + " where !empty(lwgjc) group by lwgjc having count(*)>1)");

                //论文题目长度要大于2
                SetSql(1, "论文题目长度过短", "len(LWTM)<2");

                string condition = "ksh";
                string zydm = "zydm";
                // Key columns follow SetSql's aliases, so these messages merge with SQL findings
                // for the same record.
                if (Common.degreeIndex == 2 || Common.degreeIndex == 5)
                {
                    zydm = "zyxwlym";
                }

                if (Common.degreeIndex == 1)
                {
                    condition = "sqh";
                }

                for (int i = 0; i < Common.degreeDataTable.Rows.Count; i++)
                {
                    string lwgjc = Common.degreeDataTable.Rows[i]["lwgjc"].ToString().Trim();

                    if (lwgjc.Length > 0)
                    {
                        // After CharConverter the text is split on commas; doubled commas are
                        // collapsed once, and blank pieces are not counted anyway. Text reaching
                        // Split as a,,b,c counts three keywords and passes, while a,b counts two
                        // and is flagged.
                        lwgjc = Common.CharConverter(lwgjc);
                        lwgjc = lwgjc.Replace(",,", ",");
                        string[] gjc = lwgjc.Split(',');
                        int num = 0;
                        for (int j = 0; j < gjc.Length; j++)
                        {
                            if (gjc[j] != null && gjc[j].Trim().Length > 0)
                            {
                                num++;
                            }
                        }

                        // Fewer than 3 or more than 5 non-blank keywords is a hard error (flag 0).
                        if (num < 3 || num > 5)
                        {
                            AddErrMsg(Common.degreeDataTable.Rows[i]["xm"].ToString(), Common.degreeDataTable.Rows[i]["zjhm"].ToString(), Common.degreeDataTable.Rows[i][condition].ToString(),
                                Common.degreeDataTable.Rows[i]["xwlbm"].ToString(), Common.degreeDataTable.Rows[i][zydm].ToString(), "关键词个数应该在3—5个之间", 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获前置学位年月检查
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="schoolId"></param>
        /// <param name="listSql"></param>
        public void HqzxwnyCheck(string tableName, string schoolId, List<string> listSql)
        {
            // Its rules go to the field listSql through SetSql, like those of the other builders.
            if (Common.degreeIndex == 1)
            {
                // A row counts only when REGEXP_REPLACE of HQZXWNY with Common.REGEXP_DATE yields
                // null, alongside the QZXWM pattern and the date comparison.
                SetSql(11, "前置学位年月必须早于当前获学位日期5年及以上", "len(HQZXWNY)=6 and len(QZXWM)>0 "
                 + " and QZXWM like '3__' and HXWRQ+31 <= to_date(HQZXWNY+ 000500,'yyyy-MM') "
                 + " and REGEXP_REPLACE(HQZXWNY," + Common.REGEXP_DATE + ") is null");
            }

            if (Common.degreeIndex == 4)
            {
                // Table 4 splits by applicant category: categories 1 and 2 get a passable rule
                // (type 18), and category 3 a hard one (type 11).
                SetSql(18, "前置学位年月早于当前获学位日期3年及以上", "len(HQZXWNY)=6 and len(QZXWM)>0 and sqxwxslbm in('1','2') and QZXWM like '4__' "
                    + "and HXWRQ+31 <= to_date(HQZXWNY+000300,'yyyy-MM') and REGEXP_REPLACE(HQZXWNY," + Common.REGEXP_DATE + ") is null");

                SetSql(11, "前置学位年月必须早于当前获学位日期3年及以上", "len(HQZXWNY)=6 and len(QZXWM)>0 and sqxwxslbm='3' and QZXWM like '4__'"
                    + " and HXWRQ+31 <= to_date(HQZXWNY+000300,'yyyy-MM') and REGEXP_REPLACE(HQZXWNY," + Common.REGEXP_DATE + ") is null");
            }
        }

        /// <summary>
        /// 检查国别是否与证件类型匹配
        /// </summary>
        private void checkGb()
        {
            // Tables 6 and 7 get no checks between gbm and the document type.
            if (Common.degreeIndex == 7 || Common.degreeIndex == 6)
            {
                return;
            }

            //外籍证件
            SetSql(1, "国别或地区为非中国大陆和港澳台的证件类型应为外籍护照", "gbm not in ('156','158','344','446') and zjlxm in ('01','02','03','04')");

            SetSql(1, "国别或地区为港澳台的证件类型应为港澳台身份证件", "gbm in ('158','344','446') and zjlxm in ('01','02','04','05')");

            SetSql(1, "国别或地区为中国大陆证件类型不能为外籍护照或港澳台身份证件", "zjlxm in ('03','05') and gbm ='156'");//中国证件
        }

        /// <summary>
        /// 前置学位检查项
        /// </summary>
        public void QzxwCheck()
        {
            //同等学力的前置学位必须为硕士以上
            if (Common.degreeIndex == 1)
            {
                // Type 10 is a hard error for table 1; table 4 rejects QZXWM 000 only for
                // applicant category 3.
                SetSql(10, "前置学位必须硕士以上", "len(QZXWM)>0 and (QZXWM like '4__' or QZXWM in('900','000'))");
            }
            else if (Common.degreeIndex == 4)
            {
                SetSql(1, "前置学位不能填写无学位", "QZXWM='000' and SQXWXSLBM='3'");
            }

            if (Common.degreeIndex < 6)
            {
                // QZXWM 000 and 900, and an empty QZXWM, exempt a record from needing the granting
                // unit and the month.
                SetSql(1, "前置学位为非无学位的前置学位授予单位不能为空", "empty(QZXWDWM) and !empty(QZXWM) and QZXWM not in('000','900')");
                SetSql(1, "前置学位为非无学位的获前置学位年月不能为空", "empty(HQZXWNY) and !empty(QZXWM) and QZXWM not in('000','900')");
            }

            if (Common.degreeIndex == 0)
            {
                // Both study types require a QZXWM matching 4 followed by two characters; the loop
                // adds one statement per type.
                string[] XWLX_GD = new string[]{"24", "35"};
                for (int i = 0; i < XWLX_GD.Length; i++)
                {
                    string flag = "";
                    if (XWLX_GD[i].Equals("35"))
                    {
                        flag = "4__";
                    }
                    else if (XWLX_GD[i].Equals("24"))
                    {
                        flag = "4__";
                    }

                    SetSql(10, "前置学位与攻读类别不匹配", "len(QZXWM)>0 and !empty(QZXWM) and gdlxm='" + XWLX_GD[i] + "'"
                        + " and QZXWM not like '" + flag + "'");
                }
            }

            //前置学位与授予单位必须对应
            if (Common.degreeIndex < 6)
            {
                StringBuilder sb = new StringBuilder();
                // Two halves joined by union all: unit 99999 with a degree other than 900, and
                // degree 900 with any other unit. The union select names ksh and zydm, which
                // SetSql rewrites for each table.
                sb.Append(" QZXWDWM='99999' and QZXWM!='900'");
                sb.Append(" union all select xm,zjhm,ksh,xwlbm,zydm,'前置学位授予单位与前置学位不匹配' as errInfo,0 from " + Common.dbfName);
                sb.Append(" where QZXWDWM !='99999' and QZXWM='900'");
                SetSql(10, "前置学位授予单位与前置学位不匹配", sb.ToString());
            }
        }

        /// <summary>
        /// 检查唯一性数据
        /// </summary>
        public void DataOnly()
        {
            //照片名称不能重复
            SetSql(16, "照片名称不能重复", "!empty(zp) and ZP in (select ZP from " + Common.dbfName + " group by ZP having count(*) >1)"
                + " and xm not in (select xm from " + Common.dbfName + " where !empty(zp) group by xm having count(*)>1)"
                + " and zjhm not in (select zjhm from " + Common.dbfName + " where !empty(zp) group by zjhm having count(*)>1)");

            //学号是唯一的
            if (Common.degreeIndex != 1 && Common.degreeIndex != 4)
            {
                // Repeated student numbers are passable (type 18); blank XH values are left out.
                SetSql(18, "学号重复", "XH in (Select XH from " + Common.dbfName + " where !empty(XH) group by XH having count(*) >1)");
            }

            StringBuilder sb = new StringBuilder();
            //身份证件号码重复可能是双学士
            if (Common.degreeIndex == 6 || Common.degreeIndex == 8)
            {
                // For tables 6 and 8, a repeated zjhm is only reported together with the same zydm
                // and ZSZYMC, split into rows with and without ZSZYMC so that blank values group
                // separately.
                sb.Append("!empty(ZSZYMC) and zjhm+zydm+ZSZYMC in(select zjhm+zydm+ZSZYMC from " + Common.dbfName + " where !empty(ZSZYMC) group by zjhm,zydm,ZSZYMC having count(*)>1) ");

                // Type 12 is hard, and its exact message is one that checkData may skip for rows
                // showing the same person under another zydm.
                SetSql(12, "身份证件号重复", sb.ToString());

                sb = new StringBuilder();
                sb.Append("empty(ZSZYMC) and zjhm+zydm in(select zjhm+zydm from " + Common.dbfName + " where empty(ZSZYMC) group by zjhm,zydm having count(*)>1) ");

                SetSql(12, "身份证件号重复", sb.ToString());
            }
            else
            {
                SetSql(12, "身份证件号重复", "zjhm in (Select zjhm from " + Common.dbfName + " group by zjhm having(count(*))>1)");
            }

            //考生号(申请号)是唯一的
            if (Common.degreeIndex == 1)
            {
                // Table 1 checks SQH; the other tables check ksh, and table 6 adds a rule keyed
                // with zydm and ZSZYMC.
                SetSql(3, "申请号重复", "SQH in (Select SQH from " + Common.dbfName + "  group by SQH having(count(*))>1)");
            }
            else
            {
                SetSql(3, "考生号重复", "(ksh) in (Select ksh from " + Common.dbfName + " group by ksh having(count(*))>1)");

                if (Common.degreeIndex == 6)
                {
                    sb = new StringBuilder();
                    sb.Append("!empty(ZSZYMC) and ksh +zydm+ZSZYMC in(select ksh +zydm+ZSZYMC from " + Common.dbfName + " where !empty(ZSZYMC) group by ksh ,zydm,ZSZYMC having count(*)>1) ");

                    SetSql(3, "考生号重复", sb.ToString());
                }
            }

            //学位证书编号是唯一的
            if (Common.degreeIndex == 6 || Common.degreeIndex == 8)
            {
                sb = new StringBuilder();
                // Tables 6 and 8 allow one certificate number per zydm, and per ZSZYMC for 000000,
                // as a passable type 15; elsewhere any repeat is hard and compared
                // case-insensitively through UPPER.
                sb.Append("ZYDM!='000000' and XWZSBH+ZYDM in(select XWZSBH+ZYDM from " + Common.dbfName + " where  ZYDM!='000000' group by XWZSBH,ZYDM having count(*)>1) ");
                SetSql(15, "学位证书编号重复", sb.ToString());

                sb = new StringBuilder();
                sb.Append("ZYDM='000000' and !empty(ZSZYMC) and XWZSBH+ZYDM+ZSZYMC in(select XWZSBH+ZYDM+ZSZYMC from " + Common.dbfName + " where  ZYDM='000000' and !empty(ZSZYMC) group by XWZSBH,ZYDM,ZSZYMC having count(*)>1) ");
                SetSql(15, "学位证书编号重复", sb.ToString());
            }
            else
            {
                SetSql(4, "学位证书编号重复", "(UPPER(XWZSBH)) in (Select UPPER(XWZSBH) from " + Common.dbfName + " group by XWZSBH having(count(*))>1)");
            }
        }

        /// <summary>
        /// 检查学士学位的学制
        /// </summary>
        public void BachelorXz()
        {
            if (Common.degreeIndex > 5)
            {
                // Table 8 accepts a course length from 1.5, where the other bachelor tables start
                // at 2; the upper bound is 9 for both.
                if (Common.degreeIndex == 8)
                {
                    SetSql(10, "学制大小或格式有误", "!empty(xz) and val(xz)<1.5 or val(xz)>9");
                }
                else
                {
                    SetSql(10, "学制大小或格式有误", "!empty(xz) and val(xz)<2 or val(xz)>9");
                }
            }
        }
    }
}
