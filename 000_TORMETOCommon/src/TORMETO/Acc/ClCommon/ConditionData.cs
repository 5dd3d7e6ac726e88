/*
 * Carries the master lists and company records that condition-setting parts offer as choices,
 * bundled as one object. The constructor gives every list an empty instance, so a new object can
 * be read at once without null checks. Comp and PreviousXComp are not created and stay null until
 * set. Every member has a public setter, so a caller can later swap in a filled list, or even
 * null. Lists named Previous hold prior-year counterparts and start as separate instances from the
 * current ones. Because the class is marked Serializable, serializing it needs every value it
 * holds, including CachedList and each entity type, to be serializable.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 条件設定の部品が選択肢として使うマスタの一覧と会社情報です。
    /// 一覧はすべて空で作られ、呼び出し側が必要なものを詰めます。
    /// </summary>
    [Serializable]
    public class ConditionData
    {
        public ConditionData()
        {
            // Each assignment creates a new empty list, so two ConditionData objects share a list
            // only if a caller assigns the same one to both.
            this.KmkList = new CachedList<BEKmk>();
            this.HojoList = new CachedList<BEHojo>();
            // HojoSimpleList and CommonHojoSimpleList share the BEHojoSimple type, so only the
            // list an item is in marks it as common.
            this.HojoSimpleList = new CachedList<BEHojoSimple>();
            this.CommonHojoSimpleList = new CachedList<BEHojoSimple>();
            this.MgrList = new CachedList<BEMgr>();
            // Group lists such as MgrGroupList and BuGroupList are separate from their item lists
            // and may be filled independently of them.
            this.MgrGroupList = new CachedList<BEMgrGroup>();
            this.BuList = new CachedList<BEBu>();
            this.BuGroupList = new CachedList<BEBuGroup>();
            // AreaUserList has a prior-year twin, PreviousAreaUserList, which is created below
            // with its own empty instance.
            this.AreaUserList = new CachedList<BEAreaUser>();
            this.RemList = new CachedList<BERem>();
            // MonthRangeList and PastCompTermList also start empty; anything that searches them
            // finds no match until the caller fills them.
            this.MonthRangeList = new CachedList<BEMonthRange>();
            this.PastCompTermList = new CachedList<BEPastCompTerm>();
            // Holds the same BETaxClass type that the ClTool tax class helpers filter and walk.
            this.TaxClassList = new CachedList<BETaxClass>();
            // LabelList, InTranNameList and ManageClassNameList each have a Previous twin created
            // further down.
            this.LabelList = new CachedList<BELabel>();
            this.TransferList = new CachedList<BEBankTransfer>();
            this.ForeignCurrencyList = new CachedList<BEForeignCurrency>();
            // CashFlowItemList and FinancingItemList hold different entity types, so one can't
            // stand in for the other.
            this.CashFlowItemList = new CachedList<BECashFlowItem>();
            this.FinancingItemList = new CachedList<BEFinancingItem>();
            // The three allocation lists (basis, pattern and calculated item) are independent, so
            // filling one leaves the others empty.
            this.AllocationBasisList = new CachedList<BEAllocationBasis>();
            this.AllocationPatternList = new CachedList<BEAllocationPattern>();
            this.AllocationCalculatedItemList = new CachedList<BEAllocationCalculatedItem>();
            this.ReserveList = new CachedList<BEReserve>();
            this.ReserveKmkHojoList = new CachedList<BEReserveKmkHojo>();
            this.JournalErrorMessageList = new CachedList<BEJournalErrorMessage>();
            this.AutoList = new CachedList<BEAuto>();
            this.KmkAttributeGroupList = new CachedList<BEKmkAttributeGroup>();
            this.InTranNameList = new CachedList<BEInTranName>();
            this.FormatFileList = new CachedList<BEFormatFile>();
            this.PaperTitleList = new CachedList<BEPaperTitle>();
            this.TrialBalanceHeaderList = new CachedList<BETrialBalanceHeader>();
            this.FinancialStatementsHeaderList = new CachedList<BEFinancialStatementsHeader>();
            this.BudgetClassList = new CachedList<BEBudgetClass>();
            this.ManageClassNameList = new CachedList<BEManageClassName>();
            // Same element type as ManageClassNameList; only the property tells which year an
            // entry belongs to.
            this.PreviousManageClassNameList = new CachedList<BEManageClassName>();
            // Prior-year lists are created even when no prior-year data is used, so they read as
            // empty rather than null.
            this.PreviousAreaUserList = new CachedList<BEAreaUser>();
            this.PreviousInTranNameList = new CachedList<BEInTranName>();
            this.PreviousLabelList = new CachedList<BELabel>();
            // The user id lists are plain List<int> rather than CachedList and hold ids only, not
            // user records.
            this.InputUserIdList = new List<int>();
            this.PreviousInputUserIdList = new List<int>();
            this.ApprovalUserIdList = new List<int>();
            this.PreviousApprovalUserIdList = new List<int>();
            // ApprovalSealList is also a plain List, unlike the master lists around it.
            this.ApprovalSealList = new List<BEApprovalSeal>();
            // BankList and BankAccountList are separate lists, and nothing here links an account
            // to its bank.
            this.BankList = new CachedList<BEBank>();
            this.BankAccountList = new CachedList<BEBankAccount>();
            this.KmkGroupList = new CachedList<BEKmkGroup>();
            // BuPatternList and RemPatternList share BEListCondition, so only the property says
            // whether a pattern applies to Bu or Rem items.
            this.BuPatternList = new CachedList<BEListCondition>();
            this.RemPatternList = new CachedList<BEListCondition>();
        }

        /// <summary>会社情報</summary>
        public BEComp Comp { get; set; }

        /// <summary>勘定科目</summary>
        public CachedList<BEKmk> KmkList { get; set; }

        /// <summary>補助科目</summary>
        public CachedList<BEHojo> HojoList { get; set; }

        /// <summary>補助科目（簡易）</summary>
        public CachedList<BEHojoSimple> HojoSimpleList { get; set; }

        /// <summary>共通補助科目（簡易）</summary>
        public CachedList<BEHojoSimple> CommonHojoSimpleList { get; set; }

        /// <summary>会計区分</summary>
        public CachedList<BEMgr> MgrList { get; set; }

        /// <summary>会計区分グループ</summary>
        public CachedList<BEMgrGroup> MgrGroupList { get; set; }

        /// <summary>部門</summary>
        public CachedList<BEBu> BuList { get; set; }

        /// <summary>部門グループ</summary>
        public CachedList<BEBuGroup> BuGroupList { get; set; }

        /// <summary>地区登録ユーザ</summary>
        public CachedList<BEAreaUser> AreaUserList { get; set; }

        /// <summary>摘要文</summary>
        public CachedList<BERem> RemList { get; set; }

        /// <summary>月度範囲</summary>
        public CachedList<BEMonthRange> MonthRangeList { get; set; }

        /// <summary>比較会社会計期間</summary>
        public CachedList<BEPastCompTerm> PastCompTermList { get; set; }

        /// <summary>税区分</summary>
        public CachedList<BETaxClass> TaxClassList { get; set; }

        /// <summary>フセン</summary>
        public CachedList<BELabel> LabelList { get; set; }

        /// <summary>振込</summary>
        public CachedList<BEBankTransfer> TransferList { get; set; }

        /// <summary>外貨</summary>
        public CachedList<BEForeignCurrency> ForeignCurrencyList { get; set; }

        /// <summary>キャッシュフロー項目</summary>
        public CachedList<BECashFlowItem> CashFlowItemList { get; set; }

        /// <summary>資金繰り項目</summary>
        public CachedList<BEFinancingItem> FinancingItemList { get; set; }

        /// <summary>配賦基準</summary>
        public CachedList<BEAllocationBasis> AllocationBasisList { get; set; }

        /// <summary>配賦パターン</summary>
        public CachedList<BEAllocationPattern> AllocationPatternList { get; set; }

        /// <summary>配賦計算項目</summary>
        public CachedList<BEAllocationCalculatedItem> AllocationCalculatedItemList { get; set; }

        /// <summary>予約仕訳</summary>
        public CachedList<BEReserve> ReserveList { get; set; }

        /// <summary>予約科目補助名称</summary>
        public CachedList<BEReserveKmkHojo> ReserveKmkHojoList { get; set; }

        /// <summary>仕訳エラーメッセージ</summary>
        public CachedList<BEJournalErrorMessage> JournalErrorMessageList { get; set; }

        /// <summary>自動仕訳</summary>
        public CachedList<BEAuto> AutoList { get; set; }

        /// <summary>科目属性グループ</summary>
        public CachedList<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }

        /// <summary>内部取引名称</summary>
        public CachedList<BEInTranName> InTranNameList { get; set; }

        /// <summary>出力様式ファイル</summary>
        public CachedList<BEFormatFile> FormatFileList { get; set; }

        /// <summary>帳票タイトル</summary>
        public CachedList<BEPaperTitle> PaperTitleList { get; set; }

        /// <summary>試算表ヘッダ</summary>
        public CachedList<BETrialBalanceHeader> TrialBalanceHeaderList { get; set; }

        /// <summary>決算書ヘッダ</summary>
        public CachedList<BEFinancialStatementsHeader> FinancialStatementsHeaderList { get; set; }

        /// <summary>予算区分</summary>
        public CachedList<BEBudgetClass> BudgetClassList { get; set; }

        /// <summary>管理区分名称（当期）</summary>
        public CachedList<BEManageClassName> ManageClassNameList { get; set; }

        /// <summary>管理区分名称（前期）</summary>
        public CachedList<BEManageClassName> PreviousManageClassNameList { get; set; }

        /// <summary>前期の会社情報（前期のデータを扱うとき）</summary>
        public BEXComp PreviousXComp { get; set; }

        /// <summary>地区登録ユーザ（前期）</summary>
        public CachedList<BEAreaUser> PreviousAreaUserList { get; set; }

        /// <summary>内部取引名称（前期）</summary>
        public CachedList<BEInTranName> PreviousInTranNameList { get; set; }

        /// <summary>フセン（前期）</summary>
        public CachedList<BELabel> PreviousLabelList { get; set; }

        /// <summary>入力担当者のユーザID</summary>
        public List<int> InputUserIdList { get; set; }

        /// <summary>入力担当者のユーザID（前期）</summary>
        public List<int> PreviousInputUserIdList { get; set; }

        /// <summary>承認担当者のユーザID</summary>
        public List<int> ApprovalUserIdList { get; set; }

        /// <summary>承認担当者のユーザID（前期）</summary>
        public List<int> PreviousApprovalUserIdList { get; set; }

        /// <summary>承認印</summary>
        public List<BEApprovalSeal> ApprovalSealList { get; set; }

        /// <summary>銀行</summary>
        public CachedList<BEBank> BankList { get; set; }

        /// <summary>会社口座</summary>
        public CachedList<BEBankAccount> BankAccountList { get; set; }

        /// <summary>科目グループ</summary>
        public CachedList<BEKmkGroup> KmkGroupList { get; set; }

        /// <summary>部門の一覧条件パターン</summary>
        public CachedList<BEListCondition> BuPatternList { get; set; }

        /// <summary>摘要の一覧条件パターン</summary>
        public CachedList<BEListCondition> RemPatternList { get; set; }
    }
}
