using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入力伝票（見積など）を探す条件です。
    /// </summary>
    [Serializable]
    public partial class BEInputCondition : BusinessEntityBase
    {
        /// <summary>
        /// 並び順です。
        /// </summary>
        public enum SearchOrderType
        {
            /// <summary>伝票番号順</summary>
            DenpyoNo = 0,
            /// <summary>見積日付順</summary>
            MitsumoriDate = 1,
            // H4400 の名前（別名・別の版の値）
            /// <summary>伝票日付順</summary>
            DenpyoDate = MitsumoriDate,
        }

        /// <summary>マスターの名称も読むか</summary>
        public OnOffType IsWithMaster { get; set; }

        /// <summary>履歴も読むか</summary>
        public OnOffType IsWithHistory { get; set; }

        /// <summary>伝票番号（一つ比べるとき）</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝票番号（範囲のとき開始・終了）</summary>
        public List<int> DenpyoNoCollection { get; set; } = new List<int>();

        /// <summary>伝票番号の比べ方（None は指定なし）</summary>
        public WhereQueryOperator DenpyoNoOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>取引先コード（一つ比べるとき）</summary>
        public string TorihikisakiCode { get; set; } = string.Empty;

        /// <summary>取引先コード（範囲のとき開始・終了）</summary>
        public List<string> TorihikisakiCodeCollection { get; set; } = new List<string>();

        /// <summary>取引先コードの比べ方（None は指定なし）</summary>
        public WhereQueryOperator TorihikisakiCodeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>並び順</summary>
        public SearchOrderType OrderType { get; set; }

        /// <summary>昇順なら true</summary>
        public bool Direction { get; set; } = true;

        /// <summary>部門の出力区分</summary>
        public BumonOutputType BumonOutputType { get; set; }
    }
}
