using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Evreren.KassenNotifier.Type;
using Evreren.KassenNotifier.ViewModel.Page;
using Evreren.Library.Kancolle;
using Evreren.Library.Type;
using Limitter = Evreren.Library.Application.Limitter<System.Windows.RoutedEventArgs, Evreren.Library.Kancolle.GameWindowNotFoundException>;
#pragma warning disable

namespace Evreren.KassenNotifier.ViewModel.Page
{
    public partial class SelectNationViewModel
    {
        public IObservable<BattleFieldInfomationEventArgs> OnSelected => this.onSelected;
        public IObservable<bool> OnCancel => this.onCancel;

        public ReactiveCollection<BattleFieldInfomation> BattleFields => this.battleFields;
        public ReactiveProperty<Visibility> CloseButtonVisibility => this.closeButtonVisibility;

        public AsyncReactiveCommand GetBattleFieldsCommand { get; } = new();
        public ReactiveCommand CancelCommand { get; } = new();

        private async Task GetBattleFieldsCommandExecute()
        {
            var result = await Task.Run(this.GetBattleFields);

            foreach(var (battleField, enemies) in result)
            {
                // 敵の各国家について
                foreach(var enemy in enemies)
                {
                    var infoAttacker = InfomationCreater(battleField, Nation.None, Nation.None);
                    this.battleFields.Add(infoAttacker);
                }
            }
        }

        private void CancelCommandExecute()
        {
            this.onCancel.OnNext(true);
        }

        private async void SelectJinOrder(BattleFieldInfomationEventArgs e)
        {
            await this.GetJinStatus(1);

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
