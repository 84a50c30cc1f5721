/*
 * Signs the user in through the shared Main.user object. LoginControl performs the login and sets
 * LoginStatus and message. Only on success is the remember choice saved and the owning Main
 * notified before the form closes. The two links hand off to LoginControl's sign-up and
 * password-reset helpers.
 */
using System;
using System.Windows.Forms;
using Controls.Implement;
using Utils;

namespace AlnoMex.UI
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // A remembered name and password are filled in.
            chkRemember.Checked = Main.user.RememberPwd;
            if (Main.user.RememberPwd)
            {
                txtName.Text = Main.user.Name;
                txtPwd.Text = Main.user.Password;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed, but the password is checked as typed.
            if (txtName.Text.Trim() == "" || txtPwd.Text == "")
            {
                MessageBox.Show("请输入用户名和密码");
                return;
            }
            // Main.user takes the new name and password before the call, even if the login then
            // fails.
            Main.user.Name = txtName.Text.Trim();
            Main.user.Password = txtPwd.Text;
            try
            {
                new LoginControl().Login(Main.user);
            }
            catch (Exception ex)
            {
                // An exception is logged and reported as a network problem; the form stays open
                // for another try.
                AppConfig.errorLog.WriteLineLog("Login", ex.Message);
                MessageBox.Show("登录失败，请检查网络");
                return;
            }
            if (!Main.user.LoginStatus)
            {
                MessageBox.Show(Main.user.message);
                return;
            }
            // The remember choice is saved only after a successful login.
            Main.user.RememberPwd = chkRemember.Checked;
            Main.user.save();
            ((Main)Owner).LoginSuccess();
            Close();
        }

        private void lnkSignUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new LoginControl().LinkToSignUp();
        }

        private void lnkForget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new LoginControl().LinkToForgetPwd();
        }
    }
}
