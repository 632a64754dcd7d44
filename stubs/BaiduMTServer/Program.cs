// Stand-in for the Baidu general translation API, for running and testing the plug-in here.
// Usage: BaiduMTServer.exe 127.0.0.1:PORT APPID SECRET
// It answers GET /api/trans/vip/translate as the service does, checking the parameters, the app ID
// and the sign. As a plain stand-in for machine translation, dst is q with its letters upper-cased
// outside <...> markup, so tags come back as they were sent.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace BaiduMTServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string appid = args[1], secret = args[2];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + args[0] + "/api/trans/vip/");
            listener.Start();
            Console.WriteLine("listening on http://" + args[0] + "/api/trans/vip/translate");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string rawUrl = context.Request.RawUrl;
                int query = rawUrl.IndexOf('?');
                NameValueCollection parameters = HttpUtility.ParseQueryString(query < 0 ? "" : rawUrl.Substring(query + 1), Encoding.UTF8);
                byte[] body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(Answer(parameters, appid, secret)));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static object Answer(NameValueCollection p, string appid, string secret)
        {
            string q = p["q"], from = p["from"], to = p["to"];
            if (string.IsNullOrEmpty(q) || string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return Error("54000", "PARAM_FROM_TO_OR_Q_EMPTY");
            }
            if (p["appid"] != appid)
            {
                return Error("52003", "UNAUTHORIZED USER");
            }
            string expected = Md5Hex(appid + q + p["salt"] + secret);
            if (!string.Equals(p["sign"], expected, StringComparison.OrdinalIgnoreCase))
            {
                return Error("54001", "Invalid Sign");
            }
            string dst = Regex.Replace(q, "<[^>]*>|[^<]+", m => m.Value.StartsWith("<") ? m.Value : m.Value.ToUpperInvariant());
            // Echoes from and to as sent and puts all of q in one trans_result entry, unlike the
            // service, which names the detected language when from is auto and gives one entry for
            // each line of q.
            return new Dictionary<string, object>
            {
                { "from", from },
                { "to", to },
                { "trans_result", new[] { new Dictionary<string, string> { { "src", q }, { "dst", dst } } } },
            };
        }

        private static Dictionary<string, string> Error(string code, string message)
        {
            return new Dictionary<string, string> { { "error_code", code }, { "error_msg", message } };
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
