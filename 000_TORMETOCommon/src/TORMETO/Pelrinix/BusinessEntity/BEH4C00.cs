/*
 * Carries one row of the sales ranking table, whose kind is given by DataKubun: a ranked detail,
 * the total of items outside the ranks, a Key2 heading, a Key2 total, a Key1 total, the period
 * total, or a screen-only row for product name 2 or for spec, color and size. Each kind has
 * several names sharing one value, numbered 0 to 7 in declaration order (Postings 0,
 * FourthInquiryOutside 1, up to KikakuKataban 7), so Normal == Meisai is true. Enum.ToString may
 * return any of a value's names, and inserting a member shifts every later number.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上順位表の１行です。
    /// </summary>
    [Serializable]
    public class BEH4C00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>順位に入った明細</summary>
            Postings,
            /// <summary>順位の明細（画面での呼び名）</summary>
            Normal = Postings,
            /// <summary>順位の明細（印刷での呼び名）</summary>
            Meisai = Postings,
            /// <summary>順位外（順位に入らなかった明細の計）</summary>
            FourthInquiryOutside,
            /// <summary>順位外（画面での呼び名）</summary>
            Key3Kei = FourthInquiryOutside,
            /// <summary>順位外（印刷での呼び名）</summary>
            Junigai = FourthInquiryOutside,
            /// <summary>キー２の見出し（■ の行）</summary>
            Begin,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            NullData = Begin,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            KeyCode2Title = Begin,
            /// <summary>キー２の計</summary>
            Key2Total,
            /// <summary>キー２の計（画面での呼び名）</summary>
            Key2Kei = Key2Total,
            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            Key1Total,
            /// <summary>キー１の計（画面での呼び名）</summary>
            Key1Kei = Key1Total,
            /// <summary>キー１の計（表の名称欄を空ける呼び名）</summary>
            NullNoSee = Key1Total,
            /// <summary>期間の合計</summary>
            EndRange,
            /// <summary>期間の合計（画面での呼び名）</summary>
            GokeiKei = EndRange,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            Kikan = EndRange,
            /// <summary>期間の合計（表の名称欄を空ける呼び名）</summary>
            NullNoSeeIncludeMasterContents = EndRange,
            /// <summary>商品名２の行（画面だけ）</summary>
            SyohinMei2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            CommentHinmeiKikaku = SyohinMei2,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            KikakuKataban,
            /// <summary>規格・色・サイズの行（画面での呼び名）</summary>
            CommentKikaku = KikakuKataban,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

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

        /// <summary>実績を管理するマスターなら On</summary>
        public RevOnOffType JisekiKanri { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>組の数量の小数桁数の最大</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>売上</summary>
        public decimal Uriage { get; set; }

        /// <summary>売上の構成比（組の合計に対する百分率）</summary>
        public decimal KoseiRitsuUriage { get; set; }

        /// <summary>売上の累計</summary>
        public decimal UriageRuikei { get; set; }

        /// <summary>売上の累計の構成比</summary>
        public decimal KoseiRitsuUriageRuikei { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>粗利益の構成比</summary>
        public decimal KoseiRitsuArarieki { get; set; }

        /// <summary>粗利益の累計</summary>
        public decimal ArariRuikei { get; set; }

        /// <summary>粗利益の累計の構成比</summary>
        public decimal KoseiRitsuArariRuikei { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH4C00 Clone()
        {
            // The cast needs base.Clone to return a BEH4C00 at run time; anything else throws
            // InvalidCastException. This method hides the base one rather than overriding it, so
            // only a caller holding the row as BEH4C00 gets the typed copy; through a
            // BusinessEntityBase reference the base method runs. No field is handled here, so the
            // copy holds exactly what base.Clone produces, including the ratio and running-total
            // values.
            return (BEH4C00)base.Clone();
        }
    }
}
