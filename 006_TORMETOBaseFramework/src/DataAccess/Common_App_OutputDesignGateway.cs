/*
 * Maps the Common_App_OutputDesign table for the TableGateway base by supplying its name, four
 * columns and two-part key. Delete binds AppId and runs the base class's DeleteByFirstKeyCommand.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// 出力デザインのテーブルゲートウェイクラスです（読み書きは DACommonOutputDesign）。
	/// </summary>
	internal class Common_App_OutputDesignGateway : TableGateway
	{
		private static string[] s_Columns = { "AppId", "Name", "Layout", "UpdateTime" };
		private static string[] s_Keys = { "AppId", "Name" };

		protected override string Table { get { return "Common_App_OutputDesign"; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>アプリケーションの出力デザインをすべて削除し、削除した件数を返します。</summary>
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The parameter is a string of length 10, named to match the first key column.
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand, parameters);
		}
	}
}
