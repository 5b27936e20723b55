/*
 * First page shown. When the view runs LoadConfigCommand, it awaits KassenNotifierConfig.LoadAsync
 * and then emits true on Loaded, which MainViewModel uses to move on to nation selection.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.KassenNotifier.Type;
using Evreren.Library.Type;
using System.Reactive.Disposables;

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class LoadingViewModel
    {
        private readonly Subject<bool> loaded = new();

        public IObservable<bool> Loaded => this.loaded;

        public AsyncReactiveCommand LoadConfigCommand { get; } = new();

        public LoadingViewModel()
        {
            // AsyncReactiveCommand stays disabled while the handler runs, so repeated triggers
            // during loading do not start a second load.
            this.LoadConfigCommand.Subscribe(this.LoadConfigCommandExecute);
        }

        private async Task LoadConfigCommandExecute()
        {
            // If LoadAsync throws, the next line does not run and Loaded is not raised.
            await KassenNotifierConfig.LoadAsync();

            this.loaded.OnNext(true);
        }
    }
}
