/*
 * Gives the position of each budget pattern element, numbered from 0 in declaration order. The
 * twelve monthly amounts take 15 to 26 and Memo ends at 36, so inserting a member shifts every
 * later position.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 予算パターンの各要素の Index 列挙体です。
	/// </summary>
	public enum BudgetReceivePatternItemIndex {
		MgrCode = 0,
		MgrName,
		BuCode,
		BuName,
		NpcBudgetType,
		BudgetNumber,
		BudgetDate,
		KmkCode,
		KmkName,
		CyuCode,
		CyuName,
		ShoCode,
		ShoName,
		BudgetDataType,
		DistributionMode,
		Monthly1,
		Monthly2,
		Monthly3,
		Monthly4,
		Monthly5,
		Monthly6,
		Monthly7,
		Monthly8,
		Monthly9,
		Monthly10,
		Monthly11,
		Monthly12,
		Month,
		Summary,
		Price,
		Quantity1,
		Unit1,
		Quantity2,
		Unit2,
		InTranType,
		Money,
		Memo
	}

}
