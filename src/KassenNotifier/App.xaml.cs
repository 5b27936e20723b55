/*
 * At startup, picks the nation the shared config says the user is on, Attacker when IsAttacker is
 * set and Defenseer otherwise, and makes that nation's flag the main window's icon. The icon is
 * looked up by the nation's description text. It is applied once the window activates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Evreren.KassenNotifier.Type;
using Evreren.KassenNotifier.Utility;
using Evreren.Library.Kancolle;
using Evreren.Library.Type;

namespace KassenNotifier
{
    /// <summary>
    /// 既定の Application クラスに対して、アプリケーション固有の動作を実装します。
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            //新しいTaskBarIconを生成します。
            if(KassenNotifierConfig.Current.IsAttacker)
            {
                this.OverridesTaskbarIconByNation(KassenNotifierConfig.Current.Attacker);
            }
            else
            {
                this.OverridesTaskbarIconByNation(KassenNotifierConfig.Current.Defenseer);
            }
        }

        /// <summary>
        /// タスクバーのアイコンを国家の旗にする
        /// </summary>
        /// <param name="nation">旗を使う国家</param>
        private void OverridesTaskbarIconByNation(Nation nation)
        {
            // The resource name is the enum's Description, or its ToString when it has none, with
            // .ico appended; a value that matches no named member gives an empty name.
            var icon = BitmapFrame.Create(new Uri($"pack://application:,,,/{nation.GetDescription()}.ico"));

            // OnStartupの時点ではまだMainWindowが無いため、ウィンドウがアクティブになってから設定する
            this.Activated += (sender, e) => this.MainWindow.Icon = icon;
        }
    }
}
