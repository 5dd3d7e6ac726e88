/*
 * Defines one row type of the payments detail report as two nested enums on top of
 * BEPaymentsDetailRowBase, plus a typed Clone; the row's data fields come from the base class and
 * any other part of this partial class. DataKubunType tells which kind of row it is, from a
 * voucher detail up through the key-2, key-1, period and per-type totals. SyubetsuType tells the
 * payment type. Most real members are followed by alias names that share their number, so code
 * written with either set of names compares equal.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入金明細表の１行（入金伝票の明細、キー２・キー１・期間の計、種別毎合計）です。
    /// </summary>
    [Serializable]
    public partial class BEH6300 : BEPaymentsDetailRowBase
    {
        /// <summary>行の種類（同じ段の計は、別の版の名前を別名にしています）</summary>
        public enum DataKubunType
        {
            /// <summary>入金伝票の明細</summary>
            Default,
            /// <summary>
            /// An alias takes the value it is set to (0 here), and the next member without an
            /// initializer counts on from the member just above it, so Header2 is 0 + 1 = 1; every
            /// alias must equal that member or the values of all later kinds shift.
            /// </summary>
            明細 = Default,

            /// <summary>キー２の見出し</summary>
            Header2,
            キー2計 = Header2,

            /// <summary>キー２の合計</summary>
            Key2Total,
            明細2計 = Key2Total,
            KokyakuNyukinKei = Key2Total,
            /// <summary>キー２の売掛計</summary>
            Key2TotalKamokuUriage,
            明細2計_種別売掛計 = Key2TotalKamokuUriage,
            KokyakuNyukinGokei = Key2TotalKamokuUriage,
            /// <summary>キー２の仮受計</summary>
            Key2TotalKamokuKariuke,
            明細2計_種別仮受計 = Key2TotalKamokuKariuke,
            KokyakuNyukinTestryoKei = Key2TotalKamokuKariuke,
            /// <summary>キー２の前受計</summary>
            Key2TotalKamokuMaeuke,
            明細2計_種別前受計 = Key2TotalKamokuMaeuke,
            KokyakuNyukinTesuryoGokei = Key2TotalKamokuMaeuke,

            /// <summary>キー１の合計（毎計）</summary>
            Key1Total,
            明細1計 = Key1Total,
            /// <summary>
            /// Because two names share one value, a switch on DataKubunType may use only one of
            /// them per case: listing both Key1Total and Gotokei_Goukei is a duplicate-label
            /// compile error, and ToString on the value may return either name.
            /// </summary>
            Gotokei_Goukei = Key1Total,
            /// <summary>キー１の売掛計</summary>
            Key1TotalKamokuUriage,
            明細1計_種別売掛計 = Key1TotalKamokuUriage,
            Gotokei_Uriage = Key1TotalKamokuUriage,
            /// <summary>キー１の仮受計</summary>
            Key1TotalKamokuKariuke,
            明細1計_種別仮受計 = Key1TotalKamokuKariuke,
            Gotokei_Karijuke = Key1TotalKamokuKariuke,
            /// <summary>キー１の前受計</summary>
            Key1TotalKamokuMaeuke,
            明細1計_種別前受計 = Key1TotalKamokuMaeuke,
            Gotokei_Maeuke = Key1TotalKamokuMaeuke,

            /// <summary>期間合計</summary>
            KikanTotal,
            明細期間計 = KikanTotal,
            Kikantotal_Goukei = KikanTotal,
            /// <summary>期間の売掛計</summary>
            KikanTotalKamokuUriage,
            明細期間計_種別売掛計 = KikanTotalKamokuUriage,
            Kikantotal_Uriage = KikanTotalKamokuUriage,
            /// <summary>期間の仮受計</summary>
            KikanTotalKamokuKariuke,
            明細期間計_種別仮受計 = KikanTotalKamokuKariuke,
            Kikantotal_Karijuke = KikanTotalKamokuKariuke,
            /// <summary>期間の前受計</summary>
            KikanTotalKamokuMaeuke,
            明細期間計_種別前受計 = KikanTotalKamokuMaeuke,
            Kikantotal_Maeuke = KikanTotalKamokuMaeuke,

            /// <summary>種別毎合計（見出し・合計）</summary>
            SyubetsuTotal,
            明細計_種別会社計 = SyubetsuTotal,
            /// <summary>種別毎の売掛計</summary>
            SyubetsuTotalKamokuUriage,
            明細計_種別売掛計 = SyubetsuTotalKamokuUriage,
            /// <summary>種別毎の仮受計</summary>
            SyubetsuTotalKamokuKariuke,
            明細計_種別仮受計 = SyubetsuTotalKamokuKariuke,
            /// <summary>種別毎の前受計</summary>
            SyubetsuTotalKamokuMaeuke,
            明細計_種別前受計 = SyubetsuTotalKamokuMaeuke,

            /// <summary>今回入金済（Excel には出しません）</summary>
            KonkaiNyukinzumi,

            /// <summary>別の版の計（この表では作りません。Excel ではキーの合計の値で出します）</summary>
            Key1JikanTotal,
            /// <summary>
            /// These kinds have no initializer and follow KonkaiNyukinzumi (18), so they take the
            /// values 19 for Key1JikanTotal up to 34 for Key4KikanOutTotal.
            /// </summary>
            Key1JikobunTotal,
            Key1JikobunKijitsuIri,
            Key1JikobunKijitsuNot,
            Key2JikanTotal,
            Key2KikanTotal,
            Key2KikanOutTotal,
            Key2JikobunKijitsuNot,
            Key3Total,
            Key3JikanTotal,
            Key3KikanTotal,
            Key3KikanOutTotal,
            Key4Total,
            Key4JikanTotal,
            Key4KikanTotal,
            Key4KikanOutTotal,
        }

        /// <summary>入金の種別</summary>
        public enum SyubetsuType
        {
            /// <summary>種別なし</summary>
            Default,
            /// <summary>
            /// Genkin is 1, and each real type is followed by its alias, so the values run from
            /// Genkin 1 through Densai 8, then Gokei 9 and 種別毎合計額 10.
            /// </summary>
            Genkin,
            現金 = Genkin,
            Kogite,
            小切手 = Kogite,
            Furikomi,
            振込 = Furikomi,
            Tegata,
            手形 = Tegata,
            Sosai,
            相殺 = Sosai,
            Nebiki,
            値引 = Nebiki,
            Sonota,
            その他 = Sonota,
            Densai,
            電債 = Densai,
            /// <summary>種別毎合計の合計行</summary>
            Gokei,
            合計 = Gokei,
            /// <summary>種別毎合計の見出し</summary>
            種別毎合計額,
        }

        /// <summary>複製します。</summary>
        public new BEH6300 Clone()
        {
            // Hides the base Clone so callers get a BEH6300 without a cast; the cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEH6300)base.Clone();
        }
    }
}
