/*
 * Holds the "other" options of the output-condition screen as booleans, with only output date and
 * page number switched on by default. It is Serializable, so it can be copied along with
 * OutputConditionEx when that class is serialized.
 */
using System;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 出力条件画面の「その他」の指定です。
    /// </summary>
    [Serializable]
    public class OtherOutputCondition
    {
        /// <summary>表形式で出力する</summary>
        public bool IsTabular { get; set; }

        /// <summary>出力ユーザー名を印字する</summary>
        public bool IsOutputUser { get; set; }

        /// <summary>出力日を印字する</summary>
        public bool IsOutputDate { get; set; } = true;

        /// <summary>ページ数を印字する</summary>
        public bool IsPageNum { get; set; } = true;

        /// <summary>出力件数の合計行を印字する</summary>
        public bool IsOutputTotalRow { get; set; }

        /// <summary>明細名を印字する</summary>
        public bool IsKomokuName { get; set; }

        /// <summary>複製を返します。</summary>
        public OtherOutputCondition Clone()
        {
            // A shallow copy is a full copy here, because every property is a bool.
            return (OtherOutputCondition)this.MemberwiseClone();
        }
    }
}
