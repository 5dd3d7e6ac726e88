/*
 * Holds search conditions for 自動仕訳 records. Id, Code, Name, Kana and MgrId each get a single
 * value, a list for IN searches and a WhereQueryOperator, and there are also sort order, direction
 * and a cache flag. The value and list setters fill in Equal or In only while the operator is
 * still None, so the first of the pair assigned decides it unless the operator is set directly.
 * Validate runs one private check per field using BEAuto's static rules. Each check tests the
 * single value first, then walks the list until the first bad item, and the joined error text is
 * kept for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 自動仕訳取得条件クラス
    /// </summary>
    [Serializable]
    public class BEAutoCondition
        : BusinessEntityBase,
        IJournalSearchCondition
    {
        /// <summary>
        /// 並び順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// <para>抽出結果の順番を保障しない状態です。</para>
            /// <para>コードで評価される時があります。</para>
            /// </summary>
            None,

            /// <summary>
            /// [自動仕訳]コード順
            /// </summary>
            Code,
            /// <summary>
            /// Has the same underlying value as Code, so either name selects the same order.
            /// </summary>
            CODE = Code,
        }

        #region "フィールド"

        /// <summary>
        /// The lists start empty rather than null. Null only appears if a caller assigns it, and
        /// the validators then skip the list.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        private List<string> m_CodeCollection = new List<string>();

        private List<string> m_NameCollection = new List<string>();

        private List<string> m_KanaCollection = new List<string>();
        private List<int> m_MgrIdCollection = new List<int>();

		/// <summary>
		/// 自動仕訳ID
		/// </summary>
		private int m_Id;
		/// <summary>
		/// [自動仕訳]ID - 評価演算子
		/// </summary>
		private WhereQueryOperator m_IdOperator;

		/// <summary>
		/// [自動仕訳]コード
		/// </summary>
		private string m_Code;
		/// <summary>
		/// [自動仕訳]コード - 評価演算子
		/// </summary>
		private WhereQueryOperator m_CodeOperator;

		/// <summary>
		/// [自動仕訳]名称
		/// </summary>
		private string m_Name;
		/// <summary>
		/// [自動仕訳]名称 - 評価演算子
		/// </summary>
		private WhereQueryOperator m_NameOperator;

		/// <summary>
		/// カナ索引
		/// </summary>
		private string m_Kana;
		/// <summary>
		/// [自動仕訳]カナ索引 - 評価演算子
		/// </summary>
		private WhereQueryOperator m_KanaOperator;

		/// <summary>
		/// 会計IDの情報
		/// </summary>
		private int m_MgrId;
		/// <summary>
		/// [自動仕訳]会計ID - 評価演算子
		/// </summary>
		private WhereQueryOperator m_MgrIdOperator;
		/// <summary>
        /// 並び順
        /// </summary>
		private OrderByType m_OrderBy = OrderByType.Code;

        /// <summary>
        /// 並び方向
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 無効な状態のエンティティ[自動仕訳]取得条件クラス説明
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 検索時にキャッシュを使用するかどうか
        /// </summary>
        private bool m_ByCache = false;
        #endregion

        #region "コンストラクタ"

		/// <summary>
        /// [自動仕訳]取得条件クラスの新しいインスタンスを初期化します
        /// </summary>
		public BEAutoCondition()
        {
        }

        /// <summary>
        /// [自動仕訳]取得条件クラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="entityValue"> 設定元の自動仕訳インスタンス</param>
        public BEAutoCondition(BEAuto entityValue)
        {
            // Copies only the Id, which also sets IdOperator to Equal. A null entity throws
            // NullReferenceException.
            this.Id = entityValue.Id;
        }

        #endregion

        #region "プロパティ"

		// ID
        /// <summary>
        /// [自動仕訳]ID
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // Only a None operator is replaced, so assigning Id after IdCollection keeps In.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]ID
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                this.m_IdCollection = value;
                // Chooses In only if Id has not already set Equal.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]ID - 評価演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        // コード
        /// <summary>
        /// [自動仕訳]コード
        /// </summary>
        public string Code
        {
            // Null reads as empty, so ValidateCode treats both as no single-value filter.
            get { return this.m_Code ?? string.Empty; }
            set
            {
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]コード
        /// </summary>
        public List<string> CodeCollection
        {
            get { return this.m_CodeCollection; }
            set
            {
                this.m_CodeCollection = value;
                // As with Id, whichever of Code and CodeCollection is set first decides the
                // operator.
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]コード - 評価演算子
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return this.m_CodeOperator; }
            set { this.m_CodeOperator = value; }
        }

        // 名称
        /// <summary>
        /// [自動仕訳]名称
        /// </summary>
        public string Name
        {
            // Null reads as empty. Unlike BEAuto.Name, the value is stored untrimmed.
            get { return this.m_Name ?? string.Empty; }
            set
            {
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]名称
        /// </summary>
        public List<string> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                this.m_NameCollection = value;
                // Same first-assigned rule as the other value and list pairs.
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]名称 - 評価演算子
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }

        // カナ索引
        /// <summary>
        /// カナ索引
        /// </summary>
        public string Kana
        {
            // Null reads as empty, and no trimming is done before ValidateKana sees the value.
            get { return this.m_Kana ?? string.Empty; }
            set
            {
                this.m_Kana = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]カナ索引
        /// </summary>
        public List<string> KanaCollection
        {
            get { return this.m_KanaCollection; }
            set
            {
                this.m_KanaCollection = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]カナ索引 - 評価演算子
        /// </summary>
        public WhereQueryOperator KanaOperator
        {
            get { return this.m_KanaOperator; }
            set { this.m_KanaOperator = value; }
        }

        // 会計ID
        /// <summary>
        /// 会計IDの情報
        /// </summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                this.m_MgrId = value;
                // ValidateMgrId treats 0 as unset, even though this setter still switches the
                // operator to Equal for it.
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]会計区分ID
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set
            {
                this.m_MgrIdCollection = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [自動仕訳]会計区分ID - 評価演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return this.m_MgrIdOperator; }
            set { this.m_MgrIdOperator = value; }
        }

        /// <summary>
        /// 自動仕訳 - 並び順
        /// </summary>
        public OrderByType OrderBy
        {
            // Defaults to Code through the field initializer.
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        /// <summary>
        /// 自動仕訳 - 並び方向
        /// </summary>
        public bool OrderByDirection
        {
            // Defaults to true and is only stored here.
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        /// <summary>
        /// 検索時にキャッシュを使用するかどうかを取得または設定
        /// </summary>
        public bool ByCache
        {
            // Defaults to false; the flag is only stored here.
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

        #endregion

        #region "メソッド"

    	/// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns> [自動仕訳]取得条件クラスの説明</returns>
        public string GetInvalidMessage()
        {
            // Text from the last Validate call; it is empty before the first call and after
            // success.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 現在のオブジェクトの浅い (非再帰的な) コピーを作成して、
        /// 他のオブジェクトに割り当てます。
        /// </summary>
        /// <param name="obj">要求された新しいインスタンスを受け取るオブジェクト。</param>
        public void CopyTo(BEAutoCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 取得条件エンティティをコピーする
        /// </summary>
        /// <returns>取得条件エンティティをコピーしたインスタンス</returns>
        public BEAutoCondition Clone()
        {
            // The as cast yields null if the base clone is not a BEAutoCondition.
            return base.Clone() as BEAutoCondition;
        }

        /// <summary>
        /// 現在の状態の整合性を検査します。
        /// </summary>
        /// <returns>
        /// エンティティの値に不正な部分が存在せず整合している場合は
        /// true。状態が不正である場合は false。</returns>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();

            // Reset first so that a passing run leaves no stale message behind.
            this.m_InvalidMessage = string.Empty;

            // Every check runs even after an earlier one fails, and their texts are joined in this
            // order. There is no AreaType check here, unlike the [管理領域] user condition.
            sb.Append(ValidateId());
            sb.Append(ValidateCode());
            sb.Append(ValidateName());
            sb.Append(ValidateKana());
            sb.Append(ValidateMgrId());
            sb.Append(ValidateOrderByType());

            // メッセージが登録されているかで判断する
            if (0 < sb.Length)
            {
                // Any collected text means failure, and it becomes the message for
                // GetInvalidMessage.
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        private string ValidateId()
        {
            string invalidMessage = string.Empty;

            const uint i = 0;
            // Id 0 counts as unset. Comparing the int with the uint constant widens both to long,
            // so negative ids are still checked.
            if (this.Id != i)
            {
                try
                {
                    BEAuto.ValidateId(Id, true, null);
                }
                catch (TormetoBEException bex)
                {
                    // A failing single Id returns at once, and the list is skipped.
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            if (this.IdCollection == null)
            {
                return invalidMessage;
            }

            // The index that FindIndex returns is not used; invalidMessage, set inside the
            // delegate, is the result. FindIndex still stops at the first item that throws, so if
            // the second of three fails, the third is never checked.
            IdCollection.FindIndex
            (delegate(int id)
            {
                try
                {
                    BEAuto.ValidateId(id, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );
            // Empty when every item passed or the list is empty.
            return invalidMessage;
        }
        private string ValidateCode()
        {
            string invalidMessage = string.Empty;

            // 入力が存在している場合。
            if (!string.IsNullOrEmpty(Code))
            {
                // 正当性の検証
                try
                {
                    // Reached only for a non-empty Code, because an empty Code means no
                    // single-value filter.
                    BEAuto.ValidateCode(Code, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            if (this.CodeCollection == null)
            {
                return invalidMessage;
            }

            // Every list entry gets the full code rules, including the BEAuto.CodeLength limit of
            // 4. A null entry is handed to BEAuto.ValidateCode as it is.
            CodeCollection.FindIndex
            (delegate(string code)
            {
                try
                {
                    BEAuto.ValidateCode(code, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );
            return invalidMessage;
        }

        private string ValidateName()
        {
            string invalidMessage = string.Empty;

            // 入力が存在している場合。
            if (!string.IsNullOrEmpty(Name))
            {
                // 正当性の検証
                try
                {
                    // BEAuto.ValidateName includes the length limit of 34, so an over-long search
                    // name fails here whatever NameOperator is set.
                    BEAuto.ValidateName(Name, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            if (this.NameCollection == null)
            {
                return invalidMessage;
            }

            // List items are checked the same way, stopping at the first failure.
            NameCollection.FindIndex
            (delegate(string name)
            {
                try
                {
                    BEAuto.ValidateName(name, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );
            return invalidMessage;
        }

        private string ValidateKana()
        {
            string invalidMessage = string.Empty;

            // 入力が存在している場合。
            if (!string.IsNullOrEmpty(Kana))
            {
                // 正当性の検証
                try
                {
                    // Kana is held to the same half-width and length rules as the master's kana
                    // index.
                    BEAuto.ValidateKana(Kana, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            if (this.KanaCollection == null)
            {
                return invalidMessage;
            }

            // Walks the list until the first kana that fails and keeps that item's message.
            KanaCollection.FindIndex
            (delegate(string kana)
            {
                try
                {
                    BEAuto.ValidateKana(kana, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );
            return invalidMessage;
        }

        private string ValidateMgrId()
        {
            string invalidMessage = string.Empty;

            // 入力が存在している場合。
            const int intialMgrId = 0;
            // MgrId 0 counts as unset and is not checked.
            if (this.MgrId != intialMgrId)
            {
                // 正当性の検証
                try
                {
                    BEAuto.ValidateMgrId(MgrId, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            if (this.MgrIdCollection == null)
            {
                return invalidMessage;
            }

            // Walks the list until the first id that fails and keeps that message.
            MgrIdCollection.FindIndex
            (delegate(int mgrId)
            {
                try
                {
                    BEAuto.ValidateMgrId(mgrId, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );
            return invalidMessage;
        }
        private string ValidateOrderByType()
        {
            string invalidMessage = string.Empty;

            try
            {
                // Validates OrderBy against the OrderByType values; CODE shares the value of Code.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び順の種類", null);
            }
            catch (TormetoBEException ex)
            {
                // Returned bare with no line breaks added, unlike the [管理領域] user condition's
                // version. Validate therefore joins it directly to the preceding text.
                invalidMessage = ex.Message;
                return invalidMessage;
            }

            return invalidMessage;
        }
        #endregion

    }
}
