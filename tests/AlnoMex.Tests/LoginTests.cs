using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AlnoMex.UI;
using Controls;
using Controls.Implement;
using Utils;
using ValueObject;
using Xunit;

namespace AlnoMex.Tests
{
    [Collection("app")]
    public class LoginTests
    {
        private readonly AppFixture app;

        public LoginTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void LoginFormSignsInRemembersAndLogsOut()
        {
            // No saved token: the start's auto-login would otherwise write Main.user while the
            // form uses it.
            File.Delete(Config.WorkRoot + "user.xml");
            Main main = app.NewMain();
            int mark = app.Mark();
            app.FlashAsync(main, "flTop", "LoginClicked");
            LoginForm form = app.OpenForm<LoginForm>();
            app.Type(form, "txtName", "demo");
            // An empty password is refused before any request is sent.
            app.Type(form, "txtPwd", "");
            app.Click(form, "btnLogin");
            Assert.Equal("请输入用户名和密码", app.AnswerMessageBox());
            app.Type(form, "txtPwd", "wrong");
            app.Click(form, "btnLogin");
            Assert.Equal("用户名或密码错误", app.AnswerMessageBox());
            // After a wrong password the form stays open for another try.
            Assert.True(app.Ui(() => form.Visible));
            app.Type(form, "txtName", "demo");
            app.Type(form, "txtPwd", "demo123");
            // Remember is checked, so the token and password are saved.
            app.Ui(() => ((CheckBox)form.Controls.Find("chkRemember", true)[0]).Checked = true);
            app.Click(form, "btnLogin");
            app.WaitFor(mark, FileControl.BuildXml("SetUserName", new[] { "demo" }));
            AppFixture.WaitUntil(() => !app.Ui(() => form.Visible));
            var saved = new User();
            saved.load();
            Assert.Equal(Main.user.Token, saved.Token);
            Assert.Equal("demo123", saved.Password);
            // User.load gives the password back, yet the saved file does not hold it as plain
            // text.
            Assert.DoesNotContain("demo123", File.ReadAllText(Config.user));

            // The next start logs in with the saved token, without the form.
            mark = app.Mark();
            // With a saved token the start logs in without showing the form.
            Main again = app.NewMain();
            app.WaitFor(mark, FileControl.BuildXml("SetUserName", new[] { "demo" }));
            Assert.True(Main.user.LoginStatus);

            mark = app.Mark();
            // Log out sends proact/LogOut to the portal, puts the default label back, and leaves
            // the saved token no longer accepted by CheckLogin.
            app.Ui(() => AppFixture.Field<ToolStripMenuItem>(again, "itemLogOut").PerformClick());
            app.WaitFor(mark, "proact/LogOut");
            app.WaitFor(mark, FileControl.BuildXml("SetUserName", new[] { "账户登录" }));
            Assert.False(new LoginControl().CheckLogin(saved).LoginStatus);
        }

        [Fact]
        public void PortalRefusesWrongPasswordsAndUnknownTokens()
        {
            var control = new LoginControl();
            // A wrong password gives no status, the error message and an empty token.
            User user = control.Login(new User { Name = "demo", Password = "wrong" });
            Assert.False(user.LoginStatus);
            Assert.Equal("用户名或密码错误", user.message);
            Assert.Equal("", user.Token);
            user = control.Login(new User { Name = "teacher", Password = "alnomex" });
            Assert.True(user.LoginStatus);
            Assert.Equal("张老师", user.RealName);
            Assert.True(control.CheckLogin(user).LoginStatus);
            // An unknown token is refused, with its token cleared and an expired-login message.
            user = control.CheckLogin(new User { Token = "forged" });
            Assert.False(user.LoginStatus);
            Assert.Equal("", user.Token);
            Assert.Equal("登录已失效，请重新登录", user.message);
        }

        [Fact]
        public void VersionCheckOffersNewerOrExtraFilesAndReportsFailures()
        {
            Main main = app.NewMain();
            Label status = AppFixture.Field<Label>(main, "lblStatus");
            // Waits until the start's own check has finished, so it cannot overwrite the results
            // below.
            AppFixture.WaitUntil(() => app.Ui(() => status.Text) != "正在检测...");
            string list = Path.Combine(app.PortalDir, "UpdateList.xml");
            string served = File.ReadAllText(list);
            File.WriteAllText(list, "<updateFiles><file name=\"AlnoMex.exe\" lastver=\"1.0.0.0\" /></updateFiles>");
            app.Ui(main.CheckNewVersion);
            Assert.Equal("版本已是最新", app.Ui(() => status.Text));
            File.WriteAllText(list, "<updateFiles><file name=\"AlnoMex.exe\" lastver=\"1.0.10.0\" /></updateFiles>");
            app.Ui(main.CheckNewVersion);
            Assert.Equal("发现新版本", app.Ui(() => status.Text));
            Assert.True(app.Ui(() => AppFixture.Field<LinkLabel>(main, "btnDownload").Visible));
            // An extra listed file counts as a new version even when the exe's version is current.
            File.WriteAllText(list, "<updateFiles><file name=\"AlnoMex.exe\" lastver=\"1.0.0.0\" /><file name=\"Plugin.dll\" lastver=\"1.0\" /></updateFiles>");
            app.Ui(main.CheckNewVersion);
            Assert.Equal("发现新版本", app.Ui(() => status.Text));
            // With no list served, the check reports its error status.
            File.Delete(list);
            app.Ui(main.CheckNewVersion);
            Assert.Equal("获取新版本异常", app.Ui(() => status.Text));
            // Served again for the starts of the tests that follow.
            File.WriteAllText(list, served);
        }

        [Fact]
        public void InstallIsReportedOnceAndEachNewVersionOnce()
        {
            app.NewMain();
            // With no saved file the first call counts as a fresh install.
            File.Delete(Config.configdll);
            int mark = app.Mark();
            new SoftInstall().checkMachineCode("1.0.0.0");
            app.WaitFor(mark, "sv=alnomex client install 1.0.0.0");
            Assert.Contains("pc=" + MCodeManager.GetCode(), app.Since(mark));
            new SoftInstall().checkMachineCode("1.0.0.0");
            new SoftInstall().checkMachineCode("1.0.0.1");
            string since = app.WaitFor(mark, "sv=alnomex client update from 1.0.0.0 to 1.0.0.1");
            Assert.Equal(2, CountOf(since, "install report"));

            // A moved install, dated more than 7 days back, is reported once with this machine's code.
            var dll = new XmlDocument();
            dll.Load(Config.configdll);
            // A foreign machine code and a date 8 days back, past the 7-day limit the test checks.
            dll.SelectSingleNode("/config/MachineCode").InnerText = "moved";
            dll.SelectSingleNode("/config/Data").InnerText = DateTime.Now.AddDays(-8).Ticks.ToString();
            dll.Save(Config.configdll);
            mark = app.Mark();
            new SoftInstall().checkMachineCode("1.0.0.1");
            new SoftInstall().checkMachineCode("1.0.0.1");
            new SoftInstall().checkMachineCode("1.0.0.2");
            since = app.WaitFor(mark, "sv=alnomex client update from 1.0.0.1 to 1.0.0.2");
            // Of the three calls, one reinstall report with this machine's code and one update
            // report.
            Assert.Equal(1, CountOf(since, "pc=" + MCodeManager.GetCode() + " os=" + Environment.OSVersion.VersionString + " sv=alnomex client install 1.0.0.1"));
            Assert.Equal(2, CountOf(since, "install report"));
        }

        private static int CountOf(string text, string part)
        {
            // Removing every occurrence shortens the text by count × length; for "abab" and "ab",
            // (4 − 0) / 2 = 2.
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }
    }
}
