/*
 * Holds the conditions for issuing receipts, either from payment slips or from planned
 * collections, with the receipt kind kept in PrintType. Separate groups of members filter each
 * source: payment date, slip number, account kinds, payment kinds and entry user for slips, and
 * closing day, billing period, due date, staff range, collection kinds and collection methods for
 * collections. Every range and filter value starts empty or 0, and every switch but
 * IsOutputFurikaeDenpyo starts true, so a new condition selects everything. Both starting receipt
 * numbers and the handwritten copy count start at 1.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 領収書発行（H6200）の条件です。
    /// </summary>
    [Serializable]
    public class BEH6200Condition : BEPelrinixConditionBase
    {
        /// <summary>出力先（画面で選んでから印刷するか、そのまま印刷するか）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>発行の種類</summary>
        public BEReceipt.PrintType PrintType { get; set; }

        /// <summary>手書き用の部数</summary>
        public int OutputCount { get; set; } = 1;

        /// <summary>印字する最初の領収書番号（入金・集金）</summary>
        public int StartDenpyoNoKaisyu { get; set; } = 1;

        /// <summary>印字する最初の領収書番号（手書き用）</summary>
        public int StartDenpyoNoTegaki { get; set; } = 1;

        /// <summary>入金日（開始）</summary>
        public IntDate NyukinbiFrom { get; set; } = IntDate.Empty;

        /// <summary>入金日（終了）</summary>
        public IntDate NyukinbiTo { get; set; } = IntDate.Empty;

        /// <summary>伝票番号（開始、0 なら指定なし）</summary>
        public int DenpyoNoFrom { get; set; }

        /// <summary>伝票番号（終了、0 なら指定なし）</summary>
        public int DenpyoNoTo { get; set; }

        /// <summary>売掛金の入金を出力するなら true</summary>
        public bool IsOutputUrikake { get; set; } = true;

        /// <summary>仮受金の入金を出力するなら true</summary>
        public bool IsOutputKariuke { get; set; } = true;

        /// <summary>前受金の入金を出力するなら true</summary>
        public bool IsOutputMaeuke { get; set; } = true;

        /// <summary>振替伝票も出力するなら true</summary>
        public bool IsOutputFurikaeDenpyo { get; set; }

        /// <summary>現金の入金</summary>
        public bool IsGenkinNyukin { get; set; } = true;

        /// <summary>小切手の入金</summary>
        public bool IsKogiteNyukin { get; set; } = true;

        /// <summary>振込の入金</summary>
        public bool IsFurikomiNyukin { get; set; } = true;

        /// <summary>手形の入金</summary>
        public bool IsTegataNyukin { get; set; } = true;

        /// <summary>相殺の入金</summary>
        public bool IsSosaiNyukin { get; set; } = true;

        /// <summary>値引</summary>
        public bool IsNebiki { get; set; } = true;

        /// <summary>その他の入金</summary>
        public bool IsOtherNyukin { get; set; } = true;

        /// <summary>電子記録債権の入金</summary>
        public bool IsDensaiNyukin { get; set; } = true;

        /// <summary>入力日（開始）</summary>
        public IntDate InputFrom { get; set; } = IntDate.Empty;

        /// <summary>入力日（終了）</summary>
        public IntDate InputTo { get; set; } = IntDate.Empty;

        /// <summary>入力者（0 なら指定なし）</summary>
        public int InputUser { get; set; }

        /// <summary>請求締日（0 なら指定なし）</summary>
        public short ShimebiCode { get; set; }

        /// <summary>請求締日の名前</summary>
        public string ShimebiName { get; set; } = string.Empty;

        /// <summary>請求期間（開始）</summary>
        public IntDate SeikyuKikanFrom { get; set; } = IntDate.Empty;

        /// <summary>請求期間（終了）</summary>
        public IntDate SeikyuKikanTo { get; set; } = IntDate.Empty;

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; } = IntDate.Empty;

        /// <summary>主担当者（開始）</summary>
        public string SyuTantosyaFrom { get; set; } = string.Empty;

        /// <summary>主担当者（終了）</summary>
        public string SyuTantosyaTo { get; set; } = string.Empty;

        /// <summary>金額を印字するなら true</summary>
        public bool IsKingaku { get; set; } = true;

        /// <summary>主担当者を印字するなら true</summary>
        public bool IsSyuTantosya { get; set; } = true;

        /// <summary>回収予定日を印字するなら true</summary>
        public bool IsKaisyuYoteibi { get; set; } = true;

        /// <summary>印字する金額の種類</summary>
        public BEReceipt.OutputKingakuType OutputKingaku { get; set; }

        /// <summary>金額を印字する位置</summary>
        public BEReceipt.OutputKingakuSite SiteKingaku { get; set; }

        /// <summary>現金の回収</summary>
        public bool IsGenkinKaisyu { get; set; } = true;

        /// <summary>小切手の回収</summary>
        public bool IsKogiteKaisyu { get; set; } = true;

        /// <summary>振込の回収</summary>
        public bool IsFurikomiKaisyu { get; set; } = true;

        /// <summary>手形の回収</summary>
        public bool IsTegataKaisyu { get; set; } = true;

        /// <summary>相殺の回収</summary>
        public bool IsSosaiKaisyu { get; set; } = true;

        /// <summary>電子記録債権の回収</summary>
        public bool IsDensaiKaisyu { get; set; } = true;

        /// <summary>集金の得意先</summary>
        public bool IsSyukin { get; set; } = true;

        /// <summary>郵送の得意先</summary>
        public bool IsYuso { get; set; } = true;

        /// <summary>その他の回収方法の得意先</summary>
        public bool IsOtherKaisyu { get; set; } = true;

        /// <summary>個別に指定する得意先コード1（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu1 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード2（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu2 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード3（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu3 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード4（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu4 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード5（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu5 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード6（入金、空なら指定なし）</summary>
        public string TokuisakiKobetsu6 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード7（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu7 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード8（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu8 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード9（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu9 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード10（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu10 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード11（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu11 { get; set; } = string.Empty;

        /// <summary>個別に指定する得意先コード12（集金、空なら指定なし）</summary>
        public string TokuisakiKobetsu12 { get; set; } = string.Empty;

        /// <summary>個別に指定した得意先コード（入金なら 1～6、集金なら 7～12、空は除く）</summary>
        public List<string> GetTokuisakiKobetsu()
        {
            // Chooses which six code slots apply: PrintType Kaisyu reads slots 7 to 12, and every
            // other PrintType reads slots 1 to 6, so codes left in the other half are ignored
            // rather than cleared. For example, Kaisyu with slot 7 "100", slot 9 null and slot 10
            // "205" yields ["100", "205"].
            string[] codes = this.PrintType == BEReceipt.PrintType.Kaisyu
                ? new string[] { TokuisakiKobetsu7, TokuisakiKobetsu8, TokuisakiKobetsu9, TokuisakiKobetsu10, TokuisakiKobetsu11, TokuisakiKobetsu12 }
                : new string[] { TokuisakiKobetsu1, TokuisakiKobetsu2, TokuisakiKobetsu3, TokuisakiKobetsu4, TokuisakiKobetsu5, TokuisakiKobetsu6 };
            // FindAll drops null and empty entries but keeps slot order, repeated codes and
            // whitespace-only strings. Each call returns a new list, so callers can change it
            // without touching this object. The list is empty, not null, when no slot is filled.
            return new List<string>(Array.FindAll(codes, c => !string.IsNullOrEmpty(c)));
        }

        /// <summary>複製します。</summary>
        public new BEH6200Condition Clone()
        {
            // Shadows the base Clone with `new`, so only calls through a BEH6200Condition
            // reference reach it. The cast throws InvalidCastException unless the base method
            // returns an object of this runtime type.
            return (BEH6200Condition)base.Clone();
        }
    }
}
