/*
 * Code-behind for a user control; its layout and bindings live in the XAML, which the constructor
 * loads.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View.Control
{
    /// <summary>
    /// FlagCountView.xaml の相互作用ロジック
    /// </summary>
    public partial class FlagCountView : UserControl
    {
        public FlagCountView()
        {
            InitializeComponent();
        }
    }
}
