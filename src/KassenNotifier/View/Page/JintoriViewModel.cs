/*
 * Tracks one battlefield page: eighteen camps, six flag counters, two Konida, two Totsu timers,
 * and a running point total for each side. A one-second UI timer calls Reflesh, which refreshes
 * every child and rebuilds the point, rate, Funki and Keizoku texts. A one-minute timer calls
 * AddPoints, which adds each side's per-minute income based on who currently holds each camp and
 * Konida. Commands estimate Totsu times from the current pace, copy summaries to the clipboard,
 * and raise OpenMenu to hand control back to the owner.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Evreren.KassenNotifier.Define;
using Evreren.KassenNotifier.Model;
using Evreren.KassenNotifier.View.Control;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.KassenNotifier.Utility;
using Evreren.Library.Application;
using System.Reactive.Linq;
using Evreren.Library.Type;
using System.Reactive.Disposables;

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class JintoriViewModel
    {
        /// <summary>
        /// 大襲撃が来る持ち点
        /// </summary>
        private static readonly int[] TotsuPoints = { Jin.ThreeTimesPoint, Jin.QuadruplePoint, Jin.FiveTimesPoint, Jin.SixTimesPoint };

        /// <summary>
        /// Kept parallel to TotsuPoints: once the trailing side's point has reached k of those
        /// thresholds, Reflesh shows FunkiScales[k-1].
        /// </summary>
        private static readonly string[] FunkiScales = { "3倍", "4倍", "5倍", "6倍" };

        /// <summary>
        /// 前線、中線、後線の陣の持ち点の1分あたりの獲得点数
        /// </summary>
        private static readonly int[] JinPointsPerMinute = { Jin.FrontPointPerMinute, Jin.MiddlePointPerMinute, Jin.RearPointPerMinute };

        /// <summary>
        /// Emits true when OpenMenuCommand runs; MainViewModel subscribes to it to reopen nation
        /// selection, passing this page as the one to return to.
        /// </summary>
        private readonly Subject<bool> openMenu = new();

        /// <summary>
        /// 攻め手側の前線左から後線右まで、続いて守り手側の同じ順の陣
        /// </summary>
        private readonly NomalJinViewModel[] jins;

        /// <summary>
        /// Named aliases of entries in jins, set in the constructor so the view can bind to each
        /// camp by position.
        /// </summary>
        private readonly NomalJinViewModel attackerFrontLeft, attackerFrontCenter, attackerFrontRight,
            attackerMiddleLeft, attackerMiddleCenter, attackerMiddleRight,
            attackerRearLeft, attackerRearCenter, attackerRearRight,
            defenseerFrontLeft, defenseerFrontCenter, defenseerFrontRight,
            defenseerMiddleLeft, defenseerMiddleCenter, defenseerMiddleRight,
            defenseerRearLeft, defenseerRearCenter, defenseerRearRight;

        /// <summary>
        /// Order: attacking left, center, right, then defending left, center, right.
        /// </summary>
        private readonly FlagCountViewModel[] flagCounts;

        private readonly FlagCountViewModel attackersLeftFlagCount, attackersCenterFlagCount, attackersRightFlagCount,
            defenseersLeftFlagCount, defenseersCenterFlagCount, defenseersRightFlagCount;

        private readonly KonidaViewModel attackersKonida, defenseersKonida;

        private readonly Nation attackerSide, defenseerSide;

        /// <summary>
        /// In CalcurateTotsuTimeCommand, model 1 is fed the attacking side's points and model 2 the
        /// defending side's.
        /// </summary>
        private readonly TotsuModel totsu1Model = new(), totsu2Model = new();

        private readonly KeizokuModel keizoku;

        /// <summary>
        /// Change only in AddPoints; they start at zero with each new page and this class never
        /// resets them.
        /// </summary>
        private int attackersPoint, defenseersPoint;

        public IObservable<bool> OpenMenu => this.openMenu;

        public NomalJinViewModel AttackerFrontLeft => this.attackerFrontLeft;
        public NomalJinViewModel AttackerFrontCenter => this.attackerFrontCenter;
        public NomalJinViewModel AttackerFrontRight => this.attackerFrontRight;
        public NomalJinViewModel AttackerMiddleLeft => this.attackerMiddleLeft;
        public NomalJinViewModel AttackerMiddleCenter => this.attackerMiddleCenter;
        public NomalJinViewModel AttackerMiddleRight => this.attackerMiddleRight;
        public NomalJinViewModel AttackerRearLeft => this.attackerRearLeft;
        public NomalJinViewModel AttackerRearCenter => this.attackerRearCenter;
        public NomalJinViewModel AttackerRearRight => this.attackerRearRight;

        public NomalJinViewModel DefenseerFrontLeft => this.defenseerFrontLeft;
        public NomalJinViewModel DefenseerFrontCenter => this.defenseerFrontCenter;
        public NomalJinViewModel DefenseerFrontRight => this.defenseerFrontRight;
        public NomalJinViewModel DefenseerMiddleLeft => this.defenseerMiddleLeft;
        public NomalJinViewModel DefenseerMiddleCenter => this.defenseerMiddleCenter;
        public NomalJinViewModel DefenseerMiddleRight => this.defenseerMiddleRight;
        public NomalJinViewModel DefenseerRearLeft => this.defenseerRearLeft;
        public NomalJinViewModel DefenseerRearCenter => this.defenseerRearCenter;
        public NomalJinViewModel DefenseerRearRight => this.defenseerRearRight;

        public FlagCountViewModel AttackersLeftFlagCount => this.attackersLeftFlagCount;
        public FlagCountViewModel AttackersCenterFlagCount => this.attackersCenterFlagCount;
        public FlagCountViewModel AttackersRightFlagCount => this.attackersRightFlagCount;

        public FlagCountViewModel DefenseersLeftFlagCount => this.defenseersLeftFlagCount;
        public FlagCountViewModel DefenseersCenterFlagCount => this.defenseersCenterFlagCount;
        public FlagCountViewModel DefenseersRightFlagCount => this.defenseersRightFlagCount;

        public KonidaViewModel AttackersKonida => this.attackersKonida;
        public KonidaViewModel DefenseersKonida => this.defenseersKonida;

        public Nation AttackerSide => this.attackerSide;

        public Nation DefenseerSide => this.defenseerSide;

        public ReactiveProperty<string> AttackersPointLetter { get; } = new();

        public ReactiveProperty<string> DefenseersPointLetter { get; } = new();

        public ReactiveProperty<string> TotalPointLetter { get; } = new();

        public ReactiveProperty<DateTime?> TotsuDisapearedTime1 => this.totsu1Model.DisapearedTime;
        public ReactiveProperty<DateTime?> TotsuDisapearedTime2 => this.totsu2Model.DisapearedTime;

        public ReactiveProperty<string> TotsuDisapearedTimeText1 => this.totsu1Model.DisapearedTimeText;
        public ReactiveProperty<string> TotsuDisapearedTimeText2 => this.totsu2Model.DisapearedTimeText;

        public ReactiveProperty<DateTime?> TotsuNextTime1 => this.totsu1Model.NextTime;
        public ReactiveProperty<DateTime?> TotsuNextTime2 => this.totsu2Model.NextTime;

        public ReactiveProperty<string> TotsuNextTimeText1 => this.totsu1Model.NextTimeText;
        public ReactiveProperty<string> TotsuNextTimeText2 => this.totsu2Model.NextTimeText;

        public ReactiveProperty<Nation> FunkiSide { get; } = new();
        public ReactiveProperty<string> FunkiScale { get; } = new();
        public ReactiveProperty<double> SenkaRate { get; } = new();
        /// <summary>
        /// Created with DistinctUntilChanged alone, so it skips the per-second re-assignment of an
        /// equal text but does not push its current value to new subscribers.
        /// </summary>
        public ReactiveProperty<string> SenkaRateText { get; } = new(mode: ReactivePropertyMode.DistinctUntilChanged);
        public ReactiveProperty<Nation> KeizokuSide => this.keizoku.Side;
        public ReactiveProperty<string> KeizokuText => this.keizoku.DisplayText;

        public ReactiveCommand TotsuNow1Command => this.totsu1Model.NowCommand;
        public ReactiveCommand TotsuNow2Command => this.totsu2Model.NowCommand;

        public ReactiveCommand<string> TotsuSwift1Command => this.totsu1Model.CountDownSwift;
        public ReactiveCommand<string> TotsuSwift2Command => this.totsu2Model.CountDownSwift;

        public ReactiveCommand CopyJinyouCommand { get; } = new();
        public ReactiveCommand CopyExtraCommand { get; } = new();

        public ReactiveCommand CalcurateTotsuTimeCommand { get; } = new();

        public ReactiveCommand OpenMenuCommand { get; } = new();

        public ReactiveCommand ViewLoadedCommand { get; } = new();

        /// <param name="attacker">攻め手側の国家</param>
        /// <param name="defenseer">守り手側の国家</param>
        /// <param name="jinStatus">各陣を攻め手側が持つか。無ければ各陣はその陣の側が持つ</param>
        public JintoriViewModel(Nation attacker, Nation defenseer, bool[] jinStatus)
        {
            this.attackerSide = attacker;
            this.defenseerSide = defenseer;

            // jinStatus[index] says whether the attacking side holds that camp. With no array,
            // indices 0-8 go to the attacking side and 9-17 to the other. A given array must have
            // at least 18 entries.
            this.jins = Enumerable.Range(0, 18)
                .Select(index => new NomalJinViewModel(new NomalJinModel(attacker, defenseer, jinStatus?[index] ?? index < 9)))
                .ToArray();
            (this.attackerFrontLeft, this.attackerFrontCenter, this.attackerFrontRight) = (this.jins[0], this.jins[1], this.jins[2]);
            (this.attackerMiddleLeft, this.attackerMiddleCenter, this.attackerMiddleRight) = (this.jins[3], this.jins[4], this.jins[5]);
            (this.attackerRearLeft, this.attackerRearCenter, this.attackerRearRight) = (this.jins[6], this.jins[7], this.jins[8]);
            (this.defenseerFrontLeft, this.defenseerFrontCenter, this.defenseerFrontRight) = (this.jins[9], this.jins[10], this.jins[11]);
            (this.defenseerMiddleLeft, this.defenseerMiddleCenter, this.defenseerMiddleRight) = (this.jins[12], this.jins[13], this.jins[14]);
            (this.defenseerRearLeft, this.defenseerRearCenter, this.defenseerRearRight) = (this.jins[15], this.jins[16], this.jins[17]);

            // Each flag counter gets its own FlagCountModel, with no side argument.
            this.flagCounts = Enumerable.Range(0, 6).Select(_ => new FlagCountViewModel(new FlagCountModel())).ToArray();
            (this.attackersLeftFlagCount, this.attackersCenterFlagCount, this.attackersRightFlagCount) = (this.flagCounts[0], this.flagCounts[1], this.flagCounts[2]);
            (this.defenseersLeftFlagCount, this.defenseersCenterFlagCount, this.defenseersRightFlagCount) = (this.flagCounts[3], this.flagCounts[4], this.flagCounts[5]);

            // Built with true and false, but PointPerMinute reads each one's IsAttacker.Value
            // rather than which field holds it.
            this.attackersKonida = new(new KonidaModel(true));
            this.defenseersKonida = new(new KonidaModel(false));
            this.keizoku = new(attacker, defenseer);

            // Both timers are marshalled onto the UI dispatcher, so Reflesh and AddPoints run on
            // the UI thread and never overlap each other.
            Observable.Interval(TimeSpan.FromSeconds(1)).ObserveOnUIDispatcher().Subscribe(_ => this.Reflesh());
            // Points are credited only on whole-minute ticks counted from construction; a camp
            // that changes hands mid-minute counts for whoever holds it at the tick.
            Observable.Interval(TimeSpan.FromMinutes(1)).ObserveOnUIDispatcher().Subscribe(_ => this.AddPoints());

            this.ViewLoadedCommand.Subscribe(this.Reflesh);
            this.OpenMenuCommand.Subscribe(() => this.openMenu.OnNext(true));
            this.CalcurateTotsuTimeCommand.Subscribe(() =>
            {
                // Each side's time is based on its own total and its current per-minute income;
                // null means no later threshold or no income.
                this.totsu1Model.NextTime.Value = TotsuTime(this.attackersPoint, this.PointPerMinute(true));
                this.totsu2Model.NextTime.Value = TotsuTime(this.defenseersPoint, this.PointPerMinute(false));
            });
            // Copies one line per camp in jins order, from attacking front-left to defending
            // rear-right.
            this.CopyJinyouCommand.Subscribe(() => Clipboard.SetText(string.Join(Environment.NewLine, this.jins.Select(jin => jin.GetPasteLetter()))));
            // Copies the texts as they were at the last Reflesh, not freshly computed values.
            this.CopyExtraCommand.Subscribe(() => Clipboard.SetText(string.Join(Environment.NewLine,
                this.AttackersPointLetter.Value, this.DefenseersPointLetter.Value, this.TotalPointLetter.Value,
                this.TotsuNextTimeText1.Value, this.TotsuNextTimeText2.Value, this.SenkaRateText.Value, this.KeizokuText.Value)));
        }

        /// <summary>
        /// 陣、旗、小荷駄、大襲撃、持ち点の表示をすべて更新する
        /// </summary>
        private void Reflesh()
        {
            foreach (var jin in this.jins)
            {
                jin.Reflesh();
            }
            foreach (var flagCount in this.flagCounts)
            {
                flagCount.Reflesh();
            }
            this.attackersKonida.Reflesh();
            this.defenseersKonida.Reflesh();
            this.totsu1Model.SetTimeText();
            this.totsu2Model.SetTimeText();
            // Keizoku gets the current time and both totals and builds its own text from them.
            this.keizoku.SetDisplayText(DateTime.Now, this.attackersPoint, this.defenseersPoint);

            this.AttackersPointLetter.Value = $"{this.attackerSide.GetDescription()} {this.attackersPoint}点";
            this.DefenseersPointLetter.Value = $"{this.defenseerSide.GetDescription()} {this.defenseersPoint}点";
            this.TotalPointLetter.Value = $"合計 {this.attackersPoint + this.defenseersPoint}点";

            // On a tie the defending side counts as behind; its point then equals the leading one,
            // so the rate is exactly 1.
            var (behind, point) = this.attackersPoint < this.defenseersPoint
                ? (this.attackerSide, this.attackersPoint)
                : (this.defenseerSide, this.defenseersPoint);
            var ahead = Math.Max(this.attackersPoint, this.defenseersPoint);
            // The rate is the trailing side's points over the leading side's: 30 against 120 gives
            // 0.25, shown as "25.0%". With both at 0 it is 1, which avoids dividing by zero.
            this.SenkaRate.Value = ahead == 0 ? 1 : (double)point / ahead;
            this.SenkaRateText.Value = $"{this.SenkaRate.Value * 100:F1}%";

            // Funki goes to the trailing side only while the rate is below Jin.FunkiThreshold;
            // otherwise it is Nation.None.
            this.FunkiSide.Value = this.SenkaRate.Value < Jin.FunkiThreshold ? behind : Nation.None;
            // Counts how many Totsu thresholds the trailing side's point has reached. Reaching the
            // first two but not the third gives 2 and the label "4倍". A count of 0 leaves the
            // scale empty even when FunkiSide is set.
            var passed = TotsuPoints.Count(totsuPoint => point >= totsuPoint);
            this.FunkiScale.Value = this.FunkiSide.Value != Nation.None && passed > 0 ? FunkiScales[passed - 1] : string.Empty;
        }

        /// <summary>
        /// 1分間に各陣営が得る持ち点を加える
        /// </summary>
        private void AddPoints()
        {
            // Both incomes come from the current holders; neither call depends on the totals, so
            // the order of the two lines does not matter.
            this.attackersPoint += this.PointPerMinute(true);
            this.defenseersPoint += this.PointPerMinute(false);
        }

        /// <summary>
        /// 指定した側が今持っている陣と小荷駄から、1分あたりの獲得点数を返す
        /// </summary>
        private int PointPerMinute(bool isAttacker)
        {
            var jinPoint = this.jins
                .Select((jin, index) => jin.IsAttacker.Value == isAttacker ? JinPointsPerMinute[index % 9 / 3] : 0)
                .Sum();
            // Each Konida whose IsAttacker matches adds Jin.KonidaPointPerMinute, so a side gets
            // that amount zero, one or two times.
            var konidaCount = new[] { this.attackersKonida, this.defenseersKonida }.Count(konida => konida.IsAttacker.Value == isAttacker);
            return jinPoint + konidaCount * Jin.KonidaPointPerMinute;
        }

        /// <summary>
        /// 今の獲得ペースで次の大襲撃の持ち点に届く時刻を返す。届かなければnull
        /// </summary>
        private static DateTime? TotsuTime(int point, int pointPerMinute)
        {
            // Takes the first entry, in array order, above point; FirstOrDefault gives 0 when none
            // is above it. That case and a zero income both return null.
            var next = TotsuPoints.FirstOrDefault(totsuPoint => totsuPoint > point);
            if (next == 0 || pointPerMinute == 0)
            {
                return null;
            }
            // Example: 40 points short at 8 per minute gives now plus 5 minutes; the double
            // division keeps partial minutes.
            return DateTime.Now.AddMinutes((double)(next - point) / pointPerMinute);
        }
    }
}
