/*
 * Runs the provider's language direction end to end against a local translation server whose
 * replies upper-case the text. The class fixture starts that server once for all tests in the
 * class and publishes its address in the BAIDU_MT_URL environment variable, which the provider
 * picks up, so a test that repoints it must restore it. Tests cover both tag modes, single, batch
 * and masked searches, SearchText per search mode, the pause of type tm, translation-memory
 * updates, segments with nothing to send, an empty app ID, a wrong secret and a bad mask.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Baidu_MT;
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Xunit;
using static Baidu_MT.Tests.PluginTests;

namespace Baidu_MT.Tests
{
    /// <summary>
    /// Starts the translation API stand-in on 127.0.0.1 and points BAIDU_MT_URL at it.
    /// </summary>
    public sealed class BaiduMTServerFixture : IDisposable
    {
        private readonly Process _server;

        public BaiduMTServerFixture()
        {
            // Binding port 0 lets the system choose a free port, and the listener is stopped at
            // once so the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server gets the same app ID and secret as the Options helper, so those requests
            // succeed and a different secret is refused.
            ProcessStartInfo start = new ProcessStartInfo("mono", "BaiduMTServer.exe 127.0.0.1:" + port + " app1 secret1");
            // The executable path is relative, so it resolves next to the test assemblies.
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _server = Process.Start(start);
            // Blocks until the server prints its first line, so no test sends a request before the
            // server is listening.
            _server.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("BAIDU_MT_URL", "http://127.0.0.1:" + port + "/api/trans/vip/translate");
        }

        public void Dispose()
        {
            // Runs once, after the last test of the class.
            _server.Kill();
        }
    }

    public class TranslationTests : IClassFixture<BaiduMTServerFixture>
    {
        /// <summary>
        /// SearchText returns nothing in the concordance modes, so this normal-search setting is
        /// the one that translates.
        /// </summary>
        private static readonly SearchSettings Normal = new SearchSettings { Mode = SearchMode.NormalSearch };

        private static ITranslationProviderLanguageDirection Direction(ListTranslationOptions options)
        {
            // en-US to zh-CN matches the en and zh codes that Options sets.
            return new ListTranslationProvider(options).GetLanguageDirection(new LanguagePair(new CultureInfo("en-US"), new CultureInfo("zh-CN")));
        }

        private static Segment HelloWorld()
        {
            return Tagged(new Text("Hello "), new Tag(TagType.Start, "1"), new Text("world"), new Tag(TagType.End, "1"));
        }

        private static string Target(SearchResults results)
        {
            // Single throws unless there is exactly one result, so each use also checks the count.
            return results.Single().MemoryTranslationUnit.TargetSegment.ToString();
        }

        [Fact]
        public void KeepsTagsInTagMode0()
        {
            Segment target = Direction(Options("0")).SearchSegment(Normal, HelloWorld()).Single().MemoryTranslationUnit.TargetSegment;

            Assert.Equal("HELLO <tag id=\"1\">WORLD</tag id=\"1\">", target.ToString());
            Assert.Equal(2, target.Elements.OfType<Tag>().Count());
            // The no-break space between A0 and b is absent from the translation, giving A0B.
            Assert.Equal("A0B", Target(Direction(Options("0")).SearchSegment(Normal, Tagged(new Text("A0\u00A0b")))));
        }

        [Fact]
        public void IgnoresTagsInTagMode1()
        {
            TranslationUnit unit = Direction(Options("1")).SearchSegment(Normal, HelloWorld()).Single().MemoryTranslationUnit;

            // In mode 1 the tags are stripped from the stored source too, leaving plain Hello
            // world.
            Assert.Equal("Hello world", unit.SourceSegment.ToString());
            Assert.Equal("HELLO WORLD", unit.TargetSegment.ToString());
            Assert.Empty(unit.TargetSegment.Elements.OfType<Tag>());
        }

        [Fact]
        public void TranslatesInBatches()
        {
            ITranslationProviderLanguageDirection direction = Direction(Options("1"));
            Segment[] segments = { HelloWorld(), Tagged(new Text("again")) };
            TranslationUnit[] units = segments.Select(s => new TranslationUnit { SourceSegment = s }).ToArray();

            Assert.Equal(new[] { "HELLO WORLD", "AGAIN" }, direction.SearchSegments(Normal, segments).Select(Target));
            // A false mask entry skips its segment and leaves null in that slot, while a true
            // entry is translated.
            SearchResults[] masked = direction.SearchSegmentsMasked(Normal, segments, new[] { false, true });
            Assert.Null(masked[0]);
            Assert.Equal("AGAIN", Target(masked[1]));
            // A null mask translates every segment.
            Assert.Equal(new[] { "HELLO WORLD", "AGAIN" }, direction.SearchSegmentsMasked(Normal, segments, null).Select(Target));
            Assert.Equal("AGAIN", Target(direction.SearchTranslationUnit(Normal, units[1])));
            Assert.Equal(new[] { "HELLO WORLD", "AGAIN" }, direction.SearchTranslationUnits(Normal, units).Select(Target));
            SearchResults[] maskedUnits = direction.SearchTranslationUnitsMasked(Normal, units, new[] { true, false });
            Assert.Equal("HELLO WORLD", Target(maskedUnits[0]));
            Assert.Null(maskedUnits[1]);
        }

        [Fact]
        public void SearchTextTranslatesOnlyInANormalSearch()
        {
            ITranslationProviderLanguageDirection direction = Direction(Options("0"));

            Assert.Equal("TYPED TEXT", Target(direction.SearchText(Normal, "typed text")));
            Assert.Empty(direction.SearchText(new SearchSettings { Mode = SearchMode.ConcordanceSearch }, "typed text"));
            Assert.Empty(direction.SearchText(new SearchSettings { Mode = SearchMode.TargetConcordanceSearch }, "typed text"));
        }

        [Fact]
        public void TypeTmPausesOneSecondAfterEachRequest()
        {
            Stopwatch watch = Stopwatch.StartNew();
            Direction(Options("1", "tm")).SearchSegments(Normal, new[] { Tagged(new Text("a")), Tagged(new Text("b")) });

            // Two segments with type tm mean two requests, each followed by a one-second pause, so
            // at least 2000 ms pass.
            Assert.True(watch.ElapsedMilliseconds >= 2000);
        }

        [Fact]
        public void TranslationMemoryUpdatesStoreNothing()
        {
            ITranslationProviderLanguageDirection direction = Direction(Options("0"));
            TranslationUnit[] units = { new TranslationUnit(), new TranslationUnit() };

            // Adding returns a result but stores nothing; the batch add returns an empty array,
            // and the masked call gives results only where the mask is true.
            Assert.NotNull(direction.AddTranslationUnit(units[0], new ImportSettings()));
            Assert.Empty(direction.AddTranslationUnits(units, new ImportSettings()));
            ImportResult[] masked = direction.AddOrUpdateTranslationUnitsMasked(units, null, new ImportSettings(), new[] { true, false });
            Assert.NotNull(masked[0]);
            Assert.Null(masked[1]);
        }

        [Fact]
        public void SendsNothingForEmptyOrTagsOnlySegments()
        {
            string url = Environment.GetEnvironmentVariable("BAIDU_MT_URL");
            // Nothing listens on port 1, so any request would fail; empty results show that
            // whitespace-only and tags-only segments are not sent.
            Environment.SetEnvironmentVariable("BAIDU_MT_URL", "http://127.0.0.1:1/unreachable");
            try
            {
                ITranslationProviderLanguageDirection direction = Direction(Options("0"));
                Assert.Empty(direction.SearchSegment(Normal, Tagged(new Text("  "))));
                Assert.Empty(direction.SearchSegment(Normal, Tagged(new Tag(TagType.Start, "1"), new Tag(TagType.End, "1"))));
            }
            finally
            {
                // The variable is process-wide, so the server address is put back for the
                // remaining tests.
                Environment.SetEnvironmentVariable("BAIDU_MT_URL", url);
            }
        }

        [Fact]
        public void UnsetAppIdGivesOneEmptySuggestion()
        {
            ListTranslationOptions options = Options("0");
            options.appID = "";

            // An empty app ID gives one suggestion with an empty target instead of an exception.
            Assert.Equal("", Target(Direction(options).SearchSegment(Normal, HelloWorld())));
        }

        [Fact]
        public void RefusedKeyThrows()
        {
            ListTranslationOptions options = Options("0");
            options.appSecret = "wrong";

            // Only that some exception escapes is checked, not its type.
            Assert.ThrowsAny<Exception>(() => Direction(options).SearchSegment(Normal, HelloWorld()));
        }

        [Fact]
        public void SearchSegmentsMaskedRefusesABadMask()
        {
            ITranslationProviderLanguageDirection direction = Direction(Options("0"));
            Segment[] segments = { HelloWorld(), HelloWorld() };

            // A one-entry mask for two segments is rejected.
            Assert.Throws<ArgumentException>(() => direction.SearchSegmentsMasked(Normal, segments, new[] { true }));
        }
    }
}
