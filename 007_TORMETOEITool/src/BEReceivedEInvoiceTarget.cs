/*
 * Represents one received digital invoice target: a business registration number, its registered
 * name, and a user id tied to a check area, with table, lock and caption names as constants. The
 * user id and registration number together form its MultipleKey, which is built fresh on read and
 * split back into the two properties on assignment. The name setter shortens overlong input.
 * Validate runs the three static checks and gathers TormetoBEException messages into the text
 * returned by GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象デジタルインボイスクラスオブジェクト
    /// </summary>
    [Serializable]
    public class BEReceivedEInvoiceTarget : BusinessEntityBase, IBusinessEntityBase, ICloneable, IEntityMultipleKey
    {
        #region プロパティ

        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = "ReceivedEInvoiceTarget";

        /// <summary>
        /// マスタ名称
        /// </summary>
        public const string MasterName = "受信対象デジタルインボイス";

        /// <summary>
        /// 排他に使用するロック名称
        /// </summary>
        public const string LockName = "ReceivedEInvoiceTarget";

        /// <summary>
        /// プロパティ:事業者登録番号
        /// </summary> 
        public string BusinessRegistrationNumber { get; set; }
        /// <summary>
        /// プロパティ:事業者登録番号のキャプション
        /// </summary>
        public const string BusinessRegistrationNumberCaption = "事業者登録番号";
        /// <summary>
        /// プロパティ:事業者登録番号の最大バイト数
        /// </summary>
        public const int BusinessRegistrationNumberLength = 14;

        /// <summary>
        /// Starts as an empty string rather than null, so an entity whose name was never set still
        /// has a value to read.
        /// </summary>
        private string m_BusinessRegistrationName = string.Empty;
        /// <summary>
        /// プロパティ:事業者登録番号名称
        /// </summary>
        public string BusinessRegistrationName
        {
            get {  return m_BusinessRegistrationName; }
            // A value whose StringTool.GetStringLength exceeds BusinessRegistrationNameLength (40)
            // is cut to its start with GetStartSubString; values at or under 40 are stored
            // unchanged.
            set { m_BusinessRegistrationName = StringTool.GetStringLength(value) > BusinessRegistrationNameLength ? StringTool.GetStartSubString(value, BusinessRegistrationNameLength) : value; }
        }
        /// <summary>
        /// プロパティ:事業者登録番号名称の最大バイト数
        /// </summary>
        public const int BusinessRegistrationNameLength = 40;
        /// <summary>
        /// プロパティ:事業者登録番号名称のキャプション
        /// </summary>
        public const string BusinessRegistrationNameCaption = "事業者登録番号名称";

        /// <summary>
        /// プロパティ:管理区ごとのユーザーID
        /// </summary> 
        public int CheckAreaUserId
        {
            get;
            set;
        }

        /// <summary>
        /// プロパティ:ユーザーID
        /// </summary>
        public const string CheckAreaUserIdCaption = "ユーザーID";

        #endregion

        #region 複合キーの実装

        /// <summary>
        /// 複合キーを取得/設定
        /// </summary>
        public MultipleKey MultipleKey
        {
            get
            {
                // Builds a new MultipleKey from the current user id and registration number on
                // every read, so changing the returned key has no effect until it is assigned
                // back.
                return new MultipleKey(this.CheckAreaUserId, this.BusinessRegistrationNumber);
            }
            set
            {
                // 代入した値に従って値を設定
                this.BusinessRegistrationNumber = value.StringKey1;
                // IntKey1 is nullable; a key with no int part gives 0 through GetValueOrDefault,
                // which ValidateCheckAreaUserId then judges with CheckGreater against 0.
                this.CheckAreaUserId = value.IntKey1.GetValueOrDefault();
            }
        }

        #endregion

        #region 入力データチェック

        /// <summary>
        /// 事業者登録番号を入力チェックします
        /// </summary>
        /// <param name="businessRegistrationNumber">事業者登録番号</param>
        /// <param name="throwOnError">入力チェックに失敗した場合に例外を発生させるかどうか</param>
        /// <param name="tag">例外メッセージに表示するオブジェクト</param>
        /// 
        /// <returns>入力チェックが成功したかどうか</returns>
        public static bool ValidateBusinessRegistrationNumber(string businessRegistrationNumber, bool throwOnError, object tag)
        {
            // Null, empty and length are checked in that order inside one delegate. If an earlier
            // check throws, the later ones do not run, so one value yields at most one message.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Null or 空 or 固定長以内
                    EntityValidator.CheckNull(businessRegistrationNumber, BusinessRegistrationNumberCaption, tag);
                    EntityValidator.CheckEmpty(businessRegistrationNumber, BusinessRegistrationNumberCaption, tag);
                    // Passes 14 with false as the third argument;
                    // BEReceivedEInvoiceTargetCondition calls the same method with true for its
                    // search value.
                    EntityValidator.CheckEqualLength(businessRegistrationNumber, BusinessRegistrationNumberLength, false, BusinessRegistrationNumberCaption, tag);
                });
        }

        /// <summary>
        /// 事業者登録番号名称を入力チェックします
        /// </summary>
        /// <param name="businessRegistrationName">事業者登録番号名称</param>
        /// <param name="throwOnError">入力チェックに失敗した場合に例外を発生させるかどうか</param>
        /// <param name="tag">例外メッセージに表示するオブジェクト</param>
        /// 
        /// <returns>入力チェックが成功したかどうか</returns>
        public static bool ValidateBusinessRegistrationName(string businessRegistrationName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Null or 40バイト以内
                    EntityValidator.CheckNull(businessRegistrationName, BusinessRegistrationNameCaption, tag);
                    // Null is rejected before the length limit of 40 is applied; values coming
                    // through the property setter are already shortened to that limit.
                    EntityValidator.CheckLength(businessRegistrationName, BusinessRegistrationNameLength, BusinessRegistrationNameCaption, tag);
                });
        }

        /// <summary>
        /// プロパティ:ユーザーIDの入力チェック
        /// </summary>
        /// <param name="checkAreaUserId">ユーザーID</param>
        /// <param name="throwOnError">入力チェックエラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">入力エラー時のプロパティ範囲指定</param>
        /// <returns>入力チェック結果</returns>
        public static bool ValidateCheckAreaUserId(int checkAreaUserId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // CheckAreaUserId has no initializer, so a new entity holds 0 here and is
                    // judged by CheckGreater against 0.
                    EntityValidator.CheckGreater<int>(checkAreaUserId, 0, CheckAreaUserIdCaption, tag);
                });
        }

        /// <summary>
        /// 入力エラーメッセージを取得します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call; empty before any run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// プロパティの入力チェックを行います。
        /// </summary>
        /// <returns>全プロパティの入力が正下だったらtrueを返し、エラーがあった場合はfalseを返します。</returns>
        public bool Validate()
        {
            // 一旦初期化
            StringBuilder er = new StringBuilder();
            // Reset first so a passing run clears the message of an earlier failing one.
            m_InvalidMessage = string.Empty;

            var checkMethods = new List<Func<bool>>();

            // Each check gets the property value both as input and as tag, with throwOnError true
            // so that failures arrive as exceptions in the loop below.
            checkMethods.Add(() => ValidateBusinessRegistrationNumber(this.BusinessRegistrationNumber, true, this.BusinessRegistrationNumber));
            checkMethods.Add(() => ValidateBusinessRegistrationName(this.BusinessRegistrationName, true, this.BusinessRegistrationName));
            checkMethods.Add(() => ValidateCheckAreaUserId(this.CheckAreaUserId, true, this.CheckAreaUserId));

            // チェック処理を実行
            foreach (var checkMethod in checkMethods)
            {
                // Only TormetoBEException is turned into a message; any other exception ends
                // Validate.
                try
                {
                    checkMethod.Invoke();
                }
                catch (TormetoBEException p)
                {
                    // Each message is put on its own line, so all three checks are reported rather
                    // than stopping at the first failure.
                    er.AppendLine(p.Message);
                }
            }

            // Any collected text means failure: it is stored for GetInvalidMessage and false is
            // returned; otherwise the message stays empty and true is returned.
            if (er.Length > 0)
            {
                m_InvalidMessage = er.ToString();
                return false;
            }

            return true;
        }

        // 入力エラー時のメッセージ
        private string m_InvalidMessage = string.Empty;

        #endregion
    }
}
