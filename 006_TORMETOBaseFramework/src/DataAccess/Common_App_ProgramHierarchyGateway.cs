/*
 * Maps the Common_App_ProgramHierarchy table for the TableGateway base by supplying its name, five
 * columns, and a key of AppId and ProgramId. Delete binds one AppId parameter and runs the base
 * class's DeleteByFirstKeyCommand, returning the count it reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// プログラムの階層（権限設定の親子関係と並び順）のテーブルゲートウェイクラスです。
	/// </summary>
	internal class Common_App_ProgramHierarchyGateway : TableGateway
	{
		private static string s_Table = "Common_App_ProgramHierarchy";

		private static string[] s_Columns = new string[]
		{
			"AppId",
			"ProgramId",
			"ParentProgramId",
			"OrderNumber",
			"ReferTo",
		};

		private static string[] s_Keys = new string[]
		{
			"AppId",
			"ProgramId",
		};

		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>アプリケーションのプログラム階層をすべて削除し、削除した件数を返します。</summary>
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The parameter is a string of length 10, named after the first key column.
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand, parameters);
		}
	}
}
