/*
 * Carries the input flags for an initial-registration import, together with three lists: dates,
 * budget numbers and amounts. Validate checks only the three lists. Each list must be present and
 * every element must pass its own Validate, and failures are gathered into the message that
 * GetInvalidMessage returns. The boolean flags and ZanUpdate are never checked. The static
 * per-list validators can also be called on their own, with throwOnError chosen by the caller.
 */
namespace TORMETO.Acc.BusinessEntity.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 初期登録相対処理
    /// </summary>
    [Serializable]
    public class BECombinationDataInputData : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 入力エラーの文言 GetInvalidMessage()が返す文字列
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 残高上書きフラグ
        /// </summary>
        public bool InputDateZan { get; set; }

        /// <summary>
        /// 期首残高フラグ
        /// </summary>
        public bool InputBeginningBalance { get; set; }

        /// <summary>
        /// 過去残高フラグ
        /// </summary>
        public bool InputPastZan { get; set; }

        /// <summary>
        /// 当初数値フラグ
        /// </summary>
        public bool InputFirst { get; set; }

        /// <summary>
        /// 決算修正数値フラグ
        /// </summary>
        public bool InputRevision { get; set; }

        /// <summary>
        /// 流用数値フラグ
        /// </summary>
        public bool InputDivert { get; set; }

        /// <summary>
        /// 翌期繰越フラグ
        /// </summary>
        public bool InputNext { get; set; }

        /// <summary>
        /// 残高上書きフラグ caption
        /// </summary>
        public const string ZanUpdateCaption = "残高上書きフラグ";

        /// <summary>
        /// 残高上書きフラグ
        /// </summary>
        public bool ZanUpdate { get; set; }

        /// <summary>
        /// 受入日付list
        /// </summary>
        public List<BECombinationDataInputDate> InputDateList
        {
            get { return m_InputDateList; }
            set { m_InputDateList = value; }
        }
        public const string InputDateListCaption = "受入日付";
        /// <summary>
        /// Starts as an empty list, so a new instance does not hand null to the validators; the
        /// setter accepts null, which then goes to CheckNull before any element is visited.
        /// </summary>
        private List<BECombinationDataInputDate> m_InputDateList = new List<BECombinationDataInputDate>();
        /// <summary>
        /// 受入予算list
        /// </summary>
        public List<BECombinationBugetInputNumber> InputBudgetList
        {
            get { return m_InputBudgetList; }
            set { m_InputBudgetList = value; }
        }
        public const string InputBudgetListCaption = "受入予算";
        private List<BECombinationBugetInputNumber> m_InputBudgetList = new List<BECombinationBugetInputNumber>();
        /// <summary>
        /// 受入金額
        /// </summary>
        public List<BECombinationData> DataList
        {
            get { return m_DataList; }
            set { m_DataList = value; }
        }
        public const string DataListCaption = "受入金額";
        private List<BECombinationData> m_DataList = new List<BECombinationData>();



        /// <summary>
        /// パラメータが日付リストとして有効な値かどうかを検証
        /// </summary>
        public static bool ValidateInputDateList(List<BECombinationDataInputDate> inputDateList, bool throwOnError, string itemName, object tag)
        {
            // ForEach stops at the first element whose Validate fails, and the thrown message
            // carries only that element's GetInvalidMessage. With three dates where the second and
            // third are invalid, only the second is reported. Validate passes the list itself as
            // the tag.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckNull(inputDateList, itemName, tag); inputDateList.ForEach(delegate(BECombinationDataInputDate inputDataCore) { if (!inputDataCore.Validate()) { throw new TormetoBEException(itemName, inputDataCore.GetInvalidMessage(), tag); } }); });
        }
        /// <summary>
        /// パラメータが額入力リストとして有効な値かどうかを検証
        /// </summary>
        public static bool ValidateInputBudgetList(List<BECombinationBugetInputNumber> inputBudgetList, bool throwOnError, string itemName, object tag)
        {
            // Same pattern as ValidateInputDateList, run over the budget number list.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckNull(inputBudgetList, itemName, tag); inputBudgetList.ForEach(delegate(BECombinationBugetInputNumber inputDataCore) { if (!inputDataCore.Validate()) { throw new TormetoBEException(itemName, inputDataCore.GetInvalidMessage(), tag); } }); });
        }
        /// <summary>
        /// パラメータがデータリストとして有効な値かどうかを検証
        /// </summary>
        public static bool ValidateDataList(List<BECombinationData> dataList, bool throwOnError, string itemName, object tag)
        {
            // Same pattern again over the amount list, with each BECombinationData validating
            // itself.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckNull(dataList, itemName, tag); dataList.ForEach(delegate(BECombinationData inputDataCore) { if (!inputDataCore.Validate()) { throw new TormetoBEException(itemName, inputDataCore.GetInvalidMessage(), tag); } }); });
        }

        public void CopyTo(BECombinationDataInputData obj)
        {
            // Adds nothing to the base copy.
            base.CopyTo(obj);
        }
        public new BECombinationDataInputData Clone()
        {
            // Relies on base.Clone producing an object of this type; otherwise the cast throws
            // InvalidCastException.
            return (BECombinationDataInputData)base.Clone();
        }
        public string GetInvalidMessage()
        {
            // Empty until Validate fails; reset at the start of each Validate call.
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            var builder = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // 受入日付
            try
            { ValidateInputDateList(InputDateList, true, InputDateListCaption, InputDateList); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 額入力リスト
            try
            { ValidateInputBudgetList(InputBudgetList, true, InputBudgetListCaption, InputBudgetList); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 金額リスト
            try
            { ValidateDataList(DataList, true, DataListCaption, DataList); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // Holds up to three lines, one for each failing list, since each list validator throws
            // at most once.
            if (0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }
    }
}
