/*
 * Drives the plug-in's factory and settings UI as the host would, with the modal dialog filled in
 * from a WinForms timer. WithDialog starts the timer and then makes the blocking Browse or Edit
 * call. The timer's ticks run inside the dialog's message loop: they find the visible
 * ListProviderConfDialog, set its controls and click a button, which ends the modal loop and lets
 * the call return. The tests rely on the dialog's control names, such as textBox1 and bnt_OK, and
 * take Options from PluginTests.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Baidu_MT;
using Sdl.LanguagePlatform.Core;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Xunit;
using static Baidu_MT.Tests.PluginTests;

namespace Baidu_MT.Tests
{
    public class HostTests
    {
        private static readonly LanguagePair[] EnglishToChinese = { new LanguagePair(new CultureInfo("en-US"), new CultureInfo("zh-CN")) };

        /// <summary>
        /// Runs open, and once the settings dialog shows, fills it with act and clicks the named button.
        /// </summary>
        private static T WithDialog<T>(Action<Control.ControlCollection> act, string button, Func<T> open)
        {
            // A Forms timer ticks on the UI thread's message loop, which ShowDialog keeps pumping,
            // so the handler reaches the dialog while open() is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                ListProviderConfDialog dialog = Application.OpenForms.OfType<ListProviderConfDialog>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    // Stopped first, so the controls are filled and the button clicked only once.
                    timer.Stop();
                    act(dialog.Controls);
                    ((Button)dialog.Controls[button]).PerformClick();
                }
            };
            timer.Start();
            return open();
        }

        [Fact]
        public void BrowseWithOkGivesAProviderWithTheDialogsValues()
        {
            ITranslationProvider[] providers = WithDialog(controls =>
            {
                // The padding checks that the app ID and secret are stored trimmed: " app1 " is
                // expected back as "app1".
                controls["textBox1"].Text = " app1 ";
                controls["textBox2"].Text = " secret1 ";
                ((ComboBox)controls["comboBox1"]).SelectedIndex = 1;
                ((CheckBox)controls["checkBox1"]).Checked = true;
            }, "bnt_OK", () => new ListTranslationProviderWinFormsUI().Browse(null, EnglishToChinese, null));

            ListTranslationOptions options = new ListTranslationOptions(providers.Single().Uri);
            // Combo index 1 reads back as Type "tm", the ticked box as Ignoretag "1", and en-US to
            // zh-CN as the codes en and zh.
            Assert.Equal(new[] { "app1", "secret1", "tm", "1", "en", "zh" },
                new[] { options.appID, options.appSecret, options.Type, options.Ignoretag, options.Sourcelangcode, options.Targetlangcode });
        }

        [Fact]
        public void BrowseWithCancelAddsNothing()
        {
            Assert.Null(WithDialog(controls => controls["textBox1"].Text = "app1", "btn_Cancel",
                () => new ListTranslationProviderWinFormsUI().Browse(null, EnglishToChinese, null)));
        }

        [Fact]
        public void EditOpensFilledAndWritesBack()
        {
            ListTranslationProvider provider = new ListTranslationProvider(Options("1", "tm"));
            LanguagePair[] englishToJapanese = { new LanguagePair(new CultureInfo("en-US"), new CultureInfo("ja-JP")) };
            object[] shown = null;

            Assert.True(WithDialog(controls =>
            {
                // Captured before any change, to show that the dialog opens on the provider's
                // stored values.
                shown = new[] { controls["textBox1"].Text, controls["textBox2"].Text, ((ComboBox)controls["comboBox1"]).SelectedItem, ((CheckBox)controls["checkBox1"]).Checked };
                controls["textBox1"].Text = "app2";
                ((CheckBox)controls["checkBox1"]).Checked = false;
            }, "bnt_OK", () => new ListTranslationProviderWinFormsUI().Edit(null, provider, englishToJapanese, null)));

            Assert.Equal(new object[] { "app1", "secret1", "tm", true }, shown);
            // Edit writes into provider.Options itself: the new app ID, the cleared box as "0",
            // and jp as the code for ja-JP.
            Assert.Equal(new[] { "app2", "0", "jp" }, new[] { provider.Options.appID, provider.Options.Ignoretag, provider.Options.Targetlangcode });
        }

        [Fact]
        public void FactoryReopensASavedProvider()
        {
            ListTranslationProviderFactory factory = new ListTranslationProviderFactory();
            Uri saved = new ListTranslationProvider(Options("1", "tm")).Uri;

            Assert.True(factory.SupportsTranslationProviderUri(saved));
            ListTranslationProvider reopened = (ListTranslationProvider)factory.CreateTranslationProvider(saved, "", null);
            // The reopened provider's URI equals the saved one, so the options survive a round
            // trip through their URI.
            Assert.Equal(saved, reopened.Uri);
            Assert.Equal("tm", reopened.Options.Type);
            Assert.Equal(TranslationMethod.Other, factory.GetTranslationProviderInfo(saved, "").TranslationMethod);
            Assert.True(new ListTranslationProviderWinFormsUI().SupportsTranslationProviderUri(saved));

            Uri other = new Uri("otherprovider:///?appID=app1");
            Assert.False(factory.SupportsTranslationProviderUri(other));
            // A foreign scheme throws rather than giving a provider or null.
            Assert.ThrowsAny<Exception>(() => factory.CreateTranslationProvider(other, "", null));
        }
    }
}
