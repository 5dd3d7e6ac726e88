/*
 * Validates a combination number together with a from/to date range used for output. Validate
 * checks the number, then each date, then the order of the two dates. Each check is wrapped in its
 * own try block, so every failure is reported. The joined text is kept for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>BECombinationDataOutputDateBase</summary>
	[Serializable]
	public class BECombinationDataOutputDate : BusinessEntityBase, IBusinessEntityBase
	{
		#region --- Caption ---
		/// <summary>[caption] CombinationNumber</summary>
		public const string CombinationNumberCaption = "合算番号";
		/// <summary>[caption] FromDate</summary>
		public const string FromDateCaption = "集計開始日";
		/// <summary>[caption] ToDate</summary>
		public const string ToDateCaption = "集計終了日";
		#endregion

		#region --- BusinessEntityItem ---
		/// <summary>[property] CombinationNumber</summary>
		public int CombinationNumber { get; set; }

        /// <summary>[property] FromDate</summary>
        public IntDate FromDate { get; set; }

        /// <summary>[property] ToDate</summary>
        public IntDate ToDate { get; set; }
        #endregion

        #region --- Validate ---
        /// <summary>
        /// Uses the same bounds as the input-date entity: 1 as the lower limit and 12 as the upper
        /// limit.
        /// </summary>
        private static bool ValidateCombinationNumber(int combinationNumber, bool throwOnError, string itemName, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(combinationNumber, 1, itemName, tag);
				EntityValidator.CheckLessThan(combinationNumber, 12, itemName, tag);
			});
		}

		/// <summary>
		/// Either date may be empty only when the combination number is 0. Any other number
		/// requires the date to be set.
		/// </summary>
		private static bool ValidateDate(IntDate date, int combinationNumber, bool throwOnError, string itemName, object tag)
		{
			var allowEmpty = combinationNumber == 0;
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckDateEmpty(date, allowEmpty, itemName, tag);
			});
		}

        /// <summary>
        /// Checks the relation between the from and to dates through AccEntityValidator, passing
        /// the two captions so the message can name both items.
        /// </summary>
        private static bool ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, bool throwOnError, string fromItemName, string toItemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, toItemName, fromItemName, tag);
            });
        }
		#endregion

		#region --- CopyTo ---
		public void CopyTo(BECombinationDataOutputDate obj)
		{
			base.CopyTo(obj);
		}
		#endregion

		#region --- Clone ---
		public new BECombinationDataOutputDate Clone()
		{
			return (BECombinationDataOutputDate)base.Clone();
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
			this.m_InvalidMessage = string.Empty;

			try
			{
				ValidateCombinationNumber(this.CombinationNumber, true, CombinationNumberCaption, this.CombinationNumber);
			}
			catch (TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}

            // FromDate and ToDate are checked separately so that each produces its own message.
            try
            {
                ValidateDate(this.FromDate, this.CombinationNumber, true, FromDateCaption, this.FromDate);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(this.ToDate, this.CombinationNumber, true, ToDateCaption, this.ToDate);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            // The range check still runs when an earlier date check has failed, so a single
            // Validate call can report both an empty date and a range message.
            try
            {
                // ToDate is passed as the tag for the range check.
                ValidateDateFromTo(this.FromDate, this.ToDate, true, FromDateCaption, ToDateCaption, this.ToDate);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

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
