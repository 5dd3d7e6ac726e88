/*
 * Defines one cash-flow adjusting journal detail row as a serializable entity, along with a
 * companion condition object used to pick such rows. The entity holds debit and credit ids,
 * amounts, reserve values, reference ids and four text fields. Static Validate* methods each check
 * one value, and Validate runs all of them, collecting the failure messages that GetInvalidMessage
 * returns afterwards. CustomizedClone returns a fresh instance for a row with no input and a typed
 * copy otherwise. The condition class keeps a single value, a list and an operator for each of
 * four ids, and its setters choose an operator only while it is still NotSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region entity
	/// <summary>
	/// Each item pairs a Caption constant, which is passed to the validators as the item's display
	/// name, with a private backing field. String items also have a Length constant. Integers start
	/// at 0 and strings at the empty string, so a newly constructed instance is exactly the blank
	/// row that CustomizedClone tests for.
	/// </summary>
	[Serializable]
	public class BECashFlowAdjustedSlipData : TORMETO.BaseFramework.BusinessEntityBase, TORMETO.BaseFramework.ICustomClonable, IDrCrKmkAndHojo, IDrCrKmk, TORMETO.BaseFramework.IMasterEntity
	{
		//物理テーブル名
		public const string PhysicalTableName = "CashFlowAdjustedSlipData";
			
		//マスタ名称
		public const string MasterName = "キャッシュ・フロー調整仕訳伝票明細";

		/// <summary>
		/// ヘッダーID を取得、設定します
		/// </summary>
		public const string HeaderIdCaption = "ヘッダーID";
		/// <summary>
		/// Compared with 0 through CheckGreater in ValidateHeaderId, so the default value of 0 on a
		/// new instance sits exactly at that check's boundary.
		/// </summary>
		private int	m_HeaderId;
        /// <summary>
        /// 行番号 を取得、設定します
        /// </summary>
        public const string LineNumberCaption = "行番号";
        /// <summary>
        /// The line number has no Validate method, is not checked by Validate, and is ignored by
        /// CustomizedClone when it decides whether the row is empty.
        /// </summary>
        private int m_LineNumber;
        /// <summary>
        /// 借方仕訳ID を取得、設定します
        /// </summary>
        public const string DrIdCaption = "借方仕訳ID";
        private int m_DrId;
        /// <summary>
        /// 借方主科目ID を取得、設定します
        /// </summary>
        public const string DrKmkIdCaption = "借方主科目ID";
        private int m_DrKmkId;
        /// <summary>
        /// 借方中科目ID を取得、設定します
        /// </summary>
        public const string DrHojoIdCaption = "借方中科目ID";
        private int m_DrHojoId;
        /// <summary>
        /// 借方小科目ID を取得、設定します
        /// </summary>
        public const string DrShoIdCaption = "借方小科目ID";
        private int m_DrShoId;
        /// <summary>
        /// 借方事業ID を取得、設定します
        /// </summary>
        public const string DrBuIdCaption = "借方事業ID";
        private int m_DrBuId;
        /// <summary>
        /// 借方金額 を取得、設定します
        /// </summary>
        public const string DrMoneyCaption = "借方金額";
        /// <summary>
        /// The setter stores any decimal value. The range -99999999999 to 999999999999 is applied
        /// only by ValidateDrMoney, so the lower limit has one digit fewer than the upper limit.
        /// </summary>
        private decimal m_DrMoney;
        /// <summary>
        /// 借方予備1 を取得、設定します
        /// </summary>
        public const string DrReserve1Caption = "借方予備1";
        /// <summary>
        /// Reserve values go through a null check and then a greater-than-0 check, but none of the
        /// six reserves takes part in the CustomizedClone emptiness test.
        /// </summary>
        private int m_DrReserve1;
        /// <summary>
        /// 借方予備2 を取得、設定します
        /// </summary>
        public const string DrReserve2Caption = "借方予備2";
        private int m_DrReserve2;
        /// <summary>
        /// 借方予備3 を取得、設定します
        /// </summary>
        public const string DrReserve3Caption = "借方予備3";
        private int m_DrReserve3;
        /// <summary>
        /// 貸方仕訳ID を取得、設定します
        /// </summary>
        public const string CrIdCaption = "貸方仕訳ID";
        private int m_CrId;
        /// <summary>
        /// 貸方主科目ID を取得、設定します
        /// </summary>
        public const string CrKmkIdCaption = "貸方主科目ID";
        private int m_CrKmkId;
        /// <summary>
        /// 貸方中科目ID を取得、設定します
        /// </summary>
        public const string CrHojoIdCaption = "貸方中科目ID";
        private int m_CrHojoId;
        /// <summary>
        /// 貸方小科目ID を取得、設定します
        /// </summary>
        public const string CrShoIdCaption = "貸方小科目ID";
        private int m_CrShoId;
        /// <summary>
        /// 貸方事業ID を取得、設定します
        /// </summary>
        public const string CrBuIdCaption = "貸方事業ID";
        private int m_CrBuId;
        /// <summary>
        /// 貸方金額 を取得、設定します
        /// </summary>
        public const string CrMoneyCaption = "貸方金額";
        /// <summary>
        /// The credit amount uses the same limits as the debit amount in ValidateCrMoney; the two
        /// validators need to be kept in step if the limits change.
        /// </summary>
        private decimal m_CrMoney;
        /// <summary>
        /// 貸方予備1 を取得、設定します
        /// </summary>
        public const string CrReserve1Caption = "貸方予備1";
        private int m_CrReserve1;
        /// <summary>
        /// 貸方予備2 を取得、設定します
        /// </summary>
        public const string CrReserve2Caption = "貸方予備2";
        private int m_CrReserve2;
        /// <summary>
        /// 貸方予備3 を取得、設定します
        /// </summary>
        public const string CrReserve3Caption = "貸方予備3";
        private int m_CrReserve3;
        /// <summary>
        /// 仕訳摘要ID を取得、設定します
        /// </summary>
        public const string RemIdCaption = "仕訳摘要ID";
        /// <summary>
        /// Validated against 0 like the other ids; CustomizedClone does not look at it.
        /// </summary>
        private int m_RemId;
        /// <summary>
        /// 数字１ を取得、設定します
        /// </summary>
        public const string Number1Caption = "数字１";
        /// <summary>
        /// ValidateNumber1 passes the literal 6 to CheckLength instead of this constant, so editing
        /// this value alone does not change that check.
        /// </summary>
        public const int Number1Length = 6;
        /// <summary>
        /// Starts empty and, because of the setter, never holds null when read through Number1.
        /// </summary>
        private string m_Number1 = string.Empty;
        /// <summary>
        /// 数字２ を取得、設定します
        /// </summary>
        public const string Number2Caption = "数字２";
        /// <summary>
        /// Passed by ValidateNumber2 to CheckLength as the length limit for Number2.
        /// </summary>
        public const int Number2Length = 23;
        private string m_Number2 = string.Empty;
        /// <summary>
        /// フセン を取得、設定します
        /// </summary>
        public const string LabelIdCaption = "フセン";
        private int m_LabelId;
        /// <summary>
        /// フセン文字列 を取得、設定します
        /// </summary>
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>
        /// Passed by ValidateLabelString to CheckLength as the length limit.
        /// </summary>
        public const int LabelStringLength = 30;
        private string m_LabelString = string.Empty;
        /// <summary>
        /// 仕訳摘要文字列 を取得、設定します
        /// </summary>
        public const string SummaryCaption = "仕訳摘要文字列";
        /// <summary>
        /// Passed by ValidateSummary to CheckLength as the length limit.
        /// </summary>
        public const int SummaryLength = 256;
        private string m_Summary = string.Empty;

		/// <summary>
		/// ヘッダーID のチェックを行います
		/// </summary>
		public static bool ValidateHeaderId( int headerId, bool throwOnError, object tag )
		{
			// The check is wrapped in a delegate so that ValidateItemHelper runs it under the
			// caller's throwOnError choice, and the helper's bool is returned unchanged. The tag
			// argument is forwarded to the validator together with the caption.
			return BusinessEntityBase.ValidateItemHelper( throwOnError, delegate
			{
 				TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(headerId, 0, HeaderIdCaption, tag);
			} );
		}
        /// <summary>
        /// Uses the same single CheckGreater against 0 as ValidateHeaderId. DrKmkId, DrHojoId,
        /// DrShoId, DrBuId and the matching credit-side ids follow this same form and differ only
        /// in value and caption.
        /// </summary>
        public static bool ValidateDrId(int drId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drId, 0, DrIdCaption, tag);
            });
        }
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drShoId, 0, DrShoIdCaption, tag);
            });
        }
        public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drBuId, 0, DrBuIdCaption, tag);
            });
        }
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // Three checks run in order on this line: the lower bound -99999999999, the upper
                // bound 999999999999, and then CheckZeroEnd with 0. If one of them throws, the
                // checks after it are skipped, so Validate records at most one message for this
                // amount.
                TORMETO.BaseFramework.EntityValidator.CheckGreater<decimal>(drMoney, -99999999999M, DrMoneyCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckLessThan<decimal>(drMoney, 999999999999M, DrMoneyCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
            });
        }
        public static bool ValidateDrReserve1(int drReserve1, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // CheckNull runs before the range check; if it throws, CheckGreater never runs for
                // this reserve value.
                TORMETO.BaseFramework.EntityValidator.CheckNull(drReserve1, DrReserve1Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drReserve1, 0, DrReserve1Caption, tag);
            });
        }
        public static bool ValidateDrReserve2(int drReserve2, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckNull(drReserve2, DrReserve2Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drReserve2, 0, DrReserve2Caption, tag);
            });
        }
        public static bool ValidateDrReserve3(int drReserve3, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckNull(drReserve3, DrReserve3Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(drReserve3, 0, DrReserve3Caption, tag);
            });
        }
        public static bool ValidateCrId(int crId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crId, 0, CrIdCaption, tag);
            });
        }
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crShoId, 0, CrShoIdCaption, tag);
            });
        }
        public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crBuId, 0, CrBuIdCaption, tag);
            });
        }
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // Same three checks in the same order as the debit amount, with the same limits
                // and the same single-message outcome when one of them throws.
                TORMETO.BaseFramework.EntityValidator.CheckGreater<decimal>(crMoney, -99999999999M, CrMoneyCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckLessThan<decimal>(crMoney, 999999999999M, CrMoneyCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
            });
        }
        public static bool ValidateCrReserve1(int crReserve1, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // Credit reserves repeat the debit reserve pattern of a null check followed by
                // CheckGreater against 0.
                TORMETO.BaseFramework.EntityValidator.CheckNull(crReserve1, CrReserve1Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crReserve1, 0, CrReserve1Caption, tag);
            });
        }
        public static bool ValidateCrReserve2(int crReserve2, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckNull(crReserve2, CrReserve2Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crReserve2, 0, CrReserve2Caption, tag);
            });
        }
        public static bool ValidateCrReserve3(int crReserve3, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckNull(crReserve3, CrReserve3Caption, tag);
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(crReserve3, 0, CrReserve3Caption, tag);
            });
        }
        public static bool ValidateRemId(int remId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // The journal summary id is compared with 0 like the other reference ids.
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(remId, 0, RemIdCaption, tag);
            });
        }
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // Four checks run in order: null, length against 6, half-width characters, and
                // AccEntityValidator.CheckSpace. A value read from the Number1 property is never
                // null because the setter replaces null with an empty string, but a raw argument
                // from another caller can be null.
                TORMETO.BaseFramework.EntityValidator.CheckNull(number1, Number1Caption, tag); TORMETO.BaseFramework.EntityValidator.CheckLength(number1, 6, Number1Caption, tag); TORMETO.BaseFramework.EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag); AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
            });
        }
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // Runs the same four checks as Number1, except that the length limit comes from
                // Number2Length, which is 23.
                TORMETO.BaseFramework.EntityValidator.CheckNull(number2, Number2Caption, tag); TORMETO.BaseFramework.EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag); TORMETO.BaseFramework.EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag); AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
            });
        }
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                TORMETO.BaseFramework.EntityValidator.CheckGreater<int>(labelId, 0, LabelIdCaption, tag);
            });
        }
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // The label text gets only the null and length checks (limit 30). It has no
                // half-width or space check, unlike the two number strings.
                TORMETO.BaseFramework.EntityValidator.CheckNull(labelString, LabelStringCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
            });
        }
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                // The summary text gets only the null and length checks, with a limit of 256.
                TORMETO.BaseFramework.EntityValidator.CheckNull(summary, SummaryCaption, tag); TORMETO.BaseFramework.EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }
		/// <summary>
		/// ビジネスエンティティオブジェクトの内容が、データベースに格納する内容として正しいかを検証します。
		/// </summary>
		/// <returns>true：正しい／false：正しくない</returns>
		public bool Validate()
		{
			// Collects one line per failing item, in the order the checks below run.
			StringBuilder messages = new StringBuilder();
			// Cleared first so that a message left by an earlier failed run does not survive a run
			// that passes.
			m_InvalidMessage = string.Empty;
			
			// Each check runs in its own try block with throwOnError set to true. A thrown
			// TormetoBEException carries that field's message, and the catch below records it so
			// the next check still runs. Any other exception type is not caught here and leaves
			// Validate immediately.
			try
			{
				// The value itself is passed as the tag, so each failure carries the offending
				// value along with its caption.
				ValidateHeaderId(this.HeaderId, true, this.HeaderId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				// AppendLine puts each item's message on its own line, so the order of the stored
				// text follows the order of these blocks.
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrId(this.DrId, true, this.DrId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrShoId(this.DrShoId, true, this.DrShoId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrBuId(this.DrBuId, true, this.DrBuId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				// The debit amount block records at most one message even though three range
				// checks run inside it.
				ValidateDrMoney(this.DrMoney, true, this.DrMoney);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				// Reserve blocks run after the amount, so their messages come after any amount
				// message.
				ValidateDrReserve1(this.DrReserve1, true, this.DrReserve1);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrReserve2(this.DrReserve2, true, this.DrReserve2);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateDrReserve3(this.DrReserve3, true, this.DrReserve3);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrId(this.CrId, true, this.CrId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrShoId(this.CrShoId, true, this.CrShoId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrBuId(this.CrBuId, true, this.CrBuId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrMoney(this.CrMoney, true, this.CrMoney);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrReserve1(this.CrReserve1, true, this.CrReserve1);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrReserve2(this.CrReserve2, true, this.CrReserve2);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateCrReserve3(this.CrReserve3, true, this.CrReserve3);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateRemId(this.RemId, true, this.RemId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				// Passes the property value, which the setter has already null-coerced and trimmed
				// at the end, so the length check counts characters after that trim.
				ValidateNumber1(this.Number1, true, this.Number1);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateNumber2(this.Number2, true, this.Number2);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateLabelId(this.LabelId, true, this.LabelId);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				ValidateLabelString(this.LabelString, true, this.LabelString);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			try
			{
				// The summary is the last item checked, so its message, if any, is always the
				// final line of the stored text.
				ValidateSummary(this.Summary, true, this.Summary);
			}
			catch (TORMETO.BaseFramework.TormetoBEException ex)
			{
				messages.AppendLine(ex.Message);
			}
			// Any recorded line makes the whole row invalid. For example, if only the HeaderId and
			// RemId checks fail, the stored text holds two lines with the HeaderId message first.
			if( 0 < messages.Length )
			{
				// Only a failing run stores text here; a passing run leaves the empty string set
				// at the start.
				m_InvalidMessage = messages.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Written only by Validate, and read back through GetInvalidMessage.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		
		/// <summary>
		/// 明細の入力内容が空であれば新しいインスタンスを、そうでなければ複製を返します
		/// </summary>
		public object CustomizedClone()
		{
			// Fifteen values are tested: the Kmk, Hojo, Sho and Bu ids on both sides, both
			// amounts, LabelId, and the four strings. HeaderId, LineNumber, DrId, CrId, RemId and
			// the reserves are not tested. So a row holding only HeaderId 5 and LineNumber 3 is
			// replaced by a blank instance where both are 0.
			if (this.DrKmkId == 0 && this.CrKmkId == 0 && this.DrHojoId == 0 && 
				this.CrHojoId == 0 && this.DrShoId == 0 && this.CrShoId == 0 && 
				this.DrBuId == 0 && this.CrBuId == 0 && this.DrMoney == 0 && 
				this.CrMoney == 0 && this.LabelId == 0 && string.IsNullOrEmpty(this.LabelString) &&
				string.IsNullOrEmpty(this.Summary) && string.IsNullOrEmpty(this.Number1) && string.IsNullOrEmpty(this.Number2))
			{
				// A blank instance with every field at its default, not a copy of this one.
				return new BECashFlowAdjustedSlipData();
			}
			// Uses the typed Clone further below, which casts the result of base.Clone.
			return this.Clone();
		}

		/// <summary>
		/// Returns the text from the most recent Validate call, or an empty string if Validate has
		/// not run or last passed.
		/// </summary>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

        /// <summary>
        /// ToStringParameterAttribute is on HeaderId, the Id, KmkId, HojoId, ShoId and BuId of each
        /// side, RemId and LabelId. The amounts, reserves, LineNumber and the four strings do not
        /// carry it.
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute]
		public int HeaderId
		{
			get
			{
				return this.m_HeaderId;
			}
			set
			{
				this.m_HeaderId = value;
			}
		}
        /// <summary>
        /// Plain storage with no attribute and no validator.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return this.m_LineNumber;
            }
            set
            {
                this.m_LineNumber = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int DrId
        {
            get
            {
                return this.m_DrId;
            }
            set
            {
                this.m_DrId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int DrKmkId
        {
            get
            {
                return this.m_DrKmkId;
            }
            set
            {
                this.m_DrKmkId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int DrHojoId
        {
            get
            {
                return this.m_DrHojoId;
            }
            set
            {
                this.m_DrHojoId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int DrShoId
        {
            get
            {
                return this.m_DrShoId;
            }
            set
            {
                this.m_DrShoId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int DrBuId
        {
            get
            {
                return this.m_DrBuId;
            }
            set
            {
                this.m_DrBuId = value;
            }
        }
        /// <summary>
        /// The setter applies no rounding or range check; the amount limits are enforced only when
        /// Validate runs.
        /// </summary>
        public decimal DrMoney
        {
            get
            {
                return this.m_DrMoney;
            }
            set
            {
                this.m_DrMoney = value;
            }
        }
        public int DrReserve1
        {
            get
            {
                return this.m_DrReserve1;
            }
            set
            {
                this.m_DrReserve1 = value;
            }
        }
        public int DrReserve2
        {
            get
            {
                return this.m_DrReserve2;
            }
            set
            {
                this.m_DrReserve2 = value;
            }
        }
        public int DrReserve3
        {
            get
            {
                return this.m_DrReserve3;
            }
            set
            {
                this.m_DrReserve3 = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int CrId
        {
            get
            {
                return this.m_CrId;
            }
            set
            {
                this.m_CrId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int CrKmkId
        {
            get
            {
                return this.m_CrKmkId;
            }
            set
            {
                this.m_CrKmkId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int CrHojoId
        {
            get
            {
                return this.m_CrHojoId;
            }
            set
            {
                this.m_CrHojoId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int CrShoId
        {
            get
            {
                return this.m_CrShoId;
            }
            set
            {
                this.m_CrShoId = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int CrBuId
        {
            get
            {
                return this.m_CrBuId;
            }
            set
            {
                this.m_CrBuId = value;
            }
        }
        public decimal CrMoney
        {
            get
            {
                return this.m_CrMoney;
            }
            set
            {
                this.m_CrMoney = value;
            }
        }
        public int CrReserve1
        {
            get
            {
                return this.m_CrReserve1;
            }
            set
            {
                this.m_CrReserve1 = value;
            }
        }
        public int CrReserve2
        {
            get
            {
                return this.m_CrReserve2;
            }
            set
            {
                this.m_CrReserve2 = value;
            }
        }
        public int CrReserve3
        {
            get
            {
                return this.m_CrReserve3;
            }
            set
            {
                this.m_CrReserve3 = value;
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int RemId
        {
            get
            {
                return this.m_RemId;
            }
            set
            {
                this.m_RemId = value;
            }
        }
        public string Number1
        {
            get
            {
                return this.m_Number1;
            }
            set
            {
                // Null becomes an empty string, and TrimEnd with an empty array removes trailing
                // white space, so "12  " is stored as "12". Leading white space is kept.
                this.m_Number1 = (value ?? "").TrimEnd(new char[0]);
            }
        }
        public string Number2
        {
            get
            {
                return this.m_Number2;
            }
            set
            {
                // Same null-to-empty conversion and trailing white-space trim as Number1.
                this.m_Number2 = (value ?? "").TrimEnd(new char[0]);
            }
        }
        [TORMETO.BaseFramework.ToStringParameterAttribute]
        public int LabelId
        {
            get
            {
                return this.m_LabelId;
            }
            set
            {
                this.m_LabelId = value;
            }
        }
        public string LabelString
        {
            get
            {
                return this.m_LabelString;
            }
            set
            {
                // Same conversion and trim. The 30-character limit is checked only in
                // ValidateLabelString, not here.
                this.m_LabelString = (value ?? "").TrimEnd(new char[0]);
            }
        }
        public string Summary
        {
            get
            {
                return this.m_Summary;
            }
            set
            {
                // Same conversion and trim. The 256-character limit is checked only in
                // ValidateSummary.
                this.m_Summary = (value ?? "").TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// Only forwards to the base CopyTo with a typed argument; the copying itself happens in
        /// the base class.
        /// </summary>
        public void CopyTo(BECashFlowAdjustedSlipData obj)
        {
            base.CopyTo(obj);
        }
		
		/// <summary>
		/// The new modifier hides the base Clone so callers get a typed copy. The cast expects
		/// base.Clone to return an object of this class.
		/// </summary>
		public new BECashFlowAdjustedSlipData Clone()
		{
			return (BECashFlowAdjustedSlipData)base.Clone();
		}
		
		/// <summary>
		/// Builds its text from MasterName alone, so every instance shows the same text whatever
		/// its field values.
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				StringBuilder resultValue = new StringBuilder();
				resultValue.Append( MasterName );
				return resultValue.ToString();
			}
		}
	}
	#endregion

	#region entityCondition
	/// <summary>
	/// Holds query criteria for four ids: HeaderId, DrId, CrId and RemId. Each id has a single
	/// value, a list of values and an operator, and the value and list setters fill in the operator
	/// only while it is NotSet.
	/// </summary>
	[Serializable]
	public class BECashFlowAdjustedSlipDataCondition : TORMETO.BaseFramework.BusinessEntityBase
	{

		/// <summary>
		/// Each list starts empty and non-null. The setters store the reference they are given, so
		/// a caller's list is held directly rather than copied, and null is accepted.
		/// </summary>
		private List<int> m_HeaderIdCollection = new List<int>();
        private List<int> m_DrIdCollection = new List<int>();
        private List<int> m_CrIdCollection = new List<int>();
        private List<int> m_RemIdCollection = new List<int>();
		private int	m_HeaderId;
		/// <summary>
		/// Set by the HeaderId or HeaderIdCollection setter only while it is NotSet;
		/// HeaderIdOperator can overwrite it at any time.
		/// </summary>
		private TORMETO.BaseFramework.WhereQueryOperator m_HeaderIdOperator;
        private int m_DrId;
        private TORMETO.BaseFramework.WhereQueryOperator m_DrIdOperator;
        private int m_CrId;
        private TORMETO.BaseFramework.WhereQueryOperator m_CrIdOperator;
        private int m_RemId;
        private TORMETO.BaseFramework.WhereQueryOperator m_RemIdOperator;
		/// <summary>
		/// Only Validate writes this field, and GetInvalidMessage returns it.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		
		/// <summary>
		/// ビジネスエンティティオブジェクトの内容が、データベースに格納する内容として正しいかを検証します。
		/// </summary>
		/// <returns>true：正しい／false：正しくない</returns>
		public bool Validate()
		{
			StringBuilder messages = new StringBuilder();
			m_InvalidMessage = string.Empty;
			
			if( 0 < messages.Length )
			{
				m_InvalidMessage = messages.ToString();
				return false;
			}
			return true;
		}

		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		public int HeaderId
		{
			get
			{
				return this.m_HeaderId;
			}
			set
			{
				// Order matters here. Setting HeaderId and then HeaderIdCollection leaves the
				// operator at Equal, while doing it the other way round leaves In. An operator
				// already assigned through HeaderIdOperator is never changed by this setter.
				this.m_HeaderId = value;
				if (m_HeaderIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
				{
					m_HeaderIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
		}

		public List<int> HeaderIdCollection
		{
			get
			{
				return this.m_HeaderIdCollection;
			}
			set
			{
				// Assigning any list, including an empty one, selects In while the operator is
				// NotSet. Adding items to the list returned by the getter does not run this
				// setter, so it leaves the operator untouched.
				this.m_HeaderIdCollection = value;
				if (m_HeaderIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
					{
					m_HeaderIdOperator = TORMETO.BaseFramework.WhereQueryOperator.In;
				}
			}
		}

		public TORMETO.BaseFramework.WhereQueryOperator HeaderIdOperator
		{
			get
			{
				return this.m_HeaderIdOperator;
			}
			set
			{
				// A direct assignment always wins. Assigning NotSet again lets the next value or
				// list setter choose the operator.
				this.m_HeaderIdOperator = value;
			}
		}
        public int DrId
        {
            get
            {
                return this.m_DrId;
            }
            set
            {
                // Same first-setter-wins rule as HeaderId: this setter selects Equal only if
                // DrIdOperator is still NotSet.
                this.m_DrId = value;
                if (m_DrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_DrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        public List<int> DrIdCollection
        {
            get
            {
                return this.m_DrIdCollection;
            }
            set
            {
                // Selects In only while DrIdOperator is NotSet, so setting DrId first keeps the
                // operator at Equal.
                this.m_DrIdCollection = value;
                if (m_DrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_DrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.In;
                }
            }
        }

        public TORMETO.BaseFramework.WhereQueryOperator DrIdOperator
        {
            get
            {
                return this.m_DrIdOperator;
            }
            set
            {
                // Overrides whatever the DrId or DrIdCollection setter chose.
                this.m_DrIdOperator = value;
            }
        }
        public int CrId
        {
            get
            {
                return this.m_CrId;
            }
            set
            {
                // Selects Equal for CrIdOperator only if no operator has been chosen yet.
                this.m_CrId = value;
                if (m_CrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_CrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        public List<int> CrIdCollection
        {
            get
            {
                return this.m_CrIdCollection;
            }
            set
            {
                // Selects In for CrIdOperator only while it is NotSet; the list reference is
                // stored as given.
                this.m_CrIdCollection = value;
                if (m_CrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_CrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.In;
                }
            }
        }

        public TORMETO.BaseFramework.WhereQueryOperator CrIdOperator
        {
            get
            {
                return this.m_CrIdOperator;
            }
            set
            {
                // A direct assignment replaces any operator chosen by the CrId setters.
                this.m_CrIdOperator = value;
            }
        }
        public int RemId
        {
            get
            {
                return this.m_RemId;
            }
            set
            {
                // Selects Equal for RemIdOperator only if it is still NotSet.
                this.m_RemId = value;
                if (m_RemIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_RemIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        public List<int> RemIdCollection
        {
            get
            {
                return this.m_RemIdCollection;
            }
            set
            {
                // Selects In for RemIdOperator only while it is NotSet, following the same order
                // rule as the other three ids.
                this.m_RemIdCollection = value;
                if (m_RemIdOperator == TORMETO.BaseFramework.WhereQueryOperator.NotSet)
                {
                    m_RemIdOperator = TORMETO.BaseFramework.WhereQueryOperator.In;
                }
            }
        }

        public TORMETO.BaseFramework.WhereQueryOperator RemIdOperator
        {
            get
            {
                return this.m_RemIdOperator;
            }
            set
            {
                // A direct assignment overrides the operator the RemId setters chose.
                this.m_RemIdOperator = value;
            }
        }

        public void CopyTo(BECashFlowAdjustedSlipDataCondition obj)
        {
            // Only forwards to the base CopyTo; lists and operators are copied there, not here.
            base.CopyTo(obj);
        }
		
		public new BECashFlowAdjustedSlipDataCondition Clone()
		{
			// Typed wrapper around base.Clone that hides the base method with new and casts the
			// result to the condition type.
			return (BECashFlowAdjustedSlipDataCondition)base.Clone();
		}
	}
	#endregion
}
