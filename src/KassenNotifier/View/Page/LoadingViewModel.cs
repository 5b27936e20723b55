using System;
using System.Threading.Tasks;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.KassenNotifier.Type;
using Evreren.Library.Type;
using Reactive.Bindings.Disposables;
using System.Reactive.Disposables;

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class LoadingViewModel
    {
        public IObservable<bool> Loaded => this.loaded;

        public AsyncReactiveCommand LoadConfigCommand { get; } = new();

        private async Task LoadConfigCommandExecute()
        {
            await KassenNotifierConfig.LoadAsync();

            this.loaded.OnNext(true);
        }
    }
}
