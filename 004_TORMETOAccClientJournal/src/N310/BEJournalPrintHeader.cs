/*
 * Holds the header values for a journal printout as plain auto-properties. These are a company
 * name, a title, the journal date and number, five approval labels with five ApprovalStamp slots,
 * a BuName, and debit and credit account names at four levels in short and formal forms. No
 * methods are declared, so CopyTo and Clone calls go to BusinessEntityBase and return that base
 * type.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using System.Runtime.CompilerServices;

namespace TORMETO.Acc.Client.Journal.N310
{
	internal class BEJournalPrintHeader : BusinessEntityBase
	{
		[ToStringParameter]
		public string CompName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Title
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// JournalDate and JournalNumber carry no ToStringParameter. Neither do the stamps, BuName
		/// or the short Dr and Cr names. The attribute is on CompName, Title, the five labels and
		/// the formal names only.
		/// </summary>
		public IntDate JournalDate
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public int JournalNumber
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string ApprovalLabel1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string ApprovalLabel2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string ApprovalLabel3
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string ApprovalLabel4
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string ApprovalLabel5
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// ApprovalStamp1 to ApprovalStamp5 match ApprovalLabel1 to ApprovalLabel5 by their number
		/// only. Nothing in the class ties a stamp to its label or checks that both are set.
		/// </summary>
		public ApprovalStamp ApprovalStamp1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public ApprovalStamp ApprovalStamp2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public ApprovalStamp ApprovalStamp3
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public ApprovalStamp ApprovalStamp4
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public ApprovalStamp ApprovalStamp5
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// The short names here and the formal names from DrKmkFormalName on are separate
		/// properties. Neither is derived from the other, so a header needs both filled in.
		/// </summary>
		public string BuName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string DrKmkName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string DrHojoName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string DrCyuName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string DrShoName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string CrKmkName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string CrHojoName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string CrCyuName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public string CrShoName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DrKmkFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DrHojoFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DrCyuFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DrShoFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string CrKmkFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string CrHojoFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string CrCyuFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string CrShoFormalName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}
	}
}
