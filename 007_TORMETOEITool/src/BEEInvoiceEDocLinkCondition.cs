/*
 * Holds search criteria for e-document link records. Each searchable column keeps a single value
 * and a comparison operator, and most columns also keep a list for multi-value or range searches;
 * a sort column and a direction complete the criteria. Assigning a value or a list fills in the
 * operator (Equal or EntityIn) only while the operator is still None, so whichever is assigned
 * first sets the default unless the operator is set directly. Validate runs per-column checks in a
 * fixed order, each delegating to the static validators on BEEInvoiceEDocLink, and joins their
 * messages into the text returned by GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// デジタルインボイス帳票連携一覧の検索条件を保持するクラスです。
    /// </summary>
    public class BEEInvoiceEDocLinkCondition :
        BusinessEntityBase, IBusinessEntityBase
    {
        #region フィールド

        /// <summary>
        /// Zero means no single Id was given, and ValidateId skips the single-value check while Id
        /// is 0.
        /// </summary>
        private int m_Id = 0;                                               // システム管理No（単一指定での値）
        /// <summary>
        /// Stays None until the Id setter, the IdCollection setter or IdOperator assigns it, and
        /// the first of these to run decides the value.
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;  // システム管理No（検索条件）
        /// <summary>
        /// Starts as an empty list rather than null, so Validate's list search finds nothing to
        /// check and adds no message until items are added.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();                 // システム管理No（複数・範囲指定での値）

        /// <summary>
        /// The enum's default is its zero value, which ValidateLinkType treats as not specified.
        /// </summary>
        private BEEInvoiceEDocLink.EDocLinkType m_LinkType = default(BEEInvoiceEDocLink.EDocLinkType);  // 帳票種別（単一指定での値）
        private WhereQueryOperator m_LinkTypeOperator = WhereQueryOperator.None;                       // 帳票種別（検索条件）
        private List<BEEInvoiceEDocLink.EDocLinkType> m_LinkTypeCollection = new List<BEEInvoiceEDocLink.EDocLinkType>();  // 帳票種別（複数・範囲指定での値）

        /// <summary>
        /// As with Id, zero marks the single LinkId as not specified, and no validation runs for
        /// it.
        /// </summary>
        private int m_LinkId = 0;                                   // 帳票ID（単一指定での値）
        private WhereQueryOperator m_LinkIdOperator = WhereQueryOperator.None;  // 帳票ID（検索条件）
        private List<int> m_LinkIdCollection = new List<int>();     // 帳票ID（複数・範囲指定での値）

        /// <summary>
        /// Null is read back as an empty string through URL, and ValidateURL skips both null and
        /// empty.
        /// </summary>
        private string m_URL = null;                                        // URL（単一指定での値）
        private WhereQueryOperator m_URLOperator = WhereQueryOperator.None; // URL（検索条件）

        /// <summary>
        /// Left at default(DateTime) with its operator at None; Validate never checks the
        /// update-time value or its list.
        /// </summary>
        private System.DateTime m_UpdateTime;                                   // 更新日時（単一指定での値）
        private WhereQueryOperator m_UpdateTimeOperator = WhereQueryOperator.None;  // 更新日時（検索条件）
        private List<System.DateTime> m_UpdateTimeCollection = new List<System.DateTime>(); // 更新日時（複数・範囲指定での値）

        /// <summary>
        /// Sorting starts on the LinkType column rather than None, and ValidateOrderByType checks
        /// this value on every Validate call.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.LinkType;   // 並び順
        private bool m_OrderByDirection = true;                 // 並び順（昇順/降順）

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public BEEInvoiceEDocLinkCondition()
        {
        }

        /// <summary>
        /// エンティティのシステム管理Noを検索条件に設定して初期化します。
        /// </summary>
        /// <param name="entityValue">条件元のエンティティ</param>
        public BEEInvoiceEDocLinkCondition(BEEInvoiceEDocLink entityValue)
        {
            // Going through the Id setter also sets IdOperator to Equal, so a condition built from
            // an entity targets that one record; a null entityValue throws NullReferenceException
            // here.
            this.Id = entityValue.Id;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>システム管理No（単一指定での値）</remarks>
        public new int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // Fills in the default only when nothing was chosen: if IdCollection was assigned
                // first, the operator stays EntityIn even though a single value is now set.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>システム管理No（複数・範囲指定での値）</remarks>
        public new List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                this.m_IdCollection = value;
                // Only assigning a new list switches the operator, and only away from None.
                // Calling Add on the list returned by the getter leaves the operator as it was,
                // None included.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.EntityIn;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>システム管理No（検索条件）</remarks>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            // Setting the operator directly overrides the defaults, and the value and list setters
            // never change it afterwards.
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票種別（単一指定での値）</remarks>
        public BEEInvoiceEDocLink.EDocLinkType LinkType
        {
            get { return this.m_LinkType; }
            set
            {
                this.m_LinkType = value;
                // Same first-assignment rule as Id: LinkType gets Equal unless LinkTypeCollection
                // or LinkTypeOperator set the operator earlier.
                if (this.m_LinkTypeOperator == WhereQueryOperator.None)
                {
                    this.m_LinkTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票種別（複数・範囲指定での値）</remarks>
        public List<BEEInvoiceEDocLink.EDocLinkType> LinkTypeCollection
        {
            get { return this.m_LinkTypeCollection; }
            set
            {
                // The setter accepts null, and ValidateLinkType checks for null before searching
                // the list.
                this.m_LinkTypeCollection = value;
                if (this.m_LinkTypeOperator == WhereQueryOperator.None)
                {
                    this.m_LinkTypeOperator = WhereQueryOperator.EntityIn;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票種別（検索条件）</remarks>
        public WhereQueryOperator LinkTypeOperator
        {
            get { return this.m_LinkTypeOperator; }
            set { this.m_LinkTypeOperator = value; }
        }

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票ID（単一指定での値）</remarks>
        public int LinkId
        {
            get { return this.m_LinkId; }
            set
            {
                this.m_LinkId = value;
                // Same first-assignment rule as Id, applied to the LinkId operator.
                if (this.m_LinkIdOperator == WhereQueryOperator.None)
                {
                    this.m_LinkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票ID（複数・範囲指定での値）</remarks>
        public List<int> LinkIdCollection
        {
            get { return this.m_LinkIdCollection; }
            set
            {
                this.m_LinkIdCollection = value;
                if (this.m_LinkIdOperator == WhereQueryOperator.None)
                {
                    this.m_LinkIdOperator = WhereQueryOperator.EntityIn;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>帳票ID（検索条件）</remarks>
        public WhereQueryOperator LinkIdOperator
        {
            get { return this.m_LinkIdOperator; }
            set { this.m_LinkIdOperator = value; }
        }

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>URL（単一指定での値）</remarks>
        public string URL
        {
            // Callers and ValidateURL never see null from this getter.
            get { return this.m_URL ?? String.Empty; }
            set
            {
                this.m_URL = value;
                // Assigning null still sets URLOperator to Equal, even though the getter then
                // reports an empty string.
                if (this.m_URLOperator == WhereQueryOperator.None)
                {
                    this.m_URLOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>URL（検索条件）</remarks>
        public WhereQueryOperator URLOperator
        {
            get { return this.m_URLOperator; }
            set { this.m_URLOperator = value; }
        }

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>更新日時（単一指定での値）</remarks>
        public System.DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set
            {
                this.m_UpdateTime = value;
                // Defaults to Equal like the other columns, but nothing in Validate inspects
                // UpdateTime or UpdateTimeCollection.
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>更新日時（複数・範囲指定での値）</remarks>
        public List<System.DateTime> UpdateTimeCollection
        {
            get { return this.m_UpdateTimeCollection; }
            set
            {
                this.m_UpdateTimeCollection = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.EntityIn;
                }
            }
        }
        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>更新日時（検索条件）</remarks>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return this.m_UpdateTimeOperator; }
            set { this.m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// { get; set; }
        /// </summary>
        /// <remarks>並び順</remarks>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        /// <summary>
        /// 並び替え順 (昇順：true, 降順：false )
        /// </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        #endregion

        #region 検証系

        /// <summary>
        /// Empty until a Validate call fails; it is reset at the start of every Validate call, so
        /// it reflects only the latest run.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// エンティティ検証のエラーメッセージを取得します。
        /// </summary>
        /// <returns>エンティティ検証のエラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns an empty string before Validate has run and after a passing run.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 引数で与えたクラスに現在のインスタンスのメンバ値を設定します。
        /// </summary>
        /// <param name="obj">値割り当て先のオブジェクト（参照渡し）</param>
        public void CopyTo(BEEInvoiceEDocLinkCondition obj)
        {
            // Delegates entirely to the base implementation; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のクラスインスタンスを複製したインスタンスを返却します。
        /// </summary>
        /// <returns>現在のクラスインスタンスを複製した新規インスタンス</returns>
        public new BEEInvoiceEDocLinkCondition Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object of any other
            // type.
            return (BEEInvoiceEDocLinkCondition)base.Clone();
        }

        /// <summary>
        /// ソートカテゴリです。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// None is the zero value, but the field initializer picks LinkType, so a fresh
            /// condition sorts by link type.
            /// </summary>
            None,
            LinkType,   // 帳票種別
        }

        /// <summary>
        /// 検索条件値の検証をします。<br />
        /// 以下の順序に従って和文メッセージにて返却します。<br />
        /// ①システム管理No（単一指定での値）<br />
        /// ②システム管理No（複数・範囲指定での値）<br />
        /// ③帳票種別（単一指定での値）<br />
        /// ④帳票種別（複数・範囲指定での値）<br />
        /// ⑤帳票ID（単一指定での値）<br />
        /// ⑥帳票ID（複数・範囲指定での値）<br />
        /// ⑦URL（単一指定での値）<br />
        /// ⑧並び順 ※区分値チェック<br />
        /// </summary>
        /// <returns>検証結果（true:正常値/false:エラー値）</returns>
        public bool Validate()
        {
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            // Cleared before checking so that a message from an earlier failed run does not
            // survive a passing run.
            this.m_InvalidMessage = String.Empty;

            // Each helper returns either an empty string or a single message ending in a blank
            // line. Appending in this order gives Id, LinkType, LinkId, URL and then sort-order
            // messages, with at most one per column.
            errorMessage.Append(ValidateId());

            errorMessage.Append(ValidateLinkType());

            errorMessage.Append(ValidateLinkId());

            errorMessage.Append(ValidateURL());

            errorMessage.Append(ValidateOrderByType());

            // Any helper output means failure: a bad LinkId plus a bad OrderBy yields two messages
            // separated by blank lines and a false result.
            if (0 < errorMessage.Length)
            {
                this.m_InvalidMessage = errorMessage.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 単一指定、個別指定それぞれのシステム管理Noをチェックします
        /// </summary>
        private string ValidateId()
        {
            // 単一指定の場合
            if (this.Id != 0)
            {
                // Runs only for a non-zero Id. A failure returns at once, so IdCollection is not
                // examined when the single value is already bad.
                try
                {
                    // 単一指定でのチェック
                    BEEInvoiceEDocLink.ValidateId(this.Id, true, null);
                }
                // 単一指定での例外
                catch (TormetoBEException ex)
                {
                    // The single-value label prefix tells the reader this error came from Id and
                    // not from a list element.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数指定の場合
            if (this.IdCollection != null)
            {
                // Captured by the lambda below and written only when an element fails.
                string message = string.Empty;
                // FindIndex stops at the first element whose check throws. With three items where
                // the second fails, it returns 1, the third is never checked and only the second's
                // message is returned; an empty list returns -1 and yields no message.
                if (this.IdCollection.FindIndex(id =>
                {
                    try
                    {
                        // 複数指定でのチェック
                        BEEInvoiceEDocLink.ValidateId(id, true, null);
                    }
                    // 複数指定での例外
                    catch (TormetoBEException ex)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        // Returning true from the predicate is what stops FindIndex at this
                        // element.
                        return true;
                    }
                    return false;
                }
                ) != -1)
                {
                    return message;
                }
            }
            return string.Empty;

        }
        /// <summary>
        /// 単一指定、個別指定それぞれの帳票種別をチェックします
        /// </summary>
        private string ValidateLinkType()
        {
            // 単一指定の場合
            if (this.LinkType != 0)
            {
                // The enum is compared with literal 0, the value default gives the field, so an
                // untouched LinkType criterion skips this check.
                try
                {
                    // 単一指定チェック
                    BEEInvoiceEDocLink.ValidateLinkType(this.LinkType, true, null);
                }
                // 単一指定での例外
                catch (TormetoBEException ex)
                {
                    //メッセージ格納
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数指定の場合
            if (this.LinkTypeCollection != null)
            {
                string message = string.Empty;
                // Same first-failure search as the Id list, here checking each link type with
                // BEEInvoiceEDocLink.ValidateLinkType.
                if (this.LinkTypeCollection.FindIndex(type =>
                {
                    try
                    {
                        // 複数指定でのチェック
                        BEEInvoiceEDocLink.ValidateLinkType(type, true, null);
                    }
                    // 複数指定での例外
                    catch (TormetoBEException ex)
                    {
                        //メッセージ格納
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }
                    ) != -1)
                {
                    return message;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 単一指定、個別指定それぞれの帳票IDをチェックします
        /// </summary>
        private string ValidateLinkId()
        {
            // 単一指定の場合
            if (this.LinkId != 0)
            {
                // Runs only for a non-zero LinkId, and an error returns before the list is
                // examined.
                try
                {
                    // 単一指定でのチェック
                    BEEInvoiceEDocLink.ValidateLinkId(this.LinkId, true, null);
                }
                // 単一指定での例外
                catch (TormetoBEException ex)
                {
                    //メッセージ格納
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // 複数指定の場合
            if (this.LinkIdCollection != null)
            {
                string message = string.Empty;
                // Stops at the first list element whose LinkId check throws and reports only that
                // element.
                if (this.LinkIdCollection.FindIndex(id =>
                {
                    try
                    {
                        // 複数指定でのチェック
                        BEEInvoiceEDocLink.ValidateLinkId(id, true, null);
                    }
                    // 複数指定での例外
                    catch (TormetoBEException ex)
                    {
                        //メッセージ格納
                        message = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                }
                    ) != -1)
                {
                    return message;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 単一指定のURLをチェックします
        /// </summary>
        private string ValidateURL()
        {
            // Reads through the URL getter, so null and empty both skip the check; URL has no list
            // form to validate.
            if (!string.IsNullOrEmpty(URL))
            {
                try
                {
                    // 単一指定チェック
                    BEEInvoiceEDocLink.ValidateURL(this.URL, true, null);
                }
                // 単一指定での例外
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 並び替え順をチェック
        /// </summary>
        private string ValidateOrderByType()
        {
            // Runs on every call, because OrderBy always holds a value, even on a fresh instance.
            try
            {
                // 列挙子のチェック
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Unlike the column checks, this message gets no single or list prefix. The two
                // Environment.NewLine values give the same blank-line separation as DoubleBreak on
                // Windows.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }
            return string.Empty;
        }
        /// <summary>
        /// Formats column errors: a label for whether the single value or a list element failed,
        /// then the exception message, then a blank line so that joined messages stay apart.
        /// </summary>
        private static class MessageTool
        {
            private const string ErrorMessageSingle = "単一指定の";
            private const string ErrorMessageIndividual = "範囲・個別指定の";
            /// <summary>
            /// A fixed CR LF pair, while the sort-order message uses Environment.NewLine.
            /// </summary>
            private const string DoubleBreak = "\r\n\r\n";
            /// <summary>
            /// 単一指定のエラーメッセージを作成します
            /// </summary>
            /// <param name="ex">発生エラー原因</param>
            /// <returns>エラーメッセージ</returns>
            public static string CreateConditionErrorMessageSingle(Exception ex)
            {
                return ErrorMessageSingle + ex.Message + DoubleBreak;
            }

            /// <summary>
            /// 個別指定のエラーメッセージを作成します
            /// </summary>
            /// <param name="ex">発生エラー原因</param>
            /// <returns>エラーメッセージ</returns>
            public static string CreateConditionErrorMessageIndividual(Exception ex)
            {
                // Used for list elements; only the first failing element of each list reaches this
                // method.
                return ErrorMessageIndividual + ex.Message + DoubleBreak;
            }
        }

        #endregion
    }
}
