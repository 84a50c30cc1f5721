namespace AlnoMex.UI
{
    partial class CoursewaveManage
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lstCourses = new System.Windows.Forms.ListBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstCourses
            // 
            this.lstCourses.Location = new System.Drawing.Point(12, 12);
            this.lstCourses.Name = "lstCourses";
            this.lstCourses.Size = new System.Drawing.Size(360, 220);
            this.lstCourses.Sorted = true;
            this.lstCourses.TabIndex = 0;
            this.lstCourses.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(292, 240);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(80, 26);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "播放";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // CoursewaveManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 278);
            this.Controls.Add(this.lstCourses);
            this.Controls.Add(this.btnOpen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CoursewaveManage";
            this.Text = "课件管理";
            this.Activated += new System.EventHandler(this.CoursewaveManage_Activated);
            this.VisibleChanged += new System.EventHandler(this.CoursewaveManage_Activated);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lstCourses;
        private System.Windows.Forms.Button btnOpen;
    }
}
