/*
 * Code-behind for a page control; the constructor only loads its XAML layout and bindings.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View.Page
{
    /// <summary>
    /// LoadingView.xaml の相互作用ロジック
    /// </summary>
    public partial class LoadingView : UserControl
    {
        public LoadingView()
        {
            InitializeComponent();
        }
    }
}
