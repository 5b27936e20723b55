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
    }
}
