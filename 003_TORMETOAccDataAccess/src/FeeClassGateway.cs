using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 手数料区分データアクセスクラス。
    /// </summary>
    /// <remarks>
    /// 主にDataAccess内部で使用し、アプリケーションからは使用しない。
    /// </remarks>
    internal class FeeClassGateway : TableGateway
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
        private string m_Table = "FeeClass";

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
        public FeeClassGateway()
        {
        }

        /// <summary>
        /// コンストラクタ。テーブル指定。
        /// </summary>
        /// <param name="table">テーブル名。</param>
        public FeeClassGateway(string table)
        {
            // A null or empty name keeps "FeeClass" as the table.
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

            // SelectByKeysQuery is built by the base class from Keys, so the "@Id" name here must
            // stay in step with the single "Id" entry in s_Keys.
            return ExecuteReader(SelectByKeysQuery, p);
        }
		/// <summary>
		/// Insert用ストアドプロシージャを実行して、1レコードを挿入します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="name">
		/// name（NULL無し）
		/// の値。データ型：nvarchar(20)。
		/// </param>
		/// <param name="feeRange1">
		/// feeRange1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeRange2">
		/// feeRange2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney1">
		/// feeMoney1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney2">
		/// feeMoney2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney3">
		/// feeMoney3（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="updateTime">
		/// updateTime（NULL無し）
		/// の値。データ型：datetime。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Insert(object id, 
            object name, 
            object feeRange1, 
            object feeRange2, 
            object feeMoney1, 
            object feeMoney2, 
            object feeMoney3, 
            object updateTime)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The name is bound as a 20-character string to match nvarchar(20).
            p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, name));
            // The two ranges and three amounts all use DbType.Currency to match money columns;
            // changing one type here without the column would change rounding.
            p.Add(DatabaseFactory.CreateParameter("@FeeRange1", DbType.Currency, feeRange1));
            p.Add(DatabaseFactory.CreateParameter("@FeeRange2", DbType.Currency, feeRange2));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney1", DbType.Currency, feeMoney1));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney2", DbType.Currency, feeMoney2));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney3", DbType.Currency, feeMoney3));
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Insert and Update bind an identical list of eight parameters; keep them in step when
            // a column is added.
            return ExecuteCommand(InsertCommand, p);
        }
		/// <summary>
		/// Update用ストアドプロシージャを実行して、1レコードを更新します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="name">
		/// name（NULL無し）
		/// の値。データ型：nvarchar(20)。
		/// </param>
		/// <param name="feeRange1">
		/// feeRange1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeRange2">
		/// feeRange2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney1">
		/// feeMoney1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney2">
		/// feeMoney2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="feeMoney3">
		/// feeMoney3（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="updateTime">
		/// updateTime（NULL無し）
		/// の値。データ型：datetime。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Update(object id, 
            object name, 
            object feeRange1, 
            object feeRange2, 
            object feeMoney1, 
            object feeMoney2, 
            object feeMoney3, 
            object updateTime)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, name));
            p.Add(DatabaseFactory.CreateParameter("@FeeRange1", DbType.Currency, feeRange1));
            p.Add(DatabaseFactory.CreateParameter("@FeeRange2", DbType.Currency, feeRange2));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney1", DbType.Currency, feeMoney1));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney2", DbType.Currency, feeMoney2));
            p.Add(DatabaseFactory.CreateParameter("@FeeMoney3", DbType.Currency, feeMoney3));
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
            
            // Deletes by the single key column; returns 0 when no row has this id.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return ExecuteCommand(cmd, p);
        }
        /// <summary>
        /// カラム名配列。
        /// </summary>
        private static string[] s_Columns = new string[]{
			"Id", 
			"Name", 
			"FeeRange1", 
			"FeeRange2", 
			"FeeMoney1", 
			"FeeMoney2", 
			"FeeMoney3", 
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
