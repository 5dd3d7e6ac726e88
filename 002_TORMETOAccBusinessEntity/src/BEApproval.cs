/*
 * Holds one approval record (a header ID, an approval rank, the approving user's ID, the approval
 * time and an update time) and checks those values. Each static Validate method wraps the checks
 * for one value in ValidateItemHelper. The instance Validate calls all five with throwOnError set
 * to true and gathers the text of each caught TormetoBEException into m_InvalidMessage, which
 * GetInvalidMessage returns. Call Validate before GetInvalidMessage; until then the message is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	[Serializable]
	public class BEApproval : BusinessEntityBase, ICloneable, IMasterEntity, IEntityUpdateTime
	{
		public const String PhysicalTableName = @"Approval";
		public const String MasterName = @"仕訳承認・承認解除";

		public const String HeaderIdCaption = @"ヘッダーID";
		
		private Int32 m_HeaderId;
		[ToStringParameter]
		public Int32 HeaderId
		{
			get
			{
				return m_HeaderId;
			}
			set
			{
				m_HeaderId = value;
			}
		}

		public const String ApprovalRankCaption = @"承認階層";
		
		private ApprovalRank m_ApprovalRank;
		public ApprovalRank ApprovalRank
		{
			get
			{
				return m_ApprovalRank;
			}
			set
			{
				m_ApprovalRank = value;
			}
		}

		public const String ApprovalAreaUserIdCaption = @"承認ユーザーID";
		
		private Int32 m_ApprovalAreaUserId;
		[ToStringParameter]
		public Int32 ApprovalAreaUserId
		{
			get
			{
				return m_ApprovalAreaUserId;
			}
			set
			{
				m_ApprovalAreaUserId = value;
			}
		}

		public const String ApprovalDateTimeCaption = @"承認日付時間";
		
		private DateTime m_ApprovalDateTime;
		public DateTime ApprovalDateTime
		{
			get
			{
				return m_ApprovalDateTime;
			}
			set
			{
				m_ApprovalDateTime = value;
			}
		}

		public const String UpdateTimeCaption = @"更新日付時間";
		
		private DateTime m_UpdateTime;
		public DateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
			set
			{
				m_UpdateTime = value;
			}
		}
		
		/// <summary>
		/// Written only by Validate, which clears it on entry and sets it to the joined error lines
		/// when any check fails, so it reads empty before the first Validate call.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// Static, so a caller can check a single value before assigning it; the tag goes along
		/// with the check, and Validate passes the value itself as its tag.
		/// </summary>
		public static bool ValidateHeaderId(Int32 headerId, bool throwOnError, object tag)
        {
			// The lambda holds the checks and ValidateItemHelper applies them under throwOnError;
			// Validate passes true and catches TormetoBEException, so it expects a failure to
			// arrive as that exception.
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckNull(headerId, HeaderIdCaption, tag);
					// The bound 1 is handed to CheckGreater together with the caption, so a
					// failure message names the header ID field.
					EntityValidator.CheckGreater(headerId, 1, HeaderIdCaption, tag);
				}
			);
		}

		public static bool ValidateApprovalRank(ApprovalRank approvalRank, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckNull(approvalRank, ApprovalRankCaption, tag);
					// CheckEnum receives typeof(ApprovalRank) so it can test the value against
					// that enum's members.
					EntityValidator.CheckEnum(approvalRank, typeof(ApprovalRank), ApprovalRankCaption, tag);
				}
			);
		}

		public static bool ValidateApprovalAreaUserId(Int32 approvalAreaUserId, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckNull(approvalAreaUserId, ApprovalAreaUserIdCaption, tag);
					EntityValidator.CheckGreater(approvalAreaUserId, 1, ApprovalAreaUserIdCaption, tag);
				}
			);
		}

		public static bool ValidateApprovalDateTime(DateTime approvalDateTime, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					// Only a null check, so no ordering between the approval time and UpdateTime
					// is enforced.
					EntityValidator.CheckNull(approvalDateTime, ApprovalDateTimeCaption, tag);
				}
			);
		}

		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
				}
			);
		}

		/// <summary>
		/// Each field is checked inside its own try so one failure does not hide the others. Only
		/// TormetoBEException is caught; any other exception escapes and leaves m_InvalidMessage
		/// empty.
		/// </summary>
		public bool Validate()
        {
			StringBuilder sb = new StringBuilder();
			// Cleared first so a message from an earlier failed run does not survive a later
			// successful one.
			m_InvalidMessage = string.Empty;

			try
			{
				// The bool result is ignored; with true passed, a failure reaches the catch below
				// instead.
				ValidateHeaderId(this.HeaderId, true, this.HeaderId);
			}
			catch(TormetoBEException err)
			{
				// AppendLine keeps one message per line; if the header ID and user ID both fail,
				// the stored message is two lines in field order.
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalRank(this.ApprovalRank, true, this.ApprovalRank);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalAreaUserId(this.ApprovalAreaUserId, true, this.ApprovalAreaUserId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalDateTime(this.ApprovalDateTime, true, this.ApprovalDateTime);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			// One failing field out of five is enough to make sb non-empty and return false.
			if(0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}
		
		public string GetInvalidMessage()
        {
			return m_InvalidMessage;
		}
		
		public void CopyTo(BEApproval obj)
        {
            // This overload only narrows the parameter type; all the work is in base.CopyTo.
            base.CopyTo(obj);
		}
		
		/// <summary>
		/// new hides the base Clone so callers get a BEApproval without casting; the cast throws
		/// InvalidCastException if base.Clone returns some other type.
		/// </summary>
		public new BEApproval Clone()
        {
			return (BEApproval)(base.Clone());
		}
		
		public string DisplayEntity
		{
			get
			{
				// Returns only MasterName, so every instance shows the same text whatever its
				// field values.
				StringBuilder result = new StringBuilder();
				result.Append(MasterName);
				return result.ToString();
			}
		}
	}
}
