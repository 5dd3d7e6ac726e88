/*
 * Carries the search criteria for allocation bases. For each of ID, code, name, kana and update
 * time it holds a single value, a list of values and a WhereQueryOperator, plus a sort kind and a
 * direction. Assigning a value or a list picks Equal or In as the operator, but only while that
 * operator is still InitializeValue, so the first assignment or an explicit operator wins.
 * Validate reuses the static checks of BEAllocationBasis for ID, code, name and kana, checks the
 * sort kind, and keeps the joined messages for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

/**********************************************************
 * 
 * 配賦基準の検索条件クラス
 * 
 * ***********************************************************/

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦基準の検索条件クラス
    /// </summary>
    [Serializable]
    public class BEAllocationBasisCondition : BusinessEntityBase, ISearchCondition
    {
        #region フィールド
        /// <summary>配賦基準のID</summary>
        private System.Int32 m_Id;
        /// <summary>配賦基準のID演算子</summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>配賦基準のID一覧</summary>
        private System.Collections.Generic.List<System.Int32> m_IdCollection = new System.Collections.Generic.List<System.Int32>();
        /// <summary>配賦基準の番号</summary>
        private System.String m_Code;
        /// <summary>配賦基準の番号演算子</summary>
        private WhereQueryOperator m_CodeOperator;
        /// <summary>配賦基準の番号一覧</summary>
        private System.Collections.Generic.List<System.String> m_CodeCollection = new System.Collections.Generic.List<System.String>();
        /// <summary>配賦基準の名称</summary>
        private System.String m_Name;
        /// <summary>配賦基準の名称演算子</summary>
        private WhereQueryOperator m_NameOperator;
        /// <summary>配賦基準の名称一覧</summary>
        private System.Collections.Generic.List<System.String> m_NameCollection = new System.Collections.Generic.List<System.String>();
        /// <summary>配賦基準のフリガナ</summary>
        private System.String m_Kana;
        /// <summary>配賦基準のフリガナ演算子</summary>
        private WhereQueryOperator m_KanaOperator;
        /// <summary>配賦基準のフリガナ一覧</summary>
        private System.Collections.Generic.List<System.String> m_KanaCollection = new System.Collections.Generic.List<System.String>();
        /// <summary>配賦基準の更新日付時間</summary>
        private System.DateTime m_UpdateTime;
        /// <summary>配賦基準の更新日付時間演算子</summary>
        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>配賦基準の更新日付時間一覧</summary>
        private System.Collections.Generic.List<System.DateTime> m_UpdateTimeCollection = new System.Collections.Generic.List<System.DateTime>();
        /// <summary>配賦基準の並び順の種類</summary>
        private OrderByType m_OrderBy = OrderByType.Code;
        /// <summary>配賦基準の並び替え方向</summary>
        private System.Boolean m_OrderByDirection = true; //False:降順、True:昇順	   	

        /// <summary>無効メッセージ</summary>
		private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 配賦基準の検索条件クラスのデフォルトコンストラクタ
        /// </summary>
        public BEAllocationBasisCondition()
            : base()
        {
        }


        /// <summary>
        /// 検索条件の初期化
        /// </summary>
        /// <param name="entityValue">配賦基準</param>
        public BEAllocationBasisCondition(BEAllocationBasis entityValue)
        {
            //主キー
            this.Id = entityValue.Id;
        }
        #endregion

        #region 定数値

        /// <summary>並び順の種類</summary>
        [Serializable]
        public enum OrderByType
        {
            /// <summary>並び順なし</summary>
            None = 0,
            /// <summary>番号</summary>
            Code = 1,
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 配賦基準のID
        /// </summary>
		public System.Int32 Id
        {
            // Zero is the default, and ValidateId reads it as "no single ID given".
            get { return m_Id; }
            set
            {
                // The value is stored before the operator check, and the operator is filled in
                // only while it is still unset.
                m_Id = value;
                //WhereQueryOperatorがInitializeValueの場合は、Equalを設定する
                if (this.m_IdOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 配賦基準のID一覧
        /// </summary>
		public System.Collections.Generic.List<System.Int32> IdCollection
        {
            // Starts as an empty list, so ValidateId hands it on without a null check unless a
            // caller assigns null.
            get { return m_IdCollection; }
            set
            {
                // The caller's list is kept by reference, so items the caller adds later are also
                // seen here.
                m_IdCollection = value;
                //WhereQueryOperatorがInitializeValueの場合は、Inを設定する
                if (this.m_IdOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 配賦基準のID演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            // An operator assigned here stops the automatic Equal/In choice. Assigning
            // InitializeValue again lets the next value or list assignment choose.
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 配賦基準の番号
        /// </summary>
		public System.String Code
        {
            // A null field reads as an empty string, so ValidateCode treats null and empty alike
            // as "no single code".
            get { return m_Code ?? string.Empty; }
            set
            {
                m_Code = value;
                //WhereQueryOperatorがInitializeValueの場合は、Equalを設定する
                if (this.m_CodeOperator == WhereQueryOperator.InitializeValue)
                {
                    // Same first-assignment rule as Id: Code set before CodeCollection leaves
                    // CodeOperator at Equal.
                    this.m_CodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 配賦基準の番号一覧
        /// </summary>
		public System.Collections.Generic.List<System.String> CodeCollection
        {
            get { return m_CodeCollection; }
            set
            {
                m_CodeCollection = value;
                //WhereQueryOperatorがInitializeValueの場合は、Inを設定する
                if (this.m_CodeOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_CodeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 配賦基準の番号演算子
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return m_CodeOperator; }
            set { m_CodeOperator = value; }
        }

        /// <summary>
        /// 配賦基準の名称
        /// </summary>
		public System.String Name
        {
            // Null reads as empty, so an unset name skips the single-value check in ValidateName.
            get { return m_Name ?? string.Empty; }
            set
            {
                m_Name = value;
                //WhereQueryOperatorがInitializeValueの場合は、Equalを設定する
                if (this.m_NameOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 配賦基準の名称一覧
        /// </summary>
		public System.Collections.Generic.List<System.String> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;
                //WhereQueryOperatorがInitializeValueの場合は、Inを設定する
                if (this.m_NameOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 配賦基準の名称演算子
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return m_NameOperator; }
            set { m_NameOperator = value; }
        }

        /// <summary>
        /// 配賦基準のフリガナ
        /// </summary>
		public System.String Kana
        {
            // Null reads as empty, so an unset kana skips the single-value check in ValidateKana.
            get { return m_Kana ?? string.Empty; }
            set
            {
                m_Kana = value;
                //WhereQueryOperatorがInitializeValueの場合は、Equalを設定する
                if (this.m_KanaOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_KanaOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 配賦基準のフリガナ一覧
        /// </summary>
		public System.Collections.Generic.List<System.String> KanaCollection
        {
            get { return m_KanaCollection; }
            set
            {
                m_KanaCollection = value;
                //WhereQueryOperatorがInitializeValueの場合は、Inを設定する
                if (this.m_KanaOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_KanaOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 配賦基準のフリガナ演算子
        /// </summary>
        public WhereQueryOperator KanaOperator
        {
            get { return m_KanaOperator; }
            set { m_KanaOperator = value; }
        }

        /// <summary>
        /// 配賦基準の更新日付時間
        /// </summary>
		public System.DateTime UpdateTime
        {
            // Defaults to DateTime.MinValue. Validate runs no check on this value or on its list.
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                //WhereQueryOperatorがInitializeValueの場合は、Equalを設定する
                if (this.m_UpdateTimeOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 配賦基準の更新日付時間一覧
        /// </summary>
		public System.Collections.Generic.List<System.DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                m_UpdateTimeCollection = value;
                //WhereQueryOperatorがInitializeValueの場合は、Inを設定する
                if (this.m_UpdateTimeOperator == WhereQueryOperator.InitializeValue)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 配賦基準の更新日付時間演算子
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// 並び順の種類
        /// </summary>
        public OrderByType OrderBy
        {
            // Defaults to Code, so a new condition sorts by code unless set to None.
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }

        /// <summary>
        /// 並び順の方向
        /// </summary>
        public System.Boolean OrderByDirection
        {
            // Validate does not look at this flag, so either value is accepted.
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        #endregion

        #region パブリックメソッド

        #region IDataCondition メンバ
        /// <summary>
        /// 検索条件の検証
        /// </summary>
		public Boolean Validate()
        {
            // Each private helper returns an empty string on success and message text on failure,
            // so the builder stays empty only when all five pass.
            System.Text.StringBuilder messageBuilder = new StringBuilder();

            // Cleared first so that a message from an earlier failed run does not outlive a later
            // run that passes.
            m_InvalidMessage = string.Empty;

            messageBuilder.Append(this.ValidateId());
            messageBuilder.Append(this.ValidateCode());
            messageBuilder.Append(this.ValidateName());
            messageBuilder.Append(this.ValidateKana());
            // All five helpers always run, in this order, so one failing condition reports every
            // failing field together.
            messageBuilder.Append(this.ValidateOrderByType());

            // Zero length means no helper returned any text.
            if (messageBuilder.Length <= 0)
            {
                return true;
            }

            // Only a failed run stores text here, and GetInvalidMessage returns it.
            m_InvalidMessage = messageBuilder.ToString();
            return false;
        }

        /// <summary>
        /// 無効メッセージの取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Empty before the first Validate call and after any run that passed.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 検索条件のコピー
        /// </summary>
        /// <param name="obj">配賦基準「コピー先」</param>
        public void CopyTo(BEAllocationBasisCondition obj)
        {
            // All copying is left to BusinessEntityBase.CopyTo. This overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 検索条件の複製
        /// </summary>
        /// <returns>配賦基準</returns>
        public new BEAllocationBasisCondition Clone()
        {
            // Hides the base Clone with a typed result. The cast throws InvalidCastException if
            // the base returns any other type.
            return (BEAllocationBasisCondition)base.Clone();
        }
        #endregion
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 配賦基準のID検証
        /// </summary>
        private string ValidateId()
        {
            // Passes throwOnError true, so a bad ID arrives as TormetoBEException rather than as a
            // false return. The tag is null. The same delegate serves both the single value and
            // each list item.
            System.Action<System.Int32> validator = id =>
            {
                //検証
                BEAllocationBasis.ValidateId(id, true, null);

            };


            //単一
            if (this.Id != 0)
            {
                // Only a nonzero Id is checked as a single value.
                try
                {
                    validator(this.Id);
                }
                catch (TormetoBEException ex)
                {
                    // A failing single value returns at once with text built by MessageTool, so
                    // the ID list is not checked in that case. Otherwise the ConditionValidator
                    // result for the list is returned.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            //複数
            return ConditionValidator.ValidateCollection(this.IdCollection, validator);

        }

        /// <summary>
        /// 配賦基準の番号検証
        /// </summary>
        private string ValidateCode()
        {
            // Same shape as ValidateId: single value first, then the list, with the same early
            // return on a single-value failure.
            System.Action<System.String> validator = code =>
            {
                //検証
                BEAllocationBasis.ValidateCode(code, true, null);

            };


            //単一
            if (!string.IsNullOrEmpty(this.Code))
            {
                // Null and empty codes both skip the single check, because the Code getter maps
                // null to empty.
                try
                {
                    validator(this.Code);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            //複数
            return ConditionValidator.ValidateCollection(this.CodeCollection, validator);

        }

        /// <summary>
        /// 配賦基準の名称検証
        /// </summary>
        private string ValidateName()
        {
            // Same shape as ValidateCode, but uses BEAllocationBasis.ValidateName for each name.
            System.Action<System.String> validator = name =>
            {
                //検証
                BEAllocationBasis.ValidateName(name, true, null);

            };


            //単一
            if (!string.IsNullOrEmpty(this.Name))
            {
                // Reached only for a non-empty name. A failure here returns before NameCollection
                // is checked.
                try
                {
                    validator(this.Name);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            //複数
            return ConditionValidator.ValidateCollection(this.NameCollection, validator);

        }

        /// <summary>
        /// 配賦基準のフリガナ検証
        /// </summary>
        private string ValidateKana()
        {
            // Same shape as ValidateCode, but uses BEAllocationBasis.ValidateKana for each kana.
            System.Action<System.String> validator = kana =>
            {
                //検証
                BEAllocationBasis.ValidateKana(kana, true, null);

            };


            //単一
            if (!string.IsNullOrEmpty(this.Kana))
            {
                // Reached only for a non-empty kana. A failure here returns before KanaCollection
                // is checked.
                try
                {
                    validator(this.Kana);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            //複数
            return ConditionValidator.ValidateCollection(this.KanaCollection, validator);

        }

        /// <summary>
        /// 並び順の種類検証
        /// </summary>
        private string ValidateOrderByType()
        {
            try
            {
                // The caption text names the item in the message if this check throws.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び順の種類", null);
            }
            catch (TormetoBEException ex)
            {
                // Returns the exception message unchanged, without passing it through MessageTool
                // as the field checks do.
                return ex.Message;
            }

            // An empty string tells Validate that this check passed.
            return string.Empty;
        }
        #endregion
    }
}
