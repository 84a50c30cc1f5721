/*
 * Collects a name, description and record mode for a new courseware and writes them into the
 * shared Main.configvo, which is then saved. It then closes and has the owning Main open its
 * documents step. The radio buttons start from the saved mode.
 */
using System;
using System.Windows.Forms;

namespace AlnoMex.UI
{
    public partial class CreaterForm : Form
    {
        public CreaterForm()
        {
            InitializeComponent();
            // Record mode "2" records without documents; "0", the default, with documents.
            rdoNoDocs.Checked = Main.configvo.cwRecordMode == "2";
            rdoDocs.Checked = !rdoNoDocs.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入课件名称");
                return;
            }
            // Only the name is trimmed; the description is stored exactly as typed.
            Main.configvo.cwName = txtName.Text.Trim();
            Main.configvo.cwDes = txtDes.Text;
            Main.configvo.cwRecordMode = rdoNoDocs.Checked ? "2" : "0";
            Main.configvo.save();
            Close();
            ((Main)Owner).OpenDocs();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
