using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
	/// <summary>
	/// データ更新させる際に利用されます。
	/// </summary>
	internal class SA800ReportEventArgs : EventArgs
	{
		/// <summary>
		/// 帳簿データ出力処理の取得または設定します。
		/// </summary>
		public BusinessEntityResult<List<BESA800>> Resault { get; set; }
	}
}
