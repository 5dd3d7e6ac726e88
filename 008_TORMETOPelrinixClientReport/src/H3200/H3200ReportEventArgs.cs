/*
 * Carries a BusinessEntityResult holding a list of BEH3200 entries inside an EventArgs, so event
 * handlers can read the outcome through the Result property.
 */
namespace TORMETO.Pelrinix.Client.Report.H3200
{
	using TORMETO.BaseFramework;
	using TORMETO.Pelrinix.BusinessEntity;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// 入金一覧帳票イベント情報を提供するクラス
	/// </summary>
	internal class H3200ReportEventArgs : EventArgs
	{
		#region Public Properties
		/// <summary>
		/// 実行結果情報を返します。
		/// </summary>
		public BusinessEntityResult<List<BEH3200>> Result
		{
			get;
			set;
		}
		#endregion
	}
}
