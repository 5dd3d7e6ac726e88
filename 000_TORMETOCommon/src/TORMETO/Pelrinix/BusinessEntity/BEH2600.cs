/*
 * Describes one row of the quotation summary report, with counts and amounts for contracted,
 * cancelled and still-open quotations plus the item totals. DataKubun picks the row kind, and the
 * enum adds screen and print names as aliases. An unassigned member takes the previous member's
 * value plus one, giving Title 0, Data 1, Kanrigai 2, Key2Kei 3, Key1Kei 4, Gokei 5,
 * ProjectSyohinMei2 6 and ProjectKikakuEtc 7. Aliases equal their target, so a switch may name
 * only one per value, and an unset DataKubun reads as Title. A valueless member inserted after
 * Hyoji (1) would become 2 and collide with Kanrigai.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積集計表の１行です。
    /// </summary>
    [Serializable]
    public class BEH2600 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Title,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            Mime = Title,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Level2 = Title,
            /// <summary>キー３の集計</summary>
            Data,
            /// <summary>キー３の集計（画面での呼び名）</summary>
            Hyoji = Data,
            /// <summary>管理外（マスターにない商品・得意先）の集計</summary>
            Kanrigai,
            /// <summary>管理外の集計（画面での呼び名）</summary>
            SizeKikakuCoKe = Kanrigai,
            /// <summary>管理外の集計（印刷での呼び名）</summary>
            KanrigaiData = Kanrigai,
            /// <summary>キー２の計</summary>
            Key2Kei,
            /// <summary>キー２の計（画面での呼び名）</summary>
            OptionKe = Key2Kei,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Level2Total = Key2Kei,
            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            Key1Kei,
            /// <summary>キー１の計（フッタでの呼び名）</summary>
            KikanGoke = Key1Kei,
            /// <summary>キー１の計（表の名称欄を空ける呼び名）</summary>
            SyohinBunrui = Key1Kei,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Level1Total = Key1Kei,
            /// <summary>期間の合計</summary>
            Gokei,
            /// <summary>期間の合計（フッタでの呼び名）</summary>
            Goke = Gokei,
            /// <summary>期間の合計（表の名称欄を空ける呼び名）</summary>
            KikanSyouhinBunrui = Gokei,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            TotalCaption = Gokei,
            /// <summary>商品名２の行（画面だけ）</summary>
            ProjectSyohinMei2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            KikakuKatabanCo = ProjectSyohinMei2,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            ProjectKikakuEtc,
            /// <summary>規格・色・サイズの行（画面での呼び名）</summary>
            KikakuCo = ProjectKikakuEtc,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>管理外の行なら 1</summary>
        public int KanrigaiFlag { get; set; }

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

        /// <summary>数量の小数桁数（数量を出さない行は Digit.Invalid）</summary>
        public int SuryoKeta { get; set; }

        /// <summary>組の数量の小数桁数の最大</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>成約数（商品別なら数量、それ以外は件数）</summary>
        public decimal Seiyakusu { get; set; }

        /// <summary>成約高（税抜）</summary>
        public decimal SeiyakudakaZeinuki { get; set; }

        /// <summary>成約高（税込）</summary>
        public decimal SeiyakudakaZeikomi { get; set; }

        /// <summary>キャンセル数（商品別なら数量、それ以外は件数）</summary>
        public decimal Cancelsu { get; set; }

        /// <summary>キャンセル高（税抜）</summary>
        public decimal CanceldakaZeinuki { get; set; }

        /// <summary>キャンセル高（税込）</summary>
        public decimal CanceldakaZeikomi { get; set; }

        /// <summary>見積残数（商品別なら数量、それ以外は件数）</summary>
        public decimal MitsumoriZansu { get; set; }

        /// <summary>見積残高（税抜）</summary>
        public decimal MitsumoriZandakaZeinuki { get; set; }

        /// <summary>見積残高（税込）</summary>
        public decimal MitsumoriZandakaZeikomi { get; set; }

        /// <summary>商品項目１の合計</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２の合計</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３の合計</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>売上項目１の合計</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２の合計</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３の合計</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH2600 Clone()
        {
            // Hides the base Clone with new, so only a BEH2600-typed reference reaches it. The
            // cast throws InvalidCastException if base.Clone returns another type.
            return (BEH2600)base.Clone();
        }
    }
}
