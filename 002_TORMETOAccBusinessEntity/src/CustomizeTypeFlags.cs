using System;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 科目条件定義種別（表示種別と優先順）を表すビットフラグです。
	/// </summary>
	[Flags]
	public enum CustomizeTypeFlags {

		/// <summary>
		/// 指定なし
		/// </summary>
		None = 0x0,

		/// <summary>
		/// 表示
		/// </summary>
		Display = 0x1,

		/// <summary>
		/// 優先順
		/// </summary>
		Priority = 0x2,

		/// <summary>
		/// 名称
		/// </summary>
		Name = 0x4,

	}

}
