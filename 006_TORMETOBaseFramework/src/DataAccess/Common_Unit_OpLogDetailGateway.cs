/*
 * Maps the Common_Unit_OpLogDetail table for the TableGateway base: six columns keyed by OpLogId,
 * UnitId and RowNo. It adds no methods of its own.
 */
using System;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// 操作ログの詳細（変更した項目と変更前後の値）のテーブルゲートウェイクラスです。
	/// </summary>
	internal class Common_Unit_OpLogDetailGateway : TableGateway
	{
		private static string s_Table = "Common_Unit_OpLogDetail";

		private static string[] s_Columns = new string[]
		{
			"OpLogId",
			"UnitId",
			"RowNo",
			"ItemName",
			"OldValue",
			"NewValue",
		};

		/// <summary>
		/// The key columns are listed in order, and the base class receives them in this order.
		/// </summary>
		private static string[] s_Keys = new string[]
		{
			"OpLogId",
			"UnitId",
			"RowNo",
		};

		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }
	}
}
