/*
 * Reads and writes rows of Common_Unit_LockProgramTarget through the TableGateway base class,
 * keyed by AppId, ProgramId and TargetProgramId together. Every column is a string of size 10.
 * Select and the three-argument Delete bind all three keys, and Insert and Update bind all four
 * columns. The one-argument Delete binds only @AppId for DeleteByFirstKeyCommand, and the
 * parameterless Delete runs DeleteAllCommand. Each call builds a fresh parameter list and passes
 * it with an inherited statement to ExecuteReader or ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;


namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// テーブルに対する汎用的な操作を定義
	/// </summary>
	internal class Common_Unit_LockProgramTargetGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_Unit_LockProgramTarget";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "AppId", "UnitId", "ProgramId", "TargetProgramId" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[] { "AppId", "ProgramId", "TargetProgramId" };
		#endregion

        #region Implements

        /// <summary> テーブル名 </summary>
        protected override string Table { get { return s_Table; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Keys { get { return s_Keys; } }
        #endregion

		#region SELECT
		/// <summary>
		/// 主キーによる問い合わせ。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="ProgramId">プログラムＩＤ</param>
		/// <param name="TargetProgramId">対象外プログラムＩＤ</param>
		/// <returns>テーブルの内容を取得するデータリーダ</returns>
		public virtual IDataReader Select(string AppId, string ProgramId, string TargetProgramId)
		{
			// The three key parameters are bound in s_Keys order. UnitId is stored in the table
			// but is not bound for lookups.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			prms.Add(DatabaseFactory.CreateParameter("@TargetProgramId", DbType.String, 10, TargetProgramId));
			// The reader is handed back open, and closing it is left to the caller.
			return ExecuteReader(SelectByKeysQuery, prms);
		}
		#endregion
		#region INSERT
		/// <summary>
		/// 追加。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <param name="ProgramId">プログラムＩＤ</param>
		/// <param name="TargetProgramId">対象外プログラムＩＤ</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string AppId, string UnitId, string ProgramId, string TargetProgramId)
		{
			// All four columns are bound in s_Columns order, with UnitId between AppId and
			// ProgramId, which differs from the order in s_Keys.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			prms.Add(DatabaseFactory.CreateParameter("@TargetProgramId", DbType.String, 10, TargetProgramId));
			// Returns the affected-row count; nothing here checks for an existing row with the
			// same three keys first.
			return ExecuteCommand(InsertCommand, prms);
		}
		#endregion
		#region UPDATE
		/// <summary>
		/// 更新。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <param name="ProgramId">プログラムＩＤ</param>
		/// <param name="TargetProgramId">対象外プログラムＩＤ</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string AppId, string UnitId, string ProgramId, string TargetProgramId)
		{
			// Update binds exactly the same four parameters as Insert. Three of the four are key
			// columns, so UnitId is the only non-key value among them.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			prms.Add(DatabaseFactory.CreateParameter("@TargetProgramId", DbType.String, 10, TargetProgramId));
			return ExecuteCommand(UpdateCommand, prms);
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="ProgramId">プログラムＩＤ</param>
		/// <param name="TargetProgramId">対象外プログラムＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId, string ProgramId, string TargetProgramId)
		{
			// All three keys are bound, so this overload names exactly one key combination.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			prms.Add(DatabaseFactory.CreateParameter("@TargetProgramId", DbType.String, 10, TargetProgramId));
			return ExecuteCommand(DeleteCommand, prms);
		}

		/// <summary>
		/// アプリケーションＩＤキー削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId)
		{
			// Only @AppId is bound, matching the first entry of s_Keys. If s_Keys were reordered,
			// this method would still bind AppId.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand, prms);
		}

        /// <summary>
        /// 全件削除。
        /// </summary>
        /// <returns>削除した件数</returns>
        public virtual int Delete()
        {
            // No parameters are passed, so DeleteAllCommand runs without any key restriction.
            return ExecuteCommand(DeleteAllCommand);
        }
        #endregion
    }
}
