/*
 * Wraps the Common_Unit_ExclusiveProcess table for the TableGateway base class. The three
 * overrides hand the base the table name, the eleven column names and the two-part key. Each
 * public method packs its arguments into typed, length-limited parameters and then calls the
 * inherited reader or command executor. Rows are addressed by Id together with UnitId; one Delete
 * overload matches Id alone and another takes no filter. Parameter names are the column names
 * prefixed with @, so they must stay in step with s_Columns and s_Keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess {

	internal class Common_Unit_ExclusiveProcessGateway : TableGateway {
		/// <summary>
		/// These three overrides pass the static arrays and table name below to the base class.
		/// </summary>
		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }

		public virtual IDataReader Select(
			int Id, 
			string UnitId )
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			// UnitId is bound with size 10, the same length used for UnitId in every method of
			// this gateway.
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );

			// SelectByKeysQuery is inherited from TableGateway; the returned reader belongs to the
			// caller, who must dispose it.
			return ExecuteReader(SelectByKeysQuery, parameters);
		}

		public virtual int Insert(
			int Id, 
			string AppId, 
			string UnitId, 
			string ProgramId, 
			string UserId, 
			string ComputerName, 
			string DataArea, 
			short LockAllProgram, 
			short LockAllArea, 
			DateTime UpdateTime, 
			string ProgramName )
		{
			// Parameters follow the s_Columns order. The string sizes 10, 90, 63, 20 and 128 are
			// repeated in Update and must match there too.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@AppId", DbType.String, 10, AppId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, ProgramId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UserId", DbType.String, 90, UserId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ComputerName", DbType.String, 63, ComputerName ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@DataArea", DbType.String, 20, DataArea ) );
			// The two lock flags travel as Int16, so callers cast their enum values to short
			// before calling.
			parameters.Add( DatabaseFactory.CreateParameter( "@LockAllProgram", DbType.Int16, LockAllProgram ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@LockAllArea", DbType.Int16, LockAllArea ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, UpdateTime ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramName", DbType.String, 128, ProgramName ) );

			// Returns the row count reported by ExecuteCommand.
			return ExecuteCommand(InsertCommand, parameters);
		}

		public virtual int Update(
			int Id, 
			string AppId, 
			string UnitId, 
			string ProgramId, 
			string UserId, 
			string ComputerName, 
			string DataArea, 
			short LockAllProgram, 
			short LockAllArea, 
			DateTime UpdateTime, 
			string ProgramName )
		{
			// Update binds the same eleven parameters as Insert, both key columns included, so
			// callers must supply the whole row and not only the changed values.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@AppId", DbType.String, 10, AppId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, ProgramId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UserId", DbType.String, 90, UserId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ComputerName", DbType.String, 63, ComputerName ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@DataArea", DbType.String, 20, DataArea ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@LockAllProgram", DbType.Int16, LockAllProgram ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@LockAllArea", DbType.Int16, LockAllArea ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, UpdateTime ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramName", DbType.String, 128, ProgramName ) );

			return ExecuteCommand(UpdateCommand, parameters);
		}

		public virtual int Delete(
			int Id, 
			string UnitId )
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );

			// Removes the row that matches both Id and UnitId.
			return ExecuteCommand(DeleteCommand, parameters);
		}

		public virtual int Delete(
			int Id )
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Only @Id is bound, so this delete can match rows for any UnitId that shares the Id.
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );

			return ExecuteCommand( DeleteByFirstKeyCommand, parameters );
		}

		public virtual int Delete()
		{
			// No parameters are bound, so nothing in this method limits which rows
			// DeleteAllCommand removes.
			return ExecuteCommand(DeleteAllCommand);
		}

		#region クエリに使用するカラムリストのstatic変数
		/// <summary>
		/// The same table name appears as DAExclusiveProcess.TableName.
		/// </summary>
		private static string s_Table = "Common_Unit_ExclusiveProcess";

		private static string[] s_Columns = new string[] {
"Id",
"AppId",
"UnitId",
"ProgramId",
"UserId",
"ComputerName",
"DataArea",
"LockAllProgram",
"LockAllArea",
"UpdateTime",
"ProgramName",
};

		/// <summary>
		/// Id and UnitId together form the key used by Select and by the two-argument Delete.
		/// </summary>
		private static string[] s_Keys = new string[] {
"Id",
"UnitId",
};

		#endregion クエリに使用するカラムリストのstatic変数
	}
}
