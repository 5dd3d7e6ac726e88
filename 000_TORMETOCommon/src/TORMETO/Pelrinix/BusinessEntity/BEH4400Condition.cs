using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書発行（H4400）の条件です。
    /// </summary>
    [Serializable]
    public class BEH4400Condition : BEPelrinixConditionBase
    {
        /// <summary>出力先（0 画面に出して選んでから印刷、1 条件の伝票をそのまま印刷）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>一覧の種類（0 売上伝票、1 受注伝票、2 得意先、3 直送先）</summary>
        public int SelectedIndex { get; set; }

        /// <summary>納品書の様式（納品書余白、1000 以上はシリーズ余白）</summary>
        public short PrintTypeOutput { get; set; } = 1;

        /// <summary>この様式の伝票だけ印字するなら true</summary>
        public bool IsOnlyThisForm { get; set; }

        /// <summary>直送伝票（0 すべて、1 直送のみ、2 直送以外）</summary>
        public short ChokusoDenpyo { get; set; }

        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; } = IntDate.Empty;

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; } = IntDate.Empty;

        /// <summary>伝票No（開始、0 なら指定なし）</summary>
        public int DennoFrom { get; set; }

        /// <summary>伝票No（終了、0 なら指定なし）</summary>
        public int DennoTo { get; set; }

        /// <summary>担当部門（開始）</summary>
        public string TantoBumonFrom { get; set; } = string.Empty;

        /// <summary>担当部門（終了）</summary>
        public string TantoBumonTo { get; set; } = string.Empty;

        /// <summary>入力日（開始）</summary>
        public IntDate InputFrom { get; set; } = IntDate.Empty;

        /// <summary>入力日（終了）</summary>
        public IntDate InputTo { get; set; } = IntDate.Empty;

        /// <summary>入力者（利用者の ID、0 なら指定なし）</summary>
        public short InputUser { get; set; }

        /// <summary>得意先の個別指定 1（空なら指定なし）</summary>
        public string TokuisakiKobetsu1 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 2（空なら指定なし）</summary>
        public string TokuisakiKobetsu2 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 3（空なら指定なし）</summary>
        public string TokuisakiKobetsu3 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 4（空なら指定なし）</summary>
        public string TokuisakiKobetsu4 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 5（空なら指定なし）</summary>
        public string TokuisakiKobetsu5 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 6（空なら指定なし）</summary>
        public string TokuisakiKobetsu6 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 7（空なら指定なし）</summary>
        public string TokuisakiKobetsu7 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 8（空なら指定なし）</summary>
        public string TokuisakiKobetsu8 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 9（空なら指定なし）</summary>
        public string TokuisakiKobetsu9 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 10（空なら指定なし）</summary>
        public string TokuisakiKobetsu10 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 11（空なら指定なし）</summary>
        public string TokuisakiKobetsu11 { get; set; } = string.Empty;

        /// <summary>得意先の個別指定 12（空なら指定なし）</summary>
        public string TokuisakiKobetsu12 { get; set; } = string.Empty;
    }
}
