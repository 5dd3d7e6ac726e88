/*
 * Answers three questions about legacy data: whether a named database has a CompAreaDataVersion
 * column on the COMPANY table for an area number, what book information a gateway returns for an
 * area number, and whether every listed table is synchronized in the local database. The column
 * check writes its SQL text directly against the named database's syscolumns and sysobjects. The
 * company lookup reads rows through AccDataAreaGateway and maps each one with CreateFromReader.
 * Each public method creates its own database object, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// マスタデータ領域データアクセスクラス
	/// </summary>
	[TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
	[TORMETO.BaseFramework.ExceptionContext(DAAccDataArea.Info, "DAMAT", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
	[TORMETO.BaseFramework.LoggingContext()]
	public class DAAccDataArea
	{
		/// <summary>
		/// 機能名
		/// </summary>
		internal const string Info = "データ領域";
		/// <summary>
		/// エラーコード
		/// </summary>
		internal const string ErrCode = "DAADA";

		#region 公開メソッド

		/// <summary>
		/// 指定された区画に「CompAreaDataVersion」のダミーフィールドが存在しているかどうかを判定します。
		/// </summary>
		/// <param name="areaNumber">区画番号</param>
		/// <returns>存在する場合trueを返却</returns>
		//! @param dataArea データ領域名
		[TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
		[TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
		public virtual bool ExistsCompAreaDataVersionColumn(string dataArea, string areaNumber)
		{
			// Wraps the database name in square brackets and doubles any closing bracket inside
			// it, so a name like ab]c becomes [ab]]c]; a null name becomes [].
			string quotedDataArea = "[" + (dataArea ?? string.Empty).Replace("]", "]]") + "]";
			// Doubles single quotes so the area number can sit inside the literal 'COMPANY{1}';
			// e.g. area 01 gives COMPANY01, and null gives just COMPANY.
			string escapedAreaNumber = (areaNumber ?? string.Empty).Replace("'", "''");
			// Counts the columns named CompAreaDataVersion that belong to that COMPANY object,
			// joining syscolumns to sysobjects on their id inside the quoted database.
			string query = string.Format("SELECT COUNT(*) FROM " +
                                            "{0}.dbo.syscolumns col, " +
                                            "{0}.dbo.sysobjects obj " +
                                         "WHERE col.name = 'CompAreaDataVersion' " +
                                           "AND obj.name = 'COMPANY{1}' " +
                                           "AND col.id = obj.id", quotedDataArea, escapedAreaNumber);

            Database db = new TORMETO.BaseFramework.DB.Database();
			object count = db.ExecuteScalar(query);
			// COUNT(*) comes back boxed, so the cast unboxes it; any count above zero means the
			// column is present.
			return ((int)count > 0);
		}

		/// <summary>
		/// 指定されたデータ領域の指定された帳簿番号の帳簿情報を取得する。
		/// </summary>
		/// <param name="areaNumber">帳簿番号</param>
		/// <returns>指定されたデータ領域の指定された帳簿番号の帳簿情報</returns>
		//! @param dataArea データ領域名
		[TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
		[TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
		public virtual BELegacyDatabaseInformation SelectCompany(string dataArea, string areaNumber)
		{
			BELegacyDatabaseInformation beResult = null;

			// The reader is disposed when the block ends, even if mapping a row throws.
			using (IDataReader reader = new AccDataAreaGateway(areaNumber).Select())
			{
				// Each row overwrites the previous result, so only the last row is returned; with
				// no rows the method returns null.
				while (reader.Read())
				{
					beResult = CreateFromReader(reader);
				}
			}

			return beResult;
		}

		#endregion

		#region プロトタイプ

		/// <summary>
		/// データベースから取得した種別情報を作成
		/// </summary>
		/// <param name="reader">領域情報</param>
		/// <returns>指定した領域情報から抽出した帳簿情報</returns>
		protected static BELegacyDatabaseInformation CreateFromReader(IDataReader reader)
		{
			BELegacyDatabaseInformation beWork = new BELegacyDatabaseInformation();
			// Columns are read by position, so the gateway must return code, name, kana, start
			// date, end date, number and data version in exactly this order.
			int index = 0;

			beWork.Code = TableGateway.FromDBString(reader, index++);
			beWork.Name = TableGateway.FromDBString(reader, index++);
			beWork.Kana = TableGateway.FromDBString(reader, index++);
			// Both dates are held as 32-bit integers and cast to IntDate, read directly with
			// GetInt32 rather than through a FromDB helper.
			beWork.StartDate = (IntDate)reader.GetInt32(index++);
			beWork.EndDate = (IntDate)reader.GetInt32(index++);
			beWork.Number = reader.GetInt16(index++);
            beWork.DataVersion = reader.GetInt16(index++);

			return beWork;
		}

        /// <summary>
        /// 格納されているデータアクセススキーマのバージョンが全てのキャッシュの同期に用いられたスキーマのバージョンであるかどうかを判定します。
        /// </summary>
        /// <param name="tableNameList">
        /// 同期後のテーブル名のリスト
        /// </param>
        /// <returns>状態が同期済みであることを判断した場合の結果</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Execute)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Supported)]//ローカルのキャッシュクエリを実行するため
        public virtual bool IsAllCachesSynchronized(List<string> tableNameList)
        {
            // All stops at the first table that is not synchronized, so later tables are not
            // checked; an empty list yields true, and a null list throws ArgumentNullException.
            LocalDatabase ldb = new LocalDatabase();
            return tableNameList.All(n => ldb.IsSynchronized(n));
        }

        #endregion
    }
}
