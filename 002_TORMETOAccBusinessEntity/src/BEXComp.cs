/*
 * Bundles a company's basic-information entity with its month ranges and approval-seal list, and
 * checks that none of them, nor any list element, is null. Validate runs the three static checks
 * with throwOnError true and collects each TormetoBEException message rather than stopping at the
 * first. It then stores the combined text for GetInvalidMessage. Copy and clone go to the base
 * class, and DisplayEntity returns only MasterName.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region メインクラス

	/// <summary>
	/// BEXComp
	/// </summary>
	[Serializable()]
	public class BEXComp : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity
	{ 
		#region メンバー変数
		public const string PhysicalTableName = "XComp";
		public const string MasterName = "法人基本情報";
		#endregion

		#region 検証メソッド
		/// <summary>
		/// 法人基本情報の妥当性を検証する。
		/// </summary>
		/// <param name="comp">対象インスタンス</param>
		/// <param name="throwOnError">無効であった場合に例外をスローさせるか否か</param>
		/// <returns>検証結果</returns>
		public static bool ValidateComp(BEComp comp, bool throwOnError, object tag)
		{
			// The delegate throws when the check fails; per the throwOnError parameter,
			// ValidateItemHelper decides whether that exception reaches the caller.
			return ValidateItemHelper(throwOnError, delegate() {
				EntityValidator.CheckNull(comp, MasterName, tag);
			});
		}

		/// <summary>
		/// 月度範囲の妥当性を検証する。
		/// </summary>
		/// <param name="monthRanges">対象インスタンス</param>
		/// <param name="throwOnError">無効であった場合に例外をスローさせるか否か</param>
		/// <returns>検証結果</returns>
		public static bool ValidateMonthRanges(List<BEMonthRange> monthRanges, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate() {
				// The list is checked before ForEach walks its elements, and every element uses
				// the same caption, so the message does not say which element was null.
				EntityValidator.CheckNull(monthRanges, MonthRangesCaption, tag);
				monthRanges.ForEach(delegate(BEMonthRange monthRange) {
					EntityValidator.CheckNull(monthRange, MonthRangesCaption, tag);
				});
			});
		}

		/// <summary>
		/// 検印欄情報の妥当性を検証する。
		/// </summary>
		/// <param name="approvalSeals">対象インスタンス</param>
		/// <param name="throwOnError">無効であった場合に例外をスローさせるか否か</param>
		/// <returns>検証結果</returns>
		public static bool ValidateApprovalSeals(List<BEApprovalSeal> approvalSeals, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate() {
				EntityValidator.CheckNull(approvalSeals, ApprovalSealsCaption, tag);
                approvalSeals.ForEach(delegate(BEApprovalSeal approvalSeal) {
                    EntityValidator.CheckNull(approvalSeal, ApprovalSealsCaption, tag);
                });
			});
		}
		#endregion

		/// <inheritdoc/>
		public bool Validate()
		{
			StringBuilder msg = new StringBuilder();
			// Cleared first so text from an earlier failing run does not survive a passing one.
			m_InvalidMessage = String.Empty;
			// Each check sits in its own try block, so a failure in one still lets the rest run
			// and add their messages; exceptions outside TormetoBEException are not caught here.
			try
			{
				ValidateComp(Comp, true, Comp);
			}
			catch(TormetoBEException ex)
			{
				msg.AppendLine(ex.Message);
			}
			try
			{
				ValidateMonthRanges(MonthRanges, true, MonthRanges);
			}
            catch (TormetoBEException ex)
			{
				msg.AppendLine(ex.Message);
			}
			try
			{
				ValidateApprovalSeals(ApprovalSeals, true, ApprovalSeals);
			}
            catch (TormetoBEException ex)
			{
				msg.AppendLine(ex.Message);
            }
            // Any appended message, one per line, marks the entity invalid.
            if (0 < msg.Length)
            {
                m_InvalidMessage = msg.ToString();
                return false;
            }
            return true;
        }

#region プロパティ
		/// <summary>
		/// 法人基本情報
		/// </summary>
		public BEComp Comp
        {
			get
            {
				return m_Comp;
			}
			set
            {
				m_Comp = value;
			}
		}
		public const string CompCaption = "法人基本情報";
		private BEComp m_Comp;


		/// <summary>
		/// 月度範囲
		/// </summary>
		public List<BEMonthRange> MonthRanges
        {
			get
            {
				return m_MonthRanges;
			}
			set
            {
				m_MonthRanges = value;
			}
		}
		public const string MonthRangesCaption = "月度範囲";
		private List<BEMonthRange> m_MonthRanges;


		/// <summary>
		/// 検印欄情報
		/// </summary>
		public List<BEApprovalSeal> ApprovalSeals
        {
			get
            {
				return m_ApprovalSeals;
			}
			set
            {
				m_ApprovalSeals = value;
			}
		}
		public const string ApprovalSealsCaption = "検印欄情報";
		private List<BEApprovalSeal> m_ApprovalSeals;

		#endregion

		/// <inheritdoc />
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		private string m_InvalidMessage = String.Empty;

        /// <inheritdoc />
        public void CopyTo(BEXComp obj)
		{
			base.CopyTo(obj);
		}

        /// <inheritdoc />
        public new BEXComp Clone()
        {
            // The base Clone result is cast back, so it has to be a BEXComp instance.
            return (BEXComp)base.Clone();
        }
		
		/// <inheritdoc />
		public string DisplayEntity
		{ 
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);
				return sb.ToString();
			}
		}
	}
	#endregion
}
