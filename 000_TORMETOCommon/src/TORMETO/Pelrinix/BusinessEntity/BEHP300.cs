/*
 * Base row type of the ABC rank up/down table, giving every row kind one shared set of names.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランクアップダウン表の行の基本クラスです。行の種類を持ちます（行は BEHP300CL）。
    /// </summary>
    [Serializable]
    public class BEHP300 : BusinessEntityBase
    {
        /// <summary>行の種類。画面・印刷・計算がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（得意先・商品）</summary>
            Meisai = 0,
            /// <summary>
            /// Normal is an alias with value 0, the same as Meisai.
            /// </summary>
            Normal = Meisai,
            /// <summary>商品名２の行（画面で明細の下に足す行）</summary>
            Meimei = 1,
            /// <summary>
            /// Syohin is an alias with value 1, the same as Meimei.
            /// </summary>
            Syohin = Meimei,
            /// <summary>規格・型番／色／サイズの行（画面で明細の下に足す行）</summary>
            KikakuKatabanIro = 2,
            /// <summary>
            /// Shohin is an alias with value 2, the same as KikakuKatabanIro.
            /// </summary>
            Shohin = KikakuKatabanIro,
            /// <summary>集計キー２の見出し</summary>
            Key2Midashi = 3,
            /// <summary>
            /// GokeiZenHan is an alias with value 3, the same as Key2Midashi.
            /// </summary>
            GokeiZenHan = Key2Midashi,
            /// <summary>条件の行（印刷だけに出します）</summary>
            Condition = 4,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }
    }
}
