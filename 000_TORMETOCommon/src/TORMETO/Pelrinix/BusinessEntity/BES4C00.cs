/*
 * Holds one row of the purchase ranking table, with Juni carrying the rank. DataKubun marks the
 * row as a key-2 heading, a ranked detail, the out-of-rank total, a key-2, key-1 or period total,
 * or a screen-only product-name or spec line. The amount fields pair the purchase value with its
 * share of the group total, and a running total with its share. The nested Key1Type, Key2Type and
 * Key3Type classes give compile-time names to the KomokuID values for each key slot; Key1Type and
 * Key2Type list the same three. Clone narrows the base copy.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入順位表の１行です。
    /// </summary>
    [Serializable]
    public class BES4C00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            見出し = 0,
            /// <summary>
            /// The primary member names are Japanese identifiers, which C# allows. Each ASCII alias
            /// shares its value, so 見出し, FileShu and FLID are all 0 and cannot appear as separate
            /// switch cases.
            /// </summary>
            FileShu = 見出し, FLID = 見出し,

            /// <summary>順位に入った明細</summary>
            一般 = 1,
            Data = 一般, MEISAI = 一般,

            /// <summary>順位外（順位に入らなかった明細の計）</summary>
            順位外 = 2,
            Junigai = 順位外, JUNIGAI = 順位外,

            /// <summary>キー２の計</summary>
            小計 = 3,
            /// <summary>
            /// The kinds run 0 to 5 from heading to period total, unlike the 1 to 40 codes in
            /// BES4B00. Row kinds from the two tables therefore cannot be compared by number.
            /// </summary>
            Key2TotalKikanTotal = 小計, FLID_TOTAL = 小計,

            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            分類計 = 4,
            Key1TotalKikanTotal = 分類計, KEY1_TOTAL = 分類計,

            /// <summary>期間の合計</summary>
            期間合計 = 5,
            SougouKei = 期間合計, KIKAN_TOTAL = 期間合計,

            /// <summary>商品名２の行（画面だけ）</summary>
            一般_数量変動 = 6,
            /// <summary>
            /// Unlike BES4B00, where the screen-only lines sit between details and totals, here
            /// they are 6 and 7, above the period total 5. Ordering by value does not place them
            /// beside their detail row.
            /// </summary>
            SyohinMei2 = 一般_数量変動,

            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            一般_数量変動_企画 = 7,
            KikakuKataban = 一般_数量変動_企画,

            /// <summary>仕入消費の行（この表では作りません）</summary>
            一般_仕入消費 = 8,

            /// <summary>賃貸リースの行（この表では作りません）</summary>
            一般_賃貸リース = 9,
        }

        /// <summary>キー１の項目の呼び名</summary>
        public static class Key1Type
        {
            /// <summary>なし</summary>
            public const KomokuID NONE = KomokuID.None;
            /// <summary>部門グループ</summary>
            public const KomokuID BUMON_GROUP = KomokuID.UQJBumonGroup;
            /// <summary>税率別</summary>
            public const KomokuID ZEIRITSU_MARK = KomokuID.ZeiRitsu;
        }

        /// <summary>キー２の項目の呼び名</summary>
        public static class Key2Type
        {
            /// <summary>なし</summary>
            public const KomokuID NONE = KomokuID.None;
            /// <summary>部門グループ</summary>
            public const KomokuID BUMON_GROUP = KomokuID.UQJBumonGroup;
            /// <summary>税率別</summary>
            public const KomokuID ZEIRITSU_MARK = KomokuID.ZeiRitsu;
        }

        /// <summary>キー３の項目の呼び名</summary>
        public static class Key3Type
        {
            /// <summary>商品</summary>
            public const KomokuID SYOHIN = KomokuID.UQJSyohin;
            /// <summary>部門</summary>
            public const KomokuID BUMON = KomokuID.Bumon;
            /// <summary>税率別</summary>
            public const KomokuID ZEIRITSU_MARK = KomokuID.ZeiRitsu;
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>科目（仕入・仕入以外）</summary>
        public FlId ShireKamoku { get; set; }

        /// <summary>伝区（伝区毎のとき）</summary>
        public Denku Key0Denku { get; set; }

        /// <summary>順位</summary>
        public int Juni { get; set; }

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

        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>マスター区分（キー３が商品のとき）</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>実績を管理するマスターなら On（* を付けます）</summary>
        public RevOnOffType JisekiKanri { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>組の数量の小数桁数の最大（-1 なら数量を出しません）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>仕入（金額）</summary>
        public decimal Shire { get; set; }

        /// <summary>仕入の構成比（組の合計に対する百分率）</summary>
        public decimal KoseiRitsuShire { get; set; }

        /// <summary>仕入の累計</summary>
        public decimal ShireRuikei { get; set; }

        /// <summary>仕入の累計の構成比</summary>
        public decimal KoseiRitsuShireRuikei { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES4C00 Clone()
        {
            // The new modifier hides the base Clone instead of overriding it, so only calls made
            // through a BES4C00 reference return this type.
            return (BES4C00)base.Clone();
        }
    }
}
