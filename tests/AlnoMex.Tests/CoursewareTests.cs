using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlnoMex.UI;
using Controls;
using Utils;
using Xunit;

namespace AlnoMex.Tests
{
    [Collection("app")]
    public class CoursewareTests
    {
        private readonly AppFixture app;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a new folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CoursewareTests(AppFixture app)
        {
            this.app = app;
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// The fileChangedByJs request carrying the four document slots the maker is expected to
        /// receive.
        /// </summary>
        private static string Slots(params string[] slots)
        {
            return FileControl.BuildXml("fileChangedByJs", slots);
        }

        [Fact]
        public void CreatingLoadsTheMakerWhichGetsTheDocumentSlots()
        {
            Main main = app.NewMain();
            int mark = app.Mark();
            // Asynchronous because the button opens CreaterForm modally.
            app.FlashAsync(main, "flTop", "btnCreaterOnClick");
            CreaterForm form = app.OpenForm<CreaterForm>();
            // OK with an empty name is refused with a message before any movie loads.
            app.Click(form, "btnOK");
            Assert.Equal("请输入课件名称", app.AnswerMessageBox());
            app.Type(form, "txtName", "Lesson1");
            app.Click(form, "btnOK");
            app.WaitFor(mark, "LoadMovie " + Config.mRecordingSwf);
            Assert.Equal("Lesson1", Main.configvo.cwName);
            // Slot 0 is set directly, so the maker should receive "doc1" followed by three empty
            // slots.
            main.loaddocsArr[0] = "doc1";
            app.Flash(main, "flashMain", "swfLoadComplete");
            app.WaitFor(mark, Slots("doc1", "", "", ""));

            // A second course's maker gets its slots only after its own swfLoadComplete.
            mark = app.Mark();
            app.FlashAsync(main, "flTop", "btnCreaterOnClick");
            // A course is already open, so the program asks first; Yes goes on to the form.
            Assert.Equal("创建新课件,将丢失当前内容？", app.AnswerMessageBox(DialogResult.Yes));
            form = app.OpenForm<CreaterForm>();
            app.Type(form, "txtName", "Lesson4");
            app.Click(form, "btnOK");
            app.WaitFor(mark, "LoadMovie " + Config.mRecordingSwf);
            // After 2 s no slots may have been sent, which shows they wait for this maker's own
            // swfLoadComplete; the new course then gets four empty slots.
            System.Threading.Thread.Sleep(2000);
            Assert.DoesNotContain("fileChangedByJs", app.Since(mark));
            app.Flash(main, "flashMain", "swfLoadComplete");
            app.WaitFor(mark, Slots("", "", "", ""));
        }

        [Fact]
        public void SavingPacksTheCourseAndListsItInTheManager()
        {
            Main main = app.NewMain();
            Main.configvo.imkSavePath = dir;
            Main.configvo.cwName = "Lesson1";
            Main.configvo.save();
            // The recording named by the Video element below ("rec1"); it must leave the recording
            // folder and come back in the course's media folder.
            string video = Path.Combine(FileControl.GetRecordingDir(), "rec1.flv");
            File.WriteAllText(video, "flv");
            File.WriteAllText(Path.Combine(dir, "a.pdf"), "pdf");
            File.WriteAllText(Path.Combine(dir, "b.png"), "png");
            // Sources are absolute paths under dir; the packed presentation.xml must not contain
            // dir.
            string xml = "<Presentation><Courseware id=\"CCS\"><Section><source>" + dir + "/a.pdf</source></Section><Section><source>" + dir +
                "/b.png</source></Section></Courseware><Video>rec1</Video></Presentation>";
            int mark = app.Mark();
            // Answering No to the confirmation sends SaveCourse with "false" back to the movie.
            app.Flash(main, "flashMain", "ReadySaveCast");
            Assert.Equal("确定要保存吗？", app.AnswerMessageBox(DialogResult.No));
            app.WaitFor(mark, FileControl.BuildXml("SaveCourse", new[] { "false" }));
            // Saved from the maker. Main_Load turns the cross-thread check off; on, it fails a Save
            // that hides the maker and shows the panel from its worker thread.
            app.Ui(() => main.LoadMakerSwf());
            Control.CheckForIllegalCrossThreadCalls = true;
            app.Flash(main, "flashMain", "saveCast", xml);
            CoursewaveManage manager = app.OpenForm<CoursewaveManage>();
            // Set back to false, as Main_Load leaves it, before the later assertions and tests.
            Control.CheckForIllegalCrossThreadCalls = false;
            // dir holds only this course, so the manager lists exactly one .imk.
            Assert.Equal(new object[] { "Lesson1.imk" }, app.Ui(() => AppFixture.Field<ListBox>(manager, "lstCourses").Items.Cast<object>().ToArray()));
            Assert.True(app.Ui(() => AppFixture.Field<Panel>(main, "perPanel").Visible));
            Assert.False(app.Ui(() => AppFixture.Field<Control>(main, "flashMain").Visible));
            Assert.False(File.Exists(video));

            // Unpacked with an empty password; the archive holds a folder named after the course.
            ZipClass.UnZip(Path.Combine(dir, "Lesson1.imk"), Path.Combine(dir, "out"), "");
            string course = Path.Combine(dir, "out", "Lesson1");
            string data = File.ReadAllText(Path.Combine(course, "data", "presentation.xml"));
            Assert.DoesNotContain(dir, data);
            // One file in ppt for each of the two sources.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(course, "ppt")).Length);
            Assert.Equal("flv", File.ReadAllText(Path.Combine(course, "media", "rec1.flv")));
            foreach (string file in new[] { "attach/head.jpg", "index.html", "使用说明.txt", "play.swf", "swfobject.js", "crossdomain.xml" })
            {
                Assert.True(File.Exists(Path.Combine(course, file)), file);
            }

            // The same name again asks before overwriting; No cancels.
            Main.configvo.cwName = "Lesson1";
            app.Flash(main, "flashMain", "saveCast", xml);
            Assert.StartsWith("文件已经存在", app.AnswerMessageBox(DialogResult.No));
            // mark is still the one taken before ReadySaveCast, which is enough because CancelSave
            // was not printed before.
            app.WaitFor(mark, FileControl.BuildXml("SaveCourse", new[] { "CancelSave" }));

            mark = app.Mark();
            // Selecting the only course and opening it loads the player, and playname holds the
            // .imk path.
            app.Ui(() => AppFixture.Field<ListBox>(manager, "lstCourses").SelectedIndex = 0);
            app.Click(manager, "btnOpen");
            app.WaitFor(mark, "LoadMovie " + Config.mPlaySwf);
            Assert.EndsWith("Lesson1.imk", main.playname);
        }

        [Fact]
        public void WithoutDocumentsTheMakerGetsNoSlotsAndRecordedSourcesBecomeDocuments()
        {
            Main main = app.NewMain();
            Main.configvo.imkSavePath = dir;
            Main.configvo.cwName = "Lesson3";
            // Set to "2" only for this test; the finally block puts back "0" and saves, since
            // later starts read the saved value.
            Main.configvo.cwRecordMode = "2";
            Main.configvo.save();
            try
            {
                int mark = app.Mark();
                // No documents are in use, so swfLoadComplete must not send any slots (checked
                // below).
                app.Ui(() => main.OpenDocs());
                app.Flash(main, "flashMain", "swfLoadComplete");
                string clip = Path.Combine(dir, "clip.flv");
                File.WriteAllText(clip, "flv");
                // In this mode the source clip is added to the document list as its newest entry.
                app.Flash(main, "flashMain", "saveCast", "<Presentation><Courseware id=\"CCS\"><Section><source>" + clip + "</source></Section></Courseware></Presentation>");
                app.OpenForm<CoursewaveManage>();
                // The panel is shown after the manager opens, so it is polled rather than read
                // once.
                AppFixture.WaitUntil(() => app.Ui(() => AppFixture.Field<Panel>(main, "perPanel").Visible));
                Assert.DoesNotContain("fileChangedByJs", app.Since(mark));
                var docs = new XmlDocument();
                docs.Load(FileControl.DocXml);
                var doc = (XmlElement)docs.DocumentElement.LastChild;
                Assert.Equal("clip.flv", doc.GetAttribute("Name"));
                string saved = doc.GetAttribute("SavePath").Replace('\\', '/');
                // For a SavePath of "X/abc" the copy is read from "X/abc/abc.flv".
                Assert.Equal("flv", File.ReadAllText(saved + "/" + Path.GetFileName(saved) + ".flv"));
            }
            finally
            {
                Main.configvo.cwRecordMode = "0";
                Main.configvo.save();
            }
        }

        [Fact]
        public void PlayingUnpacksTheCourseForThePlayerOrGoesBackOnABrokenFile()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Lesson2", "data"));
            File.WriteAllText(Path.Combine(dir, "Lesson2", "data", "presentation.xml"), "<Presentation/>");
            // A minimal course, a folder with data/presentation.xml, zipped with an empty
            // password; the path and "open" are passed as Main's arguments.
            ZipClass.Zip(Path.Combine(dir, "Lesson2"), Path.Combine(dir, "Lesson2.imk"), "");
            int mark = app.Mark();
            Main main = app.NewMain(Path.Combine(dir, "Lesson2.imk"), "open");
            app.WaitFor(mark, "LoadMovie " + Config.mPlaySwf);
            app.Flash(main, "flashMain", "swfLoadComplete");
            string sent = app.WaitFor(mark, "<invoke name=\"LoadCourse\"");
            // Splitting on the tags leaves the text of the first <string> argument of LoadCourse
            // at [1], which is the folder it was unpacked to.
            string folder = sent.Substring(sent.IndexOf("<invoke name=\"LoadCourse\"")).Split(new[] { "<string>", "</string>" }, StringSplitOptions.None)[1];
            Assert.EndsWith("Lesson2", folder);
            Assert.Equal("<Presentation/>", File.ReadAllText(Path.Combine(folder, "data", "presentation.xml")));

            // A file that is not a zip: opening shows an error and Main goes back to its panel.
            File.WriteAllText(Path.Combine(dir, "broken.imk"), "not a zip");
            main = app.NewMain(Path.Combine(dir, "broken.imk"), "open");
            app.Flash(main, "flashMain", "swfLoadComplete");
            Assert.Equal("打开文件出错。", app.AnswerMessageBox());
            AppFixture.WaitUntil(() => app.Ui(() => AppFixture.Field<Panel>(main, "perPanel").Visible));
        }
    }
}
