using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>BEAnnualUpdateConditionBase</summary>
    public class BEAnnualUpdateCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region --- Caption ---
        /// <summary>[caption] DataAreaName</summary>
        public const string DataAreaNameCaption = "データ領域名";
        /// <summary>[caption] TaxAccountMode</summary>
        public const string TaxAccountModeCaption = "消費税の更新方法";
        /// <summary>[caption] CashFlowMode</summary>
        public const string CashFlowModeCaption = "キャッシュ・フロー科目残高の更新方法";
        /// <summary>[caption] UpdateInTranElimination</summary>
        public const string UpdateInTranEliminationCaption = "期首残高の内部取引消去を更新するか";
        /// <summary>[caption] UpdateFirstBudget</summary>
        public const string UpdateFirstBudgetCaption = "次年度の当初予算を更新するか";
        /// <summary>[caption] UpdateStatement</summary>
        public const string UpdateFinancialStatementsCaption = "決算書テーブルの更新";
        #endregion

        #region --- BusinessEntityItem ---
        /// <summary>[property] DataAreaName</summary>
        public string DataAreaName { get; set; }

        /// <summary>[property] TaxAccountMode</summary>
        public TaxAccountMode TaxAccountMode { get; set; }

        /// <summary>[property] CashFlowMode</summary>
        public CfPaperType CashFlowMode { get; set; }

        /// <summary>[property] UpdateInTranElimination</summary>
        public bool UpdateInTranElimination { get; set; }

        /// <summary>[property] UpdateFirstBudget</summary>
        public bool UpdateFirstBudget { get; set; }

        /// <summary>[property] UpdateNotes </summary>
        public bool UpdateNotes { get; set; }

        /// <summary>[property] UpdateStatement</summary>
        public bool UpdateStatement { get; set; }

        /// <summary>[property] UpdateWam</summary>
        public bool UpdateWam { get; set; }

        /// <summary>[property] UpdateInventoryEdit</summary>
        public bool UpdateInventoryEdit { get; set; }
        #endregion

        #region --- Constructor ---
        public BEAnnualUpdateCondition()
            : base()
        {
            // A new instance starts with an empty name, not null. Validate allows an empty name,
            // so a default instance passes that check.
            this.DataAreaName = string.Empty;
            // Direct is set because Common is rejected by ValidateCashFlowMode, so a default
            // instance passes the cash-flow check.
            this.CashFlowMode = CfPaperType.Direct;
        }
        #endregion

        #region --- Validate ---
        /// <summary>
        /// Wraps the enum check in ValidateItemHelper so that throwOnError applies to it in the
        /// same way as to the other item checks.
        /// </summary>
        private static bool ValidateEnumValue(object target, Type enumType, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(target, enumType, itemName, tag);
            });
        }

        /// <summary>
        /// 文字列項目の妥当性チェック
        /// </summary>
        /// <param name="target">検査対象</param>
        /// <param name="maxlength">検査対象文字列の長さの上限を表す値</param>
        /// <param name="allowEmpty">検査対象文字列が空であることを許可する場合はtrue, それ以外はfalse</param>
        /// <param name="throwOnError">検査に不正な値が指定された場合に、エラーを通知するならばtrue, それ以外はfalse</param>
        /// <param name="itemName">検査対象文字列項目の論理名</param>
        /// <param name="tag">任意の補足情報</param>
        /// <returns>検査に合格した場合はtrue, それ以外はfalse</returns>
        private static bool ValidateText(string target, int maxlength, bool allowEmpty, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check runs whatever allowEmpty says; allowEmpty only decides whether
                // the empty-string check is added.
                EntityValidator.CheckNull(target, itemName, tag);
                if (!allowEmpty)
                {
                    EntityValidator.CheckEmpty(target, itemName, tag);
                }
                EntityValidator.CheckLength(target, maxlength, itemName, tag);
            });
        }

        private static bool ValidateCashFlowMode(CfPaperType cashFlowMode, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The general enum check runs first, so a value outside CfPaperType is reported
                // through that check before the Common test is reached.
                EntityValidator.CheckEnum(cashFlowMode, typeof(CfPaperType), itemName, tag);
                if (cashFlowMode == CfPaperType.Common)
                {
                    // Common is a defined CfPaperType value but is refused here, so only the other
                    // defined values are accepted.
                    throw new TormetoBEEnumException(itemName, string.Format("{0}に設定可能な値ではありません。", itemName), tag);
                }
            });
        }
        #endregion

        #region --- CopyTo ---
        public void CopyTo(BEAnnualUpdateCondition obj)
        {
            base.CopyTo(obj);
        }
        #endregion

        #region --- Clone ---
        public new BEAnnualUpdateCondition Clone()
        {
            return (BEAnnualUpdateCondition)base.Clone();
        }
        #endregion

        #region --- GetInvalidMessage ---
        /// <summary>
        /// Returns the text from the most recent Validate call. It is empty before Validate is
        /// first called and after a passing run.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #region --- Validate ---
        private string m_InvalidMessage = string.Empty;

        public bool Validate()
        {
            var messages = new StringBuilder();
            // Clears the previous result so a message from an earlier failed run does not survive
            // a later run that passes.
            this.m_InvalidMessage = string.Empty;

            // Each check has its own try block, so a failure in one check does not stop the later
            // checks; all failures are collected.
            try
            {
                // The name may be empty and is limited to 20 characters. The value itself is
                // passed as the tag.
                ValidateText(this.DataAreaName, 20, true, true, DataAreaNameCaption, this.DataAreaName);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateEnumValue(this.TaxAccountMode, typeof(TaxAccountMode), true, TaxAccountModeCaption, this.TaxAccountMode);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateCashFlowMode(this.CashFlowMode, true, CashFlowModeCaption, this.CashFlowMode);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            // Any collected text means at least one check failed. The messages are joined line by
            // line, one line for each failing check.
            if (0 < messages.Length)
            {
                this.m_InvalidMessage = messages.ToString();
                return false;
            }

            return true;
        }
        #endregion
    }
}
