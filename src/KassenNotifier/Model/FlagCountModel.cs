/*
 * Holds a time the player enters and turns it into a mm:ss countdown and a visibility for a delete
 * button. The text and visibility change only when SetDisapearedTime is called, so the caller has
 * to call it again and again. DeleteCommand only clears the time; the next call then empties the
 * text and collapses the button.
 */
using System;
using System.Windows;
using Reactive.Bindings;

namespace Evreren.KassenNotifier.Model
{
    /// <summary>
    /// 旗が消える時刻
    /// </summary>
    public class FlagCountModel
    {
        /// <summary>
        /// 旗が消える時刻。プレイヤーが入力する
        /// </summary>
        public ReactiveProperty<DateTime?> DisapearedTime { get; } = new();

        /// <summary>
        /// 旗が消えるまでの残り時間 (mm:ss)
        /// </summary>
        public ReactiveProperty<string> DisapearedTimeText { get; } = new();

        /// <summary>
        /// 時刻があるときだけ削除ボタンを表示する
        /// </summary>
        public ReactiveProperty<Visibility> DeleteButtonVisibility { get; } = new(Visibility.Collapsed);

        /// <summary>
        /// 旗が消える時刻を消す
        /// </summary>
        public ReactiveCommand DeleteCommand { get; } = new();

        public FlagCountModel()
        {
            this.DeleteCommand.Subscribe(() => this.DisapearedTime.Value = null);
        }

        /// <summary>
        /// 残り時間と削除ボタンの表示を更新する
        /// </summary>
        public void SetDisapearedTime()
        {
            this.DisapearedTimeText.Value = KonidaModel.CountDownText(this.DisapearedTime.Value);
            this.DeleteButtonVisibility.Value = this.DisapearedTime.Value is null ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
