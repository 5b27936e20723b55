/*
 * Code-behind for a user control; the constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;

namespace Evreren.KassenNotifier.View.Control
{
    /// <summary>
    /// KonidaView.xaml の相互作用ロジック
    /// </summary>
    public partial class KonidaView : UserControl
    {
        public KonidaView()
        {
            InitializeComponent();
        }
    }
}
