/*
 * Holds one row of the trade summary table, as plain properties. It has a quantity, decimal places
 * and amounts for quotes, orders, sales, purchase orders, purchases, the sales-minus-purchase
 * difference and shipments. One aggregate comes back as two rows that differ only in GyoKubun
 * (Suryo = 0, Kingaku = 1), and DataKubun marks heading, detail, subtotal and total rows. In
 * DataKubunType each member without an explicit value takes the previous member's value plus one.
 * So Meisai = KeyBreakMei1 + 1 = 2, and the main values run from Nashi 0 to KikakuKataban 8.
 * Inserting a member, or an alias with a different value, shifts every later member. The enum
 * fields default to Nashi and Suryo.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 取引集計表の１行です。１つの集計は数量行と金額行の２行（<see cref="GyoKubun"/>）で返します。
    /// </summary>
    [Serializable]
    public class BEC4200 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>データなし</summary>
            Nashi,
            /// <summary>キー２の見出し（■ の行）</summary>
            Title,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            BumonKey3 = Title,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Normal = Title,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            KeyBreakMei1 = Title,
            /// <summary>明細（キー３の計）</summary>
            Meisai,
            /// <summary>明細（画面での呼び名）</summary>
            UchiwakeKey3 = Meisai,
            /// <summary>明細（印刷での呼び名）</summary>
            ShoukeiKey3 = Meisai,
            /// <summary>明細（印刷での呼び名）</summary>
            KikanMeisai = Meisai,
            /// <summary>明細（印刷での呼び名）</summary>
            ShiiresakiLot = Meisai,
            /// <summary>管理外（キー３のマスターにない明細の計）</summary>
            Kanrigai,
            /// <summary>管理外（画面での呼び名）</summary>
            KanriNashiTokuisakiKey3 = Kanrigai,
            /// <summary>管理外（印刷での呼び名）</summary>
            ShoukeiKey1 = Kanrigai,
            /// <summary>管理外（印刷での呼び名）</summary>
            SetsuMeisai = Kanrigai,
            /// <summary>管理外（印刷での呼び名）</summary>
            ShounanaiLot = Kanrigai,
            /// <summary>キー２の計</summary>
            Kei,
            /// <summary>キー２の計（画面での呼び名）</summary>
            MeisaiSubtotal = Kei,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            GokeiKey2 = Kei,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            KeyBreakMei2TotalOne = Kei,
            /// <summary>キー１の計</summary>
            Tyuukei,
            /// <summary>キー１の計（画面での呼び名）</summary>
            Subtotal = Tyuukei,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            GokeiKey1 = Tyuukei,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            KeyBreakMei1TotalOne = Tyuukei,
            /// <summary>期間の合計</summary>
            Ruikei,
            /// <summary>期間の合計（画面での呼び名）</summary>
            Total = Ruikei,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            Kikan_Total = Ruikei,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            KikanTotalOne = Ruikei,
            /// <summary>商品名２の行（画面だけ）</summary>
            SyohinMei2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            UchiwakeKakouMei2 = SyohinMei2,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            KikakuKataban,
            /// <summary>規格・色・サイズの行（画面での呼び名）</summary>
            UchiwakeKakouMei3 = KikakuKataban,
        }

        /// <summary>数量行・金額行の別</summary>
        public enum GyoKubunType
        {
            /// <summary>数量の行</summary>
            Suryo,
            /// <summary>数量の行（画面での呼び名）</summary>
            SuryoDisplay = Suryo,
            /// <summary>金額の行</summary>
            Kingaku,
            /// <summary>金額の行（画面での呼び名）</summary>
            KingakuDisplay = Kingaku,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>数量行・金額行の別</summary>
        public GyoKubunType GyoKubun { get; set; }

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

        /// <summary>キー３のマスターの種類</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>数量の小数桁数（-1 はロットの括弧だけ）</summary>
        public int SuryoKeta { get; set; }

        /// <summary>見積の数量</summary>
        public decimal MitsumoriSuryo { get; set; }

        /// <summary>見積の数量の最大小数桁数</summary>
        public int MitsumoriMaxSuryoKeta { get; set; }

        /// <summary>見積の金額（税込）</summary>
        public decimal MitsumoriKingakuZeikomi { get; set; }

        /// <summary>見積の金額（税抜）</summary>
        public decimal MitsumoriKingakuZeinuki { get; set; }

        /// <summary>受注の数量</summary>
        public decimal JuchuSuryo { get; set; }

        /// <summary>受注の数量の最大小数桁数</summary>
        public int JuchuMaxSuryoKeta { get; set; }

        /// <summary>受注の金額（税込）</summary>
        public decimal JuchuKingakuZeikomi { get; set; }

        /// <summary>受注の金額（税抜）</summary>
        public decimal JuchuKingakuZeinuki { get; set; }

        /// <summary>売上の数量</summary>
        public decimal UriageSuryo { get; set; }

        /// <summary>売上の数量の最大小数桁数</summary>
        public int UriageMaxSuryoKeta { get; set; }

        /// <summary>売上の金額（税込）</summary>
        public decimal UriageKingakuZeikomi { get; set; }

        /// <summary>売上の金額（税抜）</summary>
        public decimal UriageKingakuZeinuki { get; set; }

        /// <summary>発注の数量</summary>
        public decimal HachuSuryo { get; set; }

        /// <summary>発注の数量の最大小数桁数</summary>
        public int HachuMaxSuryoKeta { get; set; }

        /// <summary>発注の金額（税込）</summary>
        public decimal HachuKingakuZeikomi { get; set; }

        /// <summary>発注の金額（税抜）</summary>
        public decimal HachuKingakuZeinuki { get; set; }

        /// <summary>仕入の数量</summary>
        public decimal ShireSuryo { get; set; }

        /// <summary>仕入の数量の最大小数桁数</summary>
        public int ShireMaxSuryoKeta { get; set; }

        /// <summary>仕入の金額（税込）</summary>
        public decimal ShireKingakuZeikomi { get; set; }

        /// <summary>仕入の金額（税抜）</summary>
        public decimal ShireKingakuZeinuki { get; set; }

        /// <summary>差額（売上－仕入）の数量</summary>
        public decimal SabunSuryo { get; set; }

        /// <summary>差額（売上－仕入）の数量の最大小数桁数</summary>
        public int SabunMaxSuryoKeta { get; set; }

        /// <summary>差額（売上－仕入）の金額（税込）</summary>
        public decimal SabunKingakuZeikomi { get; set; }

        /// <summary>差額（売上－仕入）の金額（税抜）</summary>
        public decimal SabunKingakuZeinuki { get; set; }

        /// <summary>出荷の数量</summary>
        public decimal SyukaSuryo { get; set; }

        /// <summary>出荷の数量の最大小数桁数</summary>
        public int SyukaMaxSuryoKeta { get; set; }

        /// <summary>出荷の金額</summary>
        public decimal SyukaKingaku { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

        /// <summary>支払額</summary>
        public decimal ShiharaiKingaku { get; set; }

        /// <summary>利益率（税込）</summary>
        public decimal RiekiritsuZeikomi { get; set; }

        /// <summary>利益率（税抜）</summary>
        public decimal RiekiritsuZeinuki { get; set; }

        /// <summary>見積が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagMit { get; set; }

        /// <summary>受注が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagJuc { get; set; }

        /// <summary>売上が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagSyk { get; set; }

        /// <summary>発注が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagHac { get; set; }

        /// <summary>仕入が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagNyk { get; set; }

        /// <summary>出荷が 0 でも行を出す</summary>
        public bool IsExceptCheckFlagUri { get; set; }

        /// <summary>複製します。</summary>
        public new BEC4200 Clone()
        {
            // Hides the base Clone with a typed result, so callers get a BEC4200 without a cast. A
            // call through a reference typed as the base class still runs the base method. The
            // cast throws InvalidCastException if the base copy is not of this runtime type.
            return (BEC4200)base.Clone();
        }
    }
}
