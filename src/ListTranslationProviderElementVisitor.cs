using Sdl.LanguagePlatform.Core;

namespace Baidu_MT
{
    /// <summary>
    /// Collects the text of the Text elements visited since the last Reset. Tags add nothing.
    /// </summary>
    public class ListTranslationProviderElementVisitor : ISegmentElementVisitor
    {
        private ListTranslationOptions _options;
        private string _plainText;

        public ListTranslationProviderElementVisitor(ListTranslationOptions options)
        {
            _options = options;
            _plainText = "";
        }

        public string PlainText
        {
            get { return _plainText; }
        }

        public void Reset()
        {
            _plainText = "";
        }

        public void VisitText(Text text)
        {
            _plainText += text.Value;
        }

        public void VisitTag(Tag tag)
        {
        }
    }
}
