/*
 * Holds billing-balance list conditions: the history depth defaults to three past closings and
 * both digit widths to 40, while Arrears, IsNothingTMS and the department group have no
 * initializer and start at their type defaults.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求残高一覧表の印刷条件です。表示する請求の履歴の回数と残高滞留回数を持ちます。
    /// </summary>
    [Serializable]
    public class BEH5500Condition : BEPelrinixConditionBase
    {
        /// <summary>何回前までの請求の履歴を表示するか</summary>
        public OutPutRireki OutPutRireki { get; set; } = OutPutRireki.Rireki3;

        /// <summary>残高滞留回数（この回数以上の締めにわたって残高が残る得意先を出します）</summary>
        public Arrears Arrears { get; set; }

        /// <summary>残高なし・取引なしの得意先も出すなら true</summary>
        public bool IsNothingTMS { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>得意先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BEH5500Condition Clone()
        {
            // Gives a typed copy, but only through a BEH5500Condition reference; the cast fails
            // with InvalidCastException if the base copy has another runtime type.
            return (BEH5500Condition)base.Clone();
        }
    }
}
