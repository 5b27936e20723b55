using System;

namespace Evreren.KassenNotifier.Define
{
    /// <summary>
    /// 時間帯を定義する
    /// </summary>
    public class Time
    {
        #region 時間帯 第一陣以降
        /// <summary>
        /// 第一陣時間帯開始時間
        /// </summary>
        public static readonly DateTime Jin1Start = new(year: 1, month: 1, day: 1, hour: 2, minute: 0, second: 1);

        /// <summary>
        /// 第一陣時間帯終了時間
        /// </summary>
        public static readonly DateTime Jin1End = new(year: 1, month: 1, day: 1, hour: 10, minute: 0, second: 0);

        /// <summary>
        /// 第二陣時間帯開始時間
        /// </summary>
        public static readonly DateTime Jin2Start = new(year: 1, month: 1, day: 1, hour: 10, minute: 0, second: 1);

        /// <summary>
        /// 第二陣時間帯終了時間
        /// </summary>
        public static readonly DateTime Jin2End = new(year: 1, month: 1, day: 1, hour: 18, minute: 0, second: 0);

        /// <summary>
        /// 第三陣時間帯開始時間
        /// </summary>
        public static readonly DateTime Jin3Start = new(year: 1, month: 1, day: 1, hour: 18, minute: 0, second: 0);
        
        /// <summary>
        /// 第三陣時間帯終了時間
        /// </summary>
        public static readonly DateTime Jin3End = new(year: 1, month: 1, day: 1, hour: 1, minute: 59, second: 59);
        #endregion
    }
}
