namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 集約区分
	/// </summary>
	public enum CombinationMode {

		/// <summary>
		/// 通常
		/// </summary>
		Normal = 0,

		/// <summary>
		/// 集約
		/// </summary>
		Combination = 1,
		Active = Normal,
		Deteled = Normal,
		New = Combination,
	}

}
