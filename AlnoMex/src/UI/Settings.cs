/*
 * Edits the shared Main.configvo through a dialog whose Owner must be the Main form, since Load
 * and Save both cast Owner to Main. Loading copies the stored video size, quality, frame rate,
 * camera, microphone, save path and image into the controls. Saving copies them back into the same
 * object and asks the owner to persist them. Cancel only closes, so configvo is left as it was.
 */
using System;
using System.Windows.Forms;
using ValueObject;

namespace AlnoMex.UI
{
    public partial class Settings : Form
    {
        // The videoWH values that SaveSetting maps, in the order of cboSize's items.
        private static readonly string[] sizeValues = { "0", "1", "3", "4" };

        public Settings()
        {
            InitializeComponent();
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            Main main = (Main)Owner;
            ConfigXmlVo vo = Main.configvo;
            // A videoWH that is not in sizeValues gives IndexOf -1, which falls back to index 0; a
            // stored "2", for example, shows the first size, and Save would then write "0".
            cboSize.SelectedIndex = Math.Max(0, Array.IndexOf(sizeValues, vo.videoWH));
            cboQuality.Text = vo.videoQuality;
            cboFps.Text = vo.screenFps;
            FillDevices(cboCamera, main.cameraNames, vo.VideoName);
            FillDevices(cboMic, main.micNames, vo.MicName);
            txtSavePath.Text = vo.imkSavePath;
            txtImage.Text = vo.imageName;
        }

        private static void FillDevices(ComboBox box, string[] names, string selected)
        {
            // With no device list the box stays empty, so SelectedItem is null and Save keeps the
            // stored device name.
            if (names == null) return;
            box.Items.AddRange(names);
            // A stored device that is no longer in the list selects the first name, which Save
            // then writes back.
            box.SelectedIndex = Math.Max(0, Array.IndexOf(names, selected));
        }

        private void btnSavePath_Click(object sender, EventArgs e)
        {
            if (dlgFolder.ShowDialog(this) == DialogResult.OK)
            {
                txtSavePath.Text = dlgFolder.SelectedPath;
            }
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            if (dlgImage.ShowDialog(this) == DialogResult.OK)
            {
                txtImage.Text = dlgImage.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ConfigXmlVo vo = Main.configvo;
            // This relies on cboSize holding the four items in the same order as sizeValues; Load
            // always sets an index of 0 or more.
            vo.videoWH = sizeValues[cboSize.SelectedIndex];
            vo.videoQuality = cboQuality.Text;
            vo.screenFps = cboFps.Text;
            if (cboCamera.SelectedItem != null) vo.VideoName = (string)cboCamera.SelectedItem;
            if (cboMic.SelectedItem != null) vo.MicName = (string)cboMic.SelectedItem;
            vo.imkSavePath = txtSavePath.Text;
            // isImageChange is set only when the path text really changed, which lets the owner's
            // SaveSetting tell that the image changed; it is never cleared here.
            if (txtImage.Text != vo.imageName)
            {
                vo.imageName = txtImage.Text;
                vo.isImageChange = true;
            }
            ((Main)Owner).SaveSetting();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
