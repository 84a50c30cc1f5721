using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlnoMex.UI
{
    public partial class EndScreenForm : Form
    {
        public EndScreenForm()
        {
            InitializeComponent();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Main main = (Main)Owner;
            main.StopScreenRecord();
            main.Visible = true;
            Close();
        }

        /// <summary>
        /// Once the bar has slid up out of sight (Y = -45), pointing at it brings it back.
        /// </summary>
        private void EndScreenForm_MouseEnter(object sender, EventArgs e)
        {
            if (Location.Y == -45)
            {
                Location = new Point(Location.X, 0);
            }
        }
    }
}
