namespace AlnoMex.UI
{
    partial class CreaterForm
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDes = new System.Windows.Forms.Label();
            this.txtDes = new System.Windows.Forms.TextBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.rdoDocs = new System.Windows.Forms.RadioButton();
            this.rdoNoDocs = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(20, 23);
            this.lblName.Name = "lblName";
            this.lblName.Text = "课件名称：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(95, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(250, 21);
            this.txtName.TabIndex = 0;
            // 
            // lblDes
            // 
            this.lblDes.AutoSize = true;
            this.lblDes.Location = new System.Drawing.Point(20, 58);
            this.lblDes.Name = "lblDes";
            this.lblDes.Text = "课件描述：";
            // 
            // txtDes
            // 
            this.txtDes.Location = new System.Drawing.Point(95, 55);
            this.txtDes.Multiline = true;
            this.txtDes.Name = "txtDes";
            this.txtDes.Size = new System.Drawing.Size(250, 70);
            this.txtDes.TabIndex = 1;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(20, 140);
            this.lblMode.Name = "lblMode";
            this.lblMode.Text = "录制模式：";
            // 
            // rdoDocs
            // 
            this.rdoDocs.AutoSize = true;
            this.rdoDocs.Location = new System.Drawing.Point(95, 138);
            this.rdoDocs.Name = "rdoDocs";
            this.rdoDocs.TabIndex = 2;
            this.rdoDocs.Text = "文档+视频";
            // 
            // rdoNoDocs
            // 
            this.rdoNoDocs.AutoSize = true;
            this.rdoNoDocs.Location = new System.Drawing.Point(210, 138);
            this.rdoNoDocs.Name = "rdoNoDocs";
            this.rdoNoDocs.TabIndex = 3;
            this.rdoNoDocs.Text = "仅视频";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 175);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreaterForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 215);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDes);
            this.Controls.Add(this.txtDes);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.rdoDocs);
            this.Controls.Add(this.rdoNoDocs);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreaterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "创建新课件";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblDes;
        private System.Windows.Forms.TextBox txtDes;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.RadioButton rdoDocs;
        private System.Windows.Forms.RadioButton rdoNoDocs;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
