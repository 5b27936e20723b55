/*
 * Records when a great raid came for one side and keeps an optional time for the next one, turning
 * both into display strings. The strings change only when SetTimeText runs. The raid time is shown
 * as HH:mm:ss, and the time left until NextTime as mm:ss through the shared
 * KonidaModel.CountDownText; each string is empty while its time is null.
 */
using System;
using Reactive.Bindings;

namespace Evreren.KassenNotifier.Model
{
    /// <summary>
    /// 片方の側の大襲撃（突）の時刻
    /// </summary>
    public class TotsuModel
    {
        /// <summary>
        /// 大襲撃が来た時刻
        /// </summary>
        public ReactiveProperty<DateTime?> DisapearedTime { get; } = new();

        /// <summary>
        /// 大襲撃が来た時刻 (HH:mm:ss)
        /// </summary>
        public ReactiveProperty<string> DisapearedTimeText { get; } = new();

        /// <summary>
        /// 次の大襲撃の時刻
        /// </summary>
        public ReactiveProperty<DateTime?> NextTime { get; } = new();

        /// <summary>
        /// 次の大襲撃までの残り時間 (mm:ss)
        /// </summary>
        public ReactiveProperty<string> NextTimeText { get; } = new();

        /// <summary>
        /// 大襲撃が今来た
        /// </summary>
        public ReactiveCommand NowCommand { get; } = new();

        /// <summary>
        /// 次の大襲撃の時刻を指定した分 ("-1", "1") だけずらす
        /// </summary>
        public ReactiveCommand<string> CountDownSwift { get; } = new();

        public TotsuModel()
        {
            this.NowCommand.Subscribe(() =>
            {
                this.DisapearedTime.Value = DateTime.Now;
                // Clearing NextTime empties the countdown at the next SetTimeText call.
                this.NextTime.Value = null;
            });
            // int.Parse throws on a string that is not a whole number; a null NextTime stays null,
            // so a shift does nothing until a next time is set.
            this.CountDownSwift.Subscribe(minutes => this.NextTime.Value = this.NextTime.Value?.AddMinutes(int.Parse(minutes)));
        }

        /// <summary>
        /// 時刻の表示を更新する
        /// </summary>
        public void SetTimeText()
        {
            this.DisapearedTimeText.Value = this.DisapearedTime.Value?.ToString("HH:mm:ss") ?? string.Empty;
            this.NextTimeText.Value = KonidaModel.CountDownText(this.NextTime.Value);
        }
    }
}
