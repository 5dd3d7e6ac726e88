/*
 * Holds one BusinessAnalysisEnterDayCareType setting for a pair of accounting-division and
 * business IDs, plus an operation flag and two MasterLockType values. Static ValidateXxx methods
 * give the per-field rules. Validate runs four of them, collects one line for each failure, and
 * keeps the text for GetInvalidMessage. The lock types are plain auto-properties that Validate
 * does not check.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 施設区分別経営指標設定クラスです。
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisEnterDayCare : BusinessEntityBase, IReferenceMgrId, IReferenceBuId, IMgrMasterLock, IBuMasterLock,ICloneable
    {
        #region PublicMember
        /// <summary>
        /// 操作フラグの項目名を表します。
        /// </summary>
        public const string OperationTypeCaption = "操作フラグ";

        /// <summary>
        /// 操作フラグを保持します。
        /// </summary>
        private BusinessAnalysisOperationType m_OperationType = default(TORMETO.Acc.BusinessEntity.BusinessAnalysisOperationType);

        /// <summary>
        /// 操作フラグを取得、設定します。
        /// </summary>
        public BusinessAnalysisOperationType OperationType
        {
            // Any value can be assigned; ValidateOperationType does the enum check.
            set { m_OperationType = value; }
            get { return m_OperationType; }
        }

        /// <summary>
        /// テーブル名を表します。
        /// </summary>
        public const string PhysicalTableName = "BusinessAnalysisEnterDayCare";

        /// <summary>
        /// マスタ名を表します。
        /// </summary>
        public const string MasterName = "経営分析入所/通所設定";

        /// <summary>
        /// 会計区分IDの最小値を表します。
        /// </summary>
        public const Int32 MgrIdMinValue = 1;

        /// <summary>
        /// 会計区分IDの項目名を表します。
        /// </summary>
        public const string MgrIdCaption = "会計区分ID";

        /// <summary>
        /// 会計区分IDのフィールドへの参照を保持します。
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 事業IDの項目名を表します。
        /// </summary>
        public const string BuIdCaption = "事業ID";

        /// <summary>
        /// 事業IDのフィールドへの参照を保持します。
        /// </summary>
        private int m_BuId;

        /// <summary>
        /// 入所/通所の項目名を表します。
        /// </summary>
        public const string EnterDayCareCaption = "入所/通所";

        /// <summary>
        /// 入所/通所のフィールドへの参照を保持します。
        /// </summary>
        private BusinessAnalysisEnterDayCareType m_EnterDayCare;

        /// <summary>
        /// 会計区分IDのデータの正当性をチェックします。
        /// </summary>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);
                    // The bound comes from MgrIdMinValue (1) rather than the literal 0 used for
                    // BuId below, so the two IDs are checked against different limits.
                    EntityValidator.CheckGreater<int>(mgrId, MgrIdMinValue, MgrIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 事業IDのデータの正当性をチェックします。
        /// </summary>
        /// <param name="buId">事業ID</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(buId, BuIdCaption, tag);
                    // The business ID uses a literal bound of 0.
                    EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 入所/通所のデータの正当性をチェックします。
        /// </summary>
        /// <param name="enterDayCare">入所/通所</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateEnterDayCare(BusinessAnalysisEnterDayCareType enterDayCare, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(enterDayCare, EnterDayCareCaption, tag);
                    // CheckEnum tests the value against BusinessAnalysisEnterDayCareType.
                    EntityValidator.CheckEnum(enterDayCare, typeof(BusinessAnalysisEnterDayCareType), EnterDayCareCaption, tag);

                }
            );
        }

        /// <summary>
        /// 操作フラグのデータの正当性をチェックします。
        /// </summary>
        /// <param name="operationType">操作フラグ</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateOperationType(BusinessAnalysisOperationType operationType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // Only membership in BusinessAnalysisOperationType is checked, under this
                    // class's caption.
                    EntityValidator.CheckEnum(operationType, typeof(BusinessAnalysisOperationType), BEBusinessAnalysisEnterDayCare.OperationTypeCaption, tag);
                }
            );
        }

        /// <summary>
        /// データの正当性をチェックし、不正であった場合にエラー原因となったフィールド名をカンマ区切りで列挙した文字列を返却プロパティ(GetInvalidMessage)に格納します。
        /// </summary>
        /// <returns>
        /// 正常の場合はtrue
        /// 不正があった場合はfalse
        /// 呼び出した後にマスタ別の返却プロパティ(GetInvalidMessage)を参照してください。
        /// </returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Cleared first so that a stale failure message does not survive a passing run.
            m_InvalidMessage = String.Empty;

            try
            {
                // Each of the four checks sits in its own try, so every failing field adds its own
                // line instead of stopping the rest.
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The enter/day-care value is passed as both the value and the tag.
                ValidateEnterDayCare(EnterDayCare, true, EnterDayCare);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateOperationType(this.OperationType, true, this.OperationType);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Any collected text means failure, and the lines stay in check order:
            // accounting-division ID, business ID, enter/day-care type, operation flag.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// ロックされている会計区分IDを保持します。
        /// </summary>
        public MasterLockType MgrLockType
        {
            // This auto-property has no check, and Validate ignores it.
            set;
            get;
        }

        /// <summary>
        /// ロックされている事業IDを保持します。
        /// </summary>
        public MasterLockType BuLockType
        {
            // Like MgrLockType, this is stored without any check.
            set;
            get;
        }

        /// <summary>
        /// 会計区分IDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 MgrId
        {
            // Assignment stores the value as is; the MgrIdMinValue rule applies only in
            // ValidateMgrId.
            set { m_MgrId = value; }
            get { return m_MgrId; }
        }

        /// <summary>
        /// 事業IDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 BuId
        {
            set { m_BuId = value; }
            get { return m_BuId; }
        }

        /// <summary>
        /// 入所/通所を取得、設定します。
        /// </summary>
        public BusinessAnalysisEnterDayCareType EnterDayCare
        {
            // Any value can be assigned; the enum check runs only in ValidateEnterDayCare.
            set { m_EnterDayCare = value; }
            get { return m_EnterDayCare; }
        }

        /// <summary>
        /// Holds the text from the last Validate call, or empty if that call passed or none has
        /// been made.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// Validate()メソッド実行で不正があった場合、その内容を返します。
        /// </summary>
        /// <returns>
        /// 不正のあったフィールド名をカンマ区切りで列挙した文字列が返却されます。
        /// </returns>
        public string GetInvalidMessage()
        {
            // Returns the stored text without re-running the checks.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したBEBusinessAnalysisEnterDayCareクラスのインスタンスにメンバの内容を複写します
        /// </summary>
        /// <param name="obj">複写先のインスタンス</param>
        public void CopyTo(BEBusinessAnalysisEnterDayCare obj)
        {
            // Copying is left wholly to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このBEBusinessAnalysisEnterDayCareクラスと同じ型で、内容が等しいオブジェクトを生成して返します。（シャローコピー）
        /// </summary>
        /// <returns>生成されたオブジェクト</returns>
        new public BEBusinessAnalysisEnterDayCare Clone()
        {
            // Hides the base Clone with a typed version; the cast throws if the base returns
            // another type.
            return (BEBusinessAnalysisEnterDayCare)base.Clone();
        }

        /// <summary>
        /// 表示文字列を取得します。
        /// </summary>
        /// <returns>表示文字列を返します</returns>
        public string DisplayEntity
        {
            get
            {
                // Nothing is appended to the builder, so this property always returns an empty
                // string and includes no master name.
                StringBuilder entity = new StringBuilder();
                return entity.ToString();
            }
        }
        #endregion
        #region ProtectedMember
        #endregion
        #region PrivateMember
        #endregion
    }
}
