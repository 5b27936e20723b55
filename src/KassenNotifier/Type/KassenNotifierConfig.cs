/*
 * Settings kept between runs: the battlefield name, whether the main camp is on the attacking
 * side, both nations and the last-use time. ConfigBase does the saving and loading to the XML file
 * named by GetFilePath. Until set, nations are None, IsAttacker is false and LastUse is null.
 */
using System;
using System.Windows;
using Evreren.Library.Type;
using Evreren.Library.Config;
using Evreren.Library.Application;

namespace Evreren.KassenNotifier.Type
{
    /// <summary>
    /// 案件小町の設定を保存、ロードする。
    /// </summary>
    public class KassenNotifierConfig : ConfigBase<KassenNotifierConfig>
    {
        public override string GetFilePath() => "KassenNotifierConfig.xml";

        /// <summary>
        /// 戦場名
        /// </summary>
        public string FieldName { get; set; } = "未設定";

        /// <summary>
        /// 大陣は攻め手側か
        /// </summary>
        public bool IsAttacker { get; set; } = false;

        /// <summary>
        /// 攻め手側の国家
        /// </summary>
        public Nation Attacker { get; set; } = Nation.None;

        /// <summary>
        /// 守り手側の国家
        /// </summary>
        public Nation Defenseer { get; set; } = Nation.None;

        /// <summary>
        /// 最後に案件小町を使用した日時
        /// </summary>
        public DateTime? LastUse { get; set; }
    }
}
