/*
 * Holds shared helpers for file reading and writing, parsing tab-separated language-list lines,
 * dictionary lookups with defaults, regex text processing and MD5 hashing. The static constructor
 * reads the running assembly's product version and sets the list of service types, which the
 * settings dialog matches by index against its combo box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Baidu_MT
{
    public class Common
    {
        private static Assembly assembly;
        private static FileVersionInfo fileVersionInfo;
        public static readonly string productversion;
        public static readonly List<string> typelist;

        public string getFileContent(string file)
        {
            // Opens the file read-only; FileMode.Open throws FileNotFoundException when the file
            // does not exist.
            FileStream fs = new FileStream(@file, FileMode.Open, FileAccess.Read);

            StreamReader sr = new StreamReader(fs);
            string str = sr.ReadToEnd();
            sr.Close();
            fs.Close();
            return str;
        }

        public void createFile(string file,string content)
        {
            // A StreamWriter built from a path creates the file or overwrites its existing
            // content, writing UTF-8.
            StreamWriter f = new StreamWriter(@file);
            f.Write(content);
            f.Close();
        }

        public static List<string> getEachLineFromFile(string file)
        {
            List<string> strarr = new List<string>();
            FileStream fs = new FileStream(@file, FileMode.Open, FileAccess.Read);

            StreamReader sr = new StreamReader(fs);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                // Whitespace-only lines are skipped, but the lines that are kept are stored
                // untrimmed.
                if (line.Trim() != "")
                {
                    strarr.Add(line);
                }
            }
            sr.Close();
            fs.Close();
            return strarr;
        }

        /// <summary>
        /// Each line is read as tab-separated columns: a display name, a code to match and the
        /// service's code. Returns column 0 of every line that has at least three columns and a
        /// non-blank name.
        /// </summary>
        public static List<string> getBaiduMTLanguageNameList(List<string> supportedlanguagelist)
        {
            List<string> array = new List<string>();
            char[] split = new char[] { '\t' };
            if (supportedlanguagelist.Count > 0)
            {
                for (int i = 0; i < supportedlanguagelist.Count; i++)
                {
                    string[] arr = supportedlanguagelist[i].Split(split);
                    if (arr.Length >= 3)
                    {
                        if (arr[0].Trim() != "")
                        {
                            array.Add(arr[0]);
                        }
                    }
                }
            }
            return array;
        }

        public static List<string> getBaiduMTLanguageCode(List<string> supportedlanguagelist, string inputsourcelang, string inputtargetlang)
        {
            List<string> array = new List<string>();
            char[] split = new char[] { '\t' };
            string source = "";
            string target = "";
            if (supportedlanguagelist.Count > 0)
            {
                for (int i = 0; i < supportedlanguagelist.Count; i++)
                {
                    string[] arr = supportedlanguagelist[i].Split(split);
                    if (arr.Length >= 3)
                    {
                        // Compares the trimmed column 1 with the input and takes the trimmed
                        // column 2; the first matching line wins. For the line "Name\tabc\txyz",
                        // input "abc" yields "xyz".
                        if (inputsourcelang == arr[1].Trim())
                        {
                            source = arr[2].Trim();
                            break;
                        }
                    }
                }
                for (int i = 0; i < supportedlanguagelist.Count; i++)
                {
                    string[] arr = supportedlanguagelist[i].Split(split);
                    if (arr.Length >= 3)
                    {
                        if (inputtargetlang == arr[1].Trim())
                        {
                            target = arr[2].Trim();
                            break;
                        }
                    }
                }
            }
            // The result holds [source, target] only when both codes were found; otherwise it is
            // empty, so callers can test Count.
            if (source != "" && target != "")
            {
                array.Add(source);
                array.Add(target);
            }
            return array;
        }

        public string StripTags(string source)
        {
            // Removes every span from '<' to the next '>', e.g. "a<b>c" becomes "ac".
            return Regex.Replace(source, "<[^>]*>", string.Empty);
        }


        public string getDictStringValue(Dictionary<string,string> dict,string key)
        {
            // A missing key yields an empty string instead of throwing.
            string result = "";
            if (dict.ContainsKey(key))
            {
                result = dict[key];
            }
            return result;
        }

        public int getDictIntValue(Dictionary<string, int> dict, string key)
        {
            // A missing key yields 0 instead of throwing.
            int result = 0;
            if (dict.ContainsKey(key))
            {
                result = dict[key];
            }
            return result;
        }

        public static int getDictIndex(Dictionary<string, int> dict, string key)
        {
            // Returns the key's position in the order Keys enumerates, or -1 when the key is
            // absent.
            int result = Array.IndexOf(dict.Keys.ToArray(), key);
            return result;
        }

        public static string normalizeTransltion(string translation)
        {
            string result = translation;
            string regexValue1, regexValue4, regexValue5;
            // Each pattern marks its pieces with capture groups that normalizeReplaceText joins
            // back together; Singleline lets '.' also match newlines.
            regexValue1 = "(<.*?)(\r\n)([ ]*?>)";
            regexValue4 = "(<)()(\\s*[^!])";
            regexValue5 = "([^-])()(>)";
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            result = Regex.Replace(result, regexValue1, normalizeReplaceText, options);
            result = Regex.Replace(result, regexValue4, normalizeReplaceText, options);
            result = Regex.Replace(result, regexValue5, normalizeReplaceText, options);
            return result;
        }

        private static string normalizeReplaceText(Match m)
        {
            string oldValue = m.Value;
            // Groups 4 and 5 are not defined by these patterns, so each of them gives an empty
            // string.
            string newValue = m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value + m.Groups[5].Value;
            if (oldValue != newValue)
            {
                return newValue;
            }
            return oldValue;
        }

        /// <summary>
        /// Computes the MD5 hash of the UTF-8 bytes. The 16 hash bytes become 32 uppercase hex
        /// characters.
        /// </summary>
        public static string GetMd5Hash(string str)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            foreach (var b in hash)
            {
                sb.Append(b.ToString("X2"));
            }

            return sb.ToString();
        }

        static Common()
        {
            // Location is the path of the loaded assembly file; its ProductVersion is shown in the
            // dialog title.
            assembly = Assembly.GetExecutingAssembly();
            fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            productversion = fileVersionInfo.ProductVersion;
            // The order matches comboBox1's items, because the dialog uses IndexOf on this list to
            // choose a combo index.
            typelist = new List<string>() { "generic", "tm" };
        }
    }
}
