using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.ViewModel.Page;

namespace Evreren.KassenNotifier.ViewModel
{
    public class MainViewModel
    {
        public ReactiveProperty<object> MainPage { get; } = new();
    }
}
