using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValueObject;
using Controls;
using AlnoMex.Utils;
using System.Timers;
using System.Xml;
using System.IO;
using Utils;
using System.Reflection;
using System.Runtime.InteropServices;
using AxShockwaveFlashObjects;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Controls.Implement;
using System.Text.RegularExpressions;
using AlnoMex.UI;

namespace AlnoMex
{
    public partial class Main : Form
    {
        #region 属性
        public string[] loaddocsArr = new string[] { "", "", "", "" };
        /*0:主页;
         *1:制作课件swf已加载
         *2:播放swf已加载 */
        public string playname;
        private int mStatus = 0;
        /// <summary>
        /// 0:停止录制Cast
        /// 1:正在录制
        /// 2:暂停录制
        /// 3:正在保存cast
        /// -1:无状态
        /// </summary>
        public int mRecordingState = 2;
        private bool mSwfLoadComplete = false;//swf加载完成
        System.Timers.Timer screentimer = new System.Timers.Timer(3 * 1000);
        /// <summary>
        /// Polls every 500 ms for the swfLoadComplete callback. System.Timers.Timer without a
        /// SynchronizingObject raises Elapsed on a thread-pool thread, so SwfLoadTimerOut runs off
        /// the UI thread.
        /// </summary>
        System.Timers.Timer SwfLoadTimer = new System.Timers.Timer(500);//swf加载监听
        public static string Version;
        int mIcoNum = 0;
        EndScreenForm endScreenForm;
        public AlnoMex.UI.DocsManage docsManageForm;
        LoginForm loginForm;
        public static User user;
        public static ConfigXmlVo configvo;
        CoursewaveManage coursewaveManage;
        CreaterForm createrForm;
        Settings settings;
        Vs2Helper vs2help;
        #endregion 
        string url = WebServiceProxy.Host;//获取主站域名（用来加载swf）

        #region 初始化加载
        /// <summary>
        /// 构造函数
        /// </summary>
        public Main(string[] param)
        {
            InitializeComponent();
            // Kept for Entrance in Main_Load. The same field later holds the save payload from
            // saveCast.
            pParam = param;
        }
        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                //检测中文路径
                if (!Regex.IsMatch(Config.WorkRoot, @"^[a-zA-Z0-9\`\~\!\@\#\$\%\^\&\(\)\-_\{\}\[\]\;\'\,\.\+\=\s\\\/\:]*$"))
                {
                    MessageBox.Show("本程序不能在含有中文的目录中运行！");
                    Application.Exit();
                    return;
                }
                //检测flash是否安装
                Control.CheckForIllegalCrossThreadCalls = false;
                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Config.Init(AppDomain.CurrentDomain.BaseDirectory);
                AppConfig.CreateInstance();
                SoftInstall instanceCheck = new SoftInstall();
                configvo = new ConfigXmlVo();
                // Loads the saved config, overwrites appUrl with the recording directory and
                // writes it back.
                configvo.load();
                configvo.appUrl = FileControl.GetRecordingDir();
                configvo.save();
                user = new User();
                user.load();
                // A movie must be loaded into flTop before "$version" can be read from it.
                flTop.LoadMovie(0, Config.alnomexTopSwf);
                String flashVersion = flTop.GetVariable("$version");
                if (!instanceCheck.checkFlashVersion(flashVersion))
                {
                    MessageBox.Show("请安装Flash Player10.2及以上版本");
                    Application.Exit();
                    return;
                }
                //设置弹出窗口超时
                screentimer.Elapsed += screentimerTimeout;
                //设置swf加载监听
                SwfLoadTimer.Elapsed += SwfLoadTimerOut;
                //注册快捷键
                HotKey.RegisterHotKey(this.Handle);
                vs2help = new AlnoMex.Utils.Vs2Helper();
                //关闭已运行vs2
                vs2help.StopVs2();
                //是否安装了vs2服务
                if (!vs2help.Vs2IsStart())
                {
                    //写入上传页面所需图片文件
                    string upUserPath = Config.WorkRoot + @"Tools\App\head.jpg";
                    // Written only when missing, so an image copied in by SaveSetting is not
                    // replaced.
                    if (!File.Exists(upUserPath))
                    {
                        AlnoMex.Properties.Resources.head.Save(upUserPath);
                    }
                    //写入上传页面所需图片文件
                    string imgPath = Config.WorkRoot + @"Tools\App\File.ico";
                    if (!File.Exists(imgPath))
                    {
                        FileStream fs = new FileStream(imgPath, FileMode.Create);
                        AlnoMex.Properties.Resources.File.Save(fs);
                        fs.Close();
                    }
                    //开机启动vs2服务
                    vs2help.SetVs2Conf();
                    //防火墙添加例外
                    WindowsFunction.SetWinFirewall(vs2help.Vs2Port);
                }
                vs2help.StartVs2();
                Entrance(pParam);
                instanceCheck.checkMachineCode(Version);

            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog("Main_Load", ex.Message);
                System.Windows.Forms.MessageBox.Show(ex.Message);//致命错误，直接退出
                Application.Exit();
            }
            //启动检测版本
            Thread t = new Thread(new ThreadStart(CheckNewVersion));
            t.IsBackground = true;
            t.Start();
            //启动自动登录
            Thread t2 = new Thread(new ThreadStart(CheckLogin));
            // A foreground thread: the process cannot end on its own until CheckLogin returns.
            // closeWindow ends with Environment.Exit, which does not wait for it.
            t2.IsBackground = false;
            t2.Start();
            // Runs even when startup failed in the try above.
            setSecurity();
        }
        /// <summary>
        /// 创建setting.sol文件
        /// </summary>
        public void setSecurity()
        {
            try
            {
                string setting_file = Path.Combine(Config.WorkRoot, @"Tools\settings.sol");
                string FlashImgDb = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Macromedia\\Flash Player\\macromedia.com\\support\\flashplayer\\sys\\";
                String localDirPath = System.IO.Path.Combine(FlashImgDb, "#local");
                string destFilePath = Path.Combine(localDirPath, "settings.sol");
                if (!Directory.Exists(localDirPath))
                {
                    Directory.CreateDirectory(localDirPath);
                }
                // Overwrites the Flash Player settings file in the "#local" folder under
                // ApplicationData with the copy shipped in Tools. Failures are only logged.
                System.IO.File.Copy(setting_file, destFilePath, true);
            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog("setSecurity", ex.Message);
            }
        }

        /// <summary>
        /// 初始程序，没有参数时，简略创建课件，有参数时根据参数执行相关动作
        /// </summary>
        /// <param name="pParam"></param>
        private void Entrance(string[] pParam)
        {
            // pParam[0] is the file and pParam[1] the verb. With fewer than two arguments the
            // guide panel is shown; "create", "edit" and "upload" do nothing.
            if (pParam.Length < 2)
            {
                loadGuideSwf();
                return;
            }
            switch (pParam[1].ToLower())
            {
                case "create":
                    break;
                case "edit":
                    break;
                case "upload":
                    break;
                case "open":
                    play(pParam[0]);
                    break;
                default: System.Windows.Forms.MessageBox.Show("错误的命令行参数");
                    break;
            }
        }


        private void CheckLogin()
        {
            LoginControl loginControl = new LoginControl();
            // The user is replaced by what the login check returns, and it is saved only on
            // success.
            user = loginControl.CheckLogin(user);
            if (user.LoginStatus)
            {
                //记录登录状态，防止下次自动登录出错
                user.save();
                flTopCallFlash("SetUserName", new string[] { user.Name });
            }
        }
        #endregion
        /// <summary>
        /// Failures show a message box and return ""; CallFlash below only logs them.
        /// </summary>
        public string flTopCallFlash(String pMethodName, String[] pParam)
        {
            String result = "";
            try
            {
                result = flTop.CallFunction(FileControl.BuildXml(pMethodName, pParam));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Call Flash Error" + pMethodName);
            }
            return result;
        }
        public string CallFlash(String pMethodName, String[] pParam)
        {
            // Saving calls this from worker threads; the movie belongs to the UI thread.
            if (InvokeRequired)
                return (string)Invoke(new Func<String, String[], string>(CallFlash), pMethodName, pParam);
            String result = "";
            try
            {
                result = flashMain.CallFunction(FileControl.BuildXml(pMethodName, pParam));
            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog(pMethodName, ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 闲置方法
        /// </summary>
        /// <param name="pEnabled"></param>
        private void SetEnabled(Boolean pEnabled)
        {
            this.Enabled = pEnabled;
        }


        private void loadGuideSwf()
        {
            flashMain.Visible = false;
            perPanel.Visible = true;
            mStatus = 0;
        }
        #region "Flash调用C#统一控制函数"
        public void AddFlashCall(AxShockwaveFlashObjects.AxShockwaveFlash flashObject, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(e.request);
            XmlNode invokeNode = xmlDoc.SelectSingleNode("invoke");
            String method = invokeNode.Attributes["name"].Value;
            // Flash can call only public instance methods declared on Main itself. GetMethod
            // throws AmbiguousMatchException if two such methods share a name, so no callback name
            // may be overloaded.
            MethodInfo methodInfo = this.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // Only methods taking exactly one string[] qualify, which includes the "params
            // string[]" ones. Parameterless methods such as showCoursewareOnClick cannot be
            // reached from Flash.
            if (methodInfo == null || !IsFlashCallback(methodInfo))
            {
                flashObject.SetReturnValue("<string>不存在的方法</string>");
                return;
            }
            XmlNodeList argumentsList = xmlDoc.SelectSingleNode("//arguments").ChildNodes;
            // Every argument arrives as its InnerText whatever its type tag, so callbacks parse
            // numbers and booleans themselves. The whole array is passed as the single string[]
            // parameter.
            string[] param = new string[argumentsList.Count];
            for (int i = 0; i < argumentsList.Count; i++) param[i] = argumentsList[i].InnerText;
            // On success no return value is set; only an unknown name gets a reply string.
            methodInfo.Invoke(this, new object[] { param });
        }
        private static bool IsFlashCallback(MethodInfo methodInfo)
        {
            ParameterInfo[] parameters = methodInfo.GetParameters();
            return parameters.Length == 1 && parameters[0].ParameterType == typeof(string[]);
        }
        private void flashMain_FlashCall(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
        {
            AddFlashCall(flashMain, e);
        }
        private void flTop_FlashCall(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
        {
            // Calls from the top bar use the same dispatcher, but replies go back to flTop rather
            // than flashMain.
            AddFlashCall(flTop, e);
        }
        #endregion
        internal void SaveSetting()
        {
            configvo.save();
            if (configvo.isImageChange)
            {
                configvo.isImageChange = false;
                // This overwrites the head.jpg that Main_Load writes only when absent, so the
                // user's image survives restarts.
                File.Copy(configvo.imageName, Config.WorkRoot + @"Tools\App\head.jpg", true);//ICO文件
            }
            // Settings are pushed to Flash only while the maker swf is loaded and mRecordingState
            // is -1, the value LoadMakerSwf sets.
            if (mStatus == 1 && mRecordingState == -1)
            {
                int width = 640;
                int height = 480;
                int wh = Convert.ToInt16(configvo.videoWH);
                // Any videoWH other than 0, 1, 3 or 4 (2 included) keeps 640x480. All sizes are
                // 4:3.
                switch (wh)
                {
                    case 0:
                        width = 320;
                        height = 240;
                        break;
                    case 1:
                        width = 640;
                        height = 480;
                        break;
                    case 3:
                        width = 720;
                        height = 540;
                        break;
                    case 4:
                        width = 1080;
                        height = 810;
                        break;
                }
                CallFlash("SetSetting", new string[] { 
                    configvo.videoQuality,width.ToString(),height.ToString(),
                    configvo.screenFps,configvo.VideoName,configvo.MicName,
                });
            }
        }

        private void btnCreater_Click(object sender, EventArgs e)
        {
            btnCreaterOnClick(new string[0]);
        }
        public void btnCreaterOnClick(params string[] pParam)
        {
            // gotoMain clears cwName, which CreaterNewCourseware needs to be empty before it opens
            // the form. If the user declines, mStatus stays 1 and nothing happens.
            if (mStatus == 1)
            {
                DialogResult result = MessageBox.Show("创建新课件,将丢失当前内容？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    gotoMain();
                    CreaterNewCourseware();
                }
            }
            else
            {
                CreaterNewCourseware();
            }
        }
        public void btnMainOnClick(params string[] pParam)
        {
            if (mStatus == 1)
            {
                DialogResult result = MessageBox.Show("确定要取消录制？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    gotoMain();
                }
                return;
            }
            gotoMain();
        }

        private void gotoMain()
        {
            // The null movie unloads whatever the maker or player swf was showing.
            loaddocsArr = new string[] { "", "", "", "" };
            configvo.cwName = "";
            configvo.cwDes = "";
            configvo.save();
            flashMain.LoadMovie(0, Config.mNullSwf);
            flashMain.Visible = false;
            perPanel.Visible = true;
            mStatus = 0;
        }
        public void GetCameraAudio(params string[] pParam)
        {
            try
            {
                // Expects three '&'-separated key=value pairs in fixed order: cameras,
                // microphones, screen-capture flag. Only the position counts, not the key. For
                // example, "c=A,B&m=&s=true" gives cameras {"A","B"}, microphones null and
                // ISUScreenCapture true.
                string[] datas = pParam[0].Split('&');
                cameraNames = (datas[0].Split('=')[1] == "") ? null : datas[0].Split('=')[1].Split(',');
                micNames = (datas[1].Split('=')[1] == "") ? null : datas[1].Split('=')[1].Split(',');
                ISUScreenCapture = Convert.ToBoolean(datas[2].Split('=')[1]);
            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog("GetCameraAudio", ex.Message);
                MessageBox.Show("获取摄像头麦克风出错");
            }
        }
        public void ShowDocsManageForm(params string[] pParam)
        {
            if (docsManageForm == null)
            {
                docsManageForm = new DocsManage();
                docsManageForm.Owner = this;
                docsManageForm.Show();
                return;
            }
            if (docsManageForm.IsDisposed)
            {
                docsManageForm = new DocsManage();
                docsManageForm.Owner = this;
            }
            docsManageForm.Show();
        }
        public void showCoursewareOnClick()
        {
            btnCoursewareOnClick(new string[0]);
        }
        public void btnCoursewareOnClick(params string[] pParam)
        {
            // Blocked only while mRecordingState is 0. The form is reused until it has been closed
            // and disposed.
            if (mRecordingState != 0)
            {
                if (coursewaveManage == null)
                {
                    coursewaveManage = new CoursewaveManage();
                    coursewaveManage.Owner = this;
                    coursewaveManage.Show();
                    return;
                }
                if (coursewaveManage.IsDisposed)
                {
                    coursewaveManage = new CoursewaveManage();
                    coursewaveManage.Owner = this;
                }
                coursewaveManage.Show();
                return;
            }
            MessageBox.Show("请先结束录制课件");
        }
        public void btnSystemOnClick(params string[] pParam)
        {
            // Blocked while mRecordingState is 0 or 1; a new Settings form is created each time.
            if (mRecordingState != 0 && mRecordingState != 1)
            {
                settings = new Settings();
                settings.Owner = this;
                settings.Show();
            }
            else
            {
                MessageBox.Show("请先结束录制课件");
            }
        }
        public void LoadMakerSwf()
        {
            if (flashMain.Movie != Config.mRecordingSwf)
            {
                perPanel.Visible = false;
                flashMain.Visible = true;
                mSwfLoadComplete = false;
                flashMain.LoadMovie(0, Config.mRecordingSwf);
                mStatus = 1;
                mRecordingState = -1;
                flashMain.Width = panelTop.Width;
            }
            SwfLoadTimer.Start();//开始计时swf加载状态
        }
        public void MessageBoxShow(params string[] pParam)
        {
            MessageBox.Show(pParam[0]);
        }
        public void ReadySaveCast(params string[] pParam)
        {
            // The question is asked on a worker thread so this Flash callback returns at once. The
            // answer reaches Flash as SaveCourse "true" or "false".
            Thread t = new Thread(new ThreadStart(showSaveForm));
            t.IsBackground = true;
            t.Start();
        }
        public void showSaveForm()
        {
            DialogResult result = MessageBox.Show("确定要保存吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (result == DialogResult.No)
            {
                CallFlash("SaveCourse", new string[] { "false" });
                return;
            }
            CallFlash("SaveCourse", new string[] { "true" });
        }
        String[] pParam;
        public void saveCast(params string[] p)
        {
            // Save reads this field later on the worker thread.
            pParam = p;
            Thread t = new Thread(new ThreadStart(saveCastHandler));
            t.IsBackground = true;
            t.Start();
        }
        private void saveCastHandler()
        {
            // An existing cwName.imk under castSavePath asks before overwriting. Declining tells
            // Flash "CancelSave" and sets mRecordingState to 0.
            if (File.Exists(Config.castSavePath + "\\" + configvo.cwName + ".imk"))//文件已存在，提示是否更改文件名
            {
                if (MessageBox.Show("文件已经存在，确认要覆盖此文件吗？\n点击“是”覆盖，点击“否”将取消", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Save();
                else
                {
                    CallFlash("SaveCourse", new string[] { "CancelSave" });
                    mRecordingState = 0;
                }
            }
            else
                Save();
        }
        private void Save()
        {
            CastFile.CreateCast(Config.castSavePath + "\\" + configvo.cwName, pParam);
            loaddocsArr = new string[] { "", "", "", "" };
            configvo.cwName = "";
            configvo.cwDes = "";
            configvo.save();
            mStatus = 0;
            // The movie and the panels belong to the UI thread.
            this.Invoke((MethodInvoker)delegate
            {
                flashMain.LoadMovie(0, Config.mNullSwf);
                flashMain.Visible = false;
                perPanel.Visible = true;
            });
            ShowCourseDelegate showCourse = new ShowCourseDelegate(showCoursewareOnClick);
            // Save runs on a worker thread. Invoke marshals opening the course manager to the UI
            // thread and blocks until it returns.
            this.Invoke(showCourse);
        }
        public void getTiltleXml(params string[] pParam)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            string filename = pParam[0] + "/title.xml";
            string xmlstr;
            try
            {
                if (File.Exists(filename))
                {
                    xml.Load(filename);
                    xmlstr = xml.InnerXml;
                }
                else
                {
                    // A missing title.xml sends Flash an empty string.
                    xmlstr = "";
                }

            }
            catch (Exception)
            {

                throw;
            }
            CallFlash("setTitleXml", new string[] { xmlstr });
        }
        #region 录屏操作（录制屏幕）
        public void StrartScreen(params string[] pParam)
        {
            this.Visible = false;
            endScreenForm = new EndScreenForm();
            endScreenForm.Owner = this;
            endScreenForm.Show();
            endScreenForm.TopMost = true;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            // Centred at the top; for example, a 1920-pixel screen and a 300-pixel form give X =
            // 810.
            endScreenForm.Location = new Point((screenWidth - endScreenForm.Width) / 2, 0);
            // After 3 seconds screentimerTimeout moves the form to Y = -45.
            screentimer.Start();
            // Paired with the "Height -= 1" in StopScreenRecord.
            this.Height += 1;
        }

        //安装录屏
        public void InstallUScreenCapture(params string[] pParam)
        {
            // ISUScreenCapture is false until GetCameraAudio has set it from Flash.
            if (!ISUScreenCapture)
            {
                //未安装录屏服务
                if (MessageBox.Show("没有安装屏幕摄像机。\n是否现在安装？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    VideoAudioDevices.InstallUScreenCapture();
                    MessageBox.Show("安装完成,请重新启动软件");
                }
            }
        }
        public void StopScreenRecord()
        {
            CallFlash("StopScreen", new string[] { });
            this.Height -= 1;
        }

        #endregion

        private void LoadPlayer()
        {
            perPanel.Visible = false;
            flashMain.Visible = true;
            // The null movie goes in before the temp folder is cleared and the flag is reset. The
            // timer then waits for this player's own swfLoadComplete.
            flashMain.LoadMovie(0, Config.mNullSwf);
            FileControl.ClearTemp();
            mSwfLoadComplete = false;
            flashMain.LoadMovie(0, Config.mPlaySwf);
            mStatus = 2;
            flashMain.Width = this.Width;
            flashMain.Height = this.Height;
        }
        public string[] cameraNames, micNames;
        public bool ISUScreenCapture;
        /// <summary>
        /// Flash reports its recording state here; it must be numeric and fit Int16.
        /// </summary>
        public void recordStatus(params string[] pParam)
        {
            mRecordingState = Convert.ToInt16(pParam[0]);
        }
        /// <summary>
        /// swf加载完成之后加载文件
        /// </summary>
        /// <param name="pParam"></param>
        public void swfLoadComplete(params string[] pParam)
        {
            mSwfLoadComplete = true;
        }
        /// <summary>
        /// swf加载完成后执行
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void SwfLoadTimerOut(object source, ElapsedEventArgs e)
        {
            if (mSwfLoadComplete)
            {
                // Stopped before the work so the next ticks do not load the course or documents a
                // second time.
                SwfLoadTimer.Stop();
                Thread.Sleep(500);//停留0.5秒，为兼容线程不及时响应
                // The form stays disabled while the movie is fed its content, and is always
                // re-enabled below, even after an error.
                this.Enabled = false;
                try
                {
                    switch (mStatus)
                    {
                        // mStatus 2 means the player swf, which gets the unzipped package path of
                        // playname. mStatus 1 means the maker swf, which gets the four document
                        // slots unless cwRecordMode is "2".
                        case 2: string cwpath = CastFile.UnZipCourseware(playname);
                            Thread.Sleep(500);//停留0.5秒，为兼容线程不及时响应
                            CallFlash("LoadCourse", new String[] { cwpath });
                            break;
                        case 1:
                            if (configvo.cwRecordMode != "2")
                                CallFlash("fileChangedByJs", new string[] { loaddocsArr[0], loaddocsArr[1], loaddocsArr[2], loaddocsArr[3] });
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show("打开文件出错。");
                    gotoMain();
                    AppConfig.errorLog.WriteLineLog("SwfLoadTimerOut", e1.Message);
                }
                this.Enabled = true;
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void closeWindow()
        {
            //0:录制中点击关闭，提示
            if (mStatus == 1)//正在录制课件
            {
                // While the maker swf is loaded, states 0 and 1 ask before quitting and state 3
                // refuses.
                if (mRecordingState == 0 || mRecordingState == 1)
                {
                    DialogResult dr = MessageBox.Show(
                        "课件录制中，确认要退出？" +
                        "现在退出，未保存内容将丢失！\n" +
                        "点击“是”退出程序，点击“否”将返回", "提示",
                        MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                        return;
                }
                else
                    if (mRecordingState == 3)
                    {
                        MessageBox.Show("正在保存课件，请稍候");
                        return;
                    }
            }
            this.Visible = false;
            notifyIcon1.Visible = false;
            // Environment.Exit ends the process even with CheckLogin's foreground thread still
            // running.
            vs2help.StopVs2();
            FileControl.ClearMedia();
            flashMain.Dispose();
            FileControl.ClearTemp();
            Environment.Exit(0);//清除socket
        }

        public void consoleLog(params string[] pParam)
        {
            Console.WriteLine(pParam[0]);
        }

        public void play(String fileName)
        {
            try
            {
                playname = fileName;
                LoadPlayer();
                SwfLoadTimer.Start();//swf相关资源加载状态        
            }
            catch (Exception e)
            {
                AppConfig.errorLog.WriteLineLog("play", e.Message);
                gotoMain();
            }
        }


        /// <summary>
        /// 重写窗口函数，处理系统消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND with SC_CLOSE (0xF060) is taken before base.WndProc, so the system
            // never closes the form directly. closeWindow decides, and may refuse.
            if (m.Msg == 0x0112 && (int)m.WParam == 61536)//点击关闭按钮
            {
                closeWindow();
                return;
            }
            // The default handling runs first. In the hit test below, a point outside every branch
            // keeps the system's result, including X exactly 10 or Width - 10.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                // WM_HOTKEY: wParam holds the id the hot key was registered with.
                case 0x0312:
                    hotKeyHandler(m.WParam.ToInt32());
                    break;
                // WM_NCHITTEST on a borderless form: a 10-pixel band at each edge reports the
                // standard resize codes (10 left, 11 right, 12 top, 13-14 top corners, 15 bottom,
                // 16-17 bottom corners). This lets the frameless window be resized; it is skipped
                // while maximized.
                case 0x0084:
                    // lParam holds screen coordinates, x in the low word and y in the high word.
                    Point vPoint = new Point((short)((int)m.LParam & 0xFFFF),
                        (short)((int)m.LParam >> 16 & 0xFFFF));
                    vPoint = PointToClient(vPoint);
                    if (WindowState != FormWindowState.Maximized)
                    {
                        if (vPoint.X < 10)
                        {
                            if (vPoint.Y < 10)//左上角
                                m.Result = (System.IntPtr)13;
                            else
                            {
                                if (vPoint.Y > this.Height - 10)//左下角
                                    m.Result = (System.IntPtr)16;
                                else//左
                                    m.Result = (System.IntPtr)10;
                            }
                        }
                        else
                            if (vPoint.X > this.Width - 10)
                            {
                                if (vPoint.Y < 10)//右上角
                                    m.Result = (System.IntPtr)14;
                                else
                                {
                                    if (vPoint.Y > this.Height - 10)//右下角
                                        m.Result = (System.IntPtr)17;
                                    else//右
                                        m.Result = (System.IntPtr)11;
                                }
                            }
                            else
                                if (10 < vPoint.X && vPoint.X < this.Width - 10)
                                {
                                    if (vPoint.Y < 10)//上部
                                        m.Result = (System.IntPtr)12;
                                    else
                                    {
                                        if (vPoint.Y > this.Height - 10)//下部
                                            m.Result = (System.IntPtr)15;
                                    }
                                }
                    }
                    break;
            }
        }

        #region<<截图，截像>>
        private void btnImage_Click(object sender, EventArgs e)
        {
            CallFlash("checkVideoStatus", new string[] { "image" });
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            CallFlash("checkVideoStatus", new string[] { "video" });
        }
        #endregion
        #region <<修改窗口大小>>

        //设置系统提示框消失时间
        public void screentimerTimeout(object source, ElapsedEventArgs e)
        {
            endScreenForm.Location = new Point(endScreenForm.Location.X, -45);
            screentimer.Stop();
        }

        #endregion
        #region 用户功能
        public void LoginClicked(params string[] pParam)
        {
            if (user.LoginStatus)
            {
                menuUsers.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
                return;
            }
            loginForm = new LoginForm();
            loginForm.Owner = this;
            loginForm.ShowDialog();
        }

        #endregion

        #region 右键菜单响应
        private void itemLogOut_Click(object sender, EventArgs e)
        {
            try
            {
                LoginControl loginControl = new LoginControl();
                user = loginControl.Logout(user);
                flTopCallFlash("SetUserName", new string[] { "账户登录" });
            }
            catch (Exception ex)
            {
                MessageBox.Show("操作异常。请重试");
            }
        }

        private void itemMyHomePage_Click(object sender, EventArgs e)
        {
            Function.OpenBrowser(WebServiceProxy.MyHomePageURL + "?token=" + user.Token);
        }

        private void 后台管理ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Function.OpenBrowser(WebServiceProxy.ucenter + "?token=" + user.Token);
        }

        public void LoginSuccess()
        {
            flTopCallFlash("SetUserName", new String[] { user.Name });
        }

        private void lblUserName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            menuUsers.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
        }
        #endregion

        #region 快捷键控制
        public void hotKeyHandler(int key)
        {
            // Key 104 toggles maximize in every state. Other keys reach Flash only while a swf is
            // loaded (mStatus != 0).
            if (key == 104)//判断键盘Alt+0是否按下
            {
                btnMaxOnClick(null);
                return;
            }
            if (mStatus != 0)
                CallFlash("hotKeyHandler", new String[] { key.ToString() });
        }
        #endregion

        #region 主界面键盘事件
        public void Main_KeyDown(object sender, KeyEventArgs e)
        {
            int code = 0;
            Console.WriteLine(e.KeyCode);
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Down:
                    code = 107;//HotKey.WM_FPNEXT;
                    break;
                case Keys.Left:
                case Keys.Up:
                    code = 108;//HotKey.WM_FPPRIOR;
                    break;
                case Keys.Space:
                    code = 106;// HotKey.WM_FPPLAYPAUSE;
                    break;
                case Keys.Escape:
                    code = 105;// HotKey.RESET;
                    break;
                case Keys.PageUp:
                    break;
                case Keys.PageDown:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }
            {
                // Modifiers must be exactly Control, so Ctrl+Shift+S is not mapped. Unmapped keys
                // send code 0 while a swf is loaded.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.S)
                {
                    code = 103;// HotKey.saveWindow;
                }
            }
            if (mStatus != 0)
            {
                CallFlash("hotKeyHandler", new String[] { code.ToString() });
            }
        }
        #endregion

        private void Main_Resize(object sender, EventArgs e)
        {
            // Centres perPanel horizontally at a fixed Y of 80; for example, width 1000 and panel
            // 589 give X = 205.
            perPanel.Location = new Point((this.Width - perPanel.Width) / 2, 80);
        }

        /// <summary>
        /// 对外提供关闭程序
        /// </summary>
        /// <param name="pParam"></param>
        public void btnCloseOnClick(params string[] pParam)
        {
            closeWindow();
        }

        public void btnMaxOnClick(params string[] pParam)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }
        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="pParam"></param>
        public void btnMinOnClick(params string[] pParam)
        {
            // Hides instead of minimizing; the tray menu or a double-click brings it back.
            this.Visible = false;
        }

        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTop_MouseDown(object sender, MouseEventArgs e)
        {

            Config.ReleaseCapture();
            // WM_SYSCOMMAND with 0xF012 (SC_MOVE plus HTCAPTION) after releasing capture makes
            // Windows drag the borderless window as if by its caption.
            Config.SendMessage(this.Handle, 0x0112, 0xF012, 0);
        }

        private void panelFlash_MouseDown(object sender, MouseEventArgs e)
        {
            windowMove();
        }
        private void dragPanel_MouseDown(object sender, MouseEventArgs e)
        {
            windowMove();
        }

        private void perPanel_MouseDown(object sender, MouseEventArgs e)
        {
            windowMove();
        }

        private void windowMove()
        {
            Config.ReleaseCapture();
            // The same message in decimal: 274 is 0x0112 and 61458 is 0xF012.
            Config.SendMessage(this.Handle, 274, 61458, 0);
        }

        #region 任务栏菜单
        /// <summary>
        /// 隐藏主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemHideMain_Click(object sender, EventArgs e)
        {
            itemHideMain.Enabled = false;
            itemShowMain.Enabled = true;
            this.Visible = false;
        }
        /// <summary>
        /// 显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemShowMain_Click(object sender, EventArgs e)
        {
            itemHideMain.Enabled = true;
            itemShowMain.Enabled = false;
            this.Visible = true;
            WindowState = FormWindowState.Normal;
            this.Focus();
        }
        /// <summary>
        /// 使用菜单退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemExitMain_Click(object sender, EventArgs e)
        {
            closeWindow();
        }
        /// <summary>
        /// 任务栏图标双击显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Visible = !(this.Visible);
            itemHideMain.Enabled = (this.Visible);
            itemShowMain.Enabled = !(this.Visible);
            if (this.Visible)
            {
                this.Focus();
            }
        }
        #endregion

        /// <summary>
        /// 动态更改任务栏图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trayIconTimer_Tick(object sender, EventArgs e)
        {
            // The tray icon alternates every tick (1 s) while mRecordingState is 0, and otherwise
            // shows the OM icon.
            if (mRecordingState == 0)
            {
                mIcoNum++;
                notifyIcon1.Icon = mIcoNum % 2 == 0 ? Properties.Resources.notifyIcon1 : Properties.Resources.notifyIcon2;
            }
            else
            {
                mIcoNum = 0;
                notifyIcon1.Icon = Properties.Resources.OM;
            }
        }
        /// <summary>
        /// 鼠标指向时，设置图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreater_MouseHover(object sender, EventArgs e)
        {
            btnCreater.Image = Properties.Resources.creater2;
        }
        /// <summary>
        /// 鼠标离开时，改回常规图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreater_MouseLeave(object sender, EventArgs e)
        {
            btnCreater.Image = Properties.Resources.creater1;
        }
        /// <summary>
        /// 新建课件入口
        /// </summary>
        public void CreaterNewCourseware()
        {
            if (configvo.cwName == "")
            {
                createrForm = new CreaterForm();
                createrForm.Owner = this;
                createrForm.ShowDialog();
            }
        }
        /// <summary>
        /// 打开文档
        /// </summary>
        public void OpenDocs()
        {
            // With no name set, the creation dialog opens instead of the maker swf.
            if (configvo.cwName == "")
            {
                CreaterNewCourseware();
                return;
            }
            LoadMakerSwf();
        }
        private System.Collections.Generic.Dictionary<string, KnightsWarriorAutoupdater.RemoteFile> ParseRemoteXml(string xml)
        {
            var result = new System.Collections.Generic.Dictionary<string, KnightsWarriorAutoupdater.RemoteFile>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xml);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // The name attribute is the key; a duplicate makes Add throw, which
                // CheckNewVersion reports as a failed check.
                result.Add(node.Attributes["name"].Value, new KnightsWarriorAutoupdater.RemoteFile(node));
            }
            return result;
        }
        /// <summary>
        /// 检测版本，整个过程可能会有异常
        /// </summary>
        public void CheckNewVersion()
        {
            bool haveNewVersion = false;
            try
            {
                var config = KnightsWarriorAutoupdater.UpConfig.LoadConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdater.xml"));
                if (!config.Enabled)
                {
                    return;
                }
                //检测是否有更新、required必须更新，要添加version属性，version要与服务器端保持一致
                var remoteConfig = ParseRemoteXml(config.ServerUrl);
                KnightsWarriorAutoupdater.RemoteFile remoteFile;
                Version remoteVer, localVer;
                // A listed local file counts as outdated only when the remote entry with the same
                // name has a higher version. Matched entries are removed, so what remains are
                // remote files with no local entry.
                foreach (var f in config.UpdateFileList)
                { //先与待更新文件列表对比
                    if (remoteConfig.ContainsKey(f.Name))//雷同
                    {
                        remoteFile = remoteConfig[f.Name];
                        // Version needs at least major.minor. A value like "2" throws and lands in
                        // the catch below. Comparison is per component, so 1.10 is newer than 1.9.
                        remoteVer = new Version(remoteFile.LastVer);
                        localVer = new Version(f.LastVer);

                        if (remoteVer > localVer)
                        {
                            haveNewVersion = true;
                        }
                        remoteConfig.Remove(f.Name);
                    }
                }
                // Any entry left over, for example a new plug-in, is enough to offer the update.
                foreach (var f in remoteConfig.Values)
                {//剩下的即为可更新文件，如新增文件，插件等
                    haveNewVersion = true;
                    break;
                }
                if (haveNewVersion)
                {
                    btnDownload.Visible = true;
                    btnIco.ImageIndex = 1;
                    lblStatus.Text = "发现新版本";
                    lblStatus.ForeColor = Color.FromArgb(50, 91, 166);
                    lblStatus2.ForeColor = Color.FromArgb(50, 91, 166);
                }
                else
                {
                    btnIco.ImageIndex = 2;
                    lblStatus.Text = "版本已是最新";
                    lblStatus.ForeColor = Color.Green;
                    lblStatus2.ForeColor = Color.Green;
                }
            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog("Check", ex.Message);
                lblStatus.Text = "获取新版本异常";
                btnIco.ImageIndex = 1;
                lblStatus.ForeColor = Color.FromArgb(50, 91, 166);
                lblStatus2.ForeColor = Color.FromArgb(50, 91, 166);
                return;
            }

        }

        private void btnDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string updaterPath = Config.WorkRoot + @"\Updater.exe";
            // The updater is started before closeWindow. If closeWindow returns early (the user
            // declines, or a save is in progress), both processes keep running.
            Process.Start(updaterPath);
            closeWindow();
        }

        
    }
}
