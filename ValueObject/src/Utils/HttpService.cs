/*
 * Sends a form-encoded POST synchronously with HttpWebRequest and reads the whole reply as UTF-8
 * text.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Utils
{
    public class HttpService
    {
        /// <summary>
        /// Posts data as a UTF-8 form and returns the response text.
        /// </summary>
        public string PostData(string data, string url, string a, string b)
        {
            // data is sent exactly as given, so the caller must supply it already form-encoded.
            byte[] body = Encoding.UTF8.GetBytes(data);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength counts bytes, not characters; "é" is two UTF-8 bytes.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            // GetResponse throws WebException for HTTP error statuses, so a failure reaches the
            // caller as an exception, not as text.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
