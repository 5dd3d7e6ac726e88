/*
 * Holds the amounts for one account or sub-account that the statement calculators read, with the
 * debit/credit mode and lock flag taken from its master. Callers fill the settable amounts, and
 * the calculator classes pick balance, budget, previous-year or next-year fields by column type.
 * Kmk and Hojo are never null after construction, because a missing input is replaced by its Empty
 * instance.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 計算に使用する金額データクラス
    /// </summary>
    internal class FinancialStatementsCalcInfo
    {
        private readonly BEKmk m_Kmk;
        private readonly BEHojoSimple m_Hojo;
        private readonly DrCrMode m_DrCrMode;
        private readonly bool m_Lock;

        public decimal Zan { get; set; }
        /// <summary>
        /// 前年度残高
        /// </summary>
        public decimal PreviousZan { get; set; }
        public decimal Budget { get; set; }
        /// <summary>
        /// 来年度予算金額
        /// </summary>
        public decimal NextBudget { get; set; }
        /// <summary>
        /// InTranJournal is the total used by GetZanAndInTranJournal; the Mgr, BuGroup and Bu parts
        /// are read one by one by the breakdown-sheet calculators.
        /// </summary>
        public decimal InTranJournal { get; set; }
        public decimal InTranJournalMgr { get; set; }
        public decimal InTranJournalBuGroup { get; set; }
        public decimal InTranJournalBu { get; set; }
        /// <summary>
        /// 前年度内部取引金額
        /// </summary>
        public decimal PreviousInTranJournal { get; set; }
        /// <summary>
        /// 前年度管理単位の内部取引金額
        /// </summary>
        public decimal PreviousInTranJournalMgr { get; set; }
        /// <summary>
        /// 前年度部門グループの内部取引金額
        /// </summary>
        public decimal PreviousInTranJournalBuGroup { get; set; }
        /// <summary>
        /// 前年度部門の内部取引金額
        /// </summary>
        public decimal PreviousInTranJournalBu { get; set; }

        /// <summary>
        /// 予算用の内部取引金額
        /// </summary>
        public decimal InTranBudget { get; set; }
        public decimal InTranBudgetMgr { get; set; }
        public decimal InTranBudgetBuGroup { get; set; }
        public decimal InTranBudgetBu { get; set; }

        /// <summary>
        /// 次年度予算用の内部取引金額
        /// </summary>
        public decimal NextInTranBudget { get; set; }
        public decimal NextInTranBudgetMgr { get; set; }
        public decimal NextInTranBudgetBuGroup { get; set; }
        public decimal NextInTranBudgetBu { get; set; }

        public BEKmk Kmk
        {
            get { return m_Kmk; }
        }

        /// <summary>
        /// 補助科目情報クラス
        /// </summary>
        public BEHojoSimple Hojo
        {
            get { return m_Hojo; }
        }

        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
        }

        public bool Lock
        {
            get { return m_Lock; }
        }

        /// <summary>
        /// A given sub-account takes precedence: its DrCrMode and lock type are used, otherwise the
        /// account's. When both are null, DrCrMode and Lock keep their default values. Lock is true
        /// only for MasterLockType.Reference.
        /// </summary>
        internal FinancialStatementsCalcInfo(BEKmk kmk, BEHojoSimple hojo)
        {
            m_Kmk = kmk ?? BEKmk.Empty;
            m_Hojo = hojo ?? BEHojoSimple.Empty;

            if (hojo != null)
            {
                m_DrCrMode = hojo.DrCrMode;
                m_Lock = hojo.KmkLockType == MasterLockType.Reference;
            }
            else if (kmk != null)
            {
                m_DrCrMode = kmk.DrCrMode;
                m_Lock = kmk.KmkLockType == MasterLockType.Reference;
            }
        }

        /// <summary>
        /// 計算対象が科目かどうか判定します。
        /// </summary>
        public bool IsKmkCalc()
        {
            // True only when Hojo has Id 0 and the account has no group level.
            return Hojo.Id == 0 && Kmk.KmkGroupLevel == KmkGroupLevel.None;
        }

        /// <summary>
        /// 残高金額と内部取引金額の合計を取得する
        /// </summary>
        public decimal GetZanAndInTranJournal(bool isThisYear)
        {
            // false switches to the previous year's figures; example: Zan 100 and InTranJournal
            // -20 give 80.
            if (isThisYear)
            {
                return Zan + InTranJournal;
            }

            return PreviousZan + PreviousInTranJournal;
        }

        /// <summary>
        /// 予算金額と内部取引金額(予算)の合計を取得する
        /// </summary>
        public decimal GetBudgetAndInTranBudget(bool isThisYear)
        {
            // Unlike the balance pair above, false here means next year's budget, not the previous
            // year's.
            if (isThisYear)
            {
                return Budget + InTranBudget;
            }

            return NextBudget + NextInTranBudget;
        }

        /// <summary>
        /// 計算対象になる科目属性連番かどうか
        /// </summary>
        public bool IsCalculateTarget(int kmkAttributeLinkNumber)
        {
            if (m_Kmk == null)
            {
                return false;
            }

            // Matches on the attribute link number only; the long overload below defers to
            // BEKmk.IsGroupType.
            return (m_Kmk.KmkAttributeLinkNumber == kmkAttributeLinkNumber);
        }

        /// <summary>
        /// 計算対象になる科目の科目グループ連番かどうか
        /// </summary>
        public bool IsCalculateTarget(long groupType)
        {
            if (m_Kmk == null)
            {
                return false;
            }

            return m_Kmk.IsGroupType(groupType);
        }
    }
}
