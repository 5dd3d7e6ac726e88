/*
 * Reads and writes rows of Common_Unit_LockProgram through the TableGateway base class, keyed by
 * the pair AppId and ProgramId. Select and the two-argument Delete bind both key parameters.
 * Insert and Update bind all eight columns, including UnitId, which is stored but is not part of
 * the key. The one-argument Delete binds only @AppId and runs DeleteByFirstKeyCommand, and the
 * parameterless Delete runs DeleteAllCommand, so there are three widths of deletion. Every call
 * builds its own parameter list and hands it with an inherited statement to ExecuteReader or
 * ExecuteCommand.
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
	internal class Common_Unit_LockProgramGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_Unit_LockProgram";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "AppId", "UnitId", "ProgramId", "LockCheck", "LockWrite", "LockAllProgram", "LockAllArea", "LockTargetMode" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[] { "AppId", "ProgramId" };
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
		/// <returns>テーブルの内容を取得するデータリーダ</returns>
		public virtual IDataReader Select(string AppId, string ProgramId)
		{
			// Both key parameters are bound in s_Keys order, each as a string of size 10. UnitId
			// is not bound, so it cannot narrow this lookup.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			// The returned reader is not closed here, so disposing of it is left to the caller.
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
		/// <param name="LockCheck">利用者チェックの制御</param>
		/// <param name="LockWrite">更新処理のみを制御するか</param>
		/// <param name="LockAllProgram">全体のロック日時同時ロック区分</param>
		/// <param name="LockAllArea">全体のロック日時同時ロック(地区)</param>
		/// <param name="LockTargetMode">ロック対象外指定区分</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string AppId, string UnitId, string ProgramId, System.Int16 LockCheck, System.Int16 LockWrite, System.Int16 LockAllProgram, System.Int16 LockAllArea, System.Int16 LockTargetMode)
		{
			// Eight parameters are added in s_Columns order: three string identifiers of size 10,
			// then five Int16 lock settings with no size.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			// The lock settings are passed as Int16 values without range checks, so any value from
			// -32768 to 32767 goes on as given.
			prms.Add(DatabaseFactory.CreateParameter("@LockCheck", DbType.Int16, LockCheck));
			prms.Add(DatabaseFactory.CreateParameter("@LockWrite", DbType.Int16, LockWrite));
			prms.Add(DatabaseFactory.CreateParameter("@LockAllProgram", DbType.Int16, LockAllProgram));
			prms.Add(DatabaseFactory.CreateParameter("@LockAllArea", DbType.Int16, LockAllArea));
			prms.Add(DatabaseFactory.CreateParameter("@LockTargetMode", DbType.Int16, LockTargetMode));
			// Returns the affected-row count; nothing here checks for an existing row with the
			// same AppId and ProgramId before inserting.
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
		/// <param name="LockCheck">利用者チェックの制御</param>
		/// <param name="LockWrite">更新処理のみを制御するか</param>
		/// <param name="LockAllProgram">全体のロック日時同時ロック区分</param>
		/// <param name="LockAllArea">全体のロック日時同時ロック(地区)</param>
		/// <param name="LockTargetMode">ロック対象外指定区分</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string AppId, string UnitId, string ProgramId, System.Int16 LockCheck, System.Int16 LockWrite, System.Int16 LockAllProgram, System.Int16 LockAllArea, System.Int16 LockTargetMode)
		{
			// Update binds the same eight parameters in the same order as Insert, so the two lists
			// must stay identical when a column is added.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			prms.Add(DatabaseFactory.CreateParameter("@LockCheck", DbType.Int16, LockCheck));
			prms.Add(DatabaseFactory.CreateParameter("@LockWrite", DbType.Int16, LockWrite));
			prms.Add(DatabaseFactory.CreateParameter("@LockAllProgram", DbType.Int16, LockAllProgram));
			prms.Add(DatabaseFactory.CreateParameter("@LockAllArea", DbType.Int16, LockAllArea));
			prms.Add(DatabaseFactory.CreateParameter("@LockTargetMode", DbType.Int16, LockTargetMode));
			return ExecuteCommand(UpdateCommand, prms);
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="ProgramId">プログラムＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId, string ProgramId)
		{
			// Both key parameters are bound, so this overload names a single AppId and ProgramId
			// pair.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
			return ExecuteCommand(DeleteCommand, prms);
		}

		/// <summary>
		/// アプリケーションＩＤキー削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId)
		{
			// Only @AppId is bound, and AppId is the first entry in s_Keys. If s_Keys were
			// reordered, the first key would change while this method still binds @AppId.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// C# picks this overload for any single-argument call, including Delete(null), rather
			// than the parameterless one.
			return ExecuteCommand(DeleteByFirstKeyCommand, prms);
		}

        /// <summary>
        /// 全件削除。
        /// </summary>
        /// <returns>削除した件数</returns>
        public virtual int Delete()
        {
            // No parameters are passed, so nothing here limits DeleteAllCommand by application or
            // program.
            return ExecuteCommand(DeleteAllCommand);
        }
        #endregion
    }
}
