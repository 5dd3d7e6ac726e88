/*
 * Reads and writes rows of Common_Unit_SystemInfo through the TableGateway base class, keyed by
 * UnitId. Select and the one-argument Delete bind only @UnitId. Insert and Update bind all five
 * columns in s_Columns order and run the inherited InsertCommand or UpdateCommand, and the
 * parameterless Delete runs DeleteAllCommand. Each call builds its own parameter list, so the
 * class holds no per-call state.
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
	internal class Common_Unit_SystemInfoGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_Unit_SystemInfo";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "UnitId", "DataFolderPath", "SystemOpLogLimit", "AreaOpLogLimit", "OpLogNotice" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[] { "UnitId" };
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
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <returns>テーブルの内容を取得するデータリーダ</returns>
		public virtual IDataReader Select(string UnitId)
		{
			// UnitId, the single entry in s_Keys, is the only bound value, and it is a string of
			// size 10.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			// The reader is returned without being closed, so the caller must dispose of it.
			return ExecuteReader(SelectByKeysQuery, prms);
		}
		#endregion
		#region INSERT
		/// <summary>
		/// 追加。
		/// </summary>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <param name="DataFolderPath">データフォルダのルートパス</param>
		/// <param name="SystemOpLogLimit">システム操作保存件数上限</param>
		/// <param name="AreaOpLogLimit">地区作業保存件数上限</param>
		/// <param name="OpLogNotice">操作ログ保存数警告</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string UnitId, object DataFolderPath, System.Int32 SystemOpLogLimit, System.Int32 AreaOpLogLimit, System.Int16 OpLogNotice)
		{
			// DataFolderPath is typed object with size 254, the widest string here, so a
			// non-string value such as DBNull.Value can be passed for it.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@DataFolderPath", DbType.String, 254, DataFolderPath));
			// The two limits are Int32 while OpLogNotice is Int16, so a limit can reach 2147483647
			// but the notice value at most 32767; none of them is range-checked here.
			prms.Add(DatabaseFactory.CreateParameter("@SystemOpLogLimit", DbType.Int32, SystemOpLogLimit));
			prms.Add(DatabaseFactory.CreateParameter("@AreaOpLogLimit", DbType.Int32, AreaOpLogLimit));
			prms.Add(DatabaseFactory.CreateParameter("@OpLogNotice", DbType.Int16, OpLogNotice));
			// The affected-row count from the inherited ExecuteCommand is returned unchanged.
			return ExecuteCommand(InsertCommand, prms);
		}
		#endregion
		#region UPDATE
		/// <summary>
		/// 更新。
		/// </summary>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <param name="DataFolderPath">データフォルダのルートパス</param>
		/// <param name="SystemOpLogLimit">システム操作保存件数上限</param>
		/// <param name="AreaOpLogLimit">地区作業保存件数上限</param>
		/// <param name="OpLogNotice">操作ログ保存数警告</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string UnitId, object DataFolderPath, System.Int32 SystemOpLogLimit, System.Int32 AreaOpLogLimit, System.Int16 OpLogNotice)
		{
			// Update binds the same five parameters in the same order as Insert, so both lists
			// must change together.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			prms.Add(DatabaseFactory.CreateParameter("@DataFolderPath", DbType.String, 254, DataFolderPath));
			prms.Add(DatabaseFactory.CreateParameter("@SystemOpLogLimit", DbType.Int32, SystemOpLogLimit));
			prms.Add(DatabaseFactory.CreateParameter("@AreaOpLogLimit", DbType.Int32, AreaOpLogLimit));
			prms.Add(DatabaseFactory.CreateParameter("@OpLogNotice", DbType.Int16, OpLogNotice));
			return ExecuteCommand(UpdateCommand, prms);
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string UnitId)
		{
			// Only @UnitId is bound, so this overload addresses rows by unit alone.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			return ExecuteCommand(DeleteCommand, prms);
		}

        /// <summary>
        /// 全件削除。
        /// </summary>
        /// <returns>削除した件数</returns>
        public virtual int Delete()
        {
            // No parameter list is passed, so DeleteAllCommand runs without any UnitId
            // restriction.
            return ExecuteCommand(DeleteAllCommand);
        }
        #endregion
    }
}
