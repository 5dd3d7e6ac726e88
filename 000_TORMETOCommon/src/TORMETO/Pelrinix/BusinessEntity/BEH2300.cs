using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 合計見積書の得意先１件分（得意先の見積書と、その合計）です。
    /// </summary>
    [Serializable]
    public class BEH2300 : BusinessEntityBase
    {
        /// <summary>
        /// 条件欄（納入期日・納入場所・支払方法・有効期限）の印字のしかたです。
        /// </summary>
        public enum MitsumoriJokenType
        {
            /// <summary>見積書と同内容</summary>
            Same = 0,
            /// <summary>「別紙御見積書通り」と印字</summary>
            Bisikisho = 1,
            // H2300 の名前（別名・別の版の値）
            /// <summary>条件欄の見出しを印字しない</summary>
            HideCaption = 12800,
        }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先の見積書（見積日・見積番号の順）</summary>
        public List<BEInputMIT> InputMITList { get; set; } = new List<BEInputMIT>();

        /// <summary>得意先の見積書の合計</summary>
        public BEH2300Header H2300Header { get; set; } = new BEH2300Header();
    }

    /// <summary>
    /// 合計見積書の得意先ごとの合計です。
    /// </summary>
    [Serializable]
    public class BEH2300Header : BusinessEntityBase
    {
        /// <summary>見積金額合計（税抜）</summary>
        public decimal MitsumoriGokei { get; set; }

        /// <summary>消費税合計</summary>
        public decimal SyohizeiGokei { get; set; }

        /// <summary>税込合計</summary>
        public decimal ZeikomiGokei { get; set; }
    }
}
