/*
 * Holds five approval level settings, each an ApprovalLevel enum value, and checks them. Each
 * static ValidateApprovalLevelN runs one enum membership check through ValidateItemHelper. The
 * instance Validate calls all five in order with throwOnError true and collects the message of
 * each caught TormetoBEException. It stores the result for GetInvalidMessage. Clone, CopyTo and
 * DisplayEntity add nothing beyond the base class and the MasterName constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	[Serializable]
	public class BEApprovalLevel : BusinessEntityBase, ICloneable, IMasterEntity
	{
		public const String PhysicalTableName = @"ApprovalLevel";
		public const String MasterName = @"承認階層";

		public const String ApprovalLevel1Caption = @"承認階層１";
		
		private ApprovalLevel m_ApprovalLevel1;
		public ApprovalLevel ApprovalLevel1
		{
			get
			{
				return m_ApprovalLevel1;
			}
			set
			{
				m_ApprovalLevel1 = value;
			}
		}

		public const String ApprovalLevel2Caption = @"承認階層２";
		
		private ApprovalLevel m_ApprovalLevel2;
		public ApprovalLevel ApprovalLevel2
		{
			get
			{
				return m_ApprovalLevel2;
			}
			set
			{
				m_ApprovalLevel2 = value;
			}
		}

		public const String ApprovalLevel3Caption = @"承認階層３";
		
		private ApprovalLevel m_ApprovalLevel3;
		public ApprovalLevel ApprovalLevel3
		{
			get
			{
				return m_ApprovalLevel3;
			}
			set
			{
				m_ApprovalLevel3 = value;
			}
		}

		public const String ApprovalLevel4Caption = @"承認階層４";
		
		private ApprovalLevel m_ApprovalLevel4;
		public ApprovalLevel ApprovalLevel4
		{
			get
			{
				return m_ApprovalLevel4;
			}
			set
			{
				m_ApprovalLevel4 = value;
			}
		}

		public const String ApprovalLevel5Caption = @"承認階層５";
		
		private ApprovalLevel m_ApprovalLevel5;
		public ApprovalLevel ApprovalLevel5
		{
			get
			{
				return m_ApprovalLevel5;
			}
			set
			{
				m_ApprovalLevel5 = value;
			}
		}
		
		/// <summary>
		/// Set only by Validate; it stays empty until a Validate call finds a failing level.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// There is no null check because an enum field is a value type and always holds a value;
		/// only its membership in ApprovalLevel is passed to CheckEnum.
		/// </summary>
		public static bool ValidateApprovalLevel1(ApprovalLevel approvalLevel1, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckEnum(approvalLevel1, typeof(ApprovalLevel), ApprovalLevel1Caption, tag);
				}
			);
		}

		public static bool ValidateApprovalLevel2(ApprovalLevel approvalLevel2, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckEnum(approvalLevel2, typeof(ApprovalLevel), ApprovalLevel2Caption, tag);
				}
			);
		}

		public static bool ValidateApprovalLevel3(ApprovalLevel approvalLevel3, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckEnum(approvalLevel3, typeof(ApprovalLevel), ApprovalLevel3Caption, tag);
				}
			);
		}

		public static bool ValidateApprovalLevel4(ApprovalLevel approvalLevel4, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckEnum(approvalLevel4, typeof(ApprovalLevel), ApprovalLevel4Caption, tag);
				}
			);
		}

		public static bool ValidateApprovalLevel5(ApprovalLevel approvalLevel5, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, 
				() =>
				{
					EntityValidator.CheckEnum(approvalLevel5, typeof(ApprovalLevel), ApprovalLevel5Caption, tag);
				}
			);
		}

		public bool Validate()
        {
			StringBuilder sb = new StringBuilder();
			// Reset on each call so a message from an earlier failing run is gone after a passing
			// run.
			m_InvalidMessage = string.Empty;

			try
			{
				// Levels are checked in order 1 to 5, each in its own try, so a failing level does
				// not stop the later ones from being checked.
				ValidateApprovalLevel1(this.ApprovalLevel1, true, this.ApprovalLevel1);
			}
			catch(TormetoBEException err)
			{
				// Each failure adds one line; if levels 2 and 4 hold undefined values, the stored
				// message has two lines, level 2 first.
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalLevel2(this.ApprovalLevel2, true, this.ApprovalLevel2);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalLevel3(this.ApprovalLevel3, true, this.ApprovalLevel3);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalLevel4(this.ApprovalLevel4, true, this.ApprovalLevel4);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				ValidateApprovalLevel5(this.ApprovalLevel5, true, this.ApprovalLevel5);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			// Any collected message makes the whole entity invalid, even when only one of the five
			// levels fails.
			if(0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns the text from the last Validate call, or an empty string when that call passed
		/// or none has run.
		/// </summary>
		public string GetInvalidMessage()
        {
			return m_InvalidMessage;
		}
		
		public void CopyTo(BEApprovalLevel obj)
        {
            // Only narrows the parameter type; copying is done entirely by base.CopyTo.
            base.CopyTo(obj);
		}
		
		/// <summary>
		/// Hides the base Clone to return the derived type; the cast throws InvalidCastException if
		/// base.Clone returns a different type.
		/// </summary>
		public new BEApprovalLevel Clone()
        {
			return (BEApprovalLevel)(base.Clone());
		}
		
		public string DisplayEntity
		{
			get
			{
				// The text is the fixed MasterName only, identical for every instance.
				StringBuilder result = new StringBuilder();
				result.Append(MasterName);
				return result.ToString();
			}
		}
	}
}
