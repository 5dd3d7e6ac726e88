/*
 * Holds the filter, sort and cache settings for looking up [管理領域] users, and checks them before
 * use. Each filter value is paired with a WhereQueryOperator. Setting Id, IdCollection, UserId,
 * AppCertify or Status while its operator is still None fills in Equal, or In for the collection.
 * So whichever of Id and IdCollection is assigned first picks the Id operator, unless IdOperator
 * is set afterwards. Validate runs one private check per setting, each returning an empty string
 * or an error text, then joins the texts and stores the result for GetInvalidMessage. The
 * per-value rules come from BECommonAreaUser and EntityValidator.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// [管理領域].ユーザー取得条件クラス
    /// </summary>
    [Serializable]
    public class BEAreaUserCondition
        : BusinessEntityBase, IConditionAreaType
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
            /// [管理領域]ユーザーID順
            /// </summary>
            UserId,
            // 他の版の名前
            Id = UserId, OrderByCodeKana = UserId,
            // C2B00 の名前（別名・別の版の値）
            CodeKana = UserId,
            // 他の版の名前
            USER_NAME = UserId,
            // 他の版の名前 (A160)
            Seq = UserId,
            // H6200 の名前（別名・別の版の値）：名前の順（データベースの照合順序による）
            /// <summary>[管理領域]ユーザー名の順</summary>
            Name = 13200,
            // H2200 の名前（別名・別の版の値）
            /// <summary>[管理領域]ユーザーのコード（ID）順</summary>
            auc_cod = UserId,
            // H4400 の名前（別名・別の版の値）：コード（ユーザーID）の順
            Code = UserId,
            // S3800 の名前（別名・別の版の値）
            /// <summary>[管理領域]ユーザーのコード（ID）順</summary>
            AreaUserCode = UserId,
            // H4500 の名前（別名・別の版の値）：名前の順
            UserName = Name,
            // H4600 の名前（別名・別の版の値）：ユーザーID（コード）の順
            UserCode = UserId,
        }

        /// <summary>
        /// [管理領域]ユーザーID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// [管理領域]ユーザーID - 評価演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;


        /// <summary>
        /// [管理領域]ユーザーID - IN 句で使用するコレクション
        /// </summary>
        private System.Collections.Generic.List<int> m_IdCollection = new System.Collections.Generic.List<int>();

		/// <summary>
        /// ユーザーID
        /// </summary>
        private string m_UserId;
		/// <summary>
        /// ユーザーID - 評価演算子
        /// </summary>
        private WhereQueryOperator m_UserIdOperator;

        /// <summary>
        /// アプリケーション資格
        /// </summary>
        private ApplicationCertifyType m_AppCertify;
        /// <summary>
        /// アプリケーション資格 - 評価演算子
        /// </summary>
        private WhereQueryOperator m_AppCertifyOperator;

        /// <summary>
        /// ユーザー状態
        /// </summary>
        private AreaUserStatus m_Status;
        /// <summary>
        /// ユーザー状態 - 評価演算子
        /// </summary>
        private WhereQueryOperator m_StatusOperator;

        /// <summary>
        /// 要財務ユーザーであること
        /// </summary>
        public bool AccountUseRequired { get; set; } = false;

        /// <summary>
        /// 並び順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.UserId;

        /// <summary>
        /// 並び方向
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 無効な状態のエンティティ[管理領域]ユーザー 取得条件クラス説明
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// [管理領域]ユーザー 取得条件クラスの新しいインスタンスを初期化します
        /// </summary>
		public BEAreaUserCondition()
        {
        }

        /// <summary>
        /// [管理領域]ユーザー 取得条件クラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="entityValue"> 設定元の管理領域]ユーザーインスタンス</param>
        public BEAreaUserCondition(BEAreaUser entityValue)
        {
            // Only the Id is taken from the entity. Going through the property also sets
            // IdOperator to Equal while it is still None. A null entityValue throws
            // NullReferenceException here.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// [管理領域]ユーザーID
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // Only a None operator is replaced, so an explicit IdOperator is kept, and
                // assigning Id after IdCollection leaves In in place.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// [管理領域]ユーザーID
        /// </summary>
        public System.Collections.Generic.List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                // A null list is accepted here, and ValidateId then treats it as no list
                // condition.
                this.m_IdCollection = value;
                // Chooses In only when no operator is set yet; if Id was assigned first, the
                // operator stays Equal.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// [管理領域]ユーザーID - 評価演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId
        {
            // A null stored value reads as empty, so ValidateUserId treats null and empty alike
            // and skips both.
            get { return this.m_UserId ?? string.Empty; }
            set
            {
                this.m_UserId = value;
                if (this.m_UserIdOperator == WhereQueryOperator.None)
                {
                    this.m_UserIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ユーザーID - 評価演算子
        /// </summary>
        public WhereQueryOperator UserIdOperator
        {
			get { return this.m_UserIdOperator; }
            set { this.m_UserIdOperator = value; }
        }

        /// <summary>
        /// アプリケーション資格
        /// </summary>
        public ApplicationCertifyType AppCertify
        {
            get { return this.m_AppCertify; }
            set
            {
                this.m_AppCertify = value;
                // Equal is chosen only while the operator is None, as for Id. ValidateAppCertify
                // checks the value only when the operator is Equal.
                if (this.m_AppCertifyOperator == WhereQueryOperator.None)
                {
                    this.m_AppCertifyOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// アプリケーション資格 - 評価演算子
        /// </summary>
        public WhereQueryOperator AppCertifyOperator
        {
            get { return this.m_AppCertifyOperator; }
            set { this.m_AppCertifyOperator = value; }
        }

        /// <summary>
        /// ユーザー状態
        /// </summary>
        public AreaUserStatus Status
        {
            get { return this.m_Status; }
            set
            {
                this.m_Status = value;
                // As with AppCertify, ValidateStatus checks the status value only when this
                // operator is Equal.
                if (this.m_StatusOperator == WhereQueryOperator.None)
                {
                    this.m_StatusOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ユーザー状態 - 評価演算子
        /// </summary>
        public WhereQueryOperator StatusOperator
        {
            get { return this.m_StatusOperator; }
            set { this.m_StatusOperator = value; }
        }

        /// <summary>
        /// [管理領域]ユーザー - 並び順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        /// <summary>
        /// [管理領域]ユーザー - 並び方向
        /// </summary>
        public bool OrderByDirection
        {
            // Starts as true from the field initializer and is only stored here.
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// 検索時にキャッシュを使用するかどうか
        /// </summary>
        private bool m_ByCache = false;

        /// <summary>
        /// 検索時にキャッシュを使用するかどうかを取得または設定
        /// </summary>
        public bool ByCache
        {
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

        /// <summary>
        /// 領域区分を取得または設定します。
        /// </summary>
        public AreaType AreaType { get; set; }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns> [管理領域]ユーザー 取得条件クラスの説明</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call. It is empty before Validate has
            // run and after a run that passed.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 現在のオブジェクトの浅い (非再帰的な) コピーを作成して、
        /// 他のオブジェクトに割り当てます。
        /// </summary>
        /// <param name="obj">要求された新しいインスタンスを受け取るオブジェクト。</param>
        public void CopyTo(BEAreaUserCondition obj)
        {
            // Delegates wholly to the base class; no members are copied in this method.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 取得条件エンティティをコピーする
        /// </summary>
        /// <returns>取得条件エンティティをコピーしたインスタンス</returns>
        public BEAreaUserCondition Clone()
        {
            // The as cast yields null rather than throwing if the base result is not a
            // BEAreaUserCondition.
            return base.Clone() as BEAreaUserCondition;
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

            // Cleared first so that a passing run leaves GetInvalidMessage empty instead of
            // showing an earlier failure.
            this.m_InvalidMessage = string.Empty;

            // Each helper returns string.Empty on success, so only failing checks add text. Every
            // check runs even after one fails, and this order fixes the order of the messages.
            sb.Append(ValidateId());
            sb.Append(ValidateUserId());
            sb.Append(ValidateAppCertify());
            sb.Append(ValidateStatus());
            sb.Append(ValidateOrderByType());

            // 領域区分の検証
            sb.Append(ValidateAreaType());

            // メッセージが登録されているかで判断する
            if (0 < sb.Length)
            {
                // Any non-empty text means at least one check failed; the joined text is kept for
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
            // Id 0 counts as not set and is not checked. The int is compared with a uint constant,
            // which C# does by widening both to long, so negative ids still reach the check.
            if (this.Id != i)
            {
                try
                {
                    BECommonAreaUser.ValidateId(Id, true, null);
                }
                catch (TormetoBEException bex)
                {
                    // A bad single Id returns at once, so the collection is not examined in that
                    // case.
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(bex);
                    return invalidMessage;
                }
            }

            // A null collection is allowed and means there is no list condition.
            if (this.IdCollection == null)
            {
                return string.Empty;
            }

            // FindIndex stops at the first element whose check throws, and the delegate records
            // that element's message. For example, if the second of three ids fails, the third is
            // never checked.
            int ii_Index = IdCollection.FindIndex
            (delegate(int Id)
            {
                try
                {
                    BECommonAreaUser.ValidateId(Id, true, null);
                }
                catch (TormetoBEException bex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(bex);
                    return true;
                }
                return false;
            }
            );

            // -1 means every id in the list passed, including the case of an empty list.
            if (ii_Index != -1)
            {
                return invalidMessage;
            }

            return string.Empty;
        }

        private string ValidateUserId()
        {
            string invalidMessage = string.Empty;

            // 入力が存在している場合。
            if (!string.IsNullOrEmpty(UserId))
            {
                // 正当性の検証
                try
                {
                    // Reached only for non-empty input. The check runs with throwOnError true, and
                    // a failure is caught as TormetoBEException.
                    BECommonAreaUser.ValidateUserId(UserId, true, null);
                }
                catch (TormetoBEException bex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(bex);
                }
            }
            return string.Empty;
        }

        private string ValidateAppCertify()
        {
            string invalidMessage = string.Empty;

            // Under any operator other than Equal, the value is not checked at all.
            if (this.AppCertifyOperator == WhereQueryOperator.Equal)
            {
                // 正当性の検証
                try
                {
                    BECommonAreaUser.ValidateAppCertifyCache(AppCertify, true, null);
                }
                catch (TormetoBEException bex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(bex);
                }
            }
            return string.Empty;
        }

        private string ValidateStatus()
        {
            string invalidMessage = string.Empty;

            // Status is checked only for Equal, matching ValidateAppCertify.
            if (this.StatusOperator == WhereQueryOperator.Equal)
            {
                // 正当性の検証
                try
                {
                    BECommonAreaUser.ValidateStatus(Status, true, null);
                }
                catch (TormetoBEException bex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(bex);
                }
            }
            return string.Empty;
        }

        private string ValidateOrderByType()
        {
            string invalidMessage = string.Empty;

            try
            {
                // OrderBy is checked against the declared OrderByType values. The many aliases
                // share the values of UserId or Name.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Two trailing line breaks set this message apart from the next one in Validate's
                // joined text.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        private string ValidateAreaType()
        {
            string invalidMessage = string.Empty;

            try
            {
                // AreaType is always checked, even when never assigned, so its default enum value
                // must pass CheckEnum for Validate to succeed.
                EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分", null);
            }
            catch (TormetoBEException ex)
            {
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }
    }
}
