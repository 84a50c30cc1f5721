/*
 * Wraps the account web service. Login, token check and logout each POST form data through
 * HttpService and parse the XML reply, in which the absence of /root/errcode means success and
 * /root/explain carries the error text. Each method updates and returns the same User it was
 * given.
 */
using ValueObject;
using System.Xml;
using System.Web;
using System.Web.Security;
using Utils;

namespace Controls.Implement
{
    public class LoginControl
    {
        public LoginControl()
        { }

        /// <summary>
        /// A null or empty token fails without sending a request. Otherwise the token is posted to
        /// TokenCheck; if it is rejected, the server's explanation goes to message and the token is
        /// cleared.
        /// </summary>
        public User CheckLogin(User user)
        {
            if (user.Token != "" && user.Token != null)
            {
                HttpService http = new HttpService();
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(http.PostData("token=" + user.Token, WebServiceProxy.TokenCheck, "", ""));

                XmlNode errcode = xml.SelectSingleNode("/root/errcode");
                if (errcode == null)
                {
                    user.LoginStatus = true;
                }
                else
                {
                    user.message = xml.SelectSingleNode("/root/explain").InnerText;
                    user.LoginStatus = false;
                    user.Token = "";
                }
            }
            else
            {
                user.LoginStatus = false;
            }
            return user;
        }

        public User Login(User user)
        {
            HttpService http = new HttpService();
            // The password is sent as the MD5 hex digest from FormsAuthentication; only the name
            // is URL-encoded, since a hex digest needs no encoding. On success, message keeps the
            // raw reply XML.
            user.message = http.PostData("name=" + HttpUtility.UrlEncode(user.Name) + "&pass=" +
                FormsAuthentication.HashPasswordForStoringInConfigFile(user.Password, "MD5"),
                WebServiceProxy.LoginUrl, "", "");

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(user.message);

            XmlNode errcode = xml.SelectSingleNode("/root/errcode");
            if (errcode == null)
            {
                user.Id = xml.SelectSingleNode("/root/uid").InnerText;
                user.RealName = xml.SelectSingleNode("/root/realname").InnerText;
                user.Token = xml.SelectSingleNode("/root/token").InnerText;
                user.LoginStatus = true;
            }
            else
            {
                user.message = xml.SelectSingleNode("/root/explain").InnerText;
                // A failed login also clears the name and the token.
                user.Name = "";
                user.Token = "";
                user.LoginStatus = false;
            }
            return user;
        }

        public User Logout(User user)
        {
            HttpService http = new HttpService();
            // The token and login status are cleared whatever the server replies; message keeps
            // the raw reply.
            user.message = http.PostData("token=" + user.Token, WebServiceProxy.LogoutUrl, "", "");
            user.Token = "";
            user.LoginStatus = false;
            return user;
        }

        public void LinkToSignUp()
        {
            Function.OpenBrowser(WebServiceProxy.SignUpURL);
        }

        public void LinkToForgetPwd()
        {
            Function.OpenBrowser(WebServiceProxy.ForgetPasswordURL);
        }
    }
}
