/*
 * Holds search criteria for input request headers as fourteen criteria. Each criterion has a
 * single value, a list of values and a WhereQueryOperator that starts at None. Setting the single
 * value moves a None operator to Equal, and assigning a new list moves it to In. Whichever of
 * those setters runs first decides the operator, unless the operator property is assigned
 * directly, which overwrites it at any time. Validate stores its result in the message that
 * GetInvalidMessage returns. CopyTo and Clone pass their work to BusinessEntityBase.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 検索条件情報Entityクラス
    /// </summary>
    [Serializable]
	public class BEInputRequestHeaderCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region コンストラクタ
        /// <summary>
		/// BEInputRequestHeaderConditionクラスのインスタンスを初期化する
        /// </summary>
        public BEInputRequestHeaderCondition()
        {
        }
        #endregion

        #region オリジナルのメンバ

        #region Privateメンバ
        /// <summary>内部Id</summary>
        private Int32 m_Id;
        /// <summary>検索条件用Id</summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        /// <summary>パターンId</summary>
        private Int32 m_PatternId;
        /// <summary>検索条件用パターンId</summary>
        private WhereQueryOperator m_PatternIdOperator = WhereQueryOperator.None;
        /// <summary>管理コード</summary>
        private Int32 m_MgrId;
        /// <summary>検索条件用管理コード</summary>
        private WhereQueryOperator m_MgrIdOperator = WhereQueryOperator.None;
        /// <summary>チケット番号</summary>
        private Int32 m_Number;
        /// <summary>検索条件用チケット番号</summary>
        private WhereQueryOperator m_NumberOperator = WhereQueryOperator.None;
        /// <summary>伺書シリアル番号</summary>
        private Int32 m_UkagaiSerialNumber;
        /// <summary>検索条件用伺書シリアル番号</summary>
        private WhereQueryOperator m_UkagaiSerialNumberOperator = WhereQueryOperator.None;
        /// <summary>作成日付</summary>
        private IntDate m_CreateDate;
        /// <summary>検索条件用作成日付</summary>
        private WhereQueryOperator m_CreateDateOperator = WhereQueryOperator.None;
        /// <summary>確認日付</summary>
        private IntDate m_ApprovalDate;
        /// <summary>検索条件用確認日付</summary>
        private WhereQueryOperator m_ApprovalDateOperator = WhereQueryOperator.None;
        /// <summary>支払日付</summary>
        private IntDate m_EnforceDate;
        /// <summary>検索条件用支払日付</summary>
        private WhereQueryOperator m_EnforceDateOperator = WhereQueryOperator.None;
        /// <summary>振替日付</summary>
        private IntDate m_TransDate;
        /// <summary>検索条件用振替日付</summary>
        private WhereQueryOperator m_TransDateOperator = WhereQueryOperator.None;
        /// <summary>会計科目</summary>
        private Int32 m_KmkId;
        /// <summary>検索条件用会計科目</summary>
        private WhereQueryOperator m_KmkIdOperator = WhereQueryOperator.None;
        /// <summary>合計金額</summary>
        private Decimal m_SumMoney;
        /// <summary>検索条件用合計金額</summary>
        private WhereQueryOperator m_SumMoneyOperator = WhereQueryOperator.None;
        /// <summary>入力担当者</summary>
        private Int32 m_InputAreaUserId;
        /// <summary>検索条件用入力担当者</summary>
        private WhereQueryOperator m_InputAreaUserIdOperator = WhereQueryOperator.None;
        /// <summary>請求者</summary>
        private Int32 m_InputUserMgrId;
        /// <summary>検索条件用請求者</summary>
        private WhereQueryOperator m_InputUserMgrIdOperator = WhereQueryOperator.None;
        /// <summary>請求者の所属部課</summary>
        private Int32 m_InputUserBuGroupId;
        /// <summary>検索条件用請求者の所属部課</summary>
        private WhereQueryOperator m_InputUserBuGroupIdOperator = WhereQueryOperator.None;
        /// <summary>エラーメッセージ格納</summary>
        private string m_InvalidMessage = string.Empty;

        
        #endregion
        #region Publicメンバ
        #region コレクションメンバ
        /// <summary>
        /// The lists start empty rather than null, so a caller can add to them through the getters
        /// without creating them first. Adding that way leaves the matching operator untouched,
        /// because only the collection setters switch it to In.
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();
        private List<Int32> m_PatternIdCollection = new List<Int32>();
        private List<Int32> m_MgrIdCollection = new List<Int32>();
        private List<Int32> m_NumberCollection = new List<Int32>();
        private List<Int32> m_UkagaiSerialNumberCollection = new List<Int32>();
        private List<IntDate> m_CreateDateCollection = new List<IntDate>();
        private List<IntDate> m_ApprovalDateCollection = new List<IntDate>();
        private List<IntDate> m_EnforceDateCollection = new List<IntDate>();
        private List<IntDate> m_TransDateCollection = new List<IntDate>();
        private List<Int32> m_KmkIdCollection = new List<Int32>();
        private List<Decimal> m_SumMoneyCollection = new List<Decimal>();
        private List<Int32> m_InputAreaUserIdCollection = new List<Int32>();
        private List<Int32> m_InputUserMgrIdCollection = new List<Int32>();
        private List<Int32> m_InputUserBuGroupIdCollection = new List<Int32>();

        #endregion

                /// <summary>
        /// 検証する
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Nothing is appended between creating this builder and testing its length, so the
            // length stays zero and Validate takes the success path.
            System.Text.StringBuilder sbInvalidMessage = new System.Text.StringBuilder();
            // The stored message is cleared on every call, so a message left by an earlier call
            // does not remain once Validate has run.
            this.m_InvalidMessage = string.Empty;

            // A non-empty builder would turn into the stored message and a false result. With the
            // builder empty, the message stays empty and the method returns true.
            if(0 < sbInvalidMessage.Length)
            {
                this.m_InvalidMessage = sbInvalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assigning any value, including 0, moves a None operator to Equal. For example, a fresh
        /// object given Id = 0 ends with IdOperator Equal and Id 0. A later assignment such as Id =
        /// 5 keeps Equal, because the check only fires while the operator is still None.
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // The operator changes only from None. If the caller chose an operator earlier, or
                // IdCollection was assigned first and set In, that choice survives this
                // assignment.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// The getter returns the stored list object itself, so changes made through it show up in
        /// this object. Assigning a list, even an empty one or null, moves a None operator to In.
        /// After a null assignment the getter returns null.
        /// </summary>
        public List<Int32> IdCollection
        {
            get { return this.m_IdCollection; }
            set 
            { 
                this.m_IdCollection = value;
                // As with the single value, only a None operator is replaced. Setting Id and then
                // IdCollection leaves the operator at Equal.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// This setter writes the operator with no check. It is the one way to return a field to
        /// None after a value or list has been assigned, or to pick an operator other than Equal or
        /// In.
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }
        /// <summary>
        /// Follows the same rule as Id: the first value assignment turns a None operator into
        /// Equal.
        /// </summary>
        public int PatternId
        {
            get { return this.m_PatternId; }
            set
            {
                this.m_PatternId = value;
                if (this.m_PatternIdOperator == WhereQueryOperator.None)
                {
                    this.m_PatternIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// Assigning this list sets In only if neither this setter nor PatternId has already moved
        /// the operator off None.
        /// </summary>
        public List<Int32> PatternIdCollection
        {
            get { return this.m_PatternIdCollection; }
            set 
            { 
                this.m_PatternIdCollection = value;
                if (m_PatternIdOperator == WhereQueryOperator.None)
                {
                    m_PatternIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator PatternIdOperator
        {
            get { return this.m_PatternIdOperator; }
            set { this.m_PatternIdOperator = value; }
        }
        /// <summary>
        /// A zero value still switches the operator to Equal. To leave this field out of the
        /// criteria, the operator must be set back to None.
        /// </summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                this.m_MgrId = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set 
            { 
                this.m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// A direct assignment here overrides whatever the MgrId or MgrIdCollection setters chose.
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return this.m_MgrIdOperator; }
            set { this.m_MgrIdOperator = value; }
        }
        /// <summary>
        /// The order of setters matters. Number first gives Equal, while NumberCollection first
        /// gives In, and the second setter then changes nothing.
        /// </summary>
        public int Number
        {
            get { return this.m_Number; }
            set
            {
                this.m_Number = value;
                if (this.m_NumberOperator == WhereQueryOperator.None)
                {
                    this.m_NumberOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> NumberCollection
        {
            get { return this.m_NumberCollection; }
            set 
            { 
                this.m_NumberCollection = value;
                if (m_NumberOperator == WhereQueryOperator.None)
                {
                    m_NumberOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator NumberOperator
        {
            get { return this.m_NumberOperator; }
            set { this.m_NumberOperator = value; }
        }
        /// <summary>
        /// Follows the same pattern as the other integer criteria: the first assignment while the
        /// operator is None sets Equal.
        /// </summary>
        public int UkagaiSerialNumber
        {
            get { return this.m_UkagaiSerialNumber; }
            set
            {
                this.m_UkagaiSerialNumber = value;
                if (this.m_UkagaiSerialNumberOperator == WhereQueryOperator.None)
                {
                    this.m_UkagaiSerialNumberOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> UkagaiSerialNumberCollection
        {
            get { return this.m_UkagaiSerialNumberCollection; }
            set 
            { 
                this.m_UkagaiSerialNumberCollection = value;
                if (m_UkagaiSerialNumberOperator == WhereQueryOperator.None)
                {
                    m_UkagaiSerialNumberOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator UkagaiSerialNumberOperator
        {
            get { return this.m_UkagaiSerialNumberOperator; }
            set { this.m_UkagaiSerialNumberOperator = value; }
        }
        /// <summary>
        /// The IntDate value is stored as given. Only the operator moves, from None to Equal, on
        /// the first assignment.
        /// </summary>
        public IntDate CreateDate
        {
            get { return this.m_CreateDate; }
            set
            {
                this.m_CreateDate = value;
                if (this.m_CreateDateOperator == WhereQueryOperator.None)
                {
                    this.m_CreateDateOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// Assigning a list of IntDate values switches a None operator to In. A list filled through
        /// the getter leaves the operator at None.
        /// </summary>
        public List<IntDate> CreateDateCollection
        {
            get { return this.m_CreateDateCollection; }
            set 
            { 
                this.m_CreateDateCollection = value;
                if (m_CreateDateOperator == WhereQueryOperator.None)
                {
                    m_CreateDateOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator CreateDateOperator
        {
            get { return this.m_CreateDateOperator; }
            set { this.m_CreateDateOperator = value; }
        }
        /// <summary>
        /// Same rule as CreateDate: the first assignment makes a None operator Equal.
        /// </summary>
        public IntDate ApprovalDate
        {
            get { return this.m_ApprovalDate; }
            set
            {
                this.m_ApprovalDate = value;
                if (this.m_ApprovalDateOperator == WhereQueryOperator.None)
                {
                    this.m_ApprovalDateOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<IntDate> ApprovalDateCollection
        {
            get { return this.m_ApprovalDateCollection; }
            set 
            { 
                this.m_ApprovalDateCollection = value;
                if (m_ApprovalDateOperator == WhereQueryOperator.None)
                {
                    m_ApprovalDateOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator ApprovalDateOperator
        {
            get { return this.m_ApprovalDateOperator; }
            set { this.m_ApprovalDateOperator = value; }
        }
        /// <summary>
        /// Only a None operator is replaced, so an operator chosen earlier through
        /// EnforceDateOperator is kept.
        /// </summary>
        public IntDate EnforceDate
        {
            get { return this.m_EnforceDate; }
            set
            {
                this.m_EnforceDate = value;
                if (this.m_EnforceDateOperator == WhereQueryOperator.None)
                {
                    this.m_EnforceDateOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<IntDate> EnforceDateCollection
        {
            get { return this.m_EnforceDateCollection; }
            set 
            { 
                this.m_EnforceDateCollection = value;
                if (m_EnforceDateOperator == WhereQueryOperator.None)
                {
                    m_EnforceDateOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator EnforceDateOperator
        {
            get { return this.m_EnforceDateOperator; }
            set { this.m_EnforceDateOperator = value; }
        }
        /// <summary>
        /// Assigning a date after TransDateCollection has been assigned keeps In as the operator.
        /// </summary>
        public IntDate TransDate
        {
            get { return this.m_TransDate; }
            set
            {
                this.m_TransDate = value;
                if (this.m_TransDateOperator == WhereQueryOperator.None)
                {
                    this.m_TransDateOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<IntDate> TransDateCollection
        {
            get { return this.m_TransDateCollection; }
            set 
            { 
                this.m_TransDateCollection = value;
                if (m_TransDateOperator == WhereQueryOperator.None)
                {
                    m_TransDateOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator TransDateOperator
        {
            get { return this.m_TransDateOperator; }
            set { this.m_TransDateOperator = value; }
        }
        /// <summary>
        /// The first assignment while the operator is None sets Equal, including for a value of 0.
        /// </summary>
        public int KmkId
        {
            get { return this.m_KmkId; }
            set
            {
                this.m_KmkId = value;
                if (this.m_KmkIdOperator == WhereQueryOperator.None)
                {
                    this.m_KmkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> KmkIdCollection
        {
            get { return this.m_KmkIdCollection; }
            set 
            { 
                this.m_KmkIdCollection = value;
                if (m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator KmkIdOperator
        {
            get { return this.m_KmkIdOperator; }
            set { this.m_KmkIdOperator = value; }
        }
        /// <summary>
        /// Any decimal, including 0m, moves a None operator to Equal. For example, assigning
        /// SumMoney = 0m to a fresh object leaves SumMoneyOperator at Equal with the value 0.
        /// </summary>
        public decimal SumMoney
        {
            get { return this.m_SumMoney; }
            set
            {
                this.m_SumMoney = value;
                if (this.m_SumMoneyOperator == WhereQueryOperator.None)
                {
                    this.m_SumMoneyOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// Assigning a list of decimal amounts sets In only while the operator is still None.
        /// </summary>
        public List<Decimal> SumMoneyCollection
        {
            get { return this.m_SumMoneyCollection; }
            set 
            { 
                this.m_SumMoneyCollection = value;
                if (m_SumMoneyOperator == WhereQueryOperator.None)
                {
                    m_SumMoneyOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator SumMoneyOperator
        {
            get { return this.m_SumMoneyOperator; }
            set { this.m_SumMoneyOperator = value; }
        }
        /// <summary>
        /// Follows the shared rule: the first value assignment changes a None operator to Equal.
        /// </summary>
        public int InputAreaUserId
        {
            get { return this.m_InputAreaUserId; }
            set
            {
                this.m_InputAreaUserId = value;
                if (this.m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    this.m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> InputAreaUserIdCollection
        {
            get { return this.m_InputAreaUserIdCollection; }
            set 
            { 
                this.m_InputAreaUserIdCollection = value;
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    m_InputAreaUserIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator InputAreaUserIdOperator
        {
            get { return this.m_InputAreaUserIdOperator; }
            set { this.m_InputAreaUserIdOperator = value; }
        }
        /// <summary>
        /// The setter stores the value first and then checks the operator, so the value is kept
        /// even when the operator is left unchanged.
        /// </summary>
        public int InputUserMgrId
        {
            get { return this.m_InputUserMgrId; }
            set
            {
                this.m_InputUserMgrId = value;
                if (this.m_InputUserMgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_InputUserMgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        public List<Int32> InputUserMgrIdCollection
        {
            get { return this.m_InputUserMgrIdCollection; }
            set 
            { 
                this.m_InputUserMgrIdCollection = value;
                if (m_InputUserMgrIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserMgrIdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator InputUserMgrIdOperator
        {
            get { return this.m_InputUserMgrIdOperator; }
            set { this.m_InputUserMgrIdOperator = value; }
        }
        /// <summary>
        /// Assigning after InputUserBuGroupIdCollection has been assigned leaves the operator at
        /// In.
        /// </summary>
        public int InputUserBuGroupId
        {
            get { return this.m_InputUserBuGroupId; }
            set
            {
                this.m_InputUserBuGroupId = value;
                if (this.m_InputUserBuGroupIdOperator == WhereQueryOperator.None)
                {
                    this.m_InputUserBuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// Replaces the stored list object. Code still holding the previous list no longer affects
        /// this object.
        /// </summary>
        public List<Int32> InputUserBuGroupIdCollection
        {
            get { return this.m_InputUserBuGroupIdCollection; }
            set 
            { 
                this.m_InputUserBuGroupIdCollection = value;
                if (m_InputUserBuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserBuGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// Setting None here turns the field back to unset, whatever value or list the object
        /// holds.
        /// </summary>
        public WhereQueryOperator InputUserBuGroupIdOperator
        {
            get { return this.m_InputUserBuGroupIdOperator; }
            set { this.m_InputUserBuGroupIdOperator = value; }
        }
        
        /// <summary>
        /// Invalid時のエラーメッセージを返します
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns whatever the last Validate call stored. After a call that returned true,
            // this is an empty string.
            return m_InvalidMessage;
        }
        #endregion

        #endregion

        #region 公開メソッド

        /// <summary>
        ///  オブジェクトをコピーする。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public void CopyTo(BEInputRequestHeaderCondition obj)
        {
            // The copy is handled entirely by BusinessEntityBase. This method adds no field
            // handling of its own.
            base.CopyTo(obj);
        }
        
        /// <summary>
        /// オブジェクトをクローンする。
        /// </summary>
        /// <returns>オブジェクト</returns>
        public new BEInputRequestHeaderCondition Clone()
        {
            // Hides the base Clone with the `new` modifier so callers get this type without a
            // cast. A call made through a BusinessEntityBase reference still reaches the base
            // method and returns the base type.
            return (BEInputRequestHeaderCondition)base.Clone();
        }
        #endregion
    }
}
