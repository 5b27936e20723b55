/*
 * Binding wrapper around one NomalJinModel: it passes on the camp's side flag, next time, owning
 * nation (read-only), popup text and click command. Reflesh runs on view load and each second from
 * the page, and refreshes the popup text. GetPasteLetter supplies the per-camp line that the page
 * joins into its clipboard text.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Reactive.Bindings;
using Evreren.KassenNotifier.Model;
using Evreren.KassenNotifier.View.Control;
using Evreren.Library.Type;
using Evreren.KassenNotifier.Define;
using System.Reactive.Disposables;

namespace Evreren.KassenNotifier.View.Control
{
    public partial class NomalJinViewModel
    {
        private readonly NomalJinModel library;

        /// <summary>
        /// JintoriViewModel reads IsAttacker.Value each minute to decide which side earns this
        /// camp's points.
        /// </summary>
        public ReactiveProperty<bool> IsAttacker => this.library.IsAttacker;

        public ReactiveProperty<DateTime?> NextTime => this.library.NextTime;

        /// <summary>
        /// Named Seiryoku here but backed by the model's Side.
        /// </summary>
        public ReadOnlyReactiveProperty<Nation> Seiryoku => this.library.Side;

        public ReactiveProperty<string> PopupTime => this.library.PopupTime;

        public ReactiveCommand ClickJinCommand => this.library.ClickCommand;

        public ReactiveCommand LoadedCommand { get; } = new();

        public NomalJinViewModel(NomalJinModel library)
        {
            this.library = library;
            this.LoadedCommand.Subscribe(this.Reflesh);
        }

        public void Reflesh()
        {
            this.library.SetPopupText();
        }

        /// <summary>
        /// コピーボタンを押したときにクリップボードに貼り付けられる文字列を返す
        /// </summary>
        /// <returns></returns>
        public string GetPasteLetter()
        {
            return this.library.GetPasteLetter();
        }
    }
}
