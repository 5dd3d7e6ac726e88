/*
 * Holds one row of the purchase matrix, identified by key 1 and key 2, with one BES4D00Data per
 * column in AllData. DataKubun marks the row as a detail, an uncoded row, a key-1 total, the
 * period total, or a screen-only name or spec line. GyoKubun says which band, quantity or purchase
 * amount, the row prints. Clone copies the row and then gives the copy its own column list.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入行列表の１行（キー１・キー２の組）です。列（キー３の値）ごとの値は AllData に持ちます。
    /// </summary>
    [Serializable]
    public class BES4D00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です。値は印刷の行の番号です）</summary>
        public enum DataKubunType
        {
            /// <summary>明細（キー２のコードごとの行）</summary>
            Meisai = 10,
            /// <summary>
            /// Shohin and DataKubun10 are the same 10 as Meisai. The DataKubunNN aliases spell out
            /// the print line number.
            /// </summary>
            Shohin = Meisai, DataKubun10 = Meisai,

            /// <summary>管理外（マスターにない商品）の行</summary>
            KanriGai = 15,
            KobetuGoke = KanriGai, SyonaiBikou = KanriGai, DataKubun15 = KanriGai,

            /// <summary>キー１の計</summary>
            Key1Total = 30,
            KomokuKei = Key1Total, ShukeiSum = Key1Total, DataKubun30 = Key1Total,

            /// <summary>期間の合計</summary>
            Total = 40,
            TotalKei = Total, KikanGokeiSum = Total, DataKubun40 = Total,

            /// <summary>商品名２の行（画面だけ）</summary>
            SyohinMei2 = 50,
            /// <summary>
            /// The screen-only lines take 50 and 51, above the period total of 40.
            /// </summary>
            SyonaiMei = SyohinMei2,

            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            KikakuKataban = 51,
            Kikaku = KikakuKataban,
        }

        /// <summary>行の中の段（数量・仕入金額）です。</summary>
        public enum GyoKubunType
        {
            /// <summary>段なし</summary>
            None = 0,

            /// <summary>数量の段</summary>
            Suryo = 1,
            /// <summary>
            /// None is 0 and is the value of an unset GyoKubun. Suryo and its alias SaisiBango are
            /// 1.
            /// </summary>
            SaisiBango = Suryo,

            /// <summary>仕入金額の段</summary>
            Kingaku = 2,
            Shire = Kingaku, ShiireKingaku = Kingaku,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>印刷する段（数量・仕入金額）</summary>
        public GyoKubunType GyoKubun { get; set; }

        /// <summary>科目（仕入・仕入以外）</summary>
        public FlId ShireKamoku { get; set; }

        /// <summary>伝区（伝区毎のとき）</summary>
        public Denku Key0Denku { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>マスター区分（キー２が商品のとき）</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>行の数量の小数桁数の最大</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>数量の段を出すなら true</summary>
        public bool HasSuryoGyo { get; set; }

        /// <summary>仕入金額の段を出すなら true</summary>
        public bool HasShireGyo { get; set; }

        /// <summary>列ごとの値</summary>
        public List<BES4D00Data> AllData { get; set; } = new List<BES4D00Data>();

        /// <summary>複製を返します（列ごとの値も複製します）。</summary>
        public new BES4D00 Clone()
        {
            // Starts from the base copy; its AllData is replaced in the next step.
            BES4D00 clone = (BES4D00)base.Clone();
            // ConvertAll builds a new list from each column value's own Clone. Adding or removing
            // entries in the copy's AllData therefore leaves this row's list unchanged. A null
            // AllData would throw here.
            clone.AllData = this.AllData.ConvertAll(data => (BES4D00Data)data.Clone());
            return clone;
        }
    }
}
