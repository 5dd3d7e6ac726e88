using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 変動マッチDataGatewayクラス。
    /// </summary>
    /// <remarks>
    /// 主にDataAccess内部で使用し、アプリケーションからは使用しない。
    /// </remarks>
    internal class HnReceiveMatchingGateway : TableGateway
    {
        /// <summary>
        /// テーブル名を返します。
        /// </summary>
        /// <remarks>
        /// 継承先クラスでオーバーライド。
        /// 使用するテーブル名を返します。
        /// </remarks>
        protected override string Table
        {
            get
            {
                return m_Table;
            }
        }
        private string m_Table = "HnReceiveMatching";

        /// <summary>
        /// カラム名配列を返します。
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                return s_Columns;
            }
        }

        /// <summary>
        /// コンストラクタ。デフォルトテーブルを使用します。
        /// </summary>
        public HnReceiveMatchingGateway()
        {
        }

        /// <summary>
        /// コンストラクタ。テーブル指定。
        /// </summary>
        /// <param name="table">テーブル名。</param>
        public HnReceiveMatchingGateway(string table)
        {
            // A null or empty name keeps "HnReceiveMatching".
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        /// <summary>
        /// キーカラム名配列を返します。
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                return s_Keys;
            }
        }

		/// <summary>
		/// Select用ストアドプロシージャを実行して、1レコードを取得します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>
		/// IDataReaderインターフェイス。
		/// </returns>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The caller must dispose the returned reader; the key parameter name must match "Id"
            // in s_Keys.
            return ExecuteReader(SelectByKeysQuery, p);
        }
		/// <summary>
		/// Insert用ストアドプロシージャを実行して、1レコードを挿入します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="hnId">
		/// hnId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="hnNumber">
		/// hnNumber（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="hnName">
		/// hnName（NULL無し）
		/// の値。データ型：nvarchar(20)。
		/// </param>
		/// <param name="drKmkId">
		/// drKmkId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drHojoId">
		/// drHojoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drShoId">
		/// drShoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drTaxClassId">
		/// drTaxClassId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crKmkId">
		/// crKmkId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crHojoId">
		/// crHojoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crShoId">
		/// crShoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crTaxClassId">
		/// crTaxClassId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="updateTime">
		/// updateTime（NULL無し）
		/// の値。データ型：datetime。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Insert(object id, 
            object hnId, 
            object hnNumber, 
            object hnName, 
            object drKmkId, 
            object drHojoId, 
            object drShoId, 
            object drTaxClassId, 
            object crKmkId, 
            object crHojoId, 
            object crShoId, 
            object crTaxClassId, 
            object updateTime)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            p.Add(DatabaseFactory.CreateParameter("@HnId", DbType.Int32, hnId));
            p.Add(DatabaseFactory.CreateParameter("@HnNumber", DbType.Int16, hnNumber));
            // The name is sized to 20 to match nvarchar(20); HnNumber above is smallint, so values
            // outside -32768 to 32767 fail when bound.
            p.Add(DatabaseFactory.CreateParameter("@HnName", DbType.String, 20, hnName));
            // Debit side: account, sub-account, sho and tax-class ids are bound in this fixed
            // order, followed by the same four for the credit side.
            p.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            p.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            p.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
            p.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            p.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            p.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            p.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
            p.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // All thirteen parameter names must match those the base InsertCommand expects; Update
            // binds the same set.
            return ExecuteCommand(InsertCommand, p);
        }
		/// <summary>
		/// Update用ストアドプロシージャを実行して、1レコードを更新します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="hnId">
		/// hnId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="hnNumber">
		/// hnNumber（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="hnName">
		/// hnName（NULL無し）
		/// の値。データ型：nvarchar(20)。
		/// </param>
		/// <param name="drKmkId">
		/// drKmkId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drHojoId">
		/// drHojoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drShoId">
		/// drShoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="drTaxClassId">
		/// drTaxClassId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crKmkId">
		/// crKmkId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crHojoId">
		/// crHojoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crShoId">
		/// crShoId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="crTaxClassId">
		/// crTaxClassId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="updateTime">
		/// updateTime（NULL無し）
		/// の値。データ型：datetime。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Update(object id, 
            object hnId, 
            object hnNumber, 
            object hnName, 
            object drKmkId, 
            object drHojoId, 
            object drShoId, 
            object drTaxClassId, 
            object crKmkId, 
            object crHojoId, 
            object crShoId, 
            object crTaxClassId, 
            object updateTime)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // Update sends every column, so any column the caller leaves unchanged must still be
            // passed with its current value.
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            p.Add(DatabaseFactory.CreateParameter("@HnId", DbType.Int32, hnId));
            p.Add(DatabaseFactory.CreateParameter("@HnNumber", DbType.Int16, hnNumber));
            p.Add(DatabaseFactory.CreateParameter("@HnName", DbType.String, 20, hnName));
            p.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            p.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            p.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
            p.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            p.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            p.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            p.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
            p.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return ExecuteCommand(UpdateCommand, p);
        }
        
		/// <summary>
		/// DELETE文を実行して、1レコードを削除します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            
            // Deletes at most the rows with this Id; the table name comes from TableForArea, the
            // id only as a parameter.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return ExecuteCommand(cmd, p);
        }
        /// <summary>
        /// カラム名配列。
        /// </summary>
        private static string[] s_Columns = new string[]{
			"Id", 
			"HnId", 
			"HnNumber", 
			"HnName", 
			"DrKmkId", 
			"DrHojoId", 
			"DrShoId", 
			"DrTaxClassId", 
			"CrKmkId", 
			"CrHojoId", 
			"CrShoId", 
			"CrTaxClassId", 
			"UpdateTime"
		};

        /// <summary>
        /// キーカラム名配列。
        /// </summary>
        private static string[] s_Keys = new string[]{
			"Id"
		};
    }
}
