/*
 * Validates one combination of budget type and budget count. Validate runs both checks, each in
 * its own try block, and gathers their exception messages into m_InvalidMessage. GetInvalidMessage
 * returns that text after a failed run. Copying and cloning are left to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>BECombinationBugetInputNumberBase</summary>
    [Serializable]
    public class BECombinationBugetInputNumber : BusinessEntityBase, IBusinessEntityBase
    {
        #region --- Caption ---
        /// <summary>[caption] NpcBudgetType</summary>
        public const string NpcBudgetTypeCaption = "予算区分";
        /// <summary>[caption] BugetNumber</summary>
        public const string BugetNumberCaption = "予算回数";
        #endregion

        #region --- BusinessEntityItem ---
        /// <summary>[property] NpcBudgetType</summary>
        public NpcBudgetType NpcBudgetType { get; set; }

        /// <summary>[property] BugetNumber</summary>
        public short BugetNumber { get; set; }
        #endregion

        #region --- Validate ---
        /// <summary>
        /// Accepts only defined NpcBudgetType values other than First and Next; those two are valid
        /// enum members but are explicitly refused here.
        /// </summary>
        private static bool ValidateNpcBudgetType(NpcBudgetType npcBudgetType, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(npcBudgetType, typeof(NpcBudgetType), itemName, tag);
                // This runs after the enum check, so an out-of-range value is reported by
                // CheckEnum rather than by this message.
                if (npcBudgetType == NpcBudgetType.First || npcBudgetType == NpcBudgetType.Next)
                {
                    throw new TormetoBEEnumException(itemName, string.Format("{0}にFirst(当初)とNext(次年度)を設定することはできません。", itemName), tag);
                }
            });
        }

        /// <summary>
        /// Bounds the count by 1 below and 99 above. Whether each bound is inclusive is decided
        /// inside EntityValidator.
        /// </summary>
        private static bool ValidateBugetNumber(short bugetNumber, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The short count is widened to int so that the generic check can compare it with
                // the int literals.
                EntityValidator.CheckGreater<int>(bugetNumber, 1, itemName, tag);
                EntityValidator.CheckLessThan<int>(bugetNumber, 99, itemName, tag);
            });
        }
        #endregion

        #region --- CopyTo ---
        public void CopyTo(BECombinationBugetInputNumber obj)
        {
            base.CopyTo(obj);
        }
        #endregion

        #region --- Clone ---
        public new BECombinationBugetInputNumber Clone()
        {
            return (BECombinationBugetInputNumber)base.Clone();
        }
        #endregion

        #region --- GetInvalidMessage ---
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
            // Resetting the message first keeps the result from a previous run from leaking into
            // this one.
            this.m_InvalidMessage = string.Empty;

            // The type and count checks are independent, so both are tried even if the first one
            // fails.
            try
            {
                ValidateNpcBudgetType(this.NpcBudgetType, true, NpcBudgetTypeCaption, this.NpcBudgetType);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateBugetNumber(this.BugetNumber, true, BugetNumberCaption, this.BugetNumber);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            // Returns false and keeps the joined messages whenever either check added text.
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
