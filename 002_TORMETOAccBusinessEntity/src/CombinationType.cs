namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 集約区分
	/// </summary>
	public enum CombinationType {

		/// <summary>
		/// 科目
		/// </summary>
		Kmk = 0,

		/// <summary>
		/// 補助
		/// </summary>
		Hojo = 1,

		/// <summary>
		/// 中小書き
		/// </summary>
		Cyu = 2,

		/// <summary>
		/// 小書き
		/// </summary>
		Sho = 3,

	}

}
