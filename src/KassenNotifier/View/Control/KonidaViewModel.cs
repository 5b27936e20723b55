/*
 * Wraps a KonidaModel for binding, passing on the model's own side flag, danger flag, next time,
 * countdown text and commands. Reflesh runs when the view loads and on the page's one-second
 * timer, and calls the model's PopupKonida.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using Reactive.Bindings;
using Evreren.KassenNotifier.Model;
using Evreren.KassenNotifier.Define;

namespace Evreren.KassenNotifier.View.Control
{
    public partial class KonidaViewModel
    {
        private readonly KonidaModel library;

        public ReactiveProperty<bool> IsAttacker => this.library.IsAttacker;

        /// <summary>
        /// Exposed under a different name: the view's IsClose is the model's IsDanger.
        /// </summary>
        public ReactiveProperty<bool> IsClose => this.library.IsDanger;

        public ReactiveProperty<DateTime?> NextTime => this.library.NextTime;

        public ReactiveCommand ClickKonidaCommand => this.library.ClickCommand;

        public ReactiveCommand<string> CountDownSwiftCommand => this.library.SwiftKonidaCommand;

        public ReactiveProperty<string> CountDown => this.library.CountDown;

        public ReactiveCommand LoadedCommand { get; } = new();

        public KonidaViewModel(KonidaModel library)
        {
            this.library = library;
            this.LoadedCommand.Subscribe(this.Reflesh);
        }

        public void Reflesh()
        {
            this.library.PopupKonida();
        }
    }
}
