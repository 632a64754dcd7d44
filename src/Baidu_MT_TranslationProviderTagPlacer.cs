/*
 * Turns a source Segment into plain text for machine translation and rebuilds a Segment from the
 * translated reply. The constructor walks the source elements once. It HTML-encodes the text and
 * appends each tag's string form to PreparedSourceText, storing each tag under that string
 * together with its surrounding whitespace. CheckTarget then tests that every stored tag string is
 * present, and GetTaggedSegment decodes the reply, splits it at tag markers and puts the original
 * tags back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using Sdl.LanguagePlatform.Core;

namespace Baidu_MT
{
    public class Baidu_MT_TranslationProviderTagPlacer
    {
        private static readonly string TagClassName = typeof(Tag).ToString();

        /// <summary>
        /// Maps each tag's text in the prepared source to a copy of the tag and its padding; two
        /// tags with the same text make Add throw, so construction fails.
        /// </summary>
        private Dictionary<string, Baidu_MT_TranslationTag> dict;
		private String preparedSourceText;
		public String PreparedSourceText
		{
			get
			{
				return preparedSourceText;
			}
		}
		private String returnedText;
		private Segment sourceSegment;

		public Baidu_MT_TranslationProviderTagPlacer(Segment _sourceSegment)
        {
			sourceSegment = _sourceSegment;
            dict = GetSourceTagsDict();
		}



        public bool CheckTarget(string target)
        {
            foreach (KeyValuePair<string, Baidu_MT_TranslationTag> kvp in dict)
            {
                // With no tags in the source the loop never runs and any target passes.
                if (!target.Contains(kvp.Key))
                {
                    return false;
                }
            }
            return true;
        }

		private String DecodeReturnedText(String strInput)
        {
            strInput = HttpUtility.HtmlDecode(strInput);
			return strInput;
		}
		private Dictionary<string, Baidu_MT_TranslationTag> GetSourceTagsDict()
		{
			dict = new Dictionary<string, Baidu_MT_TranslationTag>();
			for (int i=0;i<sourceSegment.Elements.Count;i++)
			{
				if (sourceSegment.Elements[i].GetType().ToString() == TagClassName)
				{
					Baidu_MT_TranslationTag myTag = new Baidu_MT_TranslationTag((Tag)sourceSegment.Elements[i].Duplicate());
					String tagText = myTag.SdlTag.ToString();
					preparedSourceText += tagText;
					if (i > 0 && !sourceSegment.Elements[i - 1].GetType().ToString().Equals(TagClassName))
					{
						String myStr = sourceSegment.Elements[i - 1].ToString();
						if (!myStr.Trim().Equals(""))
						{
							// Keeps only the trailing whitespace of the text before the tag, e.g.
							// "Hello  " gives blankLength 2 and padLeft "  "; an all-blank
							// neighbour is not used.
							int blankLength = myStr.Length - myStr.TrimEnd().Length;
							myTag.padLeft = myStr.Substring(myStr.Length - blankLength);
						}
					}
					if (i < sourceSegment.Elements.Count - 1 && !sourceSegment.Elements[i + 1].GetType().ToString().Equals(TagClassName))
					{
						String myStr = sourceSegment.Elements[i + 1].ToString();
						// Leading whitespace of the following text becomes padRight, e.g. "
						// world" gives blankLength 2 and padRight "  ".
						int blankLength = myStr.Length - myStr.TrimStart().Length;
						myTag.padRight = myStr.Substring(0, blankLength);
					}
					dict.Add(tagText, myTag);
				}
				else
				{
					// Text is HTML-encoded so a literal '<' in it cannot be mistaken for tag
					// markup; DecodeReturnedText reverses this on the reply.
					String tagText = HttpUtility.HtmlEncode(sourceSegment.Elements[i].ToString());
					preparedSourceText += tagText;
				}
					
			}
			return dict;
		}

        public Segment GetTaggedSegment(string _returnedText)
        {
			returnedText = DecodeReturnedText(_returnedText);

			Segment outSegment = new Segment();
			foreach (string tag in GetTargetElements())
			{
				if (dict.ContainsKey(tag))
				{
					try
					{
						String padLeft = dict[tag].padLeft;
						String padRight = dict[tag].padRight;

						if (padLeft.Length > 0)
						{
							outSegment.Add(padLeft);
						}
						outSegment.Add(dict[tag].SdlTag);

						if (padRight.Length > 0)
						{
							outSegment.Add(padRight);
						}
					}
					catch
					{

					}
				}
				else
				{
					// Text pieces are trimmed and blank ones dropped, because the spacing around
					// tags is restored from the stored padding instead.
					if (tag.Trim().Length > 0)
					{
						outSegment.Add(tag.Trim());
					}
				}
			}
			return outSegment; 
        }


        private String[] GetTargetElements()
        {
            String strText = returnedText;
            // The capturing group makes Regex.Split keep each matched opening or closing tag
            // marker as its own array entry, so it can be looked up in dict.
            return Regex.Split(strText, @"(<\/?tag\s+id=""\d+"">)");
        }
    }
}
