/*
 * Extends the input-slip data with the debit and credit objects resolved for one journal-book
 * line: department, main subject, auxiliary and small subjects, tax class with its subject, plus a
 * label and a lock flag. CopyTo and Clone delegate to the base class and only narrow the types.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// FamsSLJournalBook の取得データ
    /// </summary>
    [Serializable]
    public class BEJournalBookData : BEInputSlipData
    {
        #region Caption

        /// <summary>参照ロック</summary>
        public const string LockCaption = "参照ロック";

        #endregion

        #region Property

        /// <summary>借方、貸方科目ロック</summary>
        public Boolean Lock { get; set; }

        /// <summary>借方部門</summary>
        public BEBu DrBu { get; set; }
        /// <summary>借方主科目</summary>
        public BEKmk DrKmk { get; set; }
        /// <summary>借方補助科目</summary>
        public BEHojoSimple DrHojo { get; set; }
        /// <summary>借方小科目</summary>
        public BEHojoSimple DrSho { get; set; }
        /// <summary>借方税区分</summary>
        public BETaxClass DrTax { get; set; }
        /// <summary>借方税区分 - 科目取引先情報</summary>
        public BEKmk DrTaxKmk { get; set; }

        /// <summary>貸方部門</summary>
        public BEBu CrBu { get; set; }
        /// <summary>貸方主科目</summary>
        public BEKmk CrKmk { get; set; }
        /// <summary>貸方補助科目</summary>
        public BEHojoSimple CrHojo { get; set; }
        /// <summary>貸方小科目</summary>
        public BEHojoSimple CrSho { get; set; }
        /// <summary>貸方税区分</summary>
        public BETaxClass CrTax { get; set; }
        /// <summary>貸方税区分 - 科目取引先情報</summary>
        public BEKmk CrTaxKmk { get; set; }

        /// <summary>フセン</summary>
        public BELabel Label { get; set; }

        #endregion

        #region Public Method

        /// <summary>ディープコピー</summary>
        public void CopyTo(BEJournalBookData obj)
        {
            // Delegates to the base CopyTo; this overload only narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>ディープコピー</summary>
        public new BEJournalBookData Clone()
        {
            // new hides the base Clone so callers get BEJournalBookData without casting.
            return (BEJournalBookData)base.Clone();
        }
        #endregion
    }
}
