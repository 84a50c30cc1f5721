/*
 * Lists the .imk packages in the configured save folder and passes the chosen one, as a full path,
 * to the owning Main form's play method. The form must be owned by a Main instance.
 * Double-clicking an entry and pressing the button run the same handler.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Utils;

namespace AlnoMex.UI
{
    public partial class CoursewaveManage : Form
    {
        public CoursewaveManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the .imk packages in the save folder each time the form is shown or comes forward.
        /// </summary>
        private void CoursewaveManage_Activated(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so a hidden form skips the folder
            // scan.
            if (!Visible) return;
            lstCourses.Items.Clear();
            if (Directory.Exists(Config.castSavePath))
            {
                foreach (string file in Directory.GetFiles(Config.castSavePath, "*.imk"))
                {
                    lstCourses.Items.Add(Path.GetFileName(file));
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A double-click with nothing selected also reaches this guard.
            if (lstCourses.SelectedItem == null)
            {
                MessageBox.Show("请选择课件");
                return;
            }
            ((Main)Owner).play(Config.castSavePath + "\\" + lstCourses.SelectedItem);
        }
    }
}
