using System.Windows;
using System.Windows.Controls;
using Evreren.KassenNotifier.Type;
using Evreren.Library.Kancolle;
using Evreren.Library.Type;

namespace KassenNotifier
{
    /// <summary>
    /// 既定の Application クラスに対して、アプリケーション固有の動作を実装します。
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            //新しいTaskBarIconを生成します。
            if(KassenNotifierConfig.Current.IsAttacker)
            {
                this.OverridesTaskbarIconByNation(KassenNotifierConfig.Current.Attacker);
            }
            else
            {
                this.OverridesTaskbarIconByNation(KassenNotifierConfig.Current.Defenseer);
            }
        }
    }
}
