/*
 * Tests tag restoration, options saved into a provider URI and read back, and which language
 * directions the provider accepts. TranslationTests imports both static helpers with using static,
 * so the app ID and secret set here must match those the server fixture is started with.
 */
using System.Globalization;
using Baidu_MT;
using Sdl.LanguagePlatform.Core;
using Xunit;

namespace Baidu_MT.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Appends the elements in the order given, so tests can mix Text and Tag runs as a source
        /// segment holds them.
        /// </summary>
        internal static Segment Tagged(params SegmentElement[] elements)
        {
            Segment segment = new Segment();
            foreach (SegmentElement element in elements)
            {
                segment.Add(element);
            }
            return segment;
        }

        internal static ListTranslationOptions Options(string ignoretag, string type = "generic")
        {
            ListTranslationOptions options = new ListTranslationOptions();
            options.appID = "app1";
            options.appSecret = "secret1";
            options.Type = type;
            options.Ignoretag = ignoretag;
            options.Sourcelangcode = "en";
            options.Targetlangcode = "zh";
            return options;
        }

        [Fact]
        public void TagPlacerPutsTagsBackWithTheirPads()
        {
            // The source has two spaces before the start tag and one after it, while the reply
            // drops both pads and escapes the ampersand.
            Segment source = Tagged(new Text("Hello  "), new Tag(TagType.Start, "1"), new Text(" world"), new Tag(TagType.End, "1"), new Text("!"));
            Baidu_MT_TranslationProviderTagPlacer placer = new Baidu_MT_TranslationProviderTagPlacer(source);
            string reply = "HELLO<tag id=\"1\">WORLD &amp; CO</tag id=\"1\">!";

            Assert.True(placer.CheckTarget(reply));
            Segment target = placer.GetTaggedSegment(reply);
            // Both pads come back from the source around the start tag, and &amp; is decoded to &.
            Assert.Equal("HELLO  <tag id=\"1\"> WORLD & CO</tag id=\"1\">!", target.ToString());
            // The pad before the tag is kept as its own element, so the start tag lands at index
            // 2, after HELLO and the spaces.
            Assert.IsType<Tag>(target.Elements[2]);
            // A reply that lacks the start tag fails the check.
            Assert.False(placer.CheckTarget("HELLO WORLD</tag id=\"1\">"));
        }

        [Fact]
        public void OptionsReadBackFromSavedUri()
        {
            ListTranslationOptions saved = Options("0", "tm");
            // Ampersand, equals sign, space, slash and a non-ASCII letter must all survive the
            // round trip through the URI.
            saved.appSecret = "s&c=r t/ü";
            ListTranslationOptions read = new ListTranslationOptions(new ListTranslationProvider(saved).Uri);

            Assert.Equal(ListTranslationProvider.ListTranslationProviderScheme, read.Uri.Scheme);
            Assert.Equal(new[] { "app1", "s&c=r t/ü", "tm", "0", "en", "zh" },
                new[] { read.appID, read.appSecret, read.Type, read.Ignoretag, read.Sourcelangcode, read.Targetlangcode });
            // Options built without a URI report an empty app ID rather than null.
            Assert.Equal("", new ListTranslationOptions().appID);
        }

        [Fact]
        public void SupportsLanguageDirectionFromTheListedCodes()
        {
            ListTranslationProvider provider = new ListTranslationProvider(Options("0"));

            Assert.True(provider.SupportsLanguageDirection(new LanguagePair(new CultureInfo("en-US"), new CultureInfo("zh-CN"))));
            Assert.False(provider.SupportsLanguageDirection(new LanguagePair(new CultureInfo("en-US"), new CultureInfo("ja-JP"))));
            Assert.False(provider.SupportsLanguageDirection(new LanguagePair(new CultureInfo("en-US"), new CultureInfo("tr-TR"))));
        }
    }
}
