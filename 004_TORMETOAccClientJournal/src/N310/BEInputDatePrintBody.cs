/*
 * Holds the values for one body line of a printout as plain auto-properties. These are a
 * management code and name, the Denp id, date and number, a label, and debit and credit account
 * names in short and formal forms at four levels (Kmk, Hojo, Cyu, Sho). It also holds combined
 * detail strings, a mark, tax and main amounts, a voucher mode, two numbers, two remarks, five
 * approver slots with five times, and a combined MgrAndBu string. There is no validation or
 * derived logic. The only methods are typed CopyTo and Clone, which forward to BusinessEntityBase.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using System;
using System.Runtime.CompilerServices;

namespace TORMETO.Acc.Client.Journal.N310
{
	internal class BEInputDatePrintBody : BusinessEntityBase
	{
		[ToStringParameter]
		public DataType Type
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string MgrCode
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string MgrName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public int DenpId
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public IntDate DenpDate
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public int DenpNum
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Rem
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public int LabelId
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string LabelString
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public int InTran
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string BuName
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// The debit (Dr) and credit (Cr) sides mirror each other, with a Name and a FormalName at
		/// each of the Kmk, Hojo, Cyu and Sho levels. Nothing here fills the short name from the
		/// formal one or the reverse, so callers must set both.
		/// </summary>
		[ToStringParameter]
		public string DrKmkName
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
		public string DrHojoName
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
		public string DrCyuName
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
		public string DrShoName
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
		public string CrKmkName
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
		public string CrHojoName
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
		public string CrCyuName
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
		public string CrShoName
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

		/// <summary>
		/// The Detail strings are held separately from the per-level names above. No code here
		/// builds them from those names, so changing a level name leaves these values unchanged.
		/// </summary>
		[ToStringParameter]
		public string DetailHojo
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DetailCyuAndSho
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DetailHojoFormal
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string DetailCyuAndShoFormal
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Mark
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// Both amounts are nullable, so an unset amount is null rather than 0. Code that sums or
		/// formats these values has to treat null separately from a real zero.
		/// </summary>
		[ToStringParameter]
		public decimal? TaxMoney
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public decimal? Money
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public VoucherMode VoucherMode
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Number1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Number2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Remarks1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		[ToStringParameter]
		public string Remarks2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// These five approver slots and the five times below are the only members without
		/// ToStringParameter. ApprovalUser1 goes with ApprovalDateTime1 by number only, and nothing
		/// links the two. An unset user stays null, while an unset time is a value type and stays
		/// DateTime.MinValue.
		/// </summary>
		public BEAreaUser ApprovalUser1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public BEAreaUser ApprovalUser2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public BEAreaUser ApprovalUser3
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public BEAreaUser ApprovalUser4
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public BEAreaUser ApprovalUser5
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public DateTime ApprovalDateTime1
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public DateTime ApprovalDateTime2
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public DateTime ApprovalDateTime3
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public DateTime ApprovalDateTime4
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		public DateTime ApprovalDateTime5
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

		/// <summary>
		/// MgrAndBu is stored on its own, apart from MgrCode, MgrName and BuName. Setting those
		/// properties does not update it.
		/// </summary>
		[ToStringParameter]
		public string MgrAndBu
		{
			[CompilerGenerated]
			get;
			[CompilerGenerated]
			set;
		}

	    /// <summary>
	    /// 'new' hides the inherited CopyTo with an overload typed to this class. The body adds
	    /// nothing and passes the target straight to base.CopyTo, so the base implementation alone
	    /// decides which properties reach obj.
	    /// </summary>
	    public new void CopyTo(BEInputDatePrintBody obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// Hides the inherited Clone so callers get this type without casting. If base.Clone ever
		/// returned an object of another type, the cast would throw InvalidCastException instead of
		/// returning null.
		/// </summary>
		public new BEInputDatePrintBody Clone()
		{
			return (BEInputDatePrintBody)base.Clone();
		}
	}
}
