/*
 * Stores the plugin's settings as query parameters of a translation-provider URI, so the whole
 * configuration can be saved and restored as one Uri. The parameterless constructor starts from
 * the provider's scheme, and the Uri constructor reopens saved settings. Each property reads or
 * writes one parameter whose name comes from PluginResources.
 */
using Baidu_MT.Properties;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using System;

namespace Baidu_MT
{
    public class ListTranslationOptions
    {
        public static readonly TranslationMethod ProviderTranslationMethod = TranslationMethod.Other;
        private TranslationProviderUriBuilder _uriBuilder;

        public ListTranslationOptions()
        {
            this._uriBuilder = new TranslationProviderUriBuilder(ListTranslationProvider.ListTranslationProviderScheme);
        }
        public ListTranslationOptions(Uri uri)
        {
            this._uriBuilder = new TranslationProviderUriBuilder(uri);
        }

        public string appID
        {
            get { return GetStringParameter(PluginResources.Plugin_appID); }
            set { SetStringParameter(PluginResources.Plugin_appID, value); }
        }

        public string appSecret
        {
            get { return GetStringParameter(PluginResources.Plugin_appSecret); }
            set { SetStringParameter(PluginResources.Plugin_appSecret, value); }
        }

        public string Type
        {
            get { return GetStringParameter(PluginResources.Plugin_Type); }
            set { SetStringParameter(PluginResources.Plugin_Type, value); }
        }

        /// <summary>
        /// Holds "1" or "0" as written by the settings dialog.
        /// </summary>
        public string Ignoretag
        {
            get { return GetStringParameter(PluginResources.Plugin_Ignoretag); }
            set { SetStringParameter(PluginResources.Plugin_Ignoretag, value); }
        }

        public string Sourcelangcode
        {
            get { return GetStringParameter(PluginResources.Plugin_Sourcelangcode); }
            set { SetStringParameter(PluginResources.Plugin_Sourcelangcode, value); }
        }

        public string Targetlangcode
        {
            get { return GetStringParameter(PluginResources.Plugin_Targetlangcode); }
            set { SetStringParameter(PluginResources.Plugin_Targetlangcode, value); }
        }

        private void SetStringParameter(string p, string value)
        {
            // Every setter writes straight into the builder, so the values are held only as URI
            // parameters and always as strings.
            this._uriBuilder[p] = value;
        }
        private string GetStringParameter(string p)
        {
            return this._uriBuilder[p];
        }
        public Uri Uri
        {
            get
            {
                return this._uriBuilder.Uri;
            }


        }

    }
}
