/*
 * Lets the user pick a battlefield and side read from the game screen, then reports the choice.
 * Running GetBattleFieldsCommand reads battlefields on a worker thread and lists one entry per
 * attacking nation. Each entry's click goes to SelectJinOrder. SelectJinOrder reads the camp
 * status for that entry's position, stores it in JinStatus, then publishes the selection on
 * OnSelected. CancelCommand publishes true on OnCancel. Listeners should read JinStatus when
 * OnSelected fires, because it is assigned before that notification.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.Type;
using Evreren.KassenNotifier.Utility;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.Library.Kancolle;
using Evreren.Library.Type;
using GameWindow;
using Limitter = Evreren.Library.Application.Limitter<System.Windows.RoutedEventArgs, Evreren.Library.Kancolle.GameWindowNotFoundException>;
#pragma warning disable

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class SelectNationViewModel
    {
        /// <summary>
        /// Subjects behind the public events; they are exposed only as IObservable, so outside code
        /// can listen but not publish.
        /// </summary>
        private readonly Subject<BattleFieldInfomationEventArgs> onSelected = new();
        private readonly Subject<bool> onCancel = new();
        private readonly ReactiveCollection<BattleFieldInfomation> battleFields = new();
        /// <summary>
        /// Fixed in the constructor from canCancel; Collapsed hides the close button and removes
        /// its layout space.
        /// </summary>
        private readonly ReactiveProperty<Visibility> closeButtonVisibility;

        public IObservable<BattleFieldInfomationEventArgs> OnSelected => this.onSelected;
        public IObservable<bool> OnCancel => this.onCancel;

        public ReactiveCollection<BattleFieldInfomation> BattleFields => this.battleFields;
        public ReactiveProperty<Visibility> CloseButtonVisibility => this.closeButtonVisibility;

        public AsyncReactiveCommand GetBattleFieldsCommand { get; } = new();
        public ReactiveCommand CancelCommand { get; } = new();

        /// <summary>
        /// 選択された陣の陣取り状況。攻め手側が持つ陣がtrue、読み取れなければnull
        /// </summary>
        public bool[] JinStatus { get; private set; }

        /// <param name="canCancel">閉じるボタンを表示するか</param>
        public SelectNationViewModel(bool canCancel)
        {
            this.closeButtonVisibility = new(canCancel ? Visibility.Visible : Visibility.Collapsed);
            this.GetBattleFieldsCommand.Subscribe(this.GetBattleFieldsCommandExecute);
            this.CancelCommand.Subscribe(this.CancelCommandExecute);
        }

        /// <summary>
        /// The list is appended to and never cleared here, so running the command again lists every
        /// entry a second time.
        /// </summary>
        private async Task GetBattleFieldsCommandExecute()
        {
            // The game screen is read on the thread pool so the view stays responsive; the list is
            // filled after the await.
            var result = await Task.Run(this.GetBattleFields);

            foreach(var (battleField, enemies) in result)
            {
                // 敵の各国家について
                foreach(var enemy in enemies)
                {
                    // Each enemy nation becomes the attacker of its own entry while the
                    // battlefield's defender is shared. A battlefield with two attackers therefore
                    // yields two entries.
                    var infoAttacker = InfomationCreater(battleField, enemy, battleField.Defenseer);
                    this.battleFields.Add(infoAttacker);
                }
            }
        }

        /// <summary>
        /// ゲームの画面から戦場と、その攻め手側の国家を読み取る
        /// </summary>
        private (BattleField battleField, Nation[] enemies)[] GetBattleFields()
        {
            try
            {
                // Pairs each battlefield with its Attackers array; only a missing game window is
                // caught below.
                return GameClient.GetBattleFields().Select(battleField => (battleField, battleField.Attackers)).ToArray();
            }
            catch (GameWindowNotFoundException e)
            {
                // Reports the missing window and returns an empty array, so the caller adds no
                // entries.
                MessageBox.Show(e.Message);
                return Array.Empty<(BattleField, Nation[])>();
            }
        }

        /// <summary>
        /// 戦場の情報を作り、選択されたら陣取り状況を読み取るようにする
        /// </summary>
        private BattleFieldInfomation InfomationCreater(BattleField battleField, Nation attacker, Nation defenseer)
        {
            var info = new BattleFieldInfomation(battleField.Name, attacker, defenseer);
            // The click is routed to SelectJinOrder, which reads the camp status and then raises
            // the selection event.
            info.OnClick.Subscribe(this.SelectJinOrder);
            return info;
        }

        /// <summary>
        /// ゲームの画面から指定した陣の陣取り状況を読み取る
        /// </summary>
        private async Task GetJinStatus(int order)
        {
            try
            {
                this.JinStatus = await Task.Run(() => GameClient.GetJinStatus(order));
            }
            catch (GameWindowNotFoundException)
            {
                // null marks that the status could not be read; other exceptions are not caught
                // here.
                this.JinStatus = null;
            }
        }

        private void CancelCommandExecute()
        {
            this.onCancel.OnNext(true);
        }

        private async void SelectJinOrder(BattleFieldInfomationEventArgs e)
        {
            // The order is the entry's list index plus one: the first listed entry reads order 1,
            // the third reads order 3. A battlefield with several attackers adds several entries,
            // so the order counts entries, not battlefields.
            await this.GetJinStatus(this.battleFields.IndexOf(e.BttleField) + 1);

            // Published only after the status read completes, so listeners see the JinStatus
            // belonging to this selection.
            this.onSelected.OnNext(e);
        }
    }

    /// <summary>
    /// 戦場が選択されたときに通知される情報
    /// </summary>
    public class BattleFieldInfomationEventArgs
    {
        /// <summary>
        /// 攻め手側として選択されたか
        /// </summary>
        public bool IsAttacker { get; set; }

        /// <summary>
        /// 選択された戦場
        /// </summary>
        public BattleFieldInfomation BttleField { get; set; }
    }

    /// <summary>
    /// 戦場の情報
    /// </summary>
    public partial class BattleFieldInfomation
    {
        private readonly Subject<BattleFieldInfomationEventArgs> onClick = new();

        public BattleFieldInfomation(string fieldName, Nation attacker, Nation defenseer)
        {
            this.FieldName = fieldName;
            this.Attacker = attacker;
            this.AttackerName = attacker.GetDescription();
            this.Defenseer = defenseer;
            this.DefenseerName = defenseer.GetDescription();
            // The command's bool parameter is the side chosen in the view; each execution
            // publishes fresh arguments carrying that flag and this entry.
            this.ClickCommand.Subscribe(isAttacker => this.onClick.OnNext(new() { IsAttacker = isAttacker, BttleField = this }));
        }

        /// <summary>
        /// 戦場名
        /// </summary>
        public string FieldName { get; }

        /// <summary>
        /// 攻め手側の国家
        /// </summary>
        public Nation Attacker { get; }

        /// <summary>
        /// 攻め手側の国家名
        /// </summary>
        public string AttackerName { get; }

        /// <summary>
        /// 守り手側の国家
        /// </summary>
        public Nation Defenseer { get; }

        /// <summary>
        /// 守り手側の国家名
        /// </summary>
        public string DefenseerName { get; }

        public IObservable<BattleFieldInfomationEventArgs> OnClick => this.onClick;

        public ReactiveCommand<bool> ClickCommand { get; } = new();
    }
}
