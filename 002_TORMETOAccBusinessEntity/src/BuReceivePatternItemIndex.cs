using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 部門パターンの各要素の Index 列挙体です。
	/// </summary>
	public enum BuReceivePatternItemIndex {
		/// <summary>
		/// Column positions from 0; Kana is 4. Append new members only.
		/// </summary>
		MgrCode = 0,
		MgrName,
		Code,
		Name,
		Kana,
	}
}
