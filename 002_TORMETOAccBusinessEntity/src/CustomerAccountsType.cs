namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 取引先元帳の種類です。
	/// </summary>
	public enum CustomerAccountsType {

		/// <summary>補助注残台帳</summary>
		HojoAccounts = 0,

		/// <summary>中書残高台帳</summary>
		CyuAccounts = 1,

		/// <summary>小書残高台帳</summary>
		ShoAccounts = 2,

	}

}
