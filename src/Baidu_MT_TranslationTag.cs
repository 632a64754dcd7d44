using Sdl.LanguagePlatform.Core;

namespace Baidu_MT
{
    /// <summary>
    /// A source tag with the whitespace that stood directly before (padLeft) and after (padRight) it.
    /// </summary>
    public class Baidu_MT_TranslationTag
    {
        public Tag SdlTag;
        public string padLeft = "";
        public string padRight = "";

        public Baidu_MT_TranslationTag(Tag tag)
        {
            SdlTag = tag;
        }
    }
}
