/*
 * Starts the WinForms application, loading code tables, the unit information and check settings
 * into Common before FrmMain is built, because its constructor reads those values.
 */
using System;
using System.Windows.Forms;

namespace Degree
{
    public static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadSettings();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// 加载代码表、单位信息及检查字段配置(每个进程只调用一次)
        /// </summary>
        public static void LoadSettings()
        {
            CodeManager.initCodeTables();
            CodeManager.InitWorkyear();
            string info = CodeManager.GetUniversityInfo();
            // The info string is split at its first comma into code and name, e.g. "10001,Name"
            // gives 10001 and Name; a string without a comma makes Substring throw.
            Common.unitCode = info.Substring(0, info.IndexOf(','));
            Common.unitName = info.Substring(info.IndexOf(',') + 1);
            CodeManager.initColInfos();
            CodeManager.ChangeUnitLoadCode();
        }
    }
}
