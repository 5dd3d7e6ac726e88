/*
 * Gives the position of each auto-transfer pattern element, numbered from 0 in declaration order.
 * Debit fields run from 5 to 15, credit fields from 16 to 26, and LabelString ends at 34, so
 * reordering members changes every later index.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 自動振替パターンの各要素の Index 列挙体です。
	/// </summary>
	public enum AutoReceivePatternItemIndex {
		Code = 0,
		Name,
		Kana,
		MgrCode,
		MgrName,
		DrBuCode,
		DrBuName,
		DrKmkCode,
		DrKmkName,
		DrHojoCode,
		DrHojoName,
		DrShoCode,
		DrShoName,
		DrTaxClassCode,
		DrTaxClassName,
		DrMoney,
		CrBuCode,
		CrBuName,
		CrKmkCode,
		CrKmkName,
		CrHojoCode,
		CrHojoName,
		CrShoCode,
		CrShoName,
		CrTaxClassCode,
		CrTaxClassName,
		CrMoney,
		Summary,
		DrTaxCalcMode,
		CrTaxCalcMode,
		Number1,
		Number2,
		InTran,
		Label,
		LabelString,
	}
}
