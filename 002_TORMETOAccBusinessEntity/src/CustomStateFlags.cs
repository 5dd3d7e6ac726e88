using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 内訳帳・別途内訳・部門別内訳作成指定オプションを表すビットフラグです。
	/// </summary>
	[Flags]
	public enum CustomStateFlags {

		/// <summary>
		/// 指定なし
		/// </summary>
		None = 0x0,

		/// <summary>
		/// 借方貸方の番号があっている
		/// </summary>
		DrCrMatchNumber = 0x1,

	}

}
