namespace Degree
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboDegreeType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDBFpath = new System.Windows.Forms.TextBox();
            this.btnDBF = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtZpPath = new System.Windows.Forms.TextBox();
            this.btnZP = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnCollect = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUnitCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUnitName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtWorkyear = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblResult = new System.Windows.Forms.Label();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCollect);
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Controls.Add(this.btnZP);
            this.panel1.Controls.Add(this.txtZpPath);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnDBF);
            this.panel1.Controls.Add(this.txtDBFpath);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cboDegreeType);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(466, 138);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.txtWorkyear);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtUnitName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtUnitCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(488, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 144);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "单位设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "学位类型：";
            // 
            // cboDegreeType
            // 
            this.cboDegreeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDegreeType.FormattingEnabled = true;
            this.cboDegreeType.Items.AddRange(new object[] {
            "学历教育博士学位",
            "同等学力博士学位",
            "博士专业学位",
            "学历教育硕士学位",
            "同等学力硕士学位",
            "硕士专业学位",
            "普通高等教育本科毕业生学士学位",
            "成人高等教育本科毕业生学士学位",
            "来华留学本科毕业生学士学位",
            "学士专业学位"});
            this.cboDegreeType.Location = new System.Drawing.Point(108, 13);
            this.cboDegreeType.Name = "cboDegreeType";
            this.cboDegreeType.Size = new System.Drawing.Size(266, 20);
            this.cboDegreeType.TabIndex = 1;
            this.cboDegreeType.SelectedIndexChanged += new System.EventHandler(this.cboDegreeType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "数据文件：";
            // 
            // txtDBFpath
            // 
            this.txtDBFpath.Location = new System.Drawing.Point(108, 43);
            this.txtDBFpath.Name = "txtDBFpath";
            this.txtDBFpath.ReadOnly = true;
            this.txtDBFpath.Size = new System.Drawing.Size(266, 21);
            this.txtDBFpath.TabIndex = 3;
            // 
            // btnDBF
            // 
            this.btnDBF.Location = new System.Drawing.Point(380, 42);
            this.btnDBF.Name = "btnDBF";
            this.btnDBF.Size = new System.Drawing.Size(69, 23);
            this.btnDBF.TabIndex = 4;
            this.btnDBF.Text = "浏览...";
            this.btnDBF.UseVisualStyleBackColor = true;
            this.btnDBF.Click += new System.EventHandler(this.btnDBF_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "照片文件路径：";
            // 
            // txtZpPath
            // 
            this.txtZpPath.Location = new System.Drawing.Point(108, 73);
            this.txtZpPath.Name = "txtZpPath";
            this.txtZpPath.ReadOnly = true;
            this.txtZpPath.Size = new System.Drawing.Size(266, 21);
            this.txtZpPath.TabIndex = 6;
            // 
            // btnZP
            // 
            this.btnZP.Location = new System.Drawing.Point(380, 72);
            this.btnZP.Name = "btnZP";
            this.btnZP.Size = new System.Drawing.Size(69, 23);
            this.btnZP.TabIndex = 7;
            this.btnZP.Text = "浏览...";
            this.btnZP.UseVisualStyleBackColor = true;
            this.btnZP.Click += new System.EventHandler(this.btnZP_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(108, 104);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 8;
            this.btnCheck.Text = "检查";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCollect
            // 
            this.btnCollect.Location = new System.Drawing.Point(189, 104);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(75, 23);
            this.btnCollect.TabIndex = 9;
            this.btnCollect.Text = "汇总数据";
            this.btnCollect.UseVisualStyleBackColor = true;
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "单位代码：";
            // 
            // txtUnitCode
            // 
            this.txtUnitCode.Location = new System.Drawing.Point(77, 13);
            this.txtUnitCode.Name = "txtUnitCode";
            this.txtUnitCode.Size = new System.Drawing.Size(180, 21);
            this.txtUnitCode.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "单位名称：";
            // 
            // txtUnitName
            // 
            this.txtUnitName.Location = new System.Drawing.Point(77, 43);
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new System.Drawing.Size(180, 21);
            this.txtUnitName.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "学位日期：";
            // 
            // txtWorkyear
            // 
            this.txtWorkyear.Location = new System.Drawing.Point(77, 73);
            this.txtWorkyear.Name = "txtWorkyear";
            this.txtWorkyear.Size = new System.Drawing.Size(180, 21);
            this.txtWorkyear.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(182, 103);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 158);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(746, 16);
            this.progressBar1.TabIndex = 2;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(12, 182);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(0, 12);
            this.lblResult.TabIndex = 3;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Location = new System.Drawing.Point(12, 202);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.Size = new System.Drawing.Size(746, 348);
            this.dgvResult.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "DBF数据文件|*.DBF;*.dbf";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 562);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "学位授予信息数据检查";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboDegreeType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDBFpath;
        private System.Windows.Forms.Button btnDBF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtZpPath;
        private System.Windows.Forms.Button btnZP;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnCollect;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUnitCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtUnitName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtWorkyear;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
