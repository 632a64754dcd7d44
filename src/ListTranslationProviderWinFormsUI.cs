/*
 * Runs the settings dialog for the host, both when a provider is added and when one is edited.
 * Browse starts from new options and wraps them in a provider only when the dialog ends with OK.
 * Edit passes the existing provider's own options, so whatever the dialog writes changes that
 * provider in place. After OK, ShowDialog maps the first language pair to Baidu codes and stores
 * them, and it keeps the old codes when the lookup does not give exactly two.
 */
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Baidu_MT
{
    /// <summary>
    /// The class that the host calls to add a provider and to edit its settings, through
    /// ListProviderConfDialog.
    /// </summary>
    [TranslationProviderWinFormsUi(Id = "Baidu_MT_ListTranslationProviderWinFormsUI", Name = "Baidu_MT_ListTranslationProviderWinFormsUI", Description = "Baidu_MT_ListTranslationProviderWinFormsUI")]
    public class ListTranslationProviderWinFormsUI : ITranslationProviderWinFormsUI
    {
        /// <summary>
        /// Gives no provider when the dialog is cancelled.
        /// </summary>
        public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            ListTranslationOptions options = new ListTranslationOptions();
            if (ShowDialog(owner, options, languagePairs))
            {
                return new ITranslationProvider[] { new ListTranslationProvider(options) };
            }
            return null;
        }

        public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            // The cast expects a provider made by this plug-in; any other ITranslationProvider
            // throws InvalidCastException.
            return ShowDialog(owner, ((ListTranslationProvider)translationProvider).Options, languagePairs);
        }

        /// <summary>
        /// Opens the dialog on the options. On OK stores the Baidu codes of the first language pair,
        /// when the supported-language list has both, and gives true.
        /// </summary>
        private bool ShowDialog(IWin32Window owner, ListTranslationOptions options, LanguagePair[] languagePairs)
        {
            ListProviderConfDialog dialog = new ListProviderConfDialog(options);
            // Only OK goes on; any other result, such as Cancel, gives false and leaves the stored
            // language codes as they were.
            if (dialog.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            // Only languagePairs[0] is read, so an empty array throws here after the user has
            // pressed OK. For example, en-US to ja-JP stores en and jp.
            List<string> codes = Common.getBaiduMTLanguageCode(ListTranslationProvider.SupportedLanguageList(), languagePairs[0].SourceCulture.Name, languagePairs[0].TargetCulture.Name);
            if (codes.Count == 2)
            {
                options.Sourcelangcode = codes[0];
                options.Targetlangcode = codes[1];
            }
            return true;
        }

        public bool SupportsEditing
        {
            get { return true; }
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            TranslationProviderDisplayInfo info = new TranslationProviderDisplayInfo();
            info.Name = PluginResources.Plugin_NiceName;
            info.TooltipText = PluginResources.Plugin_Tooltip;
            return info;
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // Asks a new factory, so the UI and the factory accept the same URIs.
            return new ListTranslationProviderFactory().SupportsTranslationProviderUri(translationProviderUri);
        }

        public string TypeName
        {
            get { return PluginResources.Plugin_NiceName; }
        }

        public string TypeDescription
        {
            get { return PluginResources.Plugin_Description; }
        }
    }
}
