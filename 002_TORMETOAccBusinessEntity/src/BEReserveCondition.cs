/*
 * Holds the search conditions for reserve vouchers: an ID, a code, a name, a kana reading, a
 * manager ID and a JournalClass, plus the sort order. Each filter field has a single value, a list
 * of values and a WhereQueryOperator. The operator is filled in by whichever of the value or list
 * setters runs first while the operator is still None. Validate passes each set value to the
 * matching static check on BEReserve and joins any failure texts into one stored message.
 * GetInvalidMessage returns that message, so it reflects only the latest Validate call.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    /// <summary>
    ///　予定伝票抽出条件情報を管理するクラス
    /// </summary>
    [Serializable]
    public class BEReserveCondition : BusinessEntityBase, IJournalSearchCondition
    {
        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <returns>エラーが無ければtrue</returns>
        public bool Validate()
        {
            // Each Validate* helper returns either an empty string or one formatted message, so
            // their results can simply be appended in field order.
            StringBuilder errMessage = new StringBuilder();
            // Clearing first means a passing run leaves GetInvalidMessage empty rather than
            // keeping text from an earlier failed run.
            this.m_InvalidMessage = String.Empty;

            // The order of these calls is the order of the combined text. For example, if Code and
            // Kana both fail, the stored message is the code text followed directly by the kana
            // text, with no separator added here.
            errMessage.Append(this.ValidateId());
            errMessage.Append(this.ValidateCode());
            errMessage.Append(this.ValidateName());
            errMessage.Append(this.ValidateKana());
            errMessage.Append(this.ValidateMgrId());
            errMessage.Append(this.ValidateOrderByType());
            // Any appended text means at least one helper failed. No helper returns null.
            if (0 < errMessage.Length)
            {
                this.m_InvalidMessage = errMessage.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>なし</summary>
            None = 0,
            /// <summary>コード</summary>
            Code = 1,
            /// <summary>予定日</summary>
            ScheduledDate = 2,
        }

        #region 項目定義

        /// <summary>
        /// Zero means no single ID was given, and ValidateId skips the single-value check in that
        /// case.
        /// </summary>
        private int m_Id;                                           // ID
        /// <summary>
        /// The lists start empty so the validators' FindIndex scans have nothing to visit. The
        /// collection setters can still replace a list with null, which the validators test for.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();         // IDのコレクション
        /// <summary>
        /// Starts at the enum's default value. The Id and IdCollection setters replace it only
        /// while it equals None.
        /// </summary>
        private WhereQueryOperator m_IdOperator;                    // IDの演算子

        /// <summary>
        /// Null is kept here, but the Code getter reports it as an empty string, so callers cannot
        /// tell an unset code from an empty one.
        /// </summary>
        private string m_Code = null;                               // 予定伝票番号
        private List<string> m_CodeCollection = new List<string>(); // 予定伝票番号コレクション
        private WhereQueryOperator m_CodeOperator;                  // 予定伝票番号演算子

        private string m_Name = null;                               // 摘要
        private List<string> m_NameCollection = new List<string>(); // 摘要のコレクション
        private WhereQueryOperator m_NameOperator;                  // 摘要の演算子

        private string m_Kana = null;                               // 摘要カナ
        private List<string> m_KanaCollection = new List<string>(); // 摘要カナのコレクション
        private WhereQueryOperator m_KanaOperator;                  // 摘要カナの演算子

        private int m_MgrId;                                        // 管理ID
        private List<int> m_MgrIdCollection = new List<int>();      // 管理IDのコレクション
        private WhereQueryOperator m_MgrIdOperator;                 // 管理IDの演算子

        private JournalClass m_JournalClass;                        // 仕訳種別
        private List<JournalClass> m_JournalClassCollection = new List<JournalClass>(); // 仕訳種別のコレクション
        private WhereQueryOperator m_JournalClassOperator;          // 仕訳種別の演算子

        /// <summary>
        /// A new condition sorts by Code, and m_OrderByDirection true means ascending.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;           // 並び順
        private bool m_OrderByDirection = true;                     // 並び順の向き

        /// <summary>
        /// Holds the combined text from the most recent Validate. It is empty before the first
        /// call.
        /// </summary>
        private string m_InvalidMessage = String.Empty;             // 入力エラーメッセージ

        /// <summary>処理の入場除場条件:True LoadCacheから呼出し、False 他EntityからのLoadCache呼出</summary>
        private bool m_ByCache;

        /// <summary>
        /// A plain flag with no logic here. Nothing in this class reads it.
        /// </summary>
        public bool ByCache
        {
            get { return this.m_ByCache; }
            set { this.m_ByCache = value; }
        }
        #endregion

        #region プロパティ

        /// <summary>予定ID</summary>
        public int Id
        {
            get { return this.m_Id; }
            // The operator is only defaulted, never overwritten. Setting IdCollection and then Id
            // leaves the operator at IN. Setting IdOperator explicitly beforehand keeps the
            // caller's choice.
            set
            {
                this.m_Id = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>予定IDコレクション</summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            // Only assigning a new list triggers the IN default. Adding items to the list returned
            // by the getter leaves the operator unchanged. If Id was set first, the operator stays
            // EQUAL.
            set
            {
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>予定IDの演算子</summary>
        public WhereQueryOperator IdOperator
        {
            // Setting this back to None lets the next value or collection assignment choose EQUAL
            // or IN again.
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>予定伝票番号</summary>
        public string Code
        {
            // Returns an empty string when m_Code is null. Validation relies on this when it skips
            // an unset code.
            get
            {
                if (this.m_Code != null)
                {
                    return this.m_Code;
                }
                return string.Empty;
            }
            set
            {
                // Assigning null still switches a None operator to EQUAL, because only the
                // operator is checked here, not the value.
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>予定伝票番号コレクション</summary>
        public List<string> CodeCollection
        {
            get { return this.m_CodeCollection; }
            set
            {
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>予定伝票番号の演算子</summary>
        public WhereQueryOperator CodeOperator
        {
            get { return this.m_CodeOperator; }
            set { this.m_CodeOperator = value; }
        }

        /// <summary>摘要</summary>
        public string Name
        {
            // Same null-to-empty mapping as Code, so ValidateName treats unset and empty alike.
            get
            {
                if (this.m_Name != null)
                {
                    return this.m_Name;
                }
                return string.Empty;
            }
            set
            {
                // Follows the same first-setter-wins rule for the operator as the other filter
                // fields.
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>摘要のコレクション</summary>
        public List<string> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>摘要の演算子</summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }

        /// <summary>摘要カナ</summary>
        public string Kana
        {
            // Same null-to-empty mapping as Code and Name.
            get
            {
                if (this.m_Kana != null)
                {
                    return this.m_Kana;
                }
                return string.Empty;
            }
            set
            {
                // Assigning any value, null included, sets a None operator to EQUAL.
                this.m_Kana = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>摘要カナのコレクション</summary>
        public List<string> KanaCollection
        {
            get { return this.m_KanaCollection; }
            set
            {
                this.m_KanaCollection = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>摘要カナの演算子</summary>
        public WhereQueryOperator KanaOperator
        {
            get { return this.m_KanaOperator; }
            set { this.m_KanaOperator = value; }
        }

        /// <summary>管理ID</summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                // Zero is stored like any other value and switches a None operator to EQUAL, but
                // ValidateMgrId treats zero as not given.
                this.m_MgrId = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>管理IDのコレクション</summary>
        public List<int> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set
            {
                this.m_MgrIdCollection = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>管理IDの演算子</summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return this.m_MgrIdOperator; }
            set { this.m_MgrIdOperator = value; }
        }

        /// <summary>仕訳種別</summary>
        public JournalClass JournalClass
        {
            get { return this.m_JournalClass; }
            set
            {
                // Same operator defaulting as the other single-value setters.
                this.m_JournalClass = value;
                if (this.m_JournalClassOperator == WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>仕訳種別のコレクション</summary>
        public List<JournalClass> JournalClassCollection
        {
            get { return this.m_JournalClassCollection; }
            set
            {
                // Same IN defaulting as the other collection setters.
                this.m_JournalClassCollection = value;
                if (this.m_JournalClassOperator == WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>仕訳種別の演算子</summary>
        public WhereQueryOperator JournalClassOperator
        {
            get { return this.m_JournalClassOperator; }
            set { this.m_JournalClassOperator = value; }
        }

        /// <summary>並び順の種類</summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            // Any value is accepted here. It is checked only when Validate calls
            // ValidateOrderByType.
            set { this.m_OrderBy = value; }
        }

        /// <summary>並び順の方向(True:昇順、False:降順)</summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Leaves every filter empty and every operator at its initial value.
        /// </summary>
        public BEReserveCondition() { }

        /// <summary>
        /// Goes through the Id property rather than the field, so the EQUAL operator default
        /// applies. A null entityValue throws a NullReferenceException when it is dereferenced.
        /// </summary>
        public BEReserveCondition(BEReserve entityValue)
        {
            this.Id = entityValue.Id;
        }
        #endregion

        #region 入力チェック(Validate～)
        /// <summary>
        /// 結果にチェック対象項目名を付けたメッセージを返します。これをメッセージに付けて表示する
        /// </summary>
        /// <returns>チェック対象項目名を付けた入力エラーメッセージ。無ければ空文字列</returns>
        public string GetInvalidMessage()
        {
            // Returns whatever the last Validate stored. Call Validate first, or this is always
            // empty.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// ID入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateId()
        {
            String message = String.Empty;
            // The single value is checked only when it is nonzero. A failure returns at once, so
            // the list is not examined and at most one message comes back for this field.
            if (this.Id != 0)
            {
                try
                {
                    // This call reports a validation failure only by throwing TormetoBEException;
                    // any other exception type passes out of Validate.
                    BEReserve.ValidateId(this.Id, true);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    // The Single formatter is used for the scalar condition, and the Individual
                    // formatter for list elements.
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    return message;
                }
            }

            #region Id複数指定の入力チェック
            // Id複数指定の入力チェック
            if (this.IdCollection != null)
            {
                // FindIndex serves as a loop that can stop early. The delegate returns true on the
                // first failing element, which ends the scan, and the returned index is ignored.
                // The closure writes the failure text into message. For example, with three IDs
                // where the second fails, the third is never checked.
                this.IdCollection.FindIndex(delegate(int id)
                {
                    try
                    {
                        BEReserve.ValidateId(id, true);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        // Only the first failing element's text is kept.
                        message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    // 入力エラーがない場合はどこまで繰り返しても構わない
                    return false;
                });
            }
            #endregion

            // Empty when neither the single ID nor any list element failed.
            return message;
        }

        /// <summary>
        /// 予定伝票番号入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateCode()
        {
            String message = String.Empty;
            // An empty code is skipped here, but list elements below are passed to ValidateCode as
            // they are, including null or empty strings.
            if (!String.IsNullOrEmpty(this.Code))
            {
                try
                {
                    BEReserve.ValidateCode(this.Code, true);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    return message;
                }
            }

            #region Code複数指定の入力チェック
            // Code複数指定の入力チェック
            if (this.CodeCollection != null)
            {
                // Same early-stopping scan as ValidateId. Only the first bad code produces a
                // message.
                this.CodeCollection.FindIndex(delegate(string code)
                {
                    try
                    {
                        BEReserve.ValidateCode(code, true);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    // 入力エラーがない場合はどこまで繰り返しても構わない
                    return false;
                });
            }
            #endregion

            return message;
        }

        /// <summary>
        /// 摘要入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateName()
        {
            String message = String.Empty;
            // Relies on the Name getter turning null into an empty string, so an unset name is
            // skipped.
            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEReserve.ValidateName(this.Name, true);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    return message;
                }
            }

            #region Name複数指定の入力チェック
            // Name複数指定の入力チェック
            if (this.NameCollection != null)
            {
                // List entries are checked whether or not the single Name was set. The scan stops
                // at the first failure.
                this.NameCollection.FindIndex(delegate(string name)
                {
                    try
                    {
                        BEReserve.ValidateName(name, true);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    // 入力エラーがない場合はどこまで繰り返しても構わない
                    return false;
                });
            }
            #endregion

            return message;
        }

        /// <summary>
        /// 摘要カナ入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateKana()
        {
            String message = String.Empty;
            // Skips an unset or empty kana. A failure here returns before the list is scanned.
            if (!String.IsNullOrEmpty(this.Kana))
            {
                try
                {
                    BEReserve.ValidateKana(this.Kana, true);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    return message;
                }
            }

            #region Kana複数指定の入力チェック
            // Kana複数指定の入力チェック
            if (this.KanaCollection != null)
            {
                // Same first-failure-wins scan, using the Individual message format.
                this.KanaCollection.FindIndex(delegate(string kana)
                {
                    try
                    {
                        BEReserve.ValidateKana(kana, true);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    // 入力エラーがない場合はどこまで繰り返しても構わない
                    return false;
                });
            }
            #endregion

            return message;
        }

        /// <summary>
        /// 管理ID入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateMgrId()
        {
            String message = String.Empty;
            // As with Id, zero counts as not given and is not validated.
            if (this.MgrId != 0)
            {
                try
                {
                    BEReserve.ValidateMgrId(this.MgrId, true);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    return message;
                }
            }

            #region MgrId複数指定の入力チェック
            // MgrId複数指定の入力チェック
            if (this.MgrIdCollection != null)
            {
                // Scans manager IDs until the first element that BEReserve.ValidateMgrId rejects.
                this.MgrIdCollection.FindIndex(delegate(int mgrId)
                {
                    try
                    {
                        BEReserve.ValidateMgrId(mgrId, true);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    // 入力エラーがない場合はどこまで繰り返しても構わない
                    return false;
                });
            }
            #endregion

            return message;
        }


        /// <summary>
        /// OrderBy列挙値入力チェック
        /// </summary>
        /// <returns>エラーメッセージ:内容が適切な場合は空白</returns>
        private String ValidateOrderByType()
        {
            String message = String.Empty;
            try
            {
                // The Japanese label is passed so the resulting error can name the field.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び順の種類");
            }
            catch (TormetoBEException tormetoBEException)
            {
                // Unlike the other helpers, this one uses the exception's own text instead of a
                // MessageTool formatter.
                message = tormetoBEException.Message;
                return message;
            }
            return message;
        }
        #endregion

        /// <summary>
        /// オブジェクトの内容を複製する
        /// </summary>
        /// <returns>複製したオブジェクトを返す</returns>
        public new BEReserveCondition Clone()
        {
            // Declared with new to hide the base Clone and give callers a typed result. How deeply
            // the copy goes, including whether the lists are shared, is decided by the base
            // implementation.
            return (BEReserveCondition)base.Clone();
        }

        /// <summary>
        /// オブジェクトの内容を指定したオブジェクトへ複製する
        /// </summary>
        /// <param name="obj">複製先のオブジェクト</param>
        public void CopyTo(BEReserveCondition obj)
        {
            // Every field copy is left to the base class. This method adds no field-specific
            // handling.
            base.CopyTo(obj);
        }
    }
}
