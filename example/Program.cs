// Plays the host's part and nothing more: finds the plug-in's factory and UI in Baidu_MT.dll by
// their attributes and starts them.
//   add SRC TGT            opens the settings dialog on new options; prints the provider's URI
//   edit URI SRC TGT       reopens the provider, opens the dialog on its settings; prints the URI
//   translate URI SRC TGT  translates each line of standard input, one segment a line, where
//                          <tag id="N"> and </tag id="N"> stand for a start and an end tag
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.TranslationMemoryApi;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Baidu_MT.dll"));
            ITranslationProviderFactory factory = (ITranslationProviderFactory)Create(plugin, typeof(TranslationProviderFactoryAttribute));
            ITranslationProviderWinFormsUI ui = (ITranslationProviderWinFormsUI)Create(plugin, typeof(TranslationProviderWinFormsUiAttribute));
            LanguagePair[] pairs = { new LanguagePair(new CultureInfo(args[args.Length - 2]), new CultureInfo(args[args.Length - 1])) };

            if (args[0] == "add")
            {
                ITranslationProvider[] providers = ui.Browse(null, pairs, null);
                Console.WriteLine(providers == null ? "Nothing was added." : providers[0].Uri.AbsoluteUri);
                return 0;
            }
            ITranslationProvider provider = factory.CreateTranslationProvider(new Uri(args[1]), "", null);
            if (args[0] == "edit")
            {
                Console.WriteLine(ui.Edit(null, provider, pairs, null) ? provider.Uri.AbsoluteUri : "Nothing was changed.");
                return 0;
            }
            if (!provider.SupportsLanguageDirection(pairs[0]))
            {
                Console.WriteLine("The provider does not support " + pairs[0].SourceCulture.Name + " to " + pairs[0].TargetCulture.Name + ".");
                return 1;
            }
            ITranslationProviderLanguageDirection direction = provider.GetLanguageDirection(pairs[0]);
            SearchSettings settings = new SearchSettings { Mode = SearchMode.NormalSearch };
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                SearchResults results = direction.SearchSegment(settings, Parse(line));
                Console.WriteLine(results.Count > 0 ? results[0].MemoryTranslationUnit.TargetSegment.ToString() : "");
            }
            return 0;
        }

        private static object Create(Assembly plugin, Type attribute)
        {
            return Activator.CreateInstance(plugin.GetTypes().First(t => t.IsDefined(attribute, false)));
        }

        private static Segment Parse(string line)
        {
            Segment segment = new Segment();
            foreach (string piece in Regex.Split(line, "(</?tag id=\"\\d+\">)"))
            {
                Match tag = Regex.Match(piece, "^<(/?)tag id=\"(\\d+)\">$");
                if (tag.Success)
                {
                    segment.Add(new Tag(tag.Groups[1].Value == "/" ? TagType.End : TagType.Start, tag.Groups[2].Value));
                }
                else if (piece != "")
                {
                    segment.Add(piece);
                }
            }
            return segment;
        }
    }
}
