namespace Evreren.KassenNotifier.Define
{
    /// <summary>
    /// 陣の定義
    /// </summary>
    public class Jin
    {
        /// <summary>
        /// 陣のポップアップにおいて、何分単位で表示するか<br/>
        /// 初期値 : 5分
        /// </summary>
        public const int PopupSpan = 5;

        /// <summary>
        /// 小陣のポップアップにおいて、何分単位で表示するか<br/>
        /// 初期値 : 60分
        /// </summary>
        public const int KonidaPopupSpan = 60;

        #region 持ち点の1分当たりの獲得点数
        // 1分当たりの獲得点数 = 協力部隊での1分間の入力支援攻撃数 ÷ (5 * 5) * 持ち点

        /// <summary>
        /// 前線陣の持ち点の1分あたりの獲得点数
        /// </summary>
        public const int FrontPointPerMinute = 10;

        /// <summary>
        /// 中線陣の持ち点の1分あたりの獲得点数
        /// </summary>
        public const int MiddlePointPerMinute = 20;

        /// <summary>
        /// 後線陣の持ち点の1分あたりの獲得点数
        /// </summary>
        public const int RearPointPerMinute = 30;

        /// <summary>
        /// 小陣の持ち点の1分あたりの獲得点数
        /// </summary>
        public const int KonidaPointPerMinute = 20;
        #endregion

        /// <summary>
        /// どちらがファンキーか
        /// </summary>
        public const double FunkiThreshold = 0.7;

        #region 持ち点が一定値を超えたときにやってくる大襲撃
        /// <summary>
        /// 一度目の大襲撃
        /// </summary>
        public const int ThreeTimesPoint = 5000;

        /// <summary>
        /// 二度目の大襲撃
        /// </summary>
        public const int QuadruplePoint = 20000;

        /// <summary>
        /// 三度目の大襲撃
        /// </summary>
        public const int FiveTimesPoint = 50000;

        /// <summary>
        /// 四度目の大襲撃
        /// </summary>
        public const int SixTimesPoint = 90000;
        #endregion
    }
}
