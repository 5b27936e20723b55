/*
 * Works out two display values from the clock and both sides' points: which side is ahead, and the
 * current period with its end time. Both change only when SetDisplayText is called.
 */
using System;
using System.Linq;
using Reactive.Bindings;
using Evreren.KassenNotifier.Define;
using Evreren.Library.Type;

namespace Evreren.KassenNotifier.Model
{
    /// <summary>
    /// 今の陣の時間帯と、持ち点で勝っている側
    /// </summary>
    public class KeizokuModel
    {
        private readonly Nation attacker;
        private readonly Nation defenseer;

        /// <summary>
        /// 持ち点の多い側の国家（同点なら攻め手）
        /// </summary>
        public ReactiveProperty<Nation> Side { get; } = new();

        /// <summary>
        /// 今の陣とその終了時刻。例: 第二陣 18:00まで
        /// </summary>
        public ReactiveProperty<string> DisplayText { get; } = new();

        public KeizokuModel(Nation attacker, Nation defenseer)
        {
            this.attacker = attacker;
            this.defenseer = defenseer;
        }

        /// <summary>
        /// 時刻と両陣営の持ち点から表示を更新する
        /// </summary>
        public void SetDisplayText(DateTime now, int attackersPoint, int defenseersPoint)
        {
            // A tie goes to the attacker: 120 against 120 gives the attacker.
            this.Side.Value = attackersPoint >= defenseersPoint ? this.attacker : this.defenseer;

            // 一日の中で次に来る終了時刻の陣が今の陣
            var jins = new[] { ("第三陣", Time.Jin3End), ("第一陣", Time.Jin1End), ("第二陣", Time.Jin2End) };
            // The entries are tried in array order, third, first, second. The first whose end time
            // of day is at or after now is chosen. If now is later than all of them, the fallback
            // jins[0], the third period, is used. Only the time of day is compared, so the date
            // part of the Time values plays no part.
            var (name, end) = jins.FirstOrDefault(jin => now.TimeOfDay <= jin.Item2.TimeOfDay, jins[0]);
            this.DisplayText.Value = $"{name} {end:HH:mm}まで";
        }
    }
}
