/*
 * Holds the search criteria for the bank-account-related account entity. The criteria are an Id
 * and a BankAccountId, each given as a single value, a list or both, with its own
 * WhereQueryOperator, plus a sort key, a sort direction and a cache flag. Assigning a value or a
 * list through its property also picks the operator, but only while that operator is still None.
 * Validate runs the entity's own static per-field checks on these criteria and keeps any failure
 * text for GetInvalidMessage.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 法人口座関連科目エンティティ検索条件クラス

    /// <summary>
    /// 法人口座関連科目エンティティ検索条件クラス。
    /// </summary>
    [Serializable]
    public class BEBankAccountConnectionKmkCondition : BusinessEntityBase
    {

    #region 内部変数定義
        /// <summary>検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。</summary>
        private Int32 m_Id;
        /// <summary>ID の抽出条件</summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。</summary>
        private List<Int32> m_IdCollection = new List<Int32>();
        /// <summary>検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。</summary>
        private Int32 m_BankAccountId;
        /// <summary>口座ID の抽出条件</summary>
        private WhereQueryOperator m_BankAccountIdOperator;
        /// <summary>検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。</summary>
        private List<Int32> m_BankAccountIdCollection = new List<Int32>();
        /// <summary>複数の検索条件の並び順に使用するソートキー</summary>
        private OrderByType m_OrderBy = OrderByType.BankAccountId;
        /// <summary>複数の検索条件の並び順に使用するソート順</summary>
        private bool m_OrderByDirection = true;
        /// <summary>キャッシュから取得するかどうか（デフォルトはfalse：取得しない）</summary>
        private bool m_ByCache = false;

        /// <summary> 不正メッセージ</summary>
        private string m_InvalidMessage = string.Empty;
	#endregion

    #region 列挙型

        /// <summary>
        /// 条件部ソートキーを表します。名称がソートキー文字列（EntityID.EntityName）または別名を返します。
        /// </summary> 
        public enum OrderByType : int
        {
            /// <summary>ソート無し</summary> 
            None = 0,
            /// <summary>口座ID</summary> 
            BankAccountId = 1,
            /// <summary>
            /// Id shares the value 1 with BankAccountId, so setting OrderBy to Id is the same as
            /// setting it to BankAccountId and no code can tell the two apart.
            /// </summary>
            Id = BankAccountId,
        }
	#endregion

    #region コンストラクタ

        /// <summary>
        /// 法人口座関連科目エンティティ検索条件クラスのデフォルトコンストラクタ。
        /// </summary>
        public BEBankAccountConnectionKmkCondition()
        {
        }

        /// <summary>
        /// 法人口座関連科目エンティティ検索条件; クラスのコンストラクタ（マスタエンティティからの初期化）。
        /// </summary>
        /// <param name="entityValue">法人口座関連科目エンティティ。</param>
        public BEBankAccountConnectionKmkCondition(BEBankAccountConnectionKmk entityValue)
        {
            // Only the Id is copied. It goes through the setter, so IdOperator becomes Equal if it
            // is still None; a null entityValue throws NullReferenceException here.
            this.Id = entityValue.Id;
        }
	#endregion

	#region 検証メソッド

        /// <summary>
		/// 値の正当性を検証。
		/// </summary>
		/// <returns></returns>
        public  bool Validate()
        {

            StringBuilder msgSb = new StringBuilder();
            // Cleared first so that a passing run does not leave the text of an earlier failure
            // behind.
            m_InvalidMessage = string.Empty;

            // Each check returns string.Empty on success, so the builder grows only on failure.
            // The messages are appended with no separator between them, at most one per check.
            msgSb.Append(ValidateId());
            msgSb.Append(ValidateBankAccountId());
            msgSb.Append(ValidateOrderByType());

            if (0 < msgSb.Length)
            {
                m_InvalidMessage = msgSb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// ID の妥当性チェックを行います。
        /// </summary>
        /// <returns>ID</returns>
        private string ValidateId()
        {
            // ID
            if (Id != 0)
            {
                // A value of 0 is treated as not set and skips the single-value check. The
                // entity's check is called with throwOnError true, so a failure arrives as the
                // caught exception.
                try { BEBankAccountConnectionKmk.ValidateId(Id, true, null); }
                catch (TormetoBEException ex) { return MessageTool.CreateConditionErrorMessageSingle(ex); }
            }
            
            // The list may be null because the IdCollection setter accepts null.
            if (IdCollection != null)
            {
                foreach (Int32 _id in IdCollection)
                {
                    // The first element that fails returns at once, so later elements are not
                    // checked and only one message is produced. For example, for the list [4, -1,
                    // -2] only -1 is reported.
                    try { BEBankAccountConnectionKmk.ValidateId(_id, true, null); }
                    catch (TormetoBEException ex) { return MessageTool.CreateConditionErrorMessageIndividual(ex); }
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// 口座ID の妥当性チェックを行います。
        /// </summary>
        /// <returns>口座ID</returns>
        private string ValidateBankAccountId()
        {
            // 口座ID
            if (BankAccountId != 0)
            {
                // The entity's ValidateBankAccountId passes a bound of 1 to CheckGreater, not the
                // 0 used for Id. A value of 0 never reaches that bound here, because 0 skips this
                // check.
                try { BEBankAccountConnectionKmk.ValidateBankAccountId(BankAccountId, true, null); }
                catch (TormetoBEException ex) { return MessageTool.CreateConditionErrorMessageSingle(ex); }
            }
            
            if (BankAccountIdCollection != null)
            {
                foreach (Int32 _id in BankAccountIdCollection)
                {
                    // As with Id, only the first failing list element is reported.
                    try { BEBankAccountConnectionKmk.ValidateBankAccountId(_id, true, null); }
                    catch (TormetoBEException ex) { return MessageTool.CreateConditionErrorMessageIndividual(ex); }
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// OrderByType の妥当性チェックを行います。
        /// </summary>
        /// <returns>OrderByType</returns>
        private string ValidateOrderByType()
        {
            const string propertyName = "並び順の種類";

            string _message = string.Empty;

            // This checks that OrderBy is a value defined in OrderByType, which admits None (0)
            // and 1.
            try { EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), propertyName, null); }
            catch (TormetoBEException ex)
            {
                // Unlike the two ID checks, the exception text is returned as is, without being
                // passed through MessageTool.
                _message = ex.Message;
                return  _message;
            }
            return _message;
        }

		/// <summary>
		/// 不正メッセージを取得します。
		/// </summary>
		/// <returns>不正メッセージ</returns>
		public string GetInvalidMessage()
		{
			return this.m_InvalidMessage;
		}
	#endregion

    #region プロパティ

        /// <summary>
        /// 検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。をプロパティに格納
        /// </summary>
        public Int32 Id
        {
            get { return m_Id; }
            set { 
                m_Id = value;
                // The operator is set only while it is None. If IdOperator is set explicitly, or
                // Id is assigned before IdCollection, the later setter keeps the existing
                // operator; for example, after Id = 5 and then IdCollection = list, the operator
                // stays Equal.
                if(this.m_IdOperator == WhereQueryOperator.None) this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。をプロパティに格納
        /// </summary>
        public List<Int32> IdCollection
        {
            // This returns the live list. Adding items through it does not go through the setter,
            // so it does not switch IdOperator to In.
            get { return m_IdCollection; }
            set {
                m_IdCollection = value;
                // When only a list is assigned to a fresh condition, the operator becomes In.
                if(this.m_IdOperator == WhereQueryOperator.None) this.m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// ID の抽出条件をプロパティに格納
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。をプロパティに格納
        /// </summary>
        public Int32 BankAccountId
        {
            get { return m_BankAccountId; }
            set { 
                m_BankAccountId = value;
                // Follows the same rule as Id: Equal is chosen only while the operator is None.
                if(this.m_BankAccountIdOperator == WhereQueryOperator.None) this.m_BankAccountIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 検索条件の抽出条件。指定した抽出条件で、検索条件プロパティの値を用いて抽出を行います。をプロパティに格納
        /// </summary>
        public List<Int32> BankAccountIdCollection
        {
            // As with IdCollection, adding to the returned list leaves BankAccountIdOperator
            // unchanged.
            get { return m_BankAccountIdCollection; }
            set {
                m_BankAccountIdCollection = value;
                // Assigning a list chooses In only if no operator has been set yet.
                if(this.m_BankAccountIdOperator == WhereQueryOperator.None) this.m_BankAccountIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// 口座ID の抽出条件をプロパティに格納
        /// </summary>
        public WhereQueryOperator BankAccountIdOperator
        {
            get { return m_BankAccountIdOperator; }
            set { m_BankAccountIdOperator = value; }
        }
        
        /// <summary>
        /// 複数の検索条件の並び順に使用するソートキーをプロパティに格納
        /// </summary>
        public OrderByType OrderBy
        {
            // The default is BankAccountId, so a new condition already carries a sort key.
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 複数の検索条件の並び順に使用するソート順をプロパティに格納
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        /// <summary>
        /// キャッシュから取得するかどうか（デフォルトはfalse：取得しない）をプロパティに格納
        /// </summary>
        public bool ByCache
        {
            // The default is false, set in the field initializer.
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

	#endregion

        #region ICloneable メンバ

        /// <overloads>
		/// <summary>
		/// このインスタンスと同じプロパティ値を持つコピーを作成します。
		/// </summary>
		/// <param name="obj">コピー先オブジェクト。</param>
		/// </overloads>
        /// <summary>
        /// このインスタンスと同じプロパティ値を持つコピーを作成します。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト。</param>
        public void CopyTo(BEBankAccountConnectionKmkCondition obj)
        {
            // All copying is left to the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }


        /// <summary>
		/// このインスタンスと同じプロパティ値を持つコピー(クローン)を作成します。
		/// </summary>
		/// <returns>生成されたクローン。</returns>
        public new BEBankAccountConnectionKmkCondition Clone()
        {
            // The cast assumes base.Clone creates an instance of this class; any other type raises
            // InvalidCastException.
            return (BEBankAccountConnectionKmkCondition)base.Clone();
        }
        #endregion

    }
    #endregion
}
