/*
 * Presents a ListTranslationOptions to the host as a translation provider. The provider's URI is
 * the options' URI, so saving and reopening it depends on the options alone. Language support is
 * decided by mapping the pair's culture names to Baidu codes, using the list file found beside the
 * plug-in's assembly, and comparing them with the codes stored in the options. Each check rereads
 * that file.
 */
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections.Generic;
using System.IO;

namespace Baidu_MT
{
    public class ListTranslationProvider : ITranslationProvider
    {
        public static readonly string ListTranslationProviderScheme = "baidumtprovider";

        public ListTranslationProvider(ListTranslationOptions options)
        {
            Options = options;
        }

        public ListTranslationOptions Options { get; set; }

        public Uri Uri
        {
            get { return Options.Uri; }
        }

        public string Name
        {
            get { return PluginResources.Plugin_NiceName; }
        }

        /// <summary>
        /// The supported-language list that ships beside Baidu_MT.dll.
        /// </summary>
        public static List<string> SupportedLanguageList()
        {
            string folder = Path.GetDirectoryName(typeof(ListTranslationProvider).Assembly.Location);
            return Common.getEachLineFromFile(Path.Combine(folder, "BaiduMTSupportedLanguages.txt"));
        }

        /// <summary>
        /// True when both cultures are listed and their Baidu codes are the ones stored in the options.
        /// </summary>
        public bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            List<string> codes = Common.getBaiduMTLanguageCode(SupportedLanguageList(), languageDirection.SourceCulture.Name, languageDirection.TargetCulture.Name);
            // The comparison is ordinal and needs exactly two codes. For example, options set up
            // for en-US to zh-CN hold en and zh, so asking about en-US to ja-JP maps to en and jp
            // and gives false.
            return codes.Count == 2 && codes[0] == Options.Sourcelangcode && codes[1] == Options.Targetlangcode;
        }

        public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            return new ListTranslationProviderLanguageDirection(this, languageDirection);
        }
    }
}
