/*
 * Represents one value row that belongs to a business-analysis element. The row is keyed by
 * accounting-division, business-group and business IDs, and carries a decimal Element value and an
 * operation flag. Static ValidateXxx methods hold the per-field rules, and both this class's
 * Validate and BEBusinessAnalysisElementCondition call them. Validate gathers a message line for
 * each failing field and keeps the text for GetInvalidMessage.
 * BEBusinessAnalysisElement.ValidateBusinessAnalysisElementEntryList calls it for every row and
 * embeds that text in its own error.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析要素内容クラスです。
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisElementEntry : BusinessEntityBase ,ICloneable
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
        [ToStringParameterAttribute]
        public BusinessAnalysisOperationType OperationType
        {
            // Any value can be assigned, including values outside the enum; ValidateOperationType
            // is where the enum check happens.
            set { m_OperationType = value; }
            get { return m_OperationType; }
        }

        /// <summary>
        /// テーブル名を表します。
        /// </summary>
        public const string PhysicalTableName = "BusinessAnalysisElementEntry";

        /// <summary>
        /// マスタ名を表します。
        /// </summary>
        public const string MasterName = "経営分析分析要素内容";

        /// <summary>
        /// 経営分析分析要素IDの項目名を表します。
        /// </summary>
        public const string BusinessAnalysisElementIdCaption = "経営分析分析要素ID";

        /// <summary>
        /// 経営分析分析要素IDのフィールドへの参照を保持します。
        /// </summary>
        private int m_BusinessAnalysisElementId = default(System.Int32);

        /// <summary>
        /// 会計区分IDの項目名を表します。
        /// </summary>
        public const string MgrIdCaption = "会計区分ID";

        /// <summary>
        /// 会計区分IDのフィールドへの参照を保持します。
        /// </summary>
        private int m_MgrId = default(System.Int32);

        /// <summary>
        /// 事業グループIDの項目名を表します。
        /// </summary>
        public const string BuGroupIdCaption = "事業グループID";

        /// <summary>
        /// 事業グループIDのフィールドへの参照を保持します。
        /// </summary>
        private int m_BuGroupId = default(System.Int32);

        /// <summary>
        /// 事業IDの項目名を表します。
        /// </summary>
        public const string BuIdCaption = "事業ID";

        /// <summary>
        /// 事業IDのフィールドへの参照を保持します。
        /// </summary>
        private int m_BuId = default(System.Int32);

        /// <summary>
        /// 要素の項目名を表します。
        /// </summary>
        public const string ElementCaption = "要素";

        /// <summary>
        /// 要素のフィールドへの参照を保持します。
        /// </summary>
        private decimal m_Element = default(System.Decimal);

        /// <summary>
        /// 分析要素IDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 BusinessAnalysisElementId
        {
            // Validate does not check this ID.
            set { m_BusinessAnalysisElementId = value; }
            get { return m_BusinessAnalysisElementId; }
        }

        /// <summary>
        /// 会計区分IDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 MgrId
        {
            // This is plain storage with no range check; ValidateMgrId applies the rule.
            set { m_MgrId = value; }
            get { return m_MgrId; }
        }

        /// <summary>
        /// 事業グループIDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 BuGroupId
        {
            set { m_BuGroupId = value; }
            get { return m_BuGroupId; }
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
        /// 要素を取得、設定します。
        /// </summary>
        public Decimal Element
        {
            // Any decimal is accepted here, zero and negatives included. ValidateElement applies a
            // lower bound of decimal.Zero.
            set { m_Element = value; }
            get { return m_Element; }
        }

        /// <summary>
        /// 表示文字列を取得します。
        /// </summary>
        /// <returns>表示文字列を返します</returns>
        public String DisplayEntity
        {
            get
            {
                // Always returns MasterName, independent of the IDs and the value.
                StringBuilder entity = new StringBuilder();
                entity.Append(MasterName);
                return entity.ToString();
            }
        }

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
                    // The lower bound is 0 for all three IDs. The condition class calls this
                    // method with a null tag and throwOnError true, then turns the exception into
                    // its own message.
                    EntityValidator.CheckGreater<int>(mgrId, 0, MgrIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 事業グループIDのデータの正当性をチェックします。
        /// </summary>
        /// <param name="buGroupId">事業グループID</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // Same bound of 0 as the accounting-division ID.
                    EntityValidator.CheckGreater<int>(buGroupId, 0, BuGroupIdCaption, tag);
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
                    // Same bound of 0 as the other two IDs.
                    EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 要素のデータの正当性をチェックします。
        /// </summary>
        /// <param name="element">要素</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateElement(decimal element, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // decimal.Zero is passed as the bound, so the comparison stays in decimal with
                    // no conversion.
                    EntityValidator.CheckGreater<decimal>(element, decimal.Zero, ElementCaption, tag);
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
                    // Only membership in BusinessAnalysisOperationType is checked. Qualifying the
                    // caption with the class name resolves to this class's own constant.
                    EntityValidator.CheckEnum(operationType, typeof(BusinessAnalysisOperationType), BEBusinessAnalysisElementEntry.OperationTypeCaption, tag);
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
            // Cleared first, so a passing run leaves GetInvalidMessage empty even after an earlier
            // failure.
            m_InvalidMessage = String.Empty;

            try
            {
                // Each field has its own try, so one failure does not stop the rest. Each failed
                // field adds one line.
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateBuGroupId(BuGroupId, true, BuGroupId);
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
                // The element value is checked even when the IDs above failed.
                ValidateElement(Element, true, Element);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The flag value itself is passed as the tag.
                ValidateOperationType(this.OperationType, true, this.OperationType);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Lines appear in check order. For example, if MgrId and Element both fail, the ID
            // line comes first and the element line second.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }


        /// <summary>
        /// Holds the text from the last Validate call; the parent element reads it through
        /// GetInvalidMessage.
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
            // Returns only what Validate stored; it does not re-run the checks.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したBEBusinessAnalysisElementEntryクラスのインスタンスにメンバの内容を複写します
        /// </summary>
        /// <param name="obj">複写先のインスタンス</param>
        public void CopyTo(BEBusinessAnalysisElementEntry obj)
        {
            // Copying is left wholly to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このBEBusinessAnalysisElementEntryクラスと同じ型で、内容が等しいオブジェクトを生成して返します。（シャローコピー）
        /// </summary>
        /// <returns>生成されたオブジェクト</returns>
        new public BEBusinessAnalysisElementEntry Clone()
        {
            // Hides the base Clone with a typed version; the cast throws if the base returns
            // another type.
            return (BEBusinessAnalysisElementEntry)base.Clone();
        }
        #endregion
        #region ProtectedMember
        #endregion
        #region PrivateMember
        #endregion
    }
}
