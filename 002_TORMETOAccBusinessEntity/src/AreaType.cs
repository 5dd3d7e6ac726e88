namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// エリアの種類を表します。
	/// </summary>
	public enum AreaType {

		/// <summary>
		/// 当期を表します。
		/// </summary>
		ThisArea,

		/// <summary>
		/// 前期を表します。
		/// </summary>
		PreviousArea,
	}
}
