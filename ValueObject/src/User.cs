/*
 * Holds the login account and keeps part of it in the XML file at Config.user. save writes
 * RememberPwd and Token every time. It writes Name and Password only when RememberPwd is set, the
 * password protected with Windows DPAPI for the current user. load reads those elements back and
 * passes the password through Unprotect. Id, RealName, LoginStatus and message are never written
 * to the file.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Utils;

namespace ValueObject
{
    [Serializable]
    public class User
    {
        public String Id { get; set; }

        public String Name { get; set; }

        public String RealName { get; set; }

        public String Password { get; set; }

        public String Token { get; set; }

        public bool RememberPwd { get; set; }

        public bool LoginStatus { get; set; }

        public String message;

        public void load()
        {

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            try
            {


                // Properties whose elements are absent are left as they were, not reset. A missing
                // file therefore changes nothing.
                if (!System.IO.File.Exists(Config.user))
                {
                    document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><User/>");
                    //根据当前xml 生成一个XmlDocument对象

                }
                else
                {
                    // No separate catch guards this call, so an unparsable file goes straight to
                    // the outer catch and no property is changed.
                    document.Load(Config.user);


                }

                //表示选择一个节点第一之和节点表达式相同的节点
                System.Xml.XmlNode nameNode = document.SelectSingleNode("//Name");
                if (nameNode != null)
                {
                    Name = nameNode.InnerText;

                }



                System.Xml.XmlNode pwdNode = document.SelectSingleNode("//Password");
                if (pwdNode != null)
                {
                    Password = Unprotect(pwdNode.InnerText);
                }

                System.Xml.XmlNode tokenNode = document.SelectSingleNode("//Token");
                if (tokenNode != null)
                {
                    Token = tokenNode.InnerText;

                }

                // The element name RemrmberPwd must match the one save writes. Convert.ToBoolean
                // accepts the True or False that bool.ToString produces. Any other text throws
                // FormatException into the outer catch, by which point Name, Password and Token
                // have already been assigned.
                System.Xml.XmlNode rememberPwdNode = document.SelectSingleNode("//RemrmberPwd");
                if (rememberPwdNode != null)
                {
                    RememberPwd = Convert.ToBoolean(rememberPwdNode.InnerText);

                }


            }
            catch (Exception e)
            {
                AppConfig.errorLog.WriteLineLog("User Load", e.Message);

            }

        }

        /// <summary>
        /// Rebuilds the file from scratch on each call, and the write is the last step, so any
        /// exception leaves the previous file as it was.
        /// </summary>
        public void save()
        {
            try
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();

                xDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><User/>");

                //查找需要追加子节点的父节点
                System.Xml.XmlNode xElemUser = xDoc.SelectSingleNode("/User");


                System.Xml.XmlElement xElemRememberPwd = xDoc.CreateElement("RemrmberPwd");
                xElemRememberPwd.InnerText = this.RememberPwd.ToString();
                xElemUser.AppendChild(xElemRememberPwd);

                System.Xml.XmlElement xElemName = xDoc.CreateElement("Name");

                System.Xml.XmlElement xElemPassword = xDoc.CreateElement("Password");
                // Name and password are stored only when RememberPwd is set, the password encrypted
                // for this user of this machine; otherwise empty elements are written so the next
                // load clears them.
                if (this.RememberPwd)
                {
                    xElemName.InnerText = this.Name;
                    // Password must be non-null here: Encoding.UTF8.GetBytes throws on null, and
                    // the catch then logs the error with nothing saved.
                    xElemPassword.InnerText = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(this.Password), null, DataProtectionScope.CurrentUser));
                }
                else
                {
                    xElemName.InnerText = "";
                    xElemPassword.InnerText = "";
                }

                // Child order does not matter, because load finds each element by name at any
                // depth.
                xElemUser.AppendChild(xElemPassword);
                xElemUser.AppendChild(xElemName);


                System.Xml.XmlElement xElemToken = xDoc.CreateElement("Token");
                // The token is saved whatever RememberPwd says.
                xElemToken.InnerText = Token;

                xElemUser.AppendChild(xElemToken);

                xDoc.Save(Config.user);
            }
            catch (Exception e)
            {
                AppConfig.errorLog.WriteLineLog("User save",e.Message);
            }

        }

        /// <summary>
        /// The password that save encrypted. Text in another form, as in a file saved before
        /// passwords were encrypted, is the password itself.
        /// </summary>
        private static string Unprotect(string text)
        {
            try
            {
                // Text that is not Base64 throws FormatException. Valid Base64 that this user's
                // DPAPI did not produce throws CryptographicException. For example, the stored
                // text "abcd" decodes to three bytes, fails to unprotect, and is returned as
                // "abcd".
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
            }
            catch (FormatException)
            {
                return text;
            }
            catch (CryptographicException)
            {
                return text;
            }
        }
    }
}
