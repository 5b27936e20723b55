using System;
using Reactive.Bindings;
using Evreren.KassenNotifier.View.Control;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.KassenNotifier.Utility;
using Evreren.Library.Application;
using System.Reactive.Linq;
using Evreren.Library.Type;
using Reactive.Bindings.Disposables;
using System.Reactive.Disposables;

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class JintoriViewModel
    {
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
    }
}
