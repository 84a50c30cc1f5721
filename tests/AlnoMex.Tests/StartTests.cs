/*
 * Checks Main's startup work and how calls made by name through app.Flash and key presses reach
 * its methods, using the shared AppFixture. Startup must show the guide panel and write appUrl to
 * the config. It must also start listening on the Vs2Helper port and create files in the work root
 * and under the user's application data. The key test compares the hotKeyHandler messages logged
 * after a mark, in order, with the XML built by FileControl.BuildXml.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AlnoMex.Utils;
using Controls;
using Utils;
using Xunit;

namespace AlnoMex.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartLoadsTheGuidePanelAndStartsVs2()
        {
            Main main = app.NewMain();
            Assert.True(app.Ui(() => AppFixture.Field<Panel>(main, "perPanel").Visible));
            Assert.False(app.Ui(() => AppFixture.Field<Control>(main, "flashMain").Visible));
            var config = new XmlDocument();
            config.Load(Config.configXml);
            // appUrl in the config must match the recording directory reported by FileControl.
            Assert.Equal(FileControl.GetRecordingDir(), config.SelectSingleNode("/config/appUrl").InnerText);
            // The listener starts asynchronously, so the test polls until the port accepts
            // connections.
            AppFixture.WaitUntil(() => AppFixture.Listening(new Vs2Helper().Vs2Port));
            Assert.True(File.Exists(Config.WorkRoot + "Tools/App/File.ico"));
            string sol = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Macromedia/Flash Player/macromedia.com/support/flashplayer/sys/#local/settings.sol";
            Assert.True(File.Exists(sol));
            // The status label must leave its initial checking text once the startup check
            // finishes.
            AppFixture.WaitUntil(() => app.Ui(() => AppFixture.Field<Label>(main, "lblStatus").Text) != "正在检测...");
        }

        [Fact]
        public void FlashCallsReachPublicStringArrayMethodsOnly()
        {
            Main main = app.NewMain();
            int mark = app.Mark();
            // recordStatus returns nothing to the caller but stores the parsed number in
            // mRecordingState.
            Assert.Null(app.Flash(main, "flashMain", "recordStatus", "3"));
            Assert.Equal(3, main.mRecordingState);
            app.Flash(main, "flTop", "consoleLog", "a<b & \"c\"");
            // The log must hold the argument with XML-special characters intact, which shows they
            // survive the round trip.
            Assert.Contains("a<b & \"c\"", app.Since(mark));
            Assert.Equal("<string>不存在的方法</string>", app.Flash(main, "flashMain", "noSuchMethod"));
            // showCoursewareOnClick gets the same unknown-method reply as a missing name, which
            // the test name ties to accepting only public string-array methods.
            Assert.Equal("<string>不存在的方法</string>", app.Flash(main, "flTop", "showCoursewareOnClick"));
        }

        [Fact]
        public void KeysGoToFlashOnceAMovieIsLoaded()
        {
            Main main = app.NewMain();
            int mark = app.Mark();
            app.Ui(() => main.Main_KeyDown(main, new KeyEventArgs(Keys.Right)));
            // Before a movie is loaded, a key press must not reach hotKeyHandler.
            Assert.DoesNotContain("hotKeyHandler", app.Since(mark));
            app.Ui(() => main.LoadMakerSwf());
            foreach (Keys key in new[] { Keys.Right, Keys.Space, Keys.Escape, Keys.Control | Keys.S })
            {
                app.Ui(() => main.Main_KeyDown(main, new KeyEventArgs(key)));
            }
            string sent = app.Since(mark);
            // Each search starts where the previous match was found, so the codes must appear in
            // key order: Right 107, Space 106, Escape 105 and Ctrl+S 103.
            int at = 0;
            foreach (string code in new[] { "107", "106", "105", "103" })
            {
                at = sent.IndexOf(FileControl.BuildXml("hotKeyHandler", new[] { code }), at);
                Assert.True(at >= 0, "hotKeyHandler " + code);
            }
            // Alt+0 (id 104) toggles maximizing and is not sent to Flash. Mono's WindowState reads
            // back Normal whatever the window manager did, so the test sees that it is kept
            // from Flash.
            mark = app.Mark();
            app.Ui(() => main.hotKeyHandler(104));
            Assert.DoesNotContain("hotKeyHandler", app.Since(mark));
        }
    }
}
