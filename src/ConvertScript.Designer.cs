namespace ConvertScript
{
    partial class ConvertScript
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.InputScript = new System.Windows.Forms.Button();
            this.NeedConvertScript = new System.Windows.Forms.ListBox();
            this.DelScript = new System.Windows.Forms.Button();
            this.StartConvert = new System.Windows.Forms.Button();
            this.ConvertProgBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.ResultScript = new System.Windows.Forms.ListBox();
            this.Download = new System.Windows.Forms.Button();
            this.StopScript = new System.Windows.Forms.Button();
            this.DownloadAPK = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "导入需要转换的脚本";
            // 
            // InputScript
            // 
            this.InputScript.Location = new System.Drawing.Point(137, 50);
            this.InputScript.Name = "InputScript";
            this.InputScript.Size = new System.Drawing.Size(75, 23);
            this.InputScript.TabIndex = 1;
            this.InputScript.Text = "浏览...";
            this.InputScript.UseVisualStyleBackColor = true;
            this.InputScript.Click += new System.EventHandler(this.InputScript_Click);
            // 
            // NeedConvertScript
            // 
            this.NeedConvertScript.FormattingEnabled = true;
            this.NeedConvertScript.ItemHeight = 12;
            this.NeedConvertScript.Location = new System.Drawing.Point(229, 36);
            this.NeedConvertScript.Name = "NeedConvertScript";
            this.NeedConvertScript.Size = new System.Drawing.Size(308, 124);
            this.NeedConvertScript.TabIndex = 2;
            // 
            // DelScript
            // 
            this.DelScript.Location = new System.Drawing.Point(137, 113);
            this.DelScript.Name = "DelScript";
            this.DelScript.Size = new System.Drawing.Size(75, 23);
            this.DelScript.TabIndex = 3;
            this.DelScript.Text = "删除";
            this.DelScript.UseVisualStyleBackColor = true;
            this.DelScript.Click += new System.EventHandler(this.DelScript_Click);
            // 
            // StartConvert
            // 
            this.StartConvert.Location = new System.Drawing.Point(14, 173);
            this.StartConvert.Name = "StartConvert";
            this.StartConvert.Size = new System.Drawing.Size(75, 23);
            this.StartConvert.TabIndex = 4;
            this.StartConvert.Text = "开始转换";
            this.StartConvert.UseVisualStyleBackColor = true;
            this.StartConvert.Click += new System.EventHandler(this.StartConvert_Click);
            // 
            // ConvertProgBar
            // 
            this.ConvertProgBar.Location = new System.Drawing.Point(137, 173);
            this.ConvertProgBar.Name = "ConvertProgBar";
            this.ConvertProgBar.Size = new System.Drawing.Size(400, 23);
            this.ConvertProgBar.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 308);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "浏览转换结果";
            // 
            // ResultScript
            // 
            this.ResultScript.FormattingEnabled = true;
            this.ResultScript.ItemHeight = 12;
            this.ResultScript.Location = new System.Drawing.Point(95, 249);
            this.ResultScript.Name = "ResultScript";
            this.ResultScript.Size = new System.Drawing.Size(442, 124);
            this.ResultScript.TabIndex = 7;
            this.ResultScript.DoubleClick += new System.EventHandler(this.ResultScript_DoubleClick);
            // 
            // Download
            // 
            this.Download.Location = new System.Drawing.Point(189, 210);
            this.Download.Name = "Download";
            this.Download.Size = new System.Drawing.Size(111, 23);
            this.Download.TabIndex = 8;
            this.Download.Text = "下载脚本至手机";
            this.Download.UseVisualStyleBackColor = true;
            this.Download.Click += new System.EventHandler(this.Download_Click);
            // 
            // StopScript
            // 
            this.StopScript.Location = new System.Drawing.Point(342, 210);
            this.StopScript.Name = "StopScript";
            this.StopScript.Size = new System.Drawing.Size(94, 23);
            this.StopScript.TabIndex = 9;
            this.StopScript.Text = "停止脚本运行";
            this.StopScript.UseVisualStyleBackColor = true;
            this.StopScript.Click += new System.EventHandler(this.StopScript_Click);
            // 
            // DownloadAPK
            // 
            this.DownloadAPK.Location = new System.Drawing.Point(14, 210);
            this.DownloadAPK.Name = "DownloadAPK";
            this.DownloadAPK.Size = new System.Drawing.Size(142, 23);
            this.DownloadAPK.TabIndex = 10;
            this.DownloadAPK.Text = "下载APK程序至手机T卡";
            this.DownloadAPK.UseVisualStyleBackColor = true;
            this.DownloadAPK.Click += new System.EventHandler(this.DownloadAPK_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关于ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(556, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // ConvertScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 391);
            this.Controls.Add(this.DownloadAPK);
            this.Controls.Add(this.StopScript);
            this.Controls.Add(this.Download);
            this.Controls.Add(this.ResultScript);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ConvertProgBar);
            this.Controls.Add(this.StartConvert);
            this.Controls.Add(this.DelScript);
            this.Controls.Add(this.NeedConvertScript);
            this.Controls.Add(this.InputScript);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ConvertScript";
            this.Text = "脚本转换";
            this.Load += new System.EventHandler(this.ConvertScript_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button InputScript;
        private System.Windows.Forms.ListBox NeedConvertScript;
        private System.Windows.Forms.Button DelScript;
        private System.Windows.Forms.Button StartConvert;
        private System.Windows.Forms.ProgressBar ConvertProgBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox ResultScript;
        private System.Windows.Forms.Button Download;
        private System.Windows.Forms.Button StopScript;
        private System.Windows.Forms.Button DownloadAPK;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
    }
}
