/*
 * Decides which page the main window shows through MainPage: first loading, then nation selection,
 * then a battlefield page. Making a selection writes the choice into the shared config, saves it
 * and builds a new JintoriViewModel. That page's menu goes back to selection, and cancelling there
 * restores the page that opened it, or null on the first pass.
 */
using System;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.Type;
using Evreren.KassenNotifier.ViewModel.Page;

namespace Evreren.KassenNotifier.ViewModel
{
    public class MainViewModel
    {
        public ReactiveProperty<object> MainPage { get; } = new();

        public MainViewModel()
        {
            var loading = new LoadingViewModel();
            loading.Loaded.Subscribe(_ => this.ShowSelectNation(null));
            this.MainPage.Value = loading;
        }

        /// <summary>
        /// 戦場選択ページを表示する
        /// </summary>
        /// <param name="jintori">閉じたときに戻る陣取りページ。無ければnull</param>
        private void ShowSelectNation(JintoriViewModel jintori)
        {
            var selectNation = new SelectNationViewModel(jintori is not null);
            selectNation.OnSelected.Subscribe(e =>
            {
                var config = KassenNotifierConfig.Current;
                // Config is updated and saved before the page is built, because the page reads
                // Attacker and Defenseer back from it; App uses the same fields for the taskbar
                // icon at the next start.
                config.FieldName = e.BttleField.FieldName;
                config.IsAttacker = e.IsAttacker;
                config.Attacker = e.BttleField.Attacker;
                config.Defenseer = e.BttleField.Defenseer;
                KassenNotifierConfig.Save();

                // A fresh page replaces the old one, so its point totals start again at zero.
                var selected = new JintoriViewModel(config.Attacker, config.Defenseer, selectNation.JinStatus);
                selected.OpenMenu.Subscribe(_ => this.ShowSelectNation(selected));
                this.MainPage.Value = selected;
            });
            // On the first pass jintori is null, so cancelling leaves MainPage empty.
            selectNation.OnCancel.Subscribe(_ => this.MainPage.Value = jintori);
            this.MainPage.Value = selectNation;
        }
    }
}
