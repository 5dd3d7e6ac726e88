using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状発行の印刷条件です。タイトル１（H460001）は売上伝票、タイトル２（H460002）は受注伝票、
    /// タイトル３（H460003）は検索項目１～５と個別指定による特定の得意先、タイトル４（H460004）は個別指定による特定の直送先の送り状です。
    /// </summary>
    [Serializable]
    public class BEH4600Condition : BEPelrinixConditionBase
    {
        /// <summary>出力区分（画面表示・そのまま出力）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>送り状の種類（1～7 は運送会社の用紙、101 以上は自由書式の番号＋101）</summary>
        public short PrintType { get; set; } = 1;

        /// <summary>発行部数（宛先ごとの枚数）</summary>
        public short BaseOutputCount { get; set; } = 1;

        /// <summary>この送り状の種類だけを使うなら true</summary>
        public bool IsOnlyThisForm { get; set; }

        /// <summary>送り日（空なら印字しない）</summary>
        public IntDate Okuribi { get; set; } = IntDate.Empty;

        /// <summary>個口数（0 なら印字しない）</summary>
        public short Koguchi { get; set; }

        /// <summary>依頼主の社名を印字するなら true</summary>
        public bool OutputCompanyName { get; set; }

        /// <summary>記事１</summary>
        public string Kiji1 { get; set; } = string.Empty;

        /// <summary>記事２</summary>
        public string Kiji2 { get; set; } = string.Empty;

        /// <summary>記事３</summary>
        public string Kiji3 { get; set; } = string.Empty;

        /// <summary>記事４</summary>
        public string Kiji4 { get; set; } = string.Empty;

        /// <summary>記事５</summary>
        public string Kiji5 { get; set; } = string.Empty;

        /// <summary>西濃運輸の旧用紙で出力するなら true</summary>
        public bool OutputOldSeino { get; set; }

        /// <summary>ヤマト運輸の旧用紙で出力するなら true</summary>
        public bool OutputOldYamato { get; set; }

        /// <summary>画面の入力の遷移方向</summary>
        public short InputDirection { get; set; }

        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; } = IntDate.Empty;

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; } = IntDate.Empty;

        /// <summary>売上の伝票No（開始。0 なら指定なし）</summary>
        public int UriageDenpyoNoFrom { get; set; }

        /// <summary>売上の伝票No（終了。0 なら指定なし）</summary>
        public int UriageDenpyoNoTo { get; set; }

        /// <summary>売上の担当部門（開始）</summary>
        public string UriageTantoBumonFrom { get; set; }

        /// <summary>売上の担当部門（終了）</summary>
        public string UriageTantoBumonTo { get; set; }

        /// <summary>売上伝票の出力順</summary>
        public BEInvoiceCondition.OutputOrderType UriageJun { get; set; }

        /// <summary>受注日（開始）</summary>
        public IntDate JuchubiFrom { get; set; } = IntDate.Empty;

        /// <summary>受注日（終了）</summary>
        public IntDate JuchubiTo { get; set; } = IntDate.Empty;

        /// <summary>受注No（開始。0 なら指定なし）</summary>
        public int JuchuNoFrom { get; set; }

        /// <summary>受注No（終了。0 なら指定なし）</summary>
        public int JuchuNoTo { get; set; }

        /// <summary>受注の担当部門（開始）</summary>
        public string JuchuTantoBumonFrom { get; set; }

        /// <summary>受注の担当部門（終了）</summary>
        public string JuchuTantoBumonTo { get; set; }

        /// <summary>受注伝票の出力順</summary>
        public BEInvoiceCondition.OutputOrderType JuchuJun { get; set; }

        /// <summary>複数伝票ある得意先（直送先）を１枚にまとめるなら true</summary>
        public bool Integrate { get; set; }

        /// <summary>対象伝票（全伝票・直送伝票・通常伝票）</summary>
        public BEInvoiceCondition.TargetSlipType TargetSlip { get; set; }

        /// <summary>直送先を宛先にするなら true</summary>
        public bool IsSendChokusosaki { get; set; }

        /// <summary>入力期間（開始）</summary>
        public IntDate InputFrom { get; set; } = IntDate.Empty;

        /// <summary>入力期間（終了）</summary>
        public IntDate InputTo { get; set; } = IntDate.Empty;

        /// <summary>入力担当者の利用者ID（0 なら指定なし）</summary>
        public int InputUserId { get; set; }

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

        /// <summary>得意先の個別指定1</summary>
        public string TokuisakiCode1 { get; set; }

        /// <summary>得意先の個別指定2</summary>
        public string TokuisakiCode2 { get; set; }

        /// <summary>得意先の個別指定3</summary>
        public string TokuisakiCode3 { get; set; }

        /// <summary>得意先の個別指定4</summary>
        public string TokuisakiCode4 { get; set; }

        /// <summary>得意先の個別指定5</summary>
        public string TokuisakiCode5 { get; set; }

        /// <summary>得意先の個別指定6</summary>
        public string TokuisakiCode6 { get; set; }

        /// <summary>得意先の個別指定7</summary>
        public string TokuisakiCode7 { get; set; }

        /// <summary>得意先の個別指定8</summary>
        public string TokuisakiCode8 { get; set; }

        /// <summary>得意先の個別指定9</summary>
        public string TokuisakiCode9 { get; set; }

        /// <summary>得意先の個別指定10</summary>
        public string TokuisakiCode10 { get; set; }

        /// <summary>得意先の個別指定11</summary>
        public string TokuisakiCode11 { get; set; }

        /// <summary>得意先の個別指定12</summary>
        public string TokuisakiCode12 { get; set; }

        /// <summary>直送先の個別指定1</summary>
        public string ChokusosakiCode1 { get; set; }

        /// <summary>直送先の個別指定2</summary>
        public string ChokusosakiCode2 { get; set; }

        /// <summary>直送先の個別指定3</summary>
        public string ChokusosakiCode3 { get; set; }

        /// <summary>直送先の個別指定4</summary>
        public string ChokusosakiCode4 { get; set; }

        /// <summary>直送先の個別指定5</summary>
        public string ChokusosakiCode5 { get; set; }

        /// <summary>直送先の個別指定6</summary>
        public string ChokusosakiCode6 { get; set; }

        /// <summary>直送先の個別指定7</summary>
        public string ChokusosakiCode7 { get; set; }

        /// <summary>直送先の個別指定8</summary>
        public string ChokusosakiCode8 { get; set; }

        /// <summary>直送先の個別指定9</summary>
        public string ChokusosakiCode9 { get; set; }

        /// <summary>直送先の個別指定10</summary>
        public string ChokusosakiCode10 { get; set; }

        /// <summary>直送先の個別指定11</summary>
        public string ChokusosakiCode11 { get; set; }

        /// <summary>直送先の個別指定12</summary>
        public string ChokusosakiCode12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH4600Condition Clone()
        {
            return (BEH4600Condition)base.Clone();
        }
    }
}
