namespace Degree
{
    partial class FrmCollect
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDBFpath = new System.Windows.Forms.TextBox();
            this.txtZpPath = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnDBF = new System.Windows.Forms.Button();
            this.btnZP = new System.Windows.Forms.Button();
            this.cboDegreeType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCollect = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCollectPath = new System.Windows.Forms.TextBox();
            this.btnCPath = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "DBF数据文件路径：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "照片文件路径：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCPath);
            this.panel1.Controls.Add(this.txtCollectPath);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnCollect);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cboDegreeType);
            this.panel1.Controls.Add(this.btnZP);
            this.panel1.Controls.Add(this.btnDBF);
            this.panel1.Controls.Add(this.txtZpPath);
            this.panel1.Controls.Add(this.txtDBFpath);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(16, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 221);
            this.panel1.TabIndex = 2;
            // 
            // txtDBFpath
            // 
            this.txtDBFpath.Location = new System.Drawing.Point(132, 26);
            this.txtDBFpath.Name = "txtDBFpath";
            this.txtDBFpath.ReadOnly = true;
            this.txtDBFpath.Size = new System.Drawing.Size(266, 21);
            this.txtDBFpath.TabIndex = 2;
            // 
            // txtZpPath
            // 
            this.txtZpPath.Location = new System.Drawing.Point(132, 60);
            this.txtZpPath.Name = "txtZpPath";
            this.txtZpPath.ReadOnly = true;
            this.txtZpPath.Size = new System.Drawing.Size(266, 21);
            this.txtZpPath.TabIndex = 3;
            // 
            // btnDBF
            // 
            this.btnDBF.Location = new System.Drawing.Point(403, 24);
            this.btnDBF.Name = "btnDBF";
            this.btnDBF.Size = new System.Drawing.Size(69, 23);
            this.btnDBF.TabIndex = 4;
            this.btnDBF.Text = "浏览...";
            this.btnDBF.UseVisualStyleBackColor = true;
            this.btnDBF.Click += new System.EventHandler(this.btnDBF_Click);
            // 
            // btnZP
            // 
            this.btnZP.Location = new System.Drawing.Point(403, 59);
            this.btnZP.Name = "btnZP";
            this.btnZP.Size = new System.Drawing.Size(69, 23);
            this.btnZP.TabIndex = 5;
            this.btnZP.Text = "浏览...";
            this.btnZP.UseVisualStyleBackColor = true;
            this.btnZP.Click += new System.EventHandler(this.btnZP_Click);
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
            this.cboDegreeType.Location = new System.Drawing.Point(132, 97);
            this.cboDegreeType.Name = "cboDegreeType";
            this.cboDegreeType.Size = new System.Drawing.Size(266, 20);
            this.cboDegreeType.TabIndex = 6;
            this.cboDegreeType.SelectedIndexChanged += new System.EventHandler(this.cboDegreeType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "学位类型：";
            // 
            // btnCollect
            // 
            this.btnCollect.Location = new System.Drawing.Point(323, 170);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(75, 23);
            this.btnCollect.TabIndex = 8;
            this.btnCollect.Text = "汇总";
            this.btnCollect.UseVisualStyleBackColor = true;
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "汇总后文件存放路径：";
            // 
            // txtCollectPath
            // 
            this.txtCollectPath.Location = new System.Drawing.Point(133, 130);
            this.txtCollectPath.Name = "txtCollectPath";
            this.txtCollectPath.ReadOnly = true;
            this.txtCollectPath.Size = new System.Drawing.Size(266, 21);
            this.txtCollectPath.TabIndex = 10;
            // 
            // btnCPath
            // 
            this.btnCPath.Location = new System.Drawing.Point(403, 129);
            this.btnCPath.Name = "btnCPath";
            this.btnCPath.Size = new System.Drawing.Size(69, 23);
            this.btnCPath.TabIndex = 11;
            this.btnCPath.Text = "浏览...";
            this.btnCPath.UseVisualStyleBackColor = true;
            this.btnCPath.Click += new System.EventHandler(this.btnCPath_Click);
            // 
            // FrmCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ClientSize = new System.Drawing.Size(522, 286);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(530, 320);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 320);
            this.Name = "FrmCollect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "汇总数据";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtZpPath;
        private System.Windows.Forms.TextBox txtDBFpath;
        private System.Windows.Forms.Button btnZP;
        private System.Windows.Forms.Button btnDBF;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboDegreeType;
        private System.Windows.Forms.Button btnCollect;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCollectPath;
        private System.Windows.Forms.Button btnCPath;
    }
}
