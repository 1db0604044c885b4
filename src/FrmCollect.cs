/*
 * Merges degree data from many folders into one output folder. Three folder pickers share one
 * dialog and fill read-only path boxes. A combo box stores the chosen degree type in
 * Common.degreeIndex, and the collect button reads all of these. For the chosen type, it builds
 * column and table definitions from CodeManager.dsColInfos and creates the target DBF in the
 * output folder if it is absent. It then appends rows from the same-named DBF in each direct
 * sub-folder of the data folder, and copies JPG photos from each photo sub-folder's type-named
 * folder into a matching output folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace Degree
{
    public partial class FrmCollect : Form
    {
        public FrmCollect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 浏览数据文件路径,选择Root目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDBF_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog clears the path, and an empty data path later means no tables
            // are merged.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                this.txtDBFpath.Text = this.folderBrowserDialog1.SelectedPath;
            else
                this.txtDBFpath.Text = "";
        }

        /// <summary>
        /// 选择照片文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZP_Click(object sender, EventArgs e)
        {
            // Cancelling clears the photo path, so no photos are copied.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                this.txtZpPath.Text = this.folderBrowserDialog1.SelectedPath;
            else
                this.txtZpPath.Text = "";
        }

        /// <summary>
        /// 选择文件保存路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCPath_Click(object sender, EventArgs e)
        {
            // Cancelling clears the output path.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                this.txtCollectPath.Text = this.folderBrowserDialog1.SelectedPath;
            else
                this.txtCollectPath.Text = "";
        }


        /// <summary>
        /// 执行汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollect_Click(object sender, EventArgs e)
        {
            DBFManager dbfManager = new DBFManager();
            string dbfPath = this.txtDBFpath.Text; //数据文件DBF所在的根目录
            string zpPath = txtZpPath.Text; //照片文件所在的根目录
            string cPath = this.txtCollectPath.Text; //汇总文件存放目录



            // Only column definitions tagged with the selected degree table name are used, and
            // their order sets both the column list and the CREATE column order.
            DataRow[] rows = CodeManager.dsColInfos.Select("DEGREEINDEX='" + Common.DegreeTableNames[Common.degreeIndex] + "'");
            StringBuilder columns = new StringBuilder();
            string create = "";
            for (int i = 0; i < rows.Length; i++)
            {
                // Each column gets two characters beyond its TEXTLENGTH, so a length of 10 gives
                // varchar(12).
                int columnLength = int.Parse(rows[i]["TEXTLENGTH"].ToString()) + 2;
                // The last column gets no trailing comma, so two columns A and B yield "A,B" and
                // "A varchar(n) null,B varchar(n) null".
                if (i != rows.Length - 1)
                {
                    columns.Append(rows[i]["COLNAME"] + ",");
                    create += rows[i]["COLNAME"] + " varchar(" + columnLength + ") null,";
                }
                else
                {
                    columns.Append(rows[i]["COLNAME"]);
                    create += rows[i]["COLNAME"] + " varchar(" + columnLength + ") null";
                }
            }
            // This check runs after the columns are built but before anything is created on disk,
            // so a rejected path leaves no files behind.
            if (cPath.Contains(" "))
            {
                MessageBox.Show("路径中包含空格,请把程序移到一个路径中没有空格的目录中。", "提示");
                return;
            }

            // The target table file name comes from the pinyin name of the selected type, and the
            // same name is looked up in every data sub-folder.
            string path = Common.DegreePingyin[Common.degreeIndex] + ".DBF";
            FileInfo file = new FileInfo(cPath + "\\" + path);
            bool success = true;
            // An existing target file is reused as it is, so each run appends to it rather than
            // starting from an empty table.
            if (!file.Exists)
            {
                string createSql = "CREATE TABLE " + path + " (" + create + ")";
                success = dbfManager.CreateDBF(cPath, createSql);
            }
            // The photo folder is created even when table creation fails, and it is named like the
            // table without its extension.
            DirectoryInfo photoDir = new DirectoryInfo(cPath + "\\" + Common.DegreePingyin[Common.degreeIndex]);
            if (!photoDir.Exists)
                photoDir.Create();

            // When creation fails, merging and copying are skipped, but the completion message
            // below still shows.
            if (success)
            {

                // Only direct sub-folders are searched, and those without the table are skipped; no
                // data folder merges no tables.
                DirectoryInfo[] dirs = new DirectoryInfo[0];
                if (dbfPath != "")
                    dirs = new DirectoryInfo(dbfPath).GetDirectories();
                for (int i = 0; i < dirs.Length; i++)
                {
                    string filePath = dirs[i].FullName + "\\" + path;
                    FileInfo fileInfo = new FileInfo(filePath);
                    if (fileInfo.Exists)
                    {
                        // The target is named by its full path and the source only by its file
                        // name, with the sub-folder passed to ExecDBF as its directory.
                        string sql = "insert into " + cPath + "\\" + path + " (" + columns + ")select " + columns + " from " + path;
                        dbfManager.ExecDBF(dirs[i].FullName + "\\", sql);
                    }
                }

                // No photo folder merges no photos.
                DirectoryInfo[] zpDirs = new DirectoryInfo[0];
                if (zpPath != "")
                    zpDirs = new DirectoryInfo(zpPath).GetDirectories();
                for (int i = 0; i < zpDirs.Length; i++)
                {
                    DirectoryInfo info = new DirectoryInfo(zpDirs[i].FullName + "\\" + Common.DegreePingyin[Common.degreeIndex]);
                    if (info.Exists)
                    {
                        FileInfo[] jpgFiles = info.GetFiles("*.jpg");
                        for (int k = 0; k < jpgFiles.Length; k++)
                        {
                            // A photo whose name is already in the output folder is not copied
                            // again, so the first copy found keeps its place across sub-folders
                            // and repeat runs.
                            if (!new FileInfo(cPath + "\\" + Common.DegreePingyin[Common.degreeIndex] + "\\" + jpgFiles[k].Name).Exists)
                            {
                                jpgFiles[k].CopyTo(cPath + "\\" + Common.DegreePingyin[Common.degreeIndex] + "\\" + jpgFiles[k].Name);
                            }
                        }
                    }
                }
            }
            MessageBox.Show("完成。", "提示");
        }


        /// <summary>
        /// 学位类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDegreeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // btnCollect_Click reads this shared index to pick the table name, the pinyin name and
            // the columns.
            Common.degreeIndex = this.cboDegreeType.SelectedIndex;
        }





    }
}
