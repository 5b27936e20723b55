using System;
using Reactive.Bindings;
using System.Reactive.Linq;
using System.Windows;

namespace Evreren.KassenNotifier.View.Control
{
    public partial class FlagCountViewModel
    {
        public ReactiveProperty<DateTime?> DisapearedTime => this.library.DisapearedTime;

        public ReactiveProperty<string> DisapearedTimeText => this.library.DisapearedTimeText;

        public ReactiveProperty<Visibility> DeleteButtonVisibility => this.library.DeleteButtonVisibility;

        public ReactiveCommand DeleteTimeCommand => this.library.DeleteCommand;

        public void Reflesh()
        {
            this.library.SetDisapearedTime();
        }
    }
}
