/*
 * Represents one printed row of the spot and customer check list of purchase slips, grouped by
 * payee and by arrival destination. DataKubun chooses whether the row is an item line, a heading,
 * a slip's tax or total, a subtotal or a period figure. Each quantity and price is kept beside its
 * decimal-digit count, such as Suryo with SuryoKeta and Tanka with TankaKeta. Unlike BES6800, the
 * string properties have no initializer and stay null until set, while the dates start as
 * IntDate.None.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// スポット／得意先別チェックリストの１行（支払先・入荷先ごとの仕入伝票の明細、消費税、計）です。
    /// </summary>
    [Serializable]
    public class BES6C00 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>仕入伝票の明細（商品の行）</summary>
            Data,
            /// <summary>
            /// A member without an initializer takes the previous member's value plus one, so
            /// aliases use up no numbers. Data, Syohin and Siwake_Meisai are all 0, and the next
            /// new name, ShiharaisakiHead, becomes 1.
            /// </summary>
            Syohin = Data,
            Siwake_Meisai = Data,

            /// <summary>支払先の見出し</summary>
            ShiharaisakiHead,
            /// <summary>
            /// Kikan_Meisai shares 1 with ShiharaisakiHead, and EigyousyoHead after it is 2.
            /// </summary>
            Kikan_Meisai = ShiharaisakiHead,

            /// <summary>入荷先の見出し</summary>
            EigyousyoHead,
            /// <summary>
            /// Nyuka_Meisai is 2, the same as EigyousyoHead.
            /// </summary>
            Nyuka_Meisai = EigyousyoHead,

            /// <summary>伝票の消費税</summary>
            Shohizei,
            /// <summary>
            /// Shohizei and Syohizei_Meisai are both 3.
            /// </summary>
            Syohizei_Meisai = Shohizei,

            /// <summary>伝票の計（合計金額・外税・端数補正）</summary>
            Spot,
            /// <summary>
            /// Spot and Den_Meisai are 4, and Tekiyo after them is 5.
            /// </summary>
            Den_Meisai = Spot,

            /// <summary>摘要の行</summary>
            Tekiyo,

            /// <summary>スポット名の行</summary>
            NyukasakiGou,
            /// <summary>
            /// SpotMei shares 6 with NyukasakiGou.
            /// </summary>
            SpotMei = NyukasakiGou,

            /// <summary>入荷先の計</summary>
            EigyousyoGou,
            /// <summary>
            /// Nyuka_Total shares 7 with EigyousyoGou.
            /// </summary>
            Nyuka_Total = EigyousyoGou,

            /// <summary>支払先の計</summary>
            ShiharaisakiGou,
            /// <summary>
            /// Kikan_Total and SpotGokei are both 8, so a test for the payee total also matches
            /// rows created as SpotGokei.
            /// </summary>
            Kikan_Total = ShiharaisakiGou,
            SpotGokei = ShiharaisakiGou,

            /// <summary>期間の消費税等</summary>
            NyukasakiSyohizei,
            /// <summary>
            /// Kikan_Zei shares 9 with NyukasakiSyohizei.
            /// </summary>
            Kikan_Zei = NyukasakiSyohizei,

            /// <summary>見出し（キー１）の計</summary>
            KmkSumBalance,
            /// <summary>
            /// Key1_Total shares 10 with KmkSumBalance.
            /// </summary>
            Key1_Total = KmkSumBalance,

            /// <summary>期間合計</summary>
            SumBalance,
            /// <summary>
            /// Goukei and KikanGokei are 11. Zantaima after them is 12, and the last member,
            /// DptShiwaJigetsuRuiseigaku, is 16. Inserting a new non-alias member above any point
            /// shifts every later value by one, which changes the meaning of any numeric value
            /// stored or compared elsewhere.
            /// </summary>
            Goukei = SumBalance,
            KikanGokei = SumBalance,

            /// <summary>差引残高</summary>
            Zantaima,

            /// <summary>消費税見直しの次月集計</summary>
            ShohizeiMinaoshiJigetsuShuGokeii,

            /// <summary>前月の消費税</summary>
            ZengetuShohizei,

            /// <summary>行番号ごとのスポットの計</summary>
            SpotRowTotal,

            /// <summary>部門仕訳の次月累計額</summary>
            DptShiwaJigetsuRuiseigaku,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>商品の区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>合計金額</summary>
        public decimal GokeiKinagaku { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁数</summary>
        public int HakosuKeta { get; set; }

        /// <summary>伝票のID</summary>
        public int HeaderId { get; set; }

        /// <summary>端数補正</summary>
        public decimal Hosei { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>伝票の全明細が支払済なら true</summary>
        public bool IsShiharaiZumiAll { get; set; }

        /// <summary>伝票の１行目なら true</summary>
        public bool IsTopRowInDenpyo { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名前１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名前２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>入荷方法</summary>
        public ArrivalMethod NyukaHoho { get; set; }

        /// <summary>入荷先コード</summary>
        public string NyukasakiCode { get; set; }

        /// <summary>入荷先名２</summary>
        public string NyukasakiMei2 { get; set; }

        /// <summary>精算日</summary>
        public IntDate Seisanbi { get; set; } = IntDate.None;

        /// <summary>支払済フラグ</summary>
        public OnOffType ShiharaiSumiFlag { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>仕入金額</summary>
        public decimal Shire { get; set; }

        /// <summary>仕入日</summary>
        public IntDate Shirebi { get; set; } = IntDate.None;

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>スポット名１</summary>
        public string SpotMei1 { get; set; }

        /// <summary>スポット名２</summary>
        public string SpotMei2 { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>税率</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税込区分</summary>
        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製します。</summary>
        public new BES6C00 Clone()
        {
            // Typed Clone that hides the base one. A call through a BusinessEntityBase reference
            // runs the base version instead.
            return (BES6C00)base.Clone();
        }
    }
}
