/*
 * Holds search criteria for received-invoice targets: a registration number or list of numbers and
 * a user id or list of ids, each field with its own comparison operator. Assigning a value or list
 * sets that operator only while it is still Undefine, EqualTo for a single value and EqualInList
 * for a list, so the first assignment fixes it. Validate queues six Actions, one each for the
 * single value, all list elements and the operator of each field. It collects TormetoBEException
 * messages into the text read through GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象デジタルインボイス検索用条件オブジェクト
    /// </summary>
    [Serializable]
    public class BEReceivedEInvoiceTargetCondition : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region プロパティ

        /// <summary>
        /// 事業者登録番号
        /// </summary>
        public string BusinessRegistrationNumber
        {
            // A null backing value reads as an empty string, so Validate never hands null to
            // ValidateBusinessRegistrationNumber.
            get { return m_BusinessRegistrationNumber ?? string.Empty; }
            set
            {
                // Stored as given, then the operator shared with
                // BusinessRegistrationNumberCollection is defaulted to EqualTo if no operator was
                // set yet.
                m_BusinessRegistrationNumber = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.BusinessRegistrationNumberOperator == WhereQueryOperator.Undefine)
                    this.BusinessRegistrationNumberOperator = WhereQueryOperator.EqualTo;
            }
        }
        /// <summary>
        /// No initializer, so this is null until the setter runs; the getter hides that.
        /// </summary>
        private string m_BusinessRegistrationNumber;
        /// <summary>
        /// プロパティ:事業者登録番号のキャプション
        /// </summary>
        public const string BusinessRegistrationNumberCaption = "事業者登録番号";

        /// <summary>
        /// 事業者登録番号（複数指定）
        /// </summary>
        public List<string> BusinessRegistrationNumberCollection
        {
            get
            {
                // If the backing list is null, each read returns a new empty list, and items added
                // to that list are not kept.
                return (this.m_BusinessRegistrationNumberCollection ?? new List<string>());
            }
            set
            {
                // A null assignment is accepted as is and still sets EqualInList when the operator
                // is Undefine.
                this.m_BusinessRegistrationNumberCollection = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.BusinessRegistrationNumberOperator == WhereQueryOperator.Undefine)
                    this.BusinessRegistrationNumberOperator = WhereQueryOperator.EqualInList;
            }
        }
        private List<string> m_BusinessRegistrationNumberCollection = new List<string>();

        /// <summary>
        /// 比較演算子 : 事業者登録番号
        /// </summary>
        public WhereQueryOperator BusinessRegistrationNumberOperator { get; set; } = WhereQueryOperator.Undefine;

        /// <summary>
        /// ユーザーID
        /// </summary>
        public int AreaUserId
        {
            // AreaUserId starts at 0 with its operator Undefine.
            get { return m_AreaUserId; }
            set
            {
                // Any assignment, even of 0, switches an unset operator to EqualTo.
                m_AreaUserId = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.AreaUserIdOperator == WhereQueryOperator.Undefine)
                    this.AreaUserIdOperator = WhereQueryOperator.EqualTo;
            }
        }
        private int m_AreaUserId;
        /// <summary>
        /// プロパティ:ユーザーIDのキャプション
        /// </summary>
        public const string AreaUserIdCaption = "ユーザーID";

        /// <summary>
        /// ユーザーID（複数指定）
        /// </summary>
        public List<int> AreaUserIdCollection
        {
            get
            {
                // This getter returns the backing field directly, null included, unlike the
                // registration-number list; Validate guards it with ?..
                return (this.m_AreaUserIdCollection);
            }
            set
            {
                this.m_AreaUserIdCollection = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.AreaUserIdOperator == WhereQueryOperator.Undefine)
                    this.AreaUserIdOperator = WhereQueryOperator.EqualInList;
            }
        }
        private List<int> m_AreaUserIdCollection = new List<int>();

        /// <summary>
        /// 比較演算子 : ユーザーID
        /// </summary>
        public WhereQueryOperator AreaUserIdOperator { get; set; } = WhereQueryOperator.Undefine;

        #endregion

        #region 入力チェック

        /// <summary>
        /// 事業者登録番号を入力チェックします
        /// </summary>
        /// <param name="businessRegistrationNumber">事業者登録番号</param>
        /// <param name="throwOnError">入力チェックに失敗した場合に例外を発生させるかどうか</param>
        /// <param name="tag">例外メッセージに表示するオブジェクト</param>
        /// <returns>入力チェックが成功したかどうか</returns>
        public static bool ValidateBusinessRegistrationNumber(string businessRegistrationNumber, bool throwOnError, object tag)
        {
            // Passes 14 with true as the third argument, where BEReceivedEInvoiceTarget passes
            // false; an unset number reaches this call as an empty string via the getter.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // 空時は非0,14バイト以内
                    EntityValidator.CheckEqualLength(businessRegistrationNumber, 14, true, BusinessRegistrationNumberCaption, tag);
                });
        }

        /// <summary>
        /// 事業者登録番号の比較演算子チェック
        /// </summary>
        public static bool ValidateBusinessRegistrationNumberOperator(WhereQueryOperator businessRegistrationNumberOperator, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The caption is a literal label rather than a constant, so messages for this
                    // operator show that label.
                    EntityValidator.CheckEnum(businessRegistrationNumberOperator, typeof(WhereQueryOperator), "事業者登録番号条件指定", tag);
                });
        }

        /// <summary>
        /// ユーザーIDを入力チェックします
        /// </summary>
        /// <param name="areaUserId">ユーザーID</param>
        /// <param name="throwOnError">入力チェックに失敗した場合に例外を発生させるかどうか</param>
        /// <param name="tag">例外メッセージに表示するオブジェクト</param>
        /// <returns>入力チェックが成功したかどうか</returns>
        public static bool ValidateCheckAreaUserId(int areaUserId, bool throwOnError, object tag)
        {
            // Validate runs this on AreaUserId even if no user id was assigned, so the unset value
            // 0 is judged by CheckGreater as well.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // 0より大きい
                    EntityValidator.CheckGreater<int>(areaUserId, 0, AreaUserIdCaption, tag);
                });
        }

        /// <summary>
        /// ユーザーIDの比較演算子チェック
        /// </summary>
        public static bool ValidateCheckAreaUserIdOperator(WhereQueryOperator checkAreaUserIdOperator, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Same enum-type check for the user id operator, with its own literal label in
                    // the message.
                    EntityValidator.CheckEnum(checkAreaUserIdOperator, typeof(WhereQueryOperator), "ユーザーID条件指定", tag);
                });
        }

        // 入力エラーメッセージ
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 入力エラーメッセージを取得します。
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティの入力チェックを行います。
        /// </summary>
        /// <returns>全プロパティの入力が正下だったらtrueを返し、エラーがあった場合はfalseを返します。</returns>
        public bool Validate()
        {
            // 一旦初期化
            StringBuilder er = new StringBuilder();
            // Cleared first so a passing run leaves no earlier message behind.
            m_InvalidMessage = string.Empty;

            // 入力チェック用のメソッドを格納するリストを生成
            List<Action> checkMethods = new List<Action>();

            // 事業者登録番号を検証
            checkMethods.Add(() =>ValidateBusinessRegistrationNumber(this.BusinessRegistrationNumber, true, this.BusinessRegistrationNumber));
            // One Action covers the whole list. ForEach stops at the first element whose check
            // throws, so at most one list message is recorded per Validate call.
            checkMethods.Add(() =>BusinessRegistrationNumberCollection?.ForEach(target =>ValidateBusinessRegistrationNumber(target, true, target)));
            checkMethods.Add(() => ValidateBusinessRegistrationNumberOperator(this.BusinessRegistrationNumberOperator, true, this.BusinessRegistrationNumberOperator));

            // ユーザーIDを検証
            checkMethods.Add(() => ValidateCheckAreaUserId(this.AreaUserId, true, this.AreaUserId));
            // Same single-Action pattern for user ids; here ?. skips a null list, which this
            // getter can return.
            checkMethods.Add(() => AreaUserIdCollection?.ForEach(target => ValidateCheckAreaUserId(target, true, target)));
            checkMethods.Add(() => ValidateCheckAreaUserIdOperator(this.AreaUserIdOperator, true, this.AreaUserIdOperator));

            // チェック処理を実行
            foreach (var checkMethod in checkMethods)
            {
                try
                {
                    // The queued Actions return nothing, so only an exception counts as a failure
                    // in this loop.
                    checkMethod.Invoke();
                }
                catch (TormetoBEException p)
                {
                    // Only TormetoBEException is turned into a message line; any other exception
                    // leaves Validate.
                    er.AppendLine(p.Message);
                }
            }

            // Collected text is stored for GetInvalidMessage and false is returned; with none,
            // true is returned and the message stays empty.
            if (er.Length > 0)
            {
                m_InvalidMessage = er.ToString();
                return false;
            }

            return true;
        }
        #endregion
    }
}
