// Stand-in for the host's SDK (Sdl.LanguagePlatform.TranslationMemoryApi): only what the plug-in and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemory;

namespace Sdl.LanguagePlatform.TranslationMemoryApi
{
    /// <summary>
    /// Keeps named string parameters in the query of a URI of the form scheme:///?name=value&amp;...
    /// An unset parameter reads "".
    /// </summary>
    public class TranslationProviderUriBuilder
    {
        private readonly string _scheme;
        private readonly SortedDictionary<string, string> _parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public TranslationProviderUriBuilder(string scheme)
        {
            _scheme = scheme;
        }

        public TranslationProviderUriBuilder(Uri uri)
        {
            _scheme = uri.Scheme;
            foreach (string pair in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                _parameters[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
            }
        }

        public string this[string name]
        {
            get { string value; return _parameters.TryGetValue(name, out value) ? value : ""; }
            set { _parameters[name] = value; }
        }

        public Uri Uri
        {
            get
            {
                string query = string.Join("&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
                return new Uri(_scheme + ":///?" + query);
            }
        }
    }

    /// <summary>
    /// Only four members here; the SDK's ITranslationProvider also has members for status,
    /// read-only state, the kinds of search supported, and loading and saving state.
    /// </summary>
    public interface ITranslationProvider
    {
        Uri Uri { get; }
        string Name { get; }
        bool SupportsLanguageDirection(LanguagePair languageDirection);
        ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);
    }

    public interface ITranslationProviderLanguageDirection
    {
        CultureInfo SourceLanguage { get; }
        CultureInfo TargetLanguage { get; }
        ITranslationProvider TranslationProvider { get; }
        bool CanReverseLanguageDirection { get; }
        SearchResults SearchSegment(SearchSettings settings, Segment segment);
        SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments);
        SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask);
        SearchResults SearchText(SearchSettings settings, string segment);
        SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit);
        SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits);
        SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask);
        ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings);
        ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings);
        ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask);
        ImportResult UpdateTranslationUnit(TranslationUnit translationUnit);
        ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits);
        ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings);
        ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);
    }

    /// <summary>
    /// Empty here; the SDK's store gets, adds and removes credentials by URI.
    /// </summary>
    public interface ITranslationProviderCredentialStore
    {
    }

    public class TranslationProviderInfo
    {
        public string Name { get; set; }
        public TranslationMethod TranslationMethod { get; set; }
    }

    public interface ITranslationProviderFactory
    {
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
        ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
        TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState);
    }

    /// <summary>
    /// Marks the class that the host creates to open and reopen providers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TranslationProviderFactoryAttribute : Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class TranslationProviderDisplayInfo
    {
        public string Name { get; set; }
        public string TooltipText { get; set; }
    }

    /// <summary>
    /// The SDK's interface also has GetCredentialsFromUser, which is left out here.
    /// </summary>
    public interface ITranslationProviderWinFormsUI
    {
        ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);
        bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);
        bool SupportsEditing { get; }
        TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState);
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
        string TypeName { get; }
        string TypeDescription { get; }
    }

    /// <summary>
    /// Marks the class that the host creates for the provider's settings dialog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TranslationProviderWinFormsUiAttribute : Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
