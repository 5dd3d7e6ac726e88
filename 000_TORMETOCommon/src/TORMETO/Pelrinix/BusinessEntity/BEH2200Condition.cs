using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積書（H2200）の見積伝票を選ぶ条件です。
    /// </summary>
    [Serializable]
    public class BEH2200Condition : BEPelrinixConditionBase
    {
        /// <summary>出力区分</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>見積日の開始（空は指定なし）</summary>
        public IntDate MitsumoribiFrom { get; set; }

        /// <summary>見積日の終了（空は指定なし）</summary>
        public IntDate MitsumoribiTo { get; set; }

        /// <summary>見積番号の開始（0 は指定なし）</summary>
        public int DennoFrom { get; set; }

        /// <summary>見積番号の終了（0 は指定なし）</summary>
        public int DennoTo { get; set; }

        /// <summary>得意先の個別指定・1</summary>
        public string TokuisakiKobetsu1 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・2</summary>
        public string TokuisakiKobetsu2 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・3</summary>
        public string TokuisakiKobetsu3 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・4</summary>
        public string TokuisakiKobetsu4 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・5</summary>
        public string TokuisakiKobetsu5 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・6</summary>
        public string TokuisakiKobetsu6 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・7</summary>
        public string TokuisakiKobetsu7 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・8</summary>
        public string TokuisakiKobetsu8 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・9</summary>
        public string TokuisakiKobetsu9 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・10</summary>
        public string TokuisakiKobetsu10 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・11</summary>
        public string TokuisakiKobetsu11 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定・12</summary>
        public string TokuisakiKobetsu12 { get; set; } = string.Empty;

        /// <summary>入力日の開始（空は指定なし）</summary>
        public IntDate InputFrom { get; set; }

        /// <summary>入力日の終了（空は指定なし）</summary>
        public IntDate InputTo { get; set; }

        /// <summary>入力者（領域ユーザーのID、0 は指定なし）</summary>
        public short InputUser { get; set; }

        /// <summary>選んでいる見出し（条件）の番号</summary>
        public short SelectedIndex { get; set; }
    }
}
