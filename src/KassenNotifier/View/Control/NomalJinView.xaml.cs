/*
 * Code-behind for one camp's control. It declares three bindable dependency properties, an address
 * string, a side flag and a click command, so a containing view can pass values in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evreren.KassenNotifier.View.Control
{
    public partial class NomalJinView : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the defaults are null, false and null and no change
        /// callback runs.
        /// </summary>
        public static readonly DependencyProperty JinAddressProperty
            = DependencyProperty.Register(
                "JinAddress", typeof(string), typeof(NomalJinView));

        public static readonly DependencyProperty IsAttackerProperty
            = DependencyProperty.Register(
                "IsAttacker", typeof(bool), typeof(NomalJinView));

        public static readonly DependencyProperty ClickCommandProperty 
            = DependencyProperty.Register(
                "ClickCommand", typeof(ICommand), typeof(NomalJinView));

        public string JinAddress
        {
            // These CLR wrappers only forward to GetValue and SetValue; WPF bindings bypass them,
            // so logic added here would not run for bound values.
            get => (string)this.GetValue(JinAddressProperty);
            set => this.SetValue(JinAddressProperty, value);
        }

        public bool IsAttacker
        {
            get => (bool)this.GetValue(IsAttackerProperty);
            set => this.SetValue(IsAttackerProperty, value);
        }

        public ICommand ClickCommand
        {
            get { return (ICommand)this.GetValue(ClickCommandProperty); }
            set { this.SetValue(ClickCommandProperty, value); }
        }

        public NomalJinView()
        {
            this.InitializeComponent();
        }
    }
}
