/*
 * Holds the web-service endpoints as static strings, most of them built by appending a path to
 * Host.
 */
namespace ValueObject
{
    public class WebServiceProxy
    {
        public static string Host = "http://www.portal.example/";
        public static string Om = "http://www.conference.example/";

        /// <summary>
        /// Static initializers run once, in declaration order, so Host must stay above every field
        /// that uses it. Assigning Host at run time later does not change the URLs already built.
        /// </summary>
        public static string LoginUrl = Host+"proact/Login";
        public static string LogoutUrl = Host + "proact/LogOut";
        public static string ForgetPasswordURL = Host + "user/forgot_password";
        /// <summary>
        /// Sign-up uses the bare Host with no path appended.
        /// </summary>
        public static string SignUpURL = Host;
        public static string MyHomePageURL = Host + "proact/myHomePage";
        public static string TokenCheck = Host + "proact/TokenCheck";
        public static string ucenter = Host + "proact/ucenter";


        public static string getDocStatusUrl = Host + "proact/getDocStatus";
        public static string WebUrl = Host + "proact/getDocsList";
        public static string DeleteUrl = Host + "proact/deleteDoc";
        public static string UploadDocsUrl = Host + "proact/uploadDocs";
        public static string UploadZipUrl = Host + "proact/uploadDocsZip";
        public static string ConvertFilesUrl = Host + "proact/generateCoursewareByDoc";
        public static string uploadImk = Host + "proact/uploadImk";
        public static string downDocsZip = Host + "proact/downDocsZip";

        public static string checkNewVersion = Host + "proact/checknewversion";

        public static string getCoursewareUrl = Host + "proact/getCoursewareList";

        public static string installUrl = Host + "robot/collect/install";
    }
}
