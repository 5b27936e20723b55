/*
 * Code-behind for a page control; the constructor only loads the XAML that defines its content.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View.Page
{
    /// <summary>
    /// SelectNationView.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectNationView : UserControl
    {
        public SelectNationView()
        {
            InitializeComponent();
        }
    }
}
