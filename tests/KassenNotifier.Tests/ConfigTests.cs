/*
 * Tests the settings round trip: values are set on the static Current, written with Save, read
 * back by LoadAsync or by the loading page's command, and checked on Current. All three tests
 * share Current and one settings file, and none of them resets either, so each test sets or
 * deletes just what it checks.
 */
using System;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Evreren.KassenNotifier.Type;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.Library.Type;
using Xunit;

namespace KassenNotifier.Tests
{
    /// <summary>
    /// 設定はひとつのファイルとCurrentを共有するため、ひとつのクラスで順に試す
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// Only the delete below uses this path, so that test relies on Save writing to the same
        /// file.
        /// </summary>
        private readonly string path = new KassenNotifierConfig().GetFilePath();

        [Fact]
        public async Task SavedConfigIsReadBack()
        {
            var lastUse = new DateTime(2026, 12, 11, 20, 30, 0);
            KassenNotifierConfig.Current.FieldName = "関ヶ原";
            KassenNotifierConfig.Current.IsAttacker = true;
            KassenNotifierConfig.Current.Attacker = Nation.Oda;
            KassenNotifierConfig.Current.Defenseer = Nation.Date;
            KassenNotifierConfig.Current.LastUse = lastUse;
            KassenNotifierConfig.Save();

            await KassenNotifierConfig.LoadAsync();

            Assert.Equal("関ヶ原", KassenNotifierConfig.Current.FieldName);
            Assert.True(KassenNotifierConfig.Current.IsAttacker);
            Assert.Equal(Nation.Oda, KassenNotifierConfig.Current.Attacker);
            Assert.Equal(Nation.Date, KassenNotifierConfig.Current.Defenseer);
            Assert.Equal(lastUse, KassenNotifierConfig.Current.LastUse);
        }

        [Fact]
        public async Task NoFileGivesDefaults()
        {
            // File.Delete does not throw when the file is already gone, so this works whichever
            // test ran first.
            File.Delete(this.path);

            await KassenNotifierConfig.LoadAsync();

            Assert.Equal("未設定", KassenNotifierConfig.Current.FieldName);
            Assert.False(KassenNotifierConfig.Current.IsAttacker);
            Assert.Equal(Nation.None, KassenNotifierConfig.Current.Attacker);
            Assert.Null(KassenNotifierConfig.Current.LastUse);
        }

        [Fact]
        public async Task LoadConfigCommandLoadsTheFileThenNotifiesLoaded()
        {
            KassenNotifierConfig.Current.FieldName = "桶狭間";
            KassenNotifierConfig.Save();
            // Changing Current after saving means the last assert passes only if the command
            // replaced the name with the one read from the file.
            KassenNotifierConfig.Current.FieldName = "保存していない名前";
            var viewModel = new LoadingViewModel();
            // Subscribing before Execute keeps the first Loaded value from being missed.
            var loaded = viewModel.Loaded.FirstAsync().ToTask();

            viewModel.LoadConfigCommand.Execute();

            // WaitAsync throws after ten seconds if Loaded never emits, so a load that hangs fails
            // the test.
            Assert.True(await loaded.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.Equal("桶狭間", KassenNotifierConfig.Current.FieldName);
        }
    }
}
