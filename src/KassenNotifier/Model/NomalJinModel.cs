/*
 * Tracks which side holds an ordinary jin and when it next pops. It maps the holder flag to a
 * Nation and formats the pop time as HH:mm. Side follows IsAttacker on its own through the
 * reactive Select, while PopupTime changes only when SetPopupText runs. ClickCommand flips the
 * holder and restarts the timer PopupSpan minutes from now. GetPasteLetter reads the last
 * formatted text, so SetPopupText should run before it to give a current time.
 */
using System;
using System.Reactive.Linq;
using Reactive.Bindings;
using Evreren.KassenNotifier.Define;
using Evreren.KassenNotifier.Utility;
using Evreren.Library.Type;

namespace Evreren.KassenNotifier.Model
{
    /// <summary>
    /// 陣の持ち主と、次にポップアップする時刻
    /// </summary>
    public class NomalJinModel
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
        /// 持っている国家
        /// </summary>
        public ReadOnlyReactiveProperty<Nation> Side { get; }

        /// <summary>
        /// 次にポップアップする時刻 (HH:mm)
        /// </summary>
        public ReactiveProperty<string> PopupTime { get; } = new();

        /// <summary>
        /// 陣の持ち主が変わった
        /// </summary>
        public ReactiveCommand ClickCommand { get; } = new();

        public NomalJinModel(Nation attacker, Nation defenseer, bool isAttacker)
        {
            this.IsAttacker = new(isAttacker);
            // A ReactiveProperty pushes its current value to a new subscriber, so Side starts out
            // matching isAttacker.
            this.Side = this.IsAttacker.Select(value => value ? attacker : defenseer).ToReadOnlyReactiveProperty();
            this.ClickCommand.Subscribe(() =>
            {
                this.IsAttacker.Value = !this.IsAttacker.Value;
                this.NextTime.Value = DateTime.Now.AddMinutes(Jin.PopupSpan);
            });
        }

        /// <summary>
        /// 過ぎたポップアップ時刻を次に進め、表示する
        /// </summary>
        public void SetPopupText()
        {
            // A null NextTime skips the loop and leaves PopupTime empty; a past time steps forward
            // one PopupSpan at a time until it is in the future.
            while (this.NextTime.Value <= DateTime.Now)
            {
                this.NextTime.Value = this.NextTime.Value.Value.AddMinutes(Jin.PopupSpan);
            }
            this.PopupTime.Value = this.NextTime.Value?.ToString("HH:mm") ?? string.Empty;
        }

        /// <summary>
        /// 「国家名 ポップアップ時刻」を返す
        /// </summary>
        public string GetPasteLetter()
        {
            return $"{this.Side.Value.GetDescription()} {this.PopupTime.Value}";
        }
    }
}
