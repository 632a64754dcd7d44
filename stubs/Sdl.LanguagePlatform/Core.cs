// Stand-in for the host's SDK (Sdl.LanguagePlatform.Core): only what the plug-in and the example call.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Sdl.LanguagePlatform.Core.Tokenization;

namespace Sdl.LanguagePlatform.Core
{
    /// <summary>
    /// Only text and tags can be visited here; the SDK's visitor also has methods for date, number,
    /// measure and other token types.
    /// </summary>
    public interface ISegmentElementVisitor
    {
        void VisitText(Text text);
        void VisitTag(Tag tag);
    }

    public abstract class SegmentElement
    {
        public abstract SegmentElement Duplicate();
        public abstract void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor);
    }

    public class Text : SegmentElement
    {
        public Text(string value) { Value = value; }
        public string Value { get; set; }
        public override SegmentElement Duplicate() { return new Text(Value); }
        public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor) { visitor.VisitText(this); }
        public override string ToString() { return Value; }
    }

    /// <summary>
    /// Only Start and End here; the SDK's TagType also has Standalone, TextPlaceholder and
    /// LockedContent, among others.
    /// </summary>
    public enum TagType { Start, End }

    public class Tag : SegmentElement
    {
        public Tag(TagType type, string tagId) { Type = type; TagID = tagId; }
        public TagType Type { get; set; }
        public string TagID { get; set; }
        public override SegmentElement Duplicate() { return new Tag(Type, TagID); }
        public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor) { visitor.VisitTag(this); }
        public override string ToString()
        {
            return (Type == TagType.End ? "</tag id=\"" : "<tag id=\"") + TagID + "\">";
        }
    }

    public class Segment
    {
        public Segment() : this(CultureInfo.InvariantCulture) { }
        public Segment(CultureInfo culture) { Culture = culture; Elements = new List<SegmentElement>(); }
        public CultureInfo Culture { get; set; }
        public List<SegmentElement> Elements { get; private set; }
        public List<Token> Tokens { get; set; }
        public void Add(string text) { Elements.Add(new Text(text)); }
        public void Add(SegmentElement element) { Elements.Add(element); }

        public Segment Duplicate()
        {
            Segment copy = new Segment(Culture);
            foreach (SegmentElement element in Elements)
            {
                copy.Add(element.Duplicate());
            }
            return copy;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (SegmentElement element in Elements)
            {
                sb.Append(element);
            }
            return sb.ToString();
        }
    }

    public class LanguagePair
    {
        public LanguagePair(CultureInfo sourceCulture, CultureInfo targetCulture)
        {
            SourceCulture = sourceCulture;
            TargetCulture = targetCulture;
        }
        public CultureInfo SourceCulture { get; private set; }
        public CultureInfo TargetCulture { get; private set; }
    }

    public class SegmentRange
    {
        public SegmentRange(int index, int from, int into) { Index = index; From = from; Into = into; }
        public int Index { get; private set; }
        public int From { get; private set; }
        public int Into { get; private set; }
    }
}

namespace Sdl.LanguagePlatform.Core.Tokenization
{
    public abstract class Token
    {
        public SegmentRange Span { get; set; }
    }

    public class SimpleToken : Token
    {
        public SimpleToken(string text) { Text = text; }
        public string Text { get; private set; }
    }
}

namespace Sdl.Core.Globalization
{
    /// <summary>
    /// Only Draft here; the SDK's ConfirmationLevel also has Unspecified, Translated,
    /// ApprovedTranslation and others.
    /// </summary>
    public enum ConfirmationLevel { Draft }
}
