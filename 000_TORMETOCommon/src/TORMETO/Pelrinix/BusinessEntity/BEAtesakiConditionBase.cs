using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛先を売上伝票・受注伝票・特定の得意先（検索項目）・特定の直送先から選ぶ帳票（出荷ラベル H4500・送り状発行 H4600）の印刷条件に共通の欄です。
    /// </summary>
    [Serializable]
    public abstract class BEAtesakiConditionBase : BEPelrinixConditionBase
    {
        /// <summary>出力区分（画面表示・自動出力・テスト）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>画面の入力の遷移方向</summary>
        public short InputDirection { get; set; }

        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; } = IntDate.None;

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; } = IntDate.None;

        /// <summary>売上の担当部門（開始）</summary>
        public string UriageTantoBumonFrom { get; set; }

        /// <summary>売上の担当部門（終了）</summary>
        public string UriageTantoBumonTo { get; set; }

        /// <summary>受注日（開始）</summary>
        public IntDate JuchubiFrom { get; set; } = IntDate.None;

        /// <summary>受注日（終了）</summary>
        public IntDate JuchubiTo { get; set; } = IntDate.None;

        /// <summary>受注No（開始。0 なら指定なし）</summary>
        public int JuchuNoFrom { get; set; }

        /// <summary>受注No（終了。0 なら指定なし）</summary>
        public int JuchuNoTo { get; set; }

        /// <summary>受注の担当部門（開始）</summary>
        public string JuchuTantoBumonFrom { get; set; }

        /// <summary>受注の担当部門（終了）</summary>
        public string JuchuTantoBumonTo { get; set; }

        /// <summary>直送先を宛先にするなら true</summary>
        public bool IsSendChokusosaki { get; set; }

        /// <summary>入力期間（開始）</summary>
        public IntDate InputFrom { get; set; } = IntDate.None;

        /// <summary>入力期間（終了）</summary>
        public IntDate InputTo { get; set; } = IntDate.None;

        /// <summary>検索項目の選択を固定するなら true</summary>
        public bool SelectItemLock { get; set; }

        /// <summary>検索項目1</summary>
        public KomokuID SelectItem1 { get; set; }

        /// <summary>検索項目2</summary>
        public KomokuID SelectItem2 { get; set; }

        /// <summary>検索項目3</summary>
        public KomokuID SelectItem3 { get; set; }

        /// <summary>検索項目4</summary>
        public KomokuID SelectItem4 { get; set; }

        /// <summary>検索項目5</summary>
        public KomokuID SelectItem5 { get; set; }

        /// <summary>検索項目1（開始）</summary>
        public string SelectFrom1 { get; set; }

        /// <summary>検索項目2（開始）</summary>
        public string SelectFrom2 { get; set; }

        /// <summary>検索項目3（開始）</summary>
        public string SelectFrom3 { get; set; }

        /// <summary>検索項目4（開始）</summary>
        public string SelectFrom4 { get; set; }

        /// <summary>検索項目5（開始）</summary>
        public string SelectFrom5 { get; set; }

        /// <summary>検索項目1（終了）</summary>
        public string SelectTo1 { get; set; }

        /// <summary>検索項目2（終了）</summary>
        public string SelectTo2 { get; set; }

        /// <summary>検索項目3（終了）</summary>
        public string SelectTo3 { get; set; }

        /// <summary>検索項目4（終了）</summary>
        public string SelectTo4 { get; set; }

        /// <summary>検索項目5（終了）</summary>
        public string SelectTo5 { get; set; }
    }
}
