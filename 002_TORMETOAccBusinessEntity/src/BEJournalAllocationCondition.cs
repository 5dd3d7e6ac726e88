/*
 * Carries the query conditions for looking up journal allocations. For each column it keeps a
 * single value, a list of values and a WhereQueryOperator. Assigning the single value sets the
 * operator to Equal, and assigning a list sets it to In, but only while that operator is still
 * None, so the first assignment or an explicit operator setting decides how the column is
 * compared. The lists start empty and are handed out by reference, so adding items to them does
 * not change the operator. Validate has no checks and only clears the stored message.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 注記：デザイナからの手動処理について
    //------------------------------------------------------------------------------
    // このコードはツールによって生成されました。
    // ランタイム バージョン:4.0.30319.42000
    //
    // このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
    // コードが再生成されるときに損失したりします。
    //------------------------------------------------------------------------------
    /// <summary>
    /// (WF仕訳伝票照会)
    /// </summary>
    #endregion
    [Serializable]
    public class BEJournalAllocationCondition : BusinessEntityBase , IBusinessEntityBase
    {
        /// <summary>
        /// Each value field is paired with an operator field. An operator field starts at the
        /// default of WhereQueryOperator until a setter or the caller changes it.
        /// </summary>
        private int m_Id;
        private WhereQueryOperator m_IdOperator;
        private InputProgramClass m_InputProgramClass;
        private WhereQueryOperator m_InputProgramClassOperator;
        private TORMETO.BaseFramework.IntDate m_Date;
        private WhereQueryOperator m_DateOperator;
        private int m_MgrId;
        private WhereQueryOperator m_MgrIdOperator;
        private int m_BuId;
        private WhereQueryOperator m_BuIdOperator;
        private int m_KmkId;
        private WhereQueryOperator m_KmkIdOperator;
        private int m_HojoId;
        private WhereQueryOperator m_HojoIdOperator;
        private int m_ShoId;
        private WhereQueryOperator m_ShoIdOperator;
        private int m_TaxClassId;
        private WhereQueryOperator m_TaxClassIdOperator;
        private bool m_FundTradeMode;
        private WhereQueryOperator m_FundTradeModeOperator;
        private int m_AllocationBasisId;
        private WhereQueryOperator m_AllocationBasisIdOperator;
        private string m_Summary;
        private WhereQueryOperator m_SummaryOperator;

        #region 検証用メソッド

        /// <summary>
        /// 検証処理を実行し、問題があるかどうかを取得します
        /// </summary>
        public bool Validate()
        {
            // Nothing is ever appended to this builder, so Validate clears the message and returns
            // true.
            StringBuilder message = new StringBuilder();
            m_InvalidMessage = string.Empty;
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Each collection starts as an empty list, so its getter returns a usable list unless a
        /// caller assigns null through the setter.
        /// </summary>
        private System.Collections.Generic.List<int> m_IdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<InputProgramClass> m_InputProgramClassCollection = new System.Collections.Generic.List<InputProgramClass>();

        private System.Collections.Generic.List<TORMETO.BaseFramework.IntDate> m_DateCollection = new System.Collections.Generic.List<TORMETO.BaseFramework.IntDate>();

        private System.Collections.Generic.List<int> m_MgrIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_BuIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_KmkIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_HojoIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_ShoIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_TaxClassIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<bool> m_FundTradeModeCollection = new System.Collections.Generic.List<bool>();

        private System.Collections.Generic.List<int> m_AllocationBasisIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<string> m_SummaryCollection = new System.Collections.Generic.List<string>();

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEJournalAllocationCondition()
        {
        }

        /// <summary>
        /// Only Id is taken from the entity, and it goes through the Id setter, so IdOperator
        /// becomes Equal if it was None.
        /// </summary>
        public BEJournalAllocationCondition(BEJournalAllocation entityValue)
        {
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// 仕訳Id
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                // For example, on a new condition Id = 10 sets IdOperator to Equal. A later
                // IdCollection = {1, 2} leaves it at Equal, so to compare by the list, assign the
                // list first or set IdOperator to In explicitly.
                this.m_Id = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 仕訳IdのCollection
        /// </summary>
        public System.Collections.Generic.List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                // The list reference is stored as given, so later changes the caller makes to that
                // list show up in the condition.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Idの比較演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            // Setting the operator directly overrides the automatic choice. Setting it back to
            // None lets the next value or list assignment choose again.
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        public InputProgramClass InputProgramClass
        {
            get { return this.m_InputProgramClass; }
            set
            {
                // Same rule as Id: the first assignment picks Equal only while the operator is
                // still None.
                this.m_InputProgramClass = value;
                if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
                    this.m_InputProgramClassOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 入力プログラム区分のCollection
        /// </summary>
        public System.Collections.Generic.List<InputProgramClass> InputProgramClassCollection
        {
            get { return this.m_InputProgramClassCollection; }
            set
            {
                // Replacing the list picks In only when no operator has been chosen yet. Calling
                // Add on the list from the getter never touches the operator.
                this.m_InputProgramClassCollection = value;
                if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
                    this.m_InputProgramClassOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// InputProgramClassの比較演算子
        /// </summary>
        public WhereQueryOperator InputProgramClassOperator
        {
            get { return this.m_InputProgramClassOperator; }
            set { this.m_InputProgramClassOperator = value; }
        }

        /// <summary>
        /// 仕訳日付
        /// </summary>
        public TORMETO.BaseFramework.IntDate Date
        {
            get { return this.m_Date; }
            set
            {
                // Assigning a date sets DateOperator to Equal only if it is None. A caller that
                // wants a range comparison has to set DateOperator itself.
                this.m_Date = value;
                if (this.m_DateOperator == WhereQueryOperator.None)
                    this.m_DateOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 仕訳日付のCollection
        /// </summary>
        public System.Collections.Generic.List<TORMETO.BaseFramework.IntDate> DateCollection
        {
            get { return this.m_DateCollection; }
            set
            {
                // A list of dates selects In unless an operator was already chosen by an earlier
                // Date assignment or by the caller.
                this.m_DateCollection = value;
                if (this.m_DateOperator == WhereQueryOperator.None)
                    this.m_DateOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// 仕訳日付の比較演算子
        /// </summary>
        public WhereQueryOperator DateOperator
        {
            get { return this.m_DateOperator; }
            set { this.m_DateOperator = value; }
        }

        /// <summary>
        /// 管理ID
        /// </summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                // The first assignment of any value, including 0, marks MgrId as compared with
                // Equal.
                this.m_MgrId = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 管理IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set
            {
                // The stored list is the caller's own instance; it is not copied.
                this.m_MgrIdCollection = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                    this.m_MgrIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// MgrIdの比較演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return this.m_MgrIdOperator; }
            set { this.m_MgrIdOperator = value; }
        }

        /// <summary>
        /// 事業ID
        /// </summary>
        public int BuId
        {
            get { return this.m_BuId; }
            set
            {
                // BuId follows the same value-then-Equal rule as the other columns.
                this.m_BuId = value;
                if (this.m_BuIdOperator == WhereQueryOperator.None)
                    this.m_BuIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 事業IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> BuIdCollection
        {
            get { return this.m_BuIdCollection; }
            set
            {
                // Assigning BuIdCollection after BuId keeps Equal, because the operator is no
                // longer None.
                this.m_BuIdCollection = value;
                if (this.m_BuIdOperator == WhereQueryOperator.None)
                    this.m_BuIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// BuIdの比較演算子
        /// </summary>
        public WhereQueryOperator BuIdOperator
        {
            get { return this.m_BuIdOperator; }
            set { this.m_BuIdOperator = value; }
        }

        /// <summary>
        /// 科目ID
        /// </summary>
        public int KmkId
        {
            get { return this.m_KmkId; }
            set
            {
                // KmkId becomes an Equal condition on its first assignment when the operator is
                // None.
                this.m_KmkId = value;
                if (this.m_KmkIdOperator == WhereQueryOperator.None)
                    this.m_KmkIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 科目IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> KmkIdCollection
        {
            get { return this.m_KmkIdCollection; }
            set
            {
                // Choosing In depends on the order of assignment, just as for the other
                // collections.
                this.m_KmkIdCollection = value;
                if (this.m_KmkIdOperator == WhereQueryOperator.None)
                    this.m_KmkIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// KmkIdの比較演算子
        /// </summary>
        public WhereQueryOperator KmkIdOperator
        {
            get { return this.m_KmkIdOperator; }
            set { this.m_KmkIdOperator = value; }
        }

        /// <summary>
        /// 補助科目ID
        /// </summary>
        public int HojoId
        {
            get { return this.m_HojoId; }
            set
            {
                // HojoId takes Equal on first assignment while HojoIdOperator is None.
                this.m_HojoId = value;
                if (this.m_HojoIdOperator == WhereQueryOperator.None)
                    this.m_HojoIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 補助科目IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> HojoIdCollection
        {
            get { return this.m_HojoIdCollection; }
            set
            {
                // Assigning a list while the operator is still None makes it In.
                this.m_HojoIdCollection = value;
                if (this.m_HojoIdOperator == WhereQueryOperator.None)
                    this.m_HojoIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// HojoIdの比較演算子
        /// </summary>
        public WhereQueryOperator HojoIdOperator
        {
            get { return this.m_HojoIdOperator; }
            set { this.m_HojoIdOperator = value; }
        }

        /// <summary>
        /// 部門ID
        /// </summary>
        public int ShoId
        {
            get { return this.m_ShoId; }
            set
            {
                // ShoId follows the same automatic Equal rule.
                this.m_ShoId = value;
                if (this.m_ShoIdOperator == WhereQueryOperator.None)
                    this.m_ShoIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 部門IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> ShoIdCollection
        {
            get { return this.m_ShoIdCollection; }
            set
            {
                // Assigning ShoIdCollection picks In only when ShoIdOperator is still None.
                this.m_ShoIdCollection = value;
                if (this.m_ShoIdOperator == WhereQueryOperator.None)
                    this.m_ShoIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// ShoIdの比較演算子
        /// </summary>
        public WhereQueryOperator ShoIdOperator
        {
            get { return this.m_ShoIdOperator; }
            set { this.m_ShoIdOperator = value; }
        }

        /// <summary>
        /// 消費税区分ID
        /// </summary>
        public int TaxClassId
        {
            get { return this.m_TaxClassId; }
            set
            {
                // TaxClassId takes Equal on first assignment while its operator is None.
                this.m_TaxClassId = value;
                if (this.m_TaxClassIdOperator == WhereQueryOperator.None)
                    this.m_TaxClassIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 消費税区分IDのCollection
        /// </summary>
        public System.Collections.Generic.List<int> TaxClassIdCollection
        {
            get { return this.m_TaxClassIdCollection; }
            set
            {
                // An empty list assigned while the operator is None still sets In, because the
                // setter does not look at the list's contents.
                this.m_TaxClassIdCollection = value;
                if (this.m_TaxClassIdOperator == WhereQueryOperator.None)
                    this.m_TaxClassIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// TaxClassIdの比較演算子
        /// </summary>
        public WhereQueryOperator TaxClassIdOperator
        {
            get { return this.m_TaxClassIdOperator; }
            set { this.m_TaxClassIdOperator = value; }
        }

        /// <summary>
        /// 資金取引モード
        /// </summary>
        public bool FundTradeMode
        {
            get { return this.m_FundTradeMode; }
            set
            {
                // Assigning false also sets Equal: any assignment counts, not just true, so only a
                // condition that never touched FundTradeMode keeps None.
                this.m_FundTradeMode = value;
                if (this.m_FundTradeModeOperator == WhereQueryOperator.None)
                    this.m_FundTradeModeOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 資金取引モードのCollection
        /// </summary>
        public System.Collections.Generic.List<bool> FundTradeModeCollection
        {
            get { return this.m_FundTradeModeCollection; }
            set
            {
                // A list of booleans selects In while the operator is still None.
                this.m_FundTradeModeCollection = value;
                if (this.m_FundTradeModeOperator == WhereQueryOperator.None)
                    this.m_FundTradeModeOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// FundTradeModeの比較演算子
        /// </summary>
        public WhereQueryOperator FundTradeModeOperator
        {
            get { return this.m_FundTradeModeOperator; }
            set { this.m_FundTradeModeOperator = value; }
        }

        /// <summary>
        /// 按分基準
        /// </summary>
        public int AllocationBasisId
        {
            get { return this.m_AllocationBasisId; }
            set
            {
                // AllocationBasisId takes Equal on first assignment while its operator is None.
                this.m_AllocationBasisId = value;
                if (this.m_AllocationBasisIdOperator == WhereQueryOperator.None)
                    this.m_AllocationBasisIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 按分基準のCollection
        /// </summary>
        public System.Collections.Generic.List<int> AllocationBasisIdCollection
        {
            get { return this.m_AllocationBasisIdCollection; }
            set
            {
                // Assigning a list while the operator is still None makes it In.
                this.m_AllocationBasisIdCollection = value;
                if (this.m_AllocationBasisIdOperator == WhereQueryOperator.None)
                    this.m_AllocationBasisIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// AllocationBasisIdの比較演算子
        /// </summary>
        public WhereQueryOperator AllocationBasisIdOperator
        {
            get { return this.m_AllocationBasisIdOperator; }
            set { this.m_AllocationBasisIdOperator = value; }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary
        {
            get 
            {
                // A null summary is read back as an empty string, so the getter cannot tell a null
                // value from an empty one.
                if (this.m_Summary != null)
                    return this.m_Summary;
                else
                    return string.Empty;
            }
            set
            {
                // Assigning null still sets SummaryOperator to Equal if it was None, even though
                // the getter then returns an empty string.
                this.m_Summary = value;
                if (this.m_SummaryOperator == WhereQueryOperator.None)
                    this.m_SummaryOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 摘要のCollection
        /// </summary>
        public System.Collections.Generic.List<string> SummaryCollection
        {
            get { return this.m_SummaryCollection; }
            set
            {
                // Assigning a summary list while the operator is still None makes it In.
                this.m_SummaryCollection = value;
                if (this.m_SummaryOperator == WhereQueryOperator.None)
                    this.m_SummaryOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Summaryの比較演算子
        /// </summary>
        public WhereQueryOperator SummaryOperator
        {
            get { return this.m_SummaryOperator; }
            set { this.m_SummaryOperator = value; }
        }

        /// <summary>
        /// 検証メッセージを取得します。検証処理はされて無い場合や、問題ない場合はEmptyを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text kept by the last Validate, which is always empty because Validate
            // never records a message.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したインスタンスに、この値のコピーを行います
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEJournalAllocationCondition obj)
        {
            // Copying is done entirely by BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスのコピーを生成する
        /// </summary>
        /// <returns></returns>
        public BEJournalAllocationCondition Clone()
        {
            // Casts the BusinessEntityBase.Clone result back to this condition type.
            return (BEJournalAllocationCondition)base.Clone();
        }

    }
}
