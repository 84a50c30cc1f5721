namespace AlnoMex.UI
{
    partial class DocsManage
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
            this.components = new System.ComponentModel.Container();
            this.lvDocs = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.imgIcons = new System.Windows.Forms.ImageList(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUse = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lvDocs
            // 
            this.lvDocs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType});
            this.lvDocs.FullRowSelect = true;
            this.lvDocs.Location = new System.Drawing.Point(12, 12);
            this.lvDocs.MultiSelect = false;
            this.lvDocs.Name = "lvDocs";
            this.lvDocs.Size = new System.Drawing.Size(420, 260);
            this.lvDocs.SmallImageList = this.imgIcons;
            this.lvDocs.TabIndex = 0;
            this.lvDocs.View = System.Windows.Forms.View.Details;
            this.lvDocs.DoubleClick += new System.EventHandler(this.btnUse_Click);
            // 
            // colName
            // 
            this.colName.Text = "文档名称";
            this.colName.Width = 300;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.Width = 100;
            // 
            // imgIcons
            // 
            this.imgIcons.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(252, 282);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 26);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加文档";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUse
            // 
            this.btnUse.Location = new System.Drawing.Point(347, 282);
            this.btnUse.Name = "btnUse";
            this.btnUse.Size = new System.Drawing.Size(85, 26);
            this.btnUse.TabIndex = 2;
            this.btnUse.Text = "使用文档";
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.Title = "添加文档";
            // 
            // DocsManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 320);
            this.Controls.Add(this.lvDocs);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DocsManage";
            this.Text = "文档管理";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvDocs;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ImageList imgIcons;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUse;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
    }
}
