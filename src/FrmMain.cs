/*
 * Runs the main window. The constructor copies the Common values loaded at startup into the
 * controls. Choosing a file reads the whole table into Common.degreeDataTable. Checking needs a
 * successfully read file, then runs CheckDegree, binds its result table to the grid and writes a
 * summary. Collecting opens FrmCollect modally. Saving stores the unit settings through
 * CodeManager.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Degree
{
    public partial class FrmMain : Form
    {
        public FrmMain()
        {
            InitializeComponent();
            // Setting the index fires SelectedIndexChanged, which writes the same value back to
            // Common.degreeIndex; a value outside 0–9 throws.
            this.cboDegreeType.SelectedIndex = Common.degreeIndex;
            this.txtUnitCode.Text = Common.unitCode;
            this.txtUnitName.Text = Common.unitName;
            this.txtWorkyear.Text = Common.startDate + "至" + Common.endDate;
        }

        /// <summary>
        /// 选择数据文件并读取全部记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDBF_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            // The folder becomes the OLE DB data source and the bare file name the table, e.g.
            // C:\data\xlbs.dbf gives "select * from xlbs" run in C:\data.
            Common.dbfPath = Path.GetDirectoryName(this.openFileDialog1.FileName);
            Common.dbfName = Path.GetFileNameWithoutExtension(this.openFileDialog1.FileName);
            Common.degreeDataTable = new DBFManager().getDBF(Common.dbfPath, "select * from " + Common.dbfName);
            this.txtDBFpath.Text = this.openFileDialog1.FileName;
            if (Common.degreeDataTable == null)
            {
                // Clearing dbfName makes btnCheck refuse to run until a file reads successfully.
                Common.dbfName = "";
                this.txtDBFpath.Text = "";
                MessageBox.Show("数据文件读取失败。", "提示");
            }
        }

        /// <summary>
        /// 选择照片文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZP_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog clears the path, as in FrmCollect.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                this.txtZpPath.Text = this.folderBrowserDialog1.SelectedPath;
            else
                this.txtZpPath.Text = "";
            Common.FormPhotoPath = this.txtZpPath.Text;
        }

        /// <summary>
        /// 学位类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDegreeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Common.degreeIndex = this.cboDegreeType.SelectedIndex;
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (Common.dbfName.Length == 0)
            {
                MessageBox.Show("请选择数据文件。", "提示");
                return;
            }
            // Cleared so the summary line does not carry over text from an earlier run.
            Common.photoMessage = "";
            CheckDegree check = new CheckDegree();
            // Subscribed before checkData so progress reports reach the progress bar during the
            // run.
            check.onDownLoadProgress += new CheckDegree.dDownloadProgress(check_onDownLoadProgress);
            DataTable dt = check.checkData();
            this.dgvResult.DataSource = dt;
            foreach (DataColumn dc in dt.Columns)
                this.dgvResult.Columns[dc.ColumnName].HeaderText = dc.Caption;

            string result = "没有错误";
            // CheckResult 0 means the data cannot pass and 2 means it can pass by hand; any other
            // value counts as no errors.
            if (check.CheckResult == 0)
                result = "不能通过";
            else if (check.CheckResult == 2)
                result = "可以手动通过";
            this.lblResult.Text = "共有" + check.noPassCount + "条记录有错误，检查结果：" + result + "。" + Common.photoMessage;
        }

        private void check_onDownLoadProgress(int current, int total)
        {
            // Maximum is set before Value, because a Value above the current Maximum throws.
            this.progressBar1.Maximum = total;
            this.progressBar1.Value = current;
        }

        /// <summary>
        /// 汇总数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollect_Click(object sender, EventArgs e)
        {
            new FrmCollect().ShowDialog();
            // FrmCollect sets Common.degreeIndex from its own combo box.
            Common.degreeIndex = this.cboDegreeType.SelectedIndex;
        }

        /// <summary>
        /// 保存单位信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // CodeManager.SetUniversityInfo receives the trimmed text; the failure message shows
            // the expected date range form, 20260101至20261231.
            if (CodeManager.SetUniversityInfo(this.txtUnitCode.Text.Trim(), this.txtUnitName.Text.Trim(), this.txtWorkyear.Text.Trim()))
            {
                // Runs only after a successful save, so the unit-dependent codes reflect the new
                // settings.
                CodeManager.ChangeUnitLoadCode();
                MessageBox.Show("保存成功。", "提示");
            }
            else
            {
                MessageBox.Show("保存失败，获学位日期范围应写成如20260101至20261231。", "提示");
            }
        }
    }
}
