/*
 * Holds the options for printing invoices as a serializable condition: which biller and period,
 * how the invoice is issued and laid out, which parts are printed, and the captions for the total
 * rows. Property initializers set the defaults, so a new instance has layout 1 in Detail style,
 * page numbering from 1, record blocks of 50 billers and printing On. Most output flags also start
 * true, and every caption text is filled in. Enum properties without an initializer start at their
 * value 0. Eleven caption strings exist, but only six have a matching Hyojijyoken display-method
 * property, and the five total captions without one have no display setting here.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の印刷条件です（請求先は画面で入力し、締日・請求期間・発行の形態・様式・出力項目・合計行の見出しを持ちます）。
    /// </summary>
    [Serializable]
    public class BEH5100Condition : BEPelrinixConditionBase
    {
        /// <summary>請求先（得意先）コード（画面で入力します）</summary>
        public string SeikyusakiCode { get; set; } = string.Empty;

        /// <summary>請求の締日（0 はすべての締日）</summary>
        public short SeikyuShimebi { get; set; }

        /// <summary>請求期間の始め（空なら請求先の前の請求日の翌日）</summary>
        public IntDate SeikyuKikanFrom { get; set; }

        /// <summary>請求期間の終わり（請求日。空なら請求先の最後の請求日）</summary>
        public IntDate SeikyuKikanTo { get; set; }

        /// <summary>発行の形態（本発行・再発行・仮発行）</summary>
        public SeikyuSeisanKeitaiType SeikyuKeitai { get; set; }

        /// <summary>請求書の様式の番号（1～3 連続用紙、4～9 単票、101～ 登録した書式）</summary>
        public int SeikyuYoshiki { get; set; } = 1;

        /// <summary>請求書の様式（明細・合計・売上高など）</summary>
        public YoshikiType SeikyuYoshikiType { get; set; } = YoshikiType.Detail;

        /// <summary>明細の分け方（請求先ごと・納入先ごと）</summary>
        public MeisaiBunruiType MeisaiBunrui { get; set; }

        /// <summary>納入先ごとに改ページするなら true</summary>
        public bool IsKaiPage { get; set; }

        /// <summary>納入先名の出し方</summary>
        public OutputTorihikisakiMeiType OutputNonyusakiMeiType { get; set; }

        /// <summary>前回請求額～繰越金額を出すなら true</summary>
        public bool IsSeikyuKurikoshiKingaku { get; set; } = true;

        /// <summary>売上伝票の合計金額を出すなら true</summary>
        public bool IsUriageDenpyoGokeiKingaku { get; set; } = true;

        /// <summary>売上伝票の摘要を出すなら true</summary>
        public bool IsUriageDenpyoTekiyo { get; set; } = true;

        /// <summary>摘要欄はスポット得意先名称を優先するなら true</summary>
        public bool SpotYusen { get; set; }

        /// <summary>入金伝票を出すなら true</summary>
        public bool IsNyukinDenpyo { get; set; } = true;

        /// <summary>入金伝票の摘要を出すなら true</summary>
        public bool IsNyukinDenpyoTekiyo { get; set; } = true;

        /// <summary>直送先を出すなら true</summary>
        public bool IsChokusousaki { get; set; }

        /// <summary>軽減税率・非課税の明細の識別印を出すなら true</summary>
        public bool IsShikibetsuMark { get; set; } = true;

        /// <summary>先方担当者名を出すなら true</summary>
        public bool IsSenpoTantousyaMei { get; set; }

        /// <summary>敬称を出すなら true</summary>
        public bool IsKeisyo { get; set; } = true;

        /// <summary>内消費税等（合計欄）を出すなら true</summary>
        public bool IsUchizeiTo { get; set; } = true;

        /// <summary>税率を出すなら true</summary>
        public bool IsZeiRitsu { get; set; } = true;

        /// <summary>軽減税率マークを出すなら true</summary>
        public bool IsKeigenZeiritsuMark { get; set; } = true;

        /// <summary>税率別内訳（合計欄）を出すなら true</summary>
        public bool IsZeiUchiwake { get; set; } = true;

        /// <summary>自社の事業者登録番号を出すなら true</summary>
        public bool IsJigyosyaBango { get; set; }

        /// <summary>品名欄のコメント１</summary>
        public string CommentHinmei { get; set; } = string.Empty;

        /// <summary>品名欄のコメント２</summary>
        public string CommentHinmei2 { get; set; } = string.Empty;

        /// <summary>合計欄のコメント１</summary>
        public string CommentGokei1 { get; set; } = string.Empty;

        /// <summary>合計欄のコメント２</summary>
        public string CommentGokei2 { get; set; } = string.Empty;

        /// <summary>最初のページの番号</summary>
        public int PageStartNo { get; set; } = 1;

        /// <summary>請求先ごとのページ数（n/m）を出すなら true</summary>
        public bool IsOutputPageTotal { get; set; }

        /// <summary>ページ番号の振り方</summary>
        public OutputSequenceType OutputPageTotalType { get; set; }

        /// <summary>鏡の「御買上額」欄の出し方</summary>
        public OkaiagegakuranType Okaiagegakuran { get; set; }

        /// <summary>鏡の「今回御請求額」欄（前回残高からの差引残高・今回の税込売上）</summary>
        public KingakuranType Seikyugakuran { get; set; } = KingakuranType.ZenkaiZandaka;

        /// <summary>控えを同時に印刷するなら true</summary>
        public bool IsDojiInsatsuHikae { get; set; }

        /// <summary>印刷の記録を何件の請求先ごとにまとめて書くか</summary>
        public int BlockCount { get; set; } = 50;

        /// <summary>起動時に計算するなら true</summary>
        public bool LoadOnInit { get; set; }

        /// <summary>出力の区分（画面・印刷）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>印刷するなら On</summary>
        public OnOffType IsInsatsu { get; set; } = OnOffType.On;

        /// <summary>得意先を抽出するなら On</summary>
        public OnOffType IsTokuisakiChusyutsu { get; set; }

        /// <summary>外税売上合計の見出し</summary>
        public string TitleMeiSotozeiUriageGokei { get; set; } = "外税売上合計";

        /// <summary>外税消費税計の見出し</summary>
        public string TitleMeiSotozeiSyohizeikei { get; set; } = "消費税(外税)";

        /// <summary>内税売上合計の見出し</summary>
        public string TitleMeiUchizeiUriageGokei { get; set; } = "内税売上合計";

        /// <summary>内税消費税計の見出し</summary>
        public string TitleMeiUchizeiSyohizeikei { get; set; } = "消費税(内税)";

        /// <summary>非課税売上合計の見出し</summary>
        public string TitleMeiHikazeiUriageGokei { get; set; } = "非課税売上合計";

        /// <summary>総合計の見出し</summary>
        public string TitleMeiSeikyusyoikatsuSogokei { get; set; } = "総合計";

        /// <summary>伝票の外税消費税の見出し</summary>
        public string TitleMeiDenpyoSotozeiSyohizeikei { get; set; } = "消費税";

        /// <summary>納品書ごとの総合計の見出し</summary>
        public string TitleMeiNohinsyogotoSogokei { get; set; } = "総合計";

        /// <summary>消費税計の見出し</summary>
        public string TitleMeiSyohizeikei { get; set; } = "消費税計";

        /// <summary>納入先計の見出し</summary>
        public string TitleMeiNonyusakikei { get; set; } = "納入先計";

        /// <summary>入金調整額の見出し</summary>
        public string TitleMeiNyukinChoseigaku { get; set; } = "入金調整額";

        /// <summary>外税売上合計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSotozeiUriageGokei { get; set; }

        /// <summary>外税消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSotozeiSyohizeikei { get; set; }

        /// <summary>内税売上合計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenUchizeiUriageGokei { get; set; }

        /// <summary>内税消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenUchizeiSyohizeikei { get; set; }

        /// <summary>伝票の外税消費税の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenDenpyoSotozeiSyohizeikei { get; set; }

        /// <summary>消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSyohizeikei { get; set; }

        /// <summary>
        /// 請求書はいつも２つの印刷条件の組を持ちます（請求一覧表から開く請求書は、２番目の組の合計行の見出しを引き継ぎます）。
        /// </summary>
        public override int ConditionSetCount
        {
            // The getter is a constant, so every instance reports two sets whatever its fields
            // hold, and there is no setter to change it. Because it overrides the base property,
            // the value 2 is returned even through a BEPelrinixConditionBase reference.
            get { return 2; }
        }

        /// <summary>条件の複製を返します。</summary>
        public new BEH5100Condition Clone()
        {
            // The copy comes from CloneBySerializer rather than base.Clone, which BEH4G00Condition
            // uses. The cast to BEH5100Condition throws InvalidCastException if that call returns
            // another type. Since the method is declared with new, a caller holding a
            // BEPelrinixConditionBase reference gets the base Clone, not this one.
            return (BEH5100Condition)this.CloneBySerializer();
        }
    }
}
