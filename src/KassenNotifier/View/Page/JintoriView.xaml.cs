/*
 * Code-behind for the page view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View.Page
{
    /// <summary>
    /// JintoriView.xaml の相互作用ロジック
    /// </summary>
    public partial class JintoriView : UserControl
    {
        public JintoriView()
        {
            InitializeComponent();
        }
    }
}
