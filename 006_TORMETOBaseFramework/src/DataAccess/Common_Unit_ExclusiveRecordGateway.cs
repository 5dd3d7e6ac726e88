/*
 * Wraps the Common_Unit_ExclusiveRecord table for the TableGateway base class. The overrides pass
 * the base the table name, fourteen column names and the Id plus UnitId key. Each public method
 * turns its arguments into typed, length-limited parameters before calling the inherited reader or
 * command executor. Select and the two-argument Delete address one row by both keys, the
 * one-argument Delete matches Id alone, and the parameterless Delete runs with no filter.
 * Parameter names are the column names prefixed with @, so they must stay in step with s_Columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess {

	internal class Common_Unit_ExclusiveRecordGateway : TableGateway {
		/// <summary>
		/// These overrides hand the static table name, column list and key list below to the base
		/// class.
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
			// UnitId is bounded to 10 characters, as in every other method of this gateway.
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );

			// The returned reader belongs to the caller, who must dispose it.
			return ExecuteReader(SelectByKeysQuery, parameters);
		}

		public virtual int Insert(
			int Id, 
			string AppId, 
			string UnitId, 
			string Name, 
			int TargetId1, 
			int TargetId2, 
			int TargetId3, 
			int TargetIdCombination, 
			string ProgramId, 
			string UserId, 
			string ComputerName, 
			DateTime UpdateTime, 
			string ProgramName, 
			object ProgramDetails )
		{
			// Parameters follow the s_Columns order. Name allows 64 characters, UserId 90,
			// ComputerName 63 and ProgramName 128, and Update uses the same sizes.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@AppId", DbType.String, 10, AppId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 64, Name ) );
			// The three target ids and their combination are bound as plain Int32 values; no range
			// is checked here.
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId1", DbType.Int32, TargetId1 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId2", DbType.Int32, TargetId2 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId3", DbType.Int32, TargetId3 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetIdCombination", DbType.Int32, TargetIdCombination ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, ProgramId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UserId", DbType.String, 90, UserId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ComputerName", DbType.String, 63, ComputerName ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, UpdateTime ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramName", DbType.String, 128, ProgramName ) );
			// ProgramDetails arrives as object but is bound as a String parameter of size 256.
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramDetails", DbType.String, 256, ProgramDetails ) );

			// Returns the row count reported by ExecuteCommand.
			return ExecuteCommand(InsertCommand, parameters);
		}

		public virtual int Update(
			int Id, 
			string AppId, 
			string UnitId, 
			string Name, 
			int TargetId1, 
			int TargetId2, 
			int TargetId3, 
			int TargetIdCombination, 
			string ProgramId, 
			string UserId, 
			string ComputerName, 
			DateTime UpdateTime, 
			string ProgramName, 
			object ProgramDetails )
		{
			// Update binds the same fourteen parameters as Insert, keys included, so the caller
			// must supply the whole row and not only the changed values.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@AppId", DbType.String, 10, AppId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 64, Name ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId1", DbType.Int32, TargetId1 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId2", DbType.Int32, TargetId2 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetId3", DbType.Int32, TargetId3 ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@TargetIdCombination", DbType.Int32, TargetIdCombination ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, ProgramId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UserId", DbType.String, 90, UserId ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ComputerName", DbType.String, 63, ComputerName ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, UpdateTime ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramName", DbType.String, 128, ProgramName ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramDetails", DbType.String, 256, ProgramDetails ) );

			return ExecuteCommand(UpdateCommand, parameters);
		}

		public virtual int Delete(
			int Id, 
			string UnitId )
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, Id ) );
			parameters.Add( DatabaseFactory.CreateParameter( "@UnitId", DbType.String, 10, UnitId ) );

			// Removes the row that matches both keys.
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
		/// The table this gateway serves; the column list below must match its columns by name.
		/// </summary>
		private static string s_Table = "Common_Unit_ExclusiveRecord";

		private static string[] s_Columns = new string[] {
"Id",
"AppId",
"UnitId",
"Name",
"TargetId1",
"TargetId2",
"TargetId3",
"TargetIdCombination",
"ProgramId",
"UserId",
"ComputerName",
"UpdateTime",
"ProgramName",
"ProgramDetails",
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
