using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の印刷条件です（支払先は画面で入力し、精算期間・発行の形態・出力項目・合計行の見出しを持ちます）。
    /// </summary>
    [Serializable]
    public class BES5100Condition : BEPelrinixConditionBase
    {
        /// <summary>支払先コード（画面で入力します）</summary>
        public string ShiharaisakiCode { get; set; } = string.Empty;

        /// <summary>精算期間の始め（空なら支払先の前の精算の翌日）</summary>
        public IntDate SeisanKikanFrom { get; set; }

        /// <summary>精算期間の終わり（空なら支払先の最後の精算期間の終わり）</summary>
        public IntDate SeisanKikanTo { get; set; }

        /// <summary>発行の形態（本発行・再発行・仮発行）</summary>
        public SeikyuSeisanKeitaiType SeisanKeitai { get; set; }

        /// <summary>支払の締日（0 はすべての締日）</summary>
        public short ShiharaiShimebi { get; set; }

        /// <summary>明細書の様式の番号（1 標準、2 半角）</summary>
        public int MeisaisyoYoshiki { get; set; } = 1;

        /// <summary>明細書の様式（設計書のとおり・帳票定型）</summary>
        public YoshikiType MeisaisyoYoshikiType { get; set; }

        /// <summary>明細の分け方（支払先ごと・入荷先ごと）</summary>
        public MeisaiBunruiType MeisaiBunrui { get; set; }

        /// <summary>入荷先ごとに改ページするなら true</summary>
        public bool IsKaiPage { get; set; }

        /// <summary>入荷先名の出し方</summary>
        public OutputTorihikisakiMeiType OutputNyukasakiMeiType { get; set; }

        /// <summary>前月残高～繰越金額を出すなら true</summary>
        public bool IsZandakaKurikoshiKingaku { get; set; } = true;

        /// <summary>仕入伝票の合計金額を出すなら true</summary>
        public bool IsShireDenpyoGokeiKingaku { get; set; } = true;

        /// <summary>仕入伝票の摘要を出すなら true</summary>
        public bool IsShireDenpyoTekiyo { get; set; } = true;

        /// <summary>摘要欄はスポット仕入先名称を優先するなら true</summary>
        public bool SpotYusen { get; set; }

        /// <summary>支払伝票を出すなら true</summary>
        public bool IsShiharaiDenpyo { get; set; } = true;

        /// <summary>支払伝票の摘要を出すなら true</summary>
        public bool IsShiharaiDenpyoTekiyo { get; set; } = true;

        /// <summary>税込・非課税の明細の識別印を出すなら true</summary>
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

        /// <summary>支払先の事業者登録番号を出すなら true</summary>
        public bool IsJigyosyaBango { get; set; }

        /// <summary>印字するコメント</summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>最初のページの番号</summary>
        public int PageStartNo { get; set; } = 1;

        /// <summary>支払先ごとのページ数（n/m）を出すなら true</summary>
        public bool IsOutputPageTotal { get; set; }

        /// <summary>ページ番号の振り方</summary>
        public OutputSequenceType OutputPageTotalType { get; set; }

        /// <summary>鏡の当月残高欄（差引残高・今回の仕入）</summary>
        public KingakuranType TogetsuZandakaran { get; set; } = KingakuranType.Shiwake;

        /// <summary>控えを同時に印刷するなら true</summary>
        public bool IsDojiInsatsuHikae { get; set; }

        /// <summary>印刷の記録を何件の支払先ごとにまとめて書くか</summary>
        public int BlockCount { get; set; } = 50;

        /// <summary>外税仕入合計の見出し</summary>
        public string TitleMeiSotozeiShireGokei { get; set; } = "外税仕入合計";

        /// <summary>外税消費税計の見出し</summary>
        public string TitleMeiSotozeiSyohizeikei { get; set; } = "消費税(外税)";

        /// <summary>内税仕入合計の見出し</summary>
        public string TitleMeiUchizeiShireGokei { get; set; } = "内税仕入合計";

        /// <summary>内税消費税計の見出し</summary>
        public string TitleMeiUchizeiSyohizeikei { get; set; } = "消費税(内税)";

        /// <summary>非課税仕入合計の見出し</summary>
        public string TitleMeiHikazeiShireGokei { get; set; } = "非課税仕入合計";

        /// <summary>総合計の見出し</summary>
        public string TitleMeiMeisaisyoikatsuSogokei { get; set; } = "総合計";

        /// <summary>伝票の外税消費税の見出し</summary>
        public string TitleMeiDenpyoSotozeiSyohizeikei { get; set; } = "消費税";

        /// <summary>仕入伝票ごとの総合計の見出し</summary>
        public string TitleMeiShireDenpyogotoSogokei { get; set; } = "伝票計";

        /// <summary>消費税計の見出し</summary>
        public string TitleMeiSyohizeikei { get; set; } = "消費税計";

        /// <summary>入荷先計の見出し</summary>
        public string TitleMeiNyukasakikei { get; set; } = "入荷先計";

        /// <summary>支払調整額の見出し</summary>
        public string TitleMeiShiharaiChoseigaku { get; set; } = "支払調整額";

        /// <summary>外税仕入合計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSotozeiShireGokei { get; set; }

        /// <summary>外税消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSotozeiSyohizeikei { get; set; }

        /// <summary>内税仕入合計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenUchizeiShireGokei { get; set; }

        /// <summary>内税消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenUchizeiSyohizeikei { get; set; }

        /// <summary>伝票の外税消費税の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenDenpyoSotozeiSyohizeikei { get; set; }

        /// <summary>消費税計の見出しの表示方法</summary>
        public SyohizeiHyojiHoho HyojijyokenSyohizeikei { get; set; }
    }
}
