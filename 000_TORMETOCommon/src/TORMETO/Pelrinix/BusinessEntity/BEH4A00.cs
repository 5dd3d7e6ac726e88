/*
 * Represents one row of the sales detail report, whatever its role. DataKubun marks the row as a
 * key heading, a sales line, a key-2, key-1 or period total, one of their tax-rate breakdown or
 * consumption-tax lines, a slip total or note, or a print-only break row, and the same wide set of
 * properties carries that row's values. Money fields are decimal. Each quantity-like value (Suryo,
 * Irisu, Hakosu, Tanka, TaniKubun1Suryo) has a companion *Keta int that gives the decimal places
 * to show. Key1Code/Key2Code and their names hold the two key values of the row. The class is
 * [Serializable] and is copied through Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上明細表の１行です。
    /// </summary>
    [Serializable]
    public class BEH4A00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・表・印刷で呼び名が違うものは別名です。switch で分けるものは値が別です）</summary>
        public enum DataKubunType
        {
            /// <summary>キーの見出し</summary>
            Kei,
            /// <summary>キーの見出し（表での呼び名）</summary>
            TitleRowHidden = Kei,
            /// <summary>キーの見出し（印刷での呼び名）</summary>
            Header1 = Kei,
            /// <summary>明細</summary>
            Meisai,
            /// <summary>明細（表での呼び名）</summary>
            Row = Meisai,
            /// <summary>明細（印刷での呼び名）</summary>
            Detail = Meisai,
            /// <summary>キー２の計</summary>
            KeyTotal,
            /// <summary>キー２の計（表での呼び名）</summary>
            Bekkei = KeyTotal,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            BreakTotal3_3 = KeyTotal,
            /// <summary>キー１の計</summary>
            TopKeyTotal,
            /// <summary>キー１の計（表での呼び名）</summary>
            Maikei = TopKeyTotal,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            BreakTotal4_5 = TopKeyTotal,
            /// <summary>期間の合計</summary>
            TopKikanTotal,
            /// <summary>期間の合計（表での呼び名）</summary>
            PeriodTotalRow = TopKikanTotal,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            BreakTotal5_1 = TopKikanTotal,
            /// <summary>キー２の計の税率別内訳</summary>
            ZeiRitsuBetsuUchiwakeKeyTotal,
            /// <summary>キー２の計の税率別内訳（表での呼び名）</summary>
            Bekkei_Zeiritsu = ZeiRitsuBetsuUchiwakeKeyTotal,
            /// <summary>キー２の計の消費税</summary>
            ZeiRitsuTotal,
            /// <summary>キー２の計の消費税（表での呼び名）</summary>
            Bekkei_Syohizei = ZeiRitsuTotal,
            /// <summary>キー２の計の税率別内訳の消費税</summary>
            ZeiRitsuBetsuUchiwakeZeiRitsuTotal,
            /// <summary>キー２の計の税率別内訳の消費税（表での呼び名）</summary>
            Bekkei_Zeiritsu_Syohizei = ZeiRitsuBetsuUchiwakeZeiRitsuTotal,
            /// <summary>キー１の計の税率別内訳</summary>
            TopZeiRitsuBetsuUchiwakeKeyTotal,
            /// <summary>キー１の計の税率別内訳（表での呼び名）</summary>
            Maikei_Zeiritsu = TopZeiRitsuBetsuUchiwakeKeyTotal,
            /// <summary>キー１の計の消費税</summary>
            TopZeiRitsuTotal,
            /// <summary>キー１の計の消費税（表での呼び名）</summary>
            Maikei_Syohizei = TopZeiRitsuTotal,
            /// <summary>キー１の計の税率別内訳の消費税</summary>
            TopZeiRitsuBetsuUchiwakeZeiRitsuTotal,
            /// <summary>キー１の計の税率別内訳の消費税（表での呼び名）</summary>
            Maikei_Zeiritsu_Syohizei = TopZeiRitsuBetsuUchiwakeZeiRitsuTotal,
            /// <summary>期間の合計の税率別内訳</summary>
            TopZeiRitsuBetsuUchiwakeKikanTotal,
            /// <summary>期間の合計の税率別内訳（表での呼び名）</summary>
            PeriodTotalRow_Zeiritsu = TopZeiRitsuBetsuUchiwakeKikanTotal,
            /// <summary>期間の合計の消費税</summary>
            TopZeiRitsuKikanTotal,
            /// <summary>期間の合計の消費税（表での呼び名）</summary>
            PeriodTotalRow_Syohizei = TopZeiRitsuKikanTotal,
            /// <summary>期間の合計の税率別内訳の消費税</summary>
            TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal,
            /// <summary>期間の合計の税率別内訳の消費税（表での呼び名）</summary>
            PeriodTotalRow_Zeiritsu_Syohizei = TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal,
            /// <summary>伝票の税率別内訳</summary>
            ZeiRitsuBetsuUchiwake,
            /// <summary>伝票の税率別内訳（表での呼び名）</summary>
            Tstc_Zeiritsu = ZeiRitsuBetsuUchiwake,
            /// <summary>数量のない明細</summary>
            MeisaiWithoutSuryo,
            /// <summary>税種・大科目付きの明細</summary>
            MeisaiWithZeisyuDaiKamoku,
            /// <summary>単位区分１の数量だけの明細</summary>
            MeisaiTaniKubun1SuryoWithoutSuryo,
            /// <summary>ロット振替</summary>
            LotFurikae,
            /// <summary>伝票計（表）</summary>
            Tstc,
            /// <summary>伝票計の消費税（表）</summary>
            Tstc_Syohizei,
            /// <summary>伝票計の税率別内訳の消費税（表）</summary>
            Tstc_Zeiritsu_Syohizei,
            /// <summary>伝票計の注記の行（表）</summary>
            Tstc_Empty,
            /// <summary>小計（印刷）</summary>
            BreakTotal2_1,
            /// <summary>合計（印刷）</summary>
            BreakTotal2_2,
            /// <summary>得意先ブレイク小計見出し（印刷）</summary>
            BreakTotal2_3,
            /// <summary>得意先ブレイク合計見出し（印刷）</summary>
            BreakTotal2_4,
            /// <summary>見出し（印刷）</summary>
            BreakTotal2_9,
            /// <summary>得意先ブレイク小計（数量合計あり、印刷）</summary>
            BreakTotal3_4,
            /// <summary>得意先ブレイク合計（印刷）</summary>
            BreakTotal3_5,
            /// <summary>得意先ブレイク合計（数量合計あり、印刷）</summary>
            BreakTotal3_6,
            /// <summary>期間小計大分類ブレイク（印刷）</summary>
            BreakTotal4_3,
            /// <summary>期間小計大分類ブレイク（数量合計あり、印刷）</summary>
            BreakTotal4_4,
            /// <summary>キー１の計（数量合計あり、印刷）</summary>
            BreakTotal4_6,
            /// <summary>期間の合計（数量合計あり、印刷）</summary>
            BreakTotal5_2,
            /// <summary>得意先期間計（印刷）</summary>
            BreakTotal6_1,
            /// <summary>得意先期間計（数量合計あり、印刷）</summary>
            BreakTotal6_2,
            // 表の注記（伝票計の行に出す文）での呼び名
            EmptyOut, Dammy, TantouSha, TorihikiSet, ShouhizeiZeigakuBetu, ShohizeiZeigaku, NyukinKesike, Key1Gokei,
            /// <summary>
            /// A member with no initializer takes the previous member's value plus one, and an
            /// alias such as Header1 = Kei takes Kei's value, so the next new member still follows
            /// on. Kei, TitleRowHidden and Header1 are 0, Meisai is 1 and KeyTotal is 2. Counting
            /// on this way, Tstc_Empty is 22, BreakTotal6_2 is 36, EmptyOut is 37 and Key1Gokei is
            /// 44, so IppanSeihin here is 45 and Nyukin is 51. An alias has to sit directly after
            /// the member it equals. An alias placed anywhere else, or a new member inserted above,
            /// renumbers every member after it and changes stored or serialized values.
            /// </summary>
            IppanSeihin, ScorePerPage, DenpyoGokei, ZeiritsuKakuteiSet, ShouhizeiZeigakuBetuS, ShouhizeiGokei, Nyukin,
            /// <summary>
            /// Aliases share one value, so a switch can carry only one case label per value: case
            /// Kei and case Header1 together fail to compile as duplicate cases. ToString or
            /// Enum.GetName on a shared value may return any of its names, so compare these rows by
            /// value, not by name. Key2Gokei here is 52 and Key1Zeigaku is 53, and C# allows the
            /// comma after the last member.
            /// </summary>
            Key2Gokei, Key1Zeigaku,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>相手先ID</summary>
        public int AitesakiId { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>売単価</summary>
        public decimal BaiTanka { get; set; }

        /// <summary>売価金額</summary>
        public decimal BaikaKingaku { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>分類コード</summary>
        public string BunruiCode { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>伝票区分</summary>
        public string DenpyoKubun { get; set; }

        /// <summary>直送先の相手先ID</summary>
        public int ChokusoAitesakiId { get; set; }

        /// <summary>直送先コード</summary>
        public string ChokusosakiCode { get; set; }

        /// <summary>直送先名１</summary>
        public string ChokusosakiMei1 { get; set; }

        /// <summary>直送先名２</summary>
        public string ChokusosakiMei2 { get; set; }

        /// <summary>伝区</summary>
        public Denku Denku { get; set; }

        /// <summary>売上番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>売上番号２</summary>
        public string DenpyoNo2 { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>原価の税率</summary>
        public decimal GenkaZeiRitsu { get; set; }

        /// <summary>原価の税種別</summary>
        public TaxKind GenkaZeiSyubetsu { get; set; }

        /// <summary>原価の税込区分</summary>
        public TaxType GenkaZeikomiKubun { get; set; }

        /// <summary>合計（金額＋外税）</summary>
        public decimal Gokei { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁</summary>
        public int HakosuKeta { get; set; }

        /// <summary>伝票の識別</summary>
        public int HeaderId { get; set; }

        /// <summary>標準価格</summary>
        public decimal HyojunKakaku { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>伝票の最初の明細なら true</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>計の最初の行なら true</summary>
        public bool IsTopTotal { get; set; }

        /// <summary>受注番号</summary>
        public int JuchuNo { get; set; }

        /// <summary>純売上額</summary>
        public decimal JunUriageKingaku { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>区</summary>
        public Ku Ku { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>ロット番号</summary>
        public string LotNo { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品のマスター区分</summary>
        public MasterType MasterKubunSyohin { get; set; }

        /// <summary>入荷マークを出すか</summary>
        public OnOffType NyukaMark { get; set; }

        /// <summary>入荷済みか</summary>
        public OnOffType NyukazumiFlag { get; set; }

        /// <summary>プロジェクトコード</summary>
        public string ProCode { get; set; }

        /// <summary>プロジェクト名</summary>
        public string ProMei { get; set; }

        /// <summary>利益率</summary>
        public decimal Riekiritsu { get; set; }

        /// <summary>請求日</summary>
        public IntDate Seikyubi { get; set; }

        /// <summary>請求先コード</summary>
        public string SeikyusakiCode { get; set; }

        /// <summary>請求先名１</summary>
        public string SeikyusakiMei1 { get; set; }

        /// <summary>請求先名２</summary>
        public string SeikyusakiMei2 { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>外税額</summary>
        public decimal SotoZeigaku { get; set; }

        /// <summary>スポット直送先名１</summary>
        public string SpotChokusoMei1 { get; set; }

        /// <summary>スポット直送先名２</summary>
        public string SpotChokusoMei2 { get; set; }

        /// <summary>スポット得意先名１</summary>
        public string SpotMei1 { get; set; }

        /// <summary>スポット得意先名２</summary>
        public string SpotMei2 { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単位区分</summary>
        public PkbnType TaniKubun { get; set; }

        /// <summary>単位区分１の数量</summary>
        public decimal TaniKubun1Suryo { get; set; }

        /// <summary>単位区分１の数量の小数桁</summary>
        public int TaniKubun1SuryoKeta { get; set; }

        /// <summary>単位区分１の単位</summary>
        public string TaniKubun1Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>内税額</summary>
        public decimal UchiZeigaku { get; set; }

        /// <summary>売上金額</summary>
        public decimal Uriage { get; set; }

        /// <summary>売上項目１</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>売上の税種別</summary>
        public TaxKind UriageZeiSyubetsu { get; set; }

        /// <summary>売上日</summary>
        public IntDate Uriagebi { get; set; }

        /// <summary>消費税の計算・表示の区分</summary>
        public ZeiCalcOutputType ZeiCalcOutput { get; set; }

        /// <summary>税率</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税込区分</summary>
        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製します。</summary>
        public new BEH4A00 Clone()
        {
            // This method is declared with new, so only a reference typed BEH4A00 gets the typed
            // copy; through a BusinessEntityBase reference the base Clone runs and returns the
            // base type. The cast throws InvalidCastException if base.Clone returns an object of
            // some other type.
            return (BEH4A00)base.Clone();
        }
    }
}
