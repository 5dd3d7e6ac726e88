using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;


namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// テーブルに対する汎用的な操作を定義
	/// </summary>
	internal class Common_Global_AppUnitMapGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_Global_AppUnitMap";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "AppId", "UnitId" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[] { "AppId" };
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
		/// <returns>テーブルの内容を取得するデータリーダ</returns>
		public virtual IDataReader Select(string AppId)
		{
			// AppId is the only key, so each application maps to at most one unit here and this
			// reader returns zero or one row.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteReader(SelectByKeysQuery, prms);
		}
		#endregion
		#region INSERT
		/// <summary>
		/// 追加。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string AppId, string UnitId)
		{
			// UnitId uses the same 10-character size as AppId.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			return ExecuteCommand(InsertCommand, prms);
		}
		#endregion
		#region UPDATE
		/// <summary>
		/// 更新。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="UnitId">ユニットＩＤ</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string AppId, string UnitId)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			// Only UnitId changes; AppId, the key, picks the row, so an application can be moved
			// to another unit but not renamed here.
			return ExecuteCommand(UpdateCommand, prms);
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteCommand(DeleteCommand, prms);
		}

        /// <summary>
        /// 全件削除。
        /// </summary>
        /// <returns>削除した件数</returns>
        public virtual int Delete()
        {
            // Clears every application-to-unit mapping at once.
            return ExecuteCommand(DeleteAllCommand);
        }
        #endregion
    }
}
