/*
 * Thin view model that hands a FlagCountModel's disappear time, its text, the delete-button
 * visibility and the delete command to the view. When the view's LoadedCommand fires, or the
 * owning page calls Reflesh each second, it asks the model to recompute its time.
 */
using System;
using Reactive.Bindings;
using Evreren.KassenNotifier.Model;
using System.Reactive.Linq;
using System.Windows;

namespace Evreren.KassenNotifier.View.Control
{
    public partial class FlagCountViewModel
    {
        private readonly FlagCountModel library;

        /// <summary>
        /// These properties return the model's own instances, so the view binds directly to the
        /// model's state.
        /// </summary>
        public ReactiveProperty<DateTime?> DisapearedTime => this.library.DisapearedTime;

        public ReactiveProperty<string> DisapearedTimeText => this.library.DisapearedTimeText;

        public ReactiveProperty<Visibility> DeleteButtonVisibility => this.library.DeleteButtonVisibility;

        public ReactiveCommand DeleteTimeCommand => this.library.DeleteCommand;

        public ReactiveCommand LoadedCommand { get; } = new();

        public FlagCountViewModel(FlagCountModel library)
        {
            this.library = library;
            this.LoadedCommand.Subscribe(this.Reflesh);
        }

        public void Reflesh()
        {
            this.library.SetDisapearedTime();
        }
    }
}
