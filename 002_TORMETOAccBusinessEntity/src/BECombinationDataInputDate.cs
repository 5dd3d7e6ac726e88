/*
 * Validates a combination number and its input date. The date may be left empty only when the
 * combination number is 0. Validate runs both checks independently, stores the messages in
 * m_InvalidMessage, and GetInvalidMessage returns them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>BECombinationDataInputDateBase</summary>
	[Serializable]
	public class BECombinationDataInputDate : BusinessEntityBase, IBusinessEntityBase
	{
		#region --- Caption ---
		/// <summary>[caption] CombinationNumber</summary>
		public const string CombinationNumberCaption = "合算番号";
		/// <summary>[caption] InputDate</summary>
		public const string InputDateCaption = "日付";
		#endregion

		#region --- BusinessEntityItem ---
		/// <summary>[property] CombinationNumber</summary>
		public int CombinationNumber { get; set; }
		
		/// <summary>[property] InputDate</summary>
		public IntDate InputDate { get; set; }
		#endregion

		#region --- Validate ---
		/// <summary>
		/// Checks the number against a lower bound of 1 and an upper bound of 12.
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
		/// allowEmpty is computed outside the lambda. For example, CombinationNumber 0 lets an
		/// empty date pass, while CombinationNumber 3 requires a date to be set.
		/// </summary>
		private static bool ValidateDate(IntDate date, int combinationNumber, bool throwOnError, string itemName, object tag)
		{
			var allowEmpty = combinationNumber == 0;
			return ValidateItemHelper(throwOnError, () =>
				{
					EntityValidator.CheckDateEmpty(date, allowEmpty, itemName, tag);
				});
		}
		#endregion

		#region --- CopyTo ---
		public void CopyTo(BECombinationDataInputDate obj)
		{
			base.CopyTo(obj);
		}
		#endregion

		#region --- Clone ---
		public new BECombinationDataInputDate Clone()
		{
			return (BECombinationDataInputDate)base.Clone();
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

		/// <summary>
		/// The number is checked first, but the date check still runs if the number check fails;
		/// both messages are kept.
		/// </summary>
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

            try
            {
                // The combination number is passed in so the date check can decide whether an
                // empty date is allowed.
                ValidateDate(this.InputDate, this.CombinationNumber, true, InputDateCaption, this.InputDate);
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
