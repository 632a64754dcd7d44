/*
 * Rebuilds a provider from nothing but its URI. A URI whose scheme matches the provider's scheme,
 * ignoring case, becomes a new ListTranslationOptions, and the state string and credential store
 * go unused. GetTranslationProviderInfo gives the same name and method for every URI without
 * looking at it.
 */
using Sdl.LanguagePlatform.TranslationMemoryApi;
using System;

namespace Baidu_MT
{
    /// <summary>
    /// The class that the host calls to create a provider, and to reopen a saved one from its URI.
    /// </summary>
    [TranslationProviderFactory(Id = "Baidu_MT_ListTranslationProviderFactory", Name = "Baidu_MT_ListTranslationProviderFactory", Description = "Baidu_MT_ListTranslationProviderFactory")]
    public class ListTranslationProviderFactory : ITranslationProviderFactory
    {
        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            if (!SupportsTranslationProviderUri(translationProviderUri))
            {
                throw new Exception("Cannot handle URI.");
            }
            return new ListTranslationProvider(new ListTranslationOptions(translationProviderUri));
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            return string.Equals(translationProviderUri.Scheme, ListTranslationProvider.ListTranslationProviderScheme, StringComparison.OrdinalIgnoreCase);
        }

        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            TranslationProviderInfo info = new TranslationProviderInfo();
            info.TranslationMethod = ListTranslationOptions.ProviderTranslationMethod;
            info.Name = PluginResources.Plugin_NiceName;
            return info;
        }
    }
}
