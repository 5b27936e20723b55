/*
 * Tracks which side holds the konida and when it next pops, and turns that into a countdown and a
 * warning flag. ClickCommand flips the holder and restarts the timer KonidaPopupSpan minutes from
 * now. SwiftKonidaCommand moves the time by a signed number of minutes given as a string.
 * PopupKonida must be called again and again to roll a past time forward and refresh the text.
 * CountDownText is shared with the flag and totsu models.
 */
using System;
using Reactive.Bindings;
using Evreren.KassenNotifier.Define;

namespace Evreren.KassenNotifier.Model
{
    /// <summary>
    /// 小荷駄（小陣）の持ち主と、次にポップアップする時刻
    /// </summary>
    public class KonidaModel
    {
        /// <summary>
        /// 攻め手側が持っているか
        /// </summary>
        public ReactiveProperty<bool> IsAttacker { get; }

        /// <summary>
        /// 次にポップアップする時刻
        /// </summary>
        public ReactiveProperty<DateTime?> NextTime { get; } = new();

        /// <summary>
        /// ポップアップまでの残り時間 (mm:ss)
        /// </summary>
        public ReactiveProperty<string> CountDown { get; } = new();

        /// <summary>
        /// ポップアップが陣のポップアップ間隔以内に迫っているか
        /// </summary>
        public ReactiveProperty<bool> IsDanger { get; } = new();

        /// <summary>
        /// 小荷駄の持ち主が変わった
        /// </summary>
        public ReactiveCommand ClickCommand { get; } = new();

        /// <summary>
        /// ポップアップ時刻を指定した分 ("-1", "1") だけずらす
        /// </summary>
        public ReactiveCommand<string> SwiftKonidaCommand { get; } = new();

        public KonidaModel(bool isAttacker)
        {
            this.IsAttacker = new(isAttacker);
            this.ClickCommand.Subscribe(() =>
            {
                this.IsAttacker.Value = !this.IsAttacker.Value;
                this.NextTime.Value = DateTime.Now.AddMinutes(Jin.KonidaPopupSpan);
            });
            // int.Parse throws on a string that is not a whole number; a null NextTime stays null.
            this.SwiftKonidaCommand.Subscribe(minutes => this.NextTime.Value = this.NextTime.Value?.AddMinutes(int.Parse(minutes)));
        }

        /// <summary>
        /// 過ぎたポップアップ時刻を次に進め、残り時間を表示する
        /// </summary>
        public void PopupKonida()
        {
            // With a null NextTime the comparison is false, so the loop is skipped. A time several
            // spans in the past is moved forward one span at a time until it is in the future.
            while (this.NextTime.Value <= DateTime.Now)
            {
                this.NextTime.Value = this.NextTime.Value.Value.AddMinutes(Jin.KonidaPopupSpan);
            }
            this.CountDown.Value = CountDownText(this.NextTime.Value);
            // With a null NextTime the difference is null and the comparison false, so IsDanger
            // becomes false.
            this.IsDanger.Value = this.NextTime.Value - DateTime.Now <= TimeSpan.FromMinutes(Jin.PopupSpan);
        }

        /// <summary>
        /// 時刻までの残り時間を mm:ss で返す。時刻が無ければ空文字
        /// </summary>
        internal static string CountDownText(DateTime? time)
        {
            if (time is not DateTime value)
            {
                return string.Empty;
            }

            var left = value - DateTime.Now;
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }
            // Minutes are the truncated total and seconds the Seconds part, so 75 minutes 5
            // seconds left prints 75:05.
            return $"{(int)left.TotalMinutes:00}:{left.Seconds:00}";
        }
    }
}
