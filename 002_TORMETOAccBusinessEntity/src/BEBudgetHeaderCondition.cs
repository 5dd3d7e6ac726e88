/*
 * Holds search criteria for budget header records: for each filterable field there is a single
 * value, a list of values and a WhereQueryOperator that says how the value or list is compared.
 * The value and list setters pick EQ or IN for the operator, but only while it is still None, so
 * whichever of the three is set first decides the operator. Validate checks only Id, MgrId, BuId
 * and NpcBudgetType, mostly by reusing the static validators of BEBudgetHeader. It joins their
 * messages into m_InvalidMessage, which GetInvalidMessage returns, so call Validate first. OrderBy
 * and OrderByDirection carry the requested sort, ascending on the unique key by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算ヘッダー抽出条件リレーション項目
    /// </summary>
    public class BEBudgetHeaderCondition : BusinessEntityBase
    {
        #region フィールド
        
        /// <summary>
        /// ID項目型
        /// </summary>
        private int m_Id;
        /// <summary>
        /// IDの演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// 会計（区分ID）項目型
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 会計（区分ID）の演算子
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator;
        /// <summary>
        /// 事業（ID）項目型
        /// </summary>
        private int m_BuId;
        /// <summary>
        /// 事業（ID）の演算子
        /// </summary>
        private WhereQueryOperator m_BuIdOperator;
        /// <summary>
        /// 予算区分項目型
        /// </summary>
        private NpcBudgetType m_NpcBudgetType;
        /// <summary>
        /// 予算区分の演算子
        /// </summary>
        private WhereQueryOperator m_NpcBudgetTypeOperator;
        /// <summary>
        /// 補正次数又は流用回数項目型
        /// </summary>
        private Int16 m_BudgetNumber;
        /// <summary>
        /// 補正次数又は流用回数の演算子
        /// </summary>
        private WhereQueryOperator m_BudgetNumberOperator;
        /// <summary>
        /// 入力ユーザー（ID）項目型
        /// </summary>
        private int m_InputAreaUserId;
        /// <summary>
        /// 入力ユーザー（ID）の演算子
        /// </summary>
        private WhereQueryOperator m_InputAreaUserIdOperator;
        /// <summary>
        /// 承認状態項目型
        /// </summary>
        private ApprovalRank m_ApprovalRank;
        /// <summary>
        /// 承認状態の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalRankOperator;
        /// <summary>
        /// 承認ユーザー（ID）①項目型
        /// </summary>
        private int m_ApprovalAreaUserId1;
        /// <summary>
        /// 承認ユーザー（ID）①の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalAreaUserId1Operator;
        /// <summary>
        /// 承認ユーザー（ID）②項目型
        /// </summary>
        private int m_ApprovalAreaUserId2;
        /// <summary>
        /// 承認ユーザー（ID）②の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalAreaUserId2Operator;
        /// <summary>
        /// 承認ユーザー（ID）③項目型
        /// </summary>
        private int m_ApprovalAreaUserId3;
        /// <summary>
        /// 承認ユーザー（ID）③の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalAreaUserId3Operator;
        /// <summary>
        /// 承認ユーザー（ID）④項目型
        /// </summary>
        private int m_ApprovalAreaUserId4;
        /// <summary>
        /// 承認ユーザー（ID）④の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalAreaUserId4Operator;
        /// <summary>
        /// 承認ユーザー（ID）⑤項目型
        /// </summary>
        private int m_ApprovalAreaUserId5;
        /// <summary>
        /// 承認ユーザー（ID）⑤の演算子
        /// </summary>
        private WhereQueryOperator m_ApprovalAreaUserId5Operator;

        /// <summary>
        /// Every list starts empty rather than null, so callers can Add to it at once. Adding
        /// through the getter does not run the list setter, so the matching operator is not
        /// switched to IN that way; only assigning a whole list does that.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        private List<int> m_MgrIdCollection = new List<int>();
        private List<int> m_BuIdCollection = new List<int>();
        private List<NpcBudgetType> m_NpcBudgetTypeCollection = new List<NpcBudgetType>();
        private List<Int16> m_BudgetNumberCollection = new List<Int16>();
        private List<int> m_InputAreaUserIdCollection = new List<int>();
        /// <summary>
        /// ApprovalRank is filterable here, but Validate never checks this list or the single
        /// ApprovalRank value, unlike the entity's own Validate.
        /// </summary>
        private List<ApprovalRank> m_ApprovalRankCollection = new List<ApprovalRank>();
        /// <summary>
        /// The five approver ID lists are filter values only; Validate checks none of them.
        /// </summary>
        private List<int> m_ApprovalAreaUserId1Collection = new List<int>();
        private List<int> m_ApprovalAreaUserId2Collection = new List<int>();
        private List<int> m_ApprovalAreaUserId3Collection = new List<int>();
        private List<int> m_ApprovalAreaUserId4Collection = new List<int>();
        private List<int> m_ApprovalAreaUserId5Collection = new List<int>();
        /// <summary>
        /// Default sort is UniqueKey. BudgetLineOrder shares its value, so either name gives the
        /// same sort.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.UniqueKey;
        /// <summary>
        /// true means ascending, matching the OrderByDirection property comment.
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// 不正な属性値メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion // フィールド

        /// <summary>
        /// 抽出条件を新規作成します。
        /// </summary>
        public BEBudgetHeaderCondition()
        {
        }
        /// <summary>
        /// 指定したエンティティで抽出条件を新規作成します。
        /// </summary>
        /// <param name="entityValue">抽出条件の初期値に設定するエンティティ</param>
        public BEBudgetHeaderCondition(BEBudgetHeader entityValue)
        {
            // Only Id is copied from the entity; every other criterion keeps its default. Going
            // through the Id setter also sets IdOperator to EQ if it was still None. A null
            // entityValue throws NullReferenceException here.
            this.Id = entityValue.Id;
        }

        #region プロパティ

        /// <summary>
        /// ID項目
        /// </summary>
        public int Id
        {
            // The value alone does not filter anything; IdOperator says how it is compared.
            get { return m_Id; }
            set
            {
                // The value is stored before the operator check, so assigning it always replaces
                // the previous value, whatever the operator is.
                m_Id = value;
                // The operator is filled in only when still None, so one chosen earlier is kept.
                // For example, IdCollection = {3, 5} gives IN, and a later Id = 3 leaves the
                // operator at IN.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// ID項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                // The list is assigned as given, null included; ValidateId treats a null list as
                // having nothing to check.
                m_IdCollection = value;
                // If Id was set first, the operator is already EQ and stays EQ after a list is
                // assigned. Set IdOperator yourself when both are used.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// ID項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set
            {
                // No check is made here. Setting None lets the next value or list assignment
                // choose EQ or IN again.
                m_IdOperator = value;
            }
        }
        /// <summary>
        /// 会計（区分ID）項目
        /// </summary>
        public int MgrId
        {
            get { return m_MgrId; }
            set
            {
                // Same rule as Id: the first of MgrId or MgrIdCollection to be set while the
                // operator is None decides EQ or IN.
                m_MgrId = value;
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 会計（区分ID）項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return m_MgrIdCollection; }
            set
            {
                // As with IdCollection, a null list is accepted. How a null list is treated during
                // validation is left to ConditionValidator.ValidateCollection.
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 会計（区分ID）項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return m_MgrIdOperator; }
            set
            {
                m_MgrIdOperator = value;
            }
        }
        /// <summary>
        /// 事業（ID）項目
        /// </summary>
        public int BuId
        {
            get { return m_BuId; }
            set
            {
                // BuId follows the same first-setter-wins rule for BuIdOperator.
                m_BuId = value;
                if (m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 事業（ID）項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> BuIdCollection
        {
            get { return m_BuIdCollection; }
            set
            {
                m_BuIdCollection = value;
                if (m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 事業（ID）項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator BuIdOperator
        {
            get { return m_BuIdOperator; }
            set
            {
                m_BuIdOperator = value;
            }
        }
        /// <summary>
        /// 予算区分項目
        /// </summary>
        public NpcBudgetType NpcBudgetType
        {
            get { return m_NpcBudgetType; }
            set
            {
                // An enum value is stored without any range check; that check happens only in
                // ValidateNpcBudgetType.
                m_NpcBudgetType = value;
                if (m_NpcBudgetTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcBudgetTypeOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 予算区分項目の抽出条件（範囲リスト）
        /// </summary>
        public List<NpcBudgetType> NpcBudgetTypeCollection
        {
            get { return m_NpcBudgetTypeCollection; }
            set
            {
                // This list is validated item by item in ValidateNpcBudgetType through
                // ConditionValidator.ValidateCollection.
                m_NpcBudgetTypeCollection = value;
                if (m_NpcBudgetTypeOperator == WhereQueryOperator.None)
                {
                    m_NpcBudgetTypeOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 予算区分項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator NpcBudgetTypeOperator
        {
            get { return m_NpcBudgetTypeOperator; }
            set
            {
                m_NpcBudgetTypeOperator = value;
            }
        }
        /// <summary>
        /// 補正次数又は流用回数項目
        /// </summary>
        public Int16 BudgetNumber
        {
            get { return m_BudgetNumber; }
            set
            {
                // BudgetNumber takes part in the filter but is not checked by Validate.
                m_BudgetNumber = value;
                if (m_BudgetNumberOperator == WhereQueryOperator.None)
                {
                    m_BudgetNumberOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 補正次数又は流用回数項目の抽出条件（範囲リスト）
        /// </summary>
        public List<Int16> BudgetNumberCollection
        {
            get { return m_BudgetNumberCollection; }
            set
            {
                m_BudgetNumberCollection = value;
                if (m_BudgetNumberOperator == WhereQueryOperator.None)
                {
                    m_BudgetNumberOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 補正次数又は流用回数項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator BudgetNumberOperator
        {
            get { return m_BudgetNumberOperator; }
            set
            {
                m_BudgetNumberOperator = value;
            }
        }
        /// <summary>
        /// 入力ユーザー（ID）項目
        /// </summary>
        public int InputAreaUserId
        {
            get { return m_InputAreaUserId; }
            set
            {
                // InputAreaUserId is not checked by Validate either; any int is kept.
                m_InputAreaUserId = value;
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    m_InputAreaUserIdOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 入力ユーザー（ID）項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> InputAreaUserIdCollection
        {
            get { return m_InputAreaUserIdCollection; }
            set
            {
                m_InputAreaUserIdCollection = value;
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    m_InputAreaUserIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 入力ユーザー（ID）項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator InputAreaUserIdOperator
        {
            get { return m_InputAreaUserIdOperator; }
            set
            {
                m_InputAreaUserIdOperator = value;
            }
        }
        /// <summary>
        /// 承認状態項目
        /// </summary>
        public ApprovalRank ApprovalRank
        {
            get { return m_ApprovalRank; }
            set
            {
                // ApprovalRank follows the same EQ/IN defaulting rule, with no validation.
                m_ApprovalRank = value;
                if (m_ApprovalRankOperator == WhereQueryOperator.None)
                {
                    m_ApprovalRankOperator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認状態項目の抽出条件（範囲リスト）
        /// </summary>
        public List<ApprovalRank> ApprovalRankCollection
        {
            get { return m_ApprovalRankCollection; }
            set
            {
                m_ApprovalRankCollection = value;
                if (m_ApprovalRankOperator == WhereQueryOperator.None)
                {
                    m_ApprovalRankOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認状態項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalRankOperator
        {
            get { return m_ApprovalRankOperator; }
            set
            {
                m_ApprovalRankOperator = value;
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）①項目
        /// </summary>
        public int ApprovalAreaUserId1
        {
            get { return m_ApprovalAreaUserId1; }
            set
            {
                // Each of the five approver ID fields has its own independent operator. Setting
                // one does not affect the others.
                m_ApprovalAreaUserId1 = value;
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId1Operator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）①項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> ApprovalAreaUserId1Collection
        {
            get { return m_ApprovalAreaUserId1Collection; }
            set
            {
                m_ApprovalAreaUserId1Collection = value;
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId1Operator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）①項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId1Operator
        {
            get { return m_ApprovalAreaUserId1Operator; }
            set
            {
                m_ApprovalAreaUserId1Operator = value;
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）②項目
        /// </summary>
        public int ApprovalAreaUserId2
        {
            get { return m_ApprovalAreaUserId2; }
            set
            {
                m_ApprovalAreaUserId2 = value;
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId2Operator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）②項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> ApprovalAreaUserId2Collection
        {
            get { return m_ApprovalAreaUserId2Collection; }
            set
            {
                m_ApprovalAreaUserId2Collection = value;
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId2Operator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）②項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId2Operator
        {
            get { return m_ApprovalAreaUserId2Operator; }
            set
            {
                m_ApprovalAreaUserId2Operator = value;
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）③項目
        /// </summary>
        public int ApprovalAreaUserId3
        {
            get { return m_ApprovalAreaUserId3; }
            set
            {
                m_ApprovalAreaUserId3 = value;
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId3Operator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）③項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> ApprovalAreaUserId3Collection
        {
            get { return m_ApprovalAreaUserId3Collection; }
            set
            {
                m_ApprovalAreaUserId3Collection = value;
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId3Operator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）③項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId3Operator
        {
            get { return m_ApprovalAreaUserId3Operator; }
            set
            {
                m_ApprovalAreaUserId3Operator = value;
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）④項目
        /// </summary>
        public int ApprovalAreaUserId4
        {
            get { return m_ApprovalAreaUserId4; }
            set
            {
                m_ApprovalAreaUserId4 = value;
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId4Operator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）④項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> ApprovalAreaUserId4Collection
        {
            get { return m_ApprovalAreaUserId4Collection; }
            set
            {
                m_ApprovalAreaUserId4Collection = value;
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId4Operator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）④項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId4Operator
        {
            get { return m_ApprovalAreaUserId4Operator; }
            set
            {
                m_ApprovalAreaUserId4Operator = value;
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）⑤項目
        /// </summary>
        public int ApprovalAreaUserId5
        {
            get { return m_ApprovalAreaUserId5; }
            set
            {
                m_ApprovalAreaUserId5 = value;
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId5Operator = WhereQueryOperator.EQ;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）⑤項目の抽出条件（範囲リスト）
        /// </summary>
        public List<int> ApprovalAreaUserId5Collection
        {
            get { return m_ApprovalAreaUserId5Collection; }
            set
            {
                m_ApprovalAreaUserId5Collection = value;
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId5Operator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 承認ユーザー（ID）⑤項目の抽出条件演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId5Operator
        {
            get { return m_ApprovalAreaUserId5Operator; }
            set
            {
                m_ApprovalAreaUserId5Operator = value;
            }
        }
        /// <summary> ソート条件 </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set
            {
                // Stored as given. None is a declared value, and choosing it has no effect on
                // OrderByDirection.
                m_OrderBy = value;
            }
        }
        /// <summary> ソート方向(True=昇順、False=降順)  </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set
            {
                // Stored as given; it only has an effect once the criteria are used elsewhere with
                // an OrderBy value.
                m_OrderByDirection = value;
            }
        }
        /// <summary>
        /// 抽出条件列挙体抽出条件ソート条件列挙体
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// None is first, so it is the enum's default value. The field itself starts at
            /// UniqueKey instead.
            /// </summary>
            None,
            UniqueKey,
            /// <summary>
            /// This is an alias, not a separate sort: BudgetLineOrder == UniqueKey is true, and
            /// ToString may show either name.
            /// </summary>
            BudgetLineOrder = UniqueKey,
        }
        #endregion // プロパティ

        #region メソッド
        /// <summary>
        /// 不正な属性値メッセージ取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call. It is empty before any call and
            // after a call that passed.
            return m_InvalidMessage;
        }

        /// <summary>
        /// このオブジェクトの値を、obj（コピー先）へディープコピー
        /// </summary>
        public void CopyTo(BEBudgetHeaderCondition obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo; this overload only fixes the
            // parameter type for this class.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// このオブジェクトのディープコピーを作成して、返す
        /// </summary>
        public new BEBudgetHeaderCondition Clone()
        {
            // Hides the base Clone with a typed result. The cast works only if base.Clone returns
            // an object of this runtime type; otherwise it throws InvalidCastException.
            return (BEBudgetHeaderCondition)base.Clone();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool Validate()
        {
            // Each private check returns string.Empty on success or one message on failure. The
            // messages are joined with Append and no separator, so two failures run together in
            // one string.
            StringBuilder allMessages = new StringBuilder();

            // クリア
            m_InvalidMessage = string.Empty;

            // ID項目の入力チェック
            allMessages.Append(ValidateId());

            // 会計（区分ID）項目の入力チェック
            allMessages.Append(ValidateMgrId());

            // 事業（ID）項目の入力チェック
            allMessages.Append(ValidateBuId());

            // 予算区分項目の入力チェック
            allMessages.Append(ValidateNpcBudgetType());

            // A non-empty builder means at least one of the four checks returned a message.
            if (0 < allMessages.Length)
            {
                m_InvalidMessage = allMessages.ToString();
                // The message is stored before returning false, so GetInvalidMessage can report it
                // right after.
                return false;
            }
            // m_InvalidMessage was already cleared at the start, so a passing call leaves no old
            // message behind.
            return true;
        }
        #region ID項目のバリデーション
        /// <summary>
        /// ID項目のバリデーション
        /// </summary>
        private string ValidateId()
        {
            // The FindIndex lambda below writes its message into this captured variable.
            string invalidMessage = string.Empty;

            // 個々のチェック
            if (this.Id != 0)
            {
                // ID項目が入力されている場合、個々のチェック
                try
                {
                    // A zero Id is skipped as not entered. Any other value goes through
                    // BEBudgetHeader.ValidateId, which checks it with CheckGreater against 0. A
                    // null tag is passed because there is no entity row here.
                    BEBudgetHeader.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // The single-value form of the message is used for the scalar Id; list items
                    // use the Individual form below.
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    // Returns at once, so the list is not checked when the scalar fails. The
                    // caller sees at most one Id message.
                    return invalidMessage;
                }
            }

            // 範囲リストのチェック
            if (this.IdCollection == null)
            {
                // A null list, possible through the IdCollection setter, counts as valid.
                return string.Empty;
            }
            // FindIndex stops at the first item whose check throws and returns its index. -1 means
            // every item passed. For {5, -2, -7} it stops at index 1 and reports only -2. Unlike
            // the scalar check, a 0 in the list is not skipped.
            if (-1 != this.IdCollection.FindIndex(id =>
            {
                try
                {
                    // Only TormetoBEException is caught. Any other exception from the validator
                    // leaves ValidateId and Validate.
                    BEBudgetHeader.ValidateId(id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // The lambda sets the captured message and returns true, which tells FindIndex
                    // it has found the failing item.
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    // Returning true ends the search, so later bad items are never examined or
                    // reported.
                    return true;
                }
                return false;
            }))
            {
                // Holds the Individual-form message for the first failing list item.
                return invalidMessage;
            }

            // Both the scalar and the list passed.
            return string.Empty;
        }
        #endregion // ID項目のバリデーション
        #region 会計（区分ID）項目のバリデーション
        /// <summary>
        /// 会計（区分ID）項目のバリデーション
        /// </summary>
        private string ValidateMgrId()
        {
            // 個々のチェック
            Action<int> ValidateItem = mgrId =>
            {
                // This calls EntityValidator.CheckGreater directly with 0, not
                // BEBudgetHeader.ValidateMgrId, which passes 1. So condition values and entity
                // values are checked against different bounds.
                EntityValidator.CheckGreater<int>(mgrId, 0, BEBudgetHeader.MgrIdCaption, null);
            };

            // The scalar is checked even when MgrId is 0. Unlike Id, there is no skip for an unset
            // value.
            try
            {
                // The same lambda serves both the scalar here and each list item below, so the
                // rule stays identical for the two.
                ValidateItem(this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                // A scalar failure returns before the list is looked at, so only one message comes
                // back.
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            // 範囲リストのチェック
            return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, ValidateItem);
        }
        #endregion // 会計（区分ID）項目のバリデーション
        #region 事業（ID）項目のバリデーション
        /// <summary>
        /// 事業（ID）項目のバリデーション
        /// </summary>
        private string ValidateBuId()
        {
            // 個々のチェック
            Action<int> ValidateItem = buId =>
            {
                // The rule for BuId is BEBudgetHeader.ValidateBuId with a null tag, which checks
                // with CheckGreater against 0.
                BEBudgetHeader.ValidateBuId(buId, true, null);
            };

            // As with MgrId, BuId is checked whether or not it was set; there is no zero skip like
            // the one in ValidateId.
            try
            {
                ValidateItem(this.BuId);
            }
            catch (TormetoBEException ex)
            {
                // Single form, as for the other scalar checks. The BuIdCollection check below runs
                // only if this passes.
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            // 範囲リストのチェック
            return ConditionValidator.ValidateCollection<int>(this.BuIdCollection, ValidateItem);
        }
        #endregion // 事業（ID）項目のバリデーション
        #region 予算区分項目のバリデーション
        /// <summary>
        /// 予算区分項目のバリデーション
        /// </summary>
        private string ValidateNpcBudgetType()
        {
            // 個々のチェック
            Action<NpcBudgetType> ValidateItem = productType =>
            {
                // The lambda parameter is named productType but receives NpcBudgetType values.
                // CheckEnum is given typeof(NpcBudgetType) to check the value against.
                BEBudgetHeader.ValidateNpcBudgetType(productType, true, null);
            };

            // The default NpcBudgetType value is also checked, because there is no skip for an
            // unset field here either.
            try
            {
                ValidateItem(this.NpcBudgetType);
            }
            catch (TormetoBEException ex)
            {
                // Returns the scalar message before the list is checked; otherwise the result of
                // ConditionValidator.ValidateCollection on NpcBudgetTypeCollection is returned.
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            // 範囲リストのチェック
            return ConditionValidator.ValidateCollection<NpcBudgetType>(this.NpcBudgetTypeCollection, ValidateItem);
        }
        #endregion // 予算区分項目のバリデーション
        #endregion // メソッド
    }
}
