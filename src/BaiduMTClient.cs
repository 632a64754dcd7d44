/*
 * Sends one source text to a translation endpoint with an HTTPS GET and wraps the reply as a
 * single source and translation pair. The request is signed with a hash of the app id, the text, a
 * random salt and the key. The JSON reply is deserialized into BaiduMTReturnResult, and only the
 * first result's dst is passed through normalizeTransltion.
 */
namespace Baidu_MT
{
	using Sdl.LanguagePlatform.Core;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Net;
	using System.IO;
	using System.Web;
	using System.Web.Script.Serialization;
	using System.Windows.Forms;

	public class BaiduMTClient : Common
	{
		public List<List<string>> get_TUlist(string appid, string appkey, string source, string sourcelang, string targetlang)
		{
			List<List<string>> listTU = new List<List<string>>();
			string transtring = "";
			// If the id, key or either language code is empty, no request is made and the pair
			// carries an empty translation; source itself is not checked.
			if (appid != "" && appkey != "" && sourcelang != "" && targetlang != "")
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				string url = Environment.GetEnvironmentVariable("BAIDU_MT_URL") ?? "https://api.fanyi.baidu.com/api/trans/vip/translate";
				Random rd = new Random();
				string salt = rd.Next(100000).ToString();

				// The hash is built from the raw source, while the query carries its URL-encoded
				// form.
				string sign = GetMd5Hash(appid + source + salt + appkey);

				url += "?q=" + HttpUtility.UrlEncode(source);
				url += "&from=" + sourcelang;
				url += "&to=" + targetlang;
				url += "&appid=" + appid;
				url += "&salt=" + salt;
				url += "&sign=" + sign;


				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "GET";
				request.ContentType = "text/html;charset=UTF-8";
				request.UserAgent = null;
				request.Timeout = 6000;
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				Stream myResponseStream = response.GetResponseStream();
				StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
				string retString = myStreamReader.ReadToEnd();
				myStreamReader.Close();
				myResponseStream.Close();
				JavaScriptSerializer s = new JavaScriptSerializer();
				s.MaxJsonLength = int.MaxValue;
				BaiduMTReturnResult t = s.Deserialize<BaiduMTReturnResult>(retString);
				// Only the first trans_result entry is used.
				transtring = t.trans_result[0].dst;
				transtring = normalizeTransltion(transtring);
			}
			List<string> templist = new List<string>();
			templist.Add(source);
			templist.Add(transtring);
			listTU.Add(templist);
			return listTU;
		}
	}
}
