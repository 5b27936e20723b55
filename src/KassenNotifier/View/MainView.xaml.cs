/*
 * Code-behind for a WPF user control that only loads the content defined in its XAML.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View
{
    /// <summary>
    /// MainView.xaml の相互作用ロジック
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
