namespace AlnoMex.UI
{
    partial class Settings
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
            this.lblSize = new System.Windows.Forms.Label();
            this.cboSize = new System.Windows.Forms.ComboBox();
            this.lblQuality = new System.Windows.Forms.Label();
            this.cboQuality = new System.Windows.Forms.ComboBox();
            this.lblFps = new System.Windows.Forms.Label();
            this.cboFps = new System.Windows.Forms.ComboBox();
            this.lblCamera = new System.Windows.Forms.Label();
            this.cboCamera = new System.Windows.Forms.ComboBox();
            this.lblMic = new System.Windows.Forms.Label();
            this.cboMic = new System.Windows.Forms.ComboBox();
            this.lblSavePath = new System.Windows.Forms.Label();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.btnSavePath = new System.Windows.Forms.Button();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgImage = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(20, 23);
            this.lblSize.Name = "lblSize";
            this.lblSize.Text = "视频尺寸：";
            // 
            // cboSize
            // 
            this.cboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSize.Items.AddRange(new object[] {
            "320×240",
            "640×480",
            "720×540",
            "1080×810"});
            this.cboSize.Location = new System.Drawing.Point(100, 20);
            this.cboSize.Name = "cboSize";
            this.cboSize.Size = new System.Drawing.Size(290, 20);
            this.cboSize.TabIndex = 0;
            // 
            // lblQuality
            // 
            this.lblQuality.AutoSize = true;
            this.lblQuality.Location = new System.Drawing.Point(20, 58);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Text = "视频质量：";
            // 
            // cboQuality
            // 
            this.cboQuality.Items.AddRange(new object[] {
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.cboQuality.Location = new System.Drawing.Point(100, 55);
            this.cboQuality.Name = "cboQuality";
            this.cboQuality.Size = new System.Drawing.Size(290, 20);
            this.cboQuality.TabIndex = 1;
            // 
            // lblFps
            // 
            this.lblFps.AutoSize = true;
            this.lblFps.Location = new System.Drawing.Point(20, 93);
            this.lblFps.Name = "lblFps";
            this.lblFps.Text = "录屏帧率：";
            // 
            // cboFps
            // 
            this.cboFps.Items.AddRange(new object[] {
            "1",
            "3",
            "5",
            "10",
            "15"});
            this.cboFps.Location = new System.Drawing.Point(100, 90);
            this.cboFps.Name = "cboFps";
            this.cboFps.Size = new System.Drawing.Size(290, 20);
            this.cboFps.TabIndex = 2;
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new System.Drawing.Point(20, 128);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Text = "摄像头：";
            // 
            // cboCamera
            // 
            this.cboCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCamera.Location = new System.Drawing.Point(100, 125);
            this.cboCamera.Name = "cboCamera";
            this.cboCamera.Size = new System.Drawing.Size(290, 20);
            this.cboCamera.TabIndex = 3;
            // 
            // lblMic
            // 
            this.lblMic.AutoSize = true;
            this.lblMic.Location = new System.Drawing.Point(20, 163);
            this.lblMic.Name = "lblMic";
            this.lblMic.Text = "麦克风：";
            // 
            // cboMic
            // 
            this.cboMic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMic.Location = new System.Drawing.Point(100, 160);
            this.cboMic.Name = "cboMic";
            this.cboMic.Size = new System.Drawing.Size(290, 20);
            this.cboMic.TabIndex = 4;
            // 
            // lblSavePath
            // 
            this.lblSavePath.AutoSize = true;
            this.lblSavePath.Location = new System.Drawing.Point(20, 198);
            this.lblSavePath.Name = "lblSavePath";
            this.lblSavePath.Text = "保存位置：";
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new System.Drawing.Point(100, 195);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(220, 20);
            this.txtSavePath.TabIndex = 5;
            // 
            // lblImage
            // 
            this.lblImage.AutoSize = true;
            this.lblImage.Location = new System.Drawing.Point(20, 233);
            this.lblImage.Name = "lblImage";
            this.lblImage.Text = "头像图片：";
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(100, 230);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(220, 20);
            this.txtImage.TabIndex = 6;
            // 
            // btnSavePath
            // 
            this.btnSavePath.Location = new System.Drawing.Point(330, 193);
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.Size = new System.Drawing.Size(60, 24);
            this.btnSavePath.TabIndex = 7;
            this.btnSavePath.Text = "浏览...";
            this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(330, 228);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(60, 24);
            this.btnImage.TabIndex = 8;
            this.btnImage.Text = "浏览...";
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(230, 275);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dlgImage
            // 
            this.dlgImage.Filter = "JPG图片|*.jpg;*.jpeg";
            // 
            // Settings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(410, 315);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.cboSize);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.cboQuality);
            this.Controls.Add(this.lblFps);
            this.Controls.Add(this.cboFps);
            this.Controls.Add(this.lblCamera);
            this.Controls.Add(this.cboCamera);
            this.Controls.Add(this.lblMic);
            this.Controls.Add(this.cboMic);
            this.Controls.Add(this.lblSavePath);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.lblImage);
            this.Controls.Add(this.txtImage);
            this.Controls.Add(this.btnSavePath);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.ComboBox cboSize;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.ComboBox cboQuality;
        private System.Windows.Forms.Label lblFps;
        private System.Windows.Forms.ComboBox cboFps;
        private System.Windows.Forms.Label lblCamera;
        private System.Windows.Forms.ComboBox cboCamera;
        private System.Windows.Forms.Label lblMic;
        private System.Windows.Forms.ComboBox cboMic;
        private System.Windows.Forms.Label lblSavePath;
        private System.Windows.Forms.TextBox txtSavePath;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Button btnSavePath;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog dlgFolder;
        private System.Windows.Forms.OpenFileDialog dlgImage;
    }
}
