/*
 * Code-behind for the main window; when the window closes, it stamps the current local time as
 * LastUse in the shared KassenNotifierConfig and saves it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using Evreren.KassenNotifier.Type;
using Reactive.Bindings.Extensions;
using Evreren.KassenNotifier.View.Page;

namespace KassenNotifier
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 閉じるときに最後に使用した日時を設定に保存する
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Set before Save so the saved config already holds this close time.
            KassenNotifierConfig.Current.LastUse = DateTime.Now;
            KassenNotifierConfig.Save();
        }
    }
}
