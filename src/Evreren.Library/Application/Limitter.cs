namespace Evreren.Library.Application
{
    /// <summary>
    /// 例外の発生を制限する
    /// </summary>
    public class Limitter<TEventArgs, TException>
    {
    }
}
