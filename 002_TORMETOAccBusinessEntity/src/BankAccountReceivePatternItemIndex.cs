/*
 * Gives the position of each bank-account pattern element, counted from 0 in declaration order up
 * to CommissionPaidType at 61. Each member's value is its position, so inserting a member
 * renumbers every member after it.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 金融機関パターンの各要素の Index 列挙体です。
	/// </summary>
	public enum BankAccountReceivePatternItemIndex {
		Code = 0,
		Name,
		BankCode,
		BankName,
		BankKana,
		BankBranchCode,
		BankBranchName,
		BankBranchKana,
		AccountKind,
		AccountNumber,
		ConsignmentNumber,
		ConsignmentName,
		ConsignmentKana,
		Separator,
		/// <summary>
		/// The six fee ranges take 14 to 19. The nine cable fees follow at 20 to 28, then the nine
		/// mail fees at 29 to 37.
		/// </summary>
		FeeRange1,
		FeeRange2,
		FeeRange3,
		FeeRange4,
		FeeRange5,
		FeeRange6,
		FeeCable1,
		FeeCable2,
		FeeCable3,
		FeeCable4,
		FeeCable5,
		FeeCable6,
		FeeCable7,
		FeeCable8,
		FeeCable9,
		FeeMail1,
		FeeMail2,
		FeeMail3,
		FeeMail4,
		FeeMail5,
		FeeMail6,
		FeeMail7,
		FeeMail8,
		FeeMail9,
		FeeGroupMode,
		BankAccountKmkCode,
		BankAccountKmkName,
		BankAccountHojoCode,
		BankAccountHojoName,
		CommissionKmkCode,
		CommissionKmkName,
		CommissionHojoCode,
		CommissionHojoName,
		/// <summary>
		/// The commission, commission-paid and miscellaneous-income groups each use six consecutive
		/// positions, from 43 up to 60.
		/// </summary>
		CommissionShoCode,
		CommissionShoName,
		CommissionPaidKmkCode,
		CommissionPaidKmkName,
		CommissionPaidHojoCode,
		CommissionPaidHojoName,
		CommissionPaidShoCode,
		CommissionPaidShoName,
		MiscellaneousIncomeKmkCode,
		MiscellaneousIncomeKmkName,
		MiscellaneousIncomeHojoCode,
		MiscellaneousIncomeHojoName,
		MiscellaneousIncomeShoCode,
		MiscellaneousIncomeShoName,
		CommissionPaidType,
	}

}
