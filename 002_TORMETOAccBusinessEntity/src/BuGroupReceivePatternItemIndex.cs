using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 事業グループパターンの各要素の Index 列挙体です。
	/// </summary>
	public enum BuGroupReceivePatternItemIndex {
		/// <summary>
		/// Column positions from 0; EntryName is 6. Append new members only.
		/// </summary>
		MgrCode = 0,
		MgrName,
		Code,
		Name,
		Kana,
		EntryCode,
		EntryName,
	}
}
