/*
 * Maps one five-column table, by default XMRelationalSettingElement, onto the TableGateway base.
 * Table, Columns and Keys give the base its table name and column lists. Insert, Update and the
 * two Delete overloads each build a list of IDbDataParameter objects, pass it to the base's
 * ExecuteCommand and return that call's int result. Insert and Update bind the same five values in
 * the same order as s_Columns; they differ only in running InsertCommand or UpdateCommand. No key
 * column is declared, so rows are removed through DELETE text written here against TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 外部マスタ連携項目設定要素汎用ゲートウェイクラス。
    /// </summary>
    /// <remarks>
    /// 主にDataAccess内部で使用し、アプリケーションからは使用しない。
    /// </remarks>
    internal class ExternalMasterRelationalSettingElementGateway : TableGateway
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
                // Returns the default name unless the string constructor replaced it; no method of
                // this class assigns m_Table after construction.
                return m_Table;
            }
        }
        /// <summary>
        /// The field initializer runs before either constructor body, so the string constructor
        /// only has to overwrite this default.
        /// </summary>
        private string m_Table = "XMRelationalSettingElement";

        /// <summary>
        /// カラム名配列を返します。
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                // One static array is shared by every instance, and the parameter lists below are
                // built in its order: ExternalMasterRelationalSettingId, InformationType,
                // DetailType, NumberValue, StringValue.
                return s_Columns;
            }
        }

        /// <summary>
        /// コンストラクタ。デフォルトテーブルを使用します。
        /// </summary>
        public ExternalMasterRelationalSettingElementGateway()
        {
        }

        /// <summary>
        /// コンストラクタ。テーブル指定。
        /// </summary>
        /// <param name="table">テーブル名。</param>
        public ExternalMasterRelationalSettingElementGateway(string table)
        {
            // Null or empty input keeps the default, so passing "" still targets
            // XMRelationalSettingElement. Any other string replaces the name without checks,
            // including whitespace, since IsNullOrEmpty(" ") is false.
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
                // Returns an empty array, so no column is declared as a key for this table, and
                // Delete(int) states its own WHERE condition.
                return s_Keys;
            }
        }

		/// <summary>
		/// Insert用ストアドプロシージャを実行して、1レコードを挿入します。
		/// </summary>
		/// <param name="externalMasterRelationalSettingId">
		/// externalMasterRelationalSettingId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="informationType">
		/// informationType（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="detailType">
		/// detailType（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="numberValue">
		/// numberValue（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="stringValue">
		/// stringValue（NULL無し）
		/// の値。データ型：nvarchar(255)。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Insert(object externalMasterRelationalSettingId, 
            object informationType, 
            object detailType, 
            object numberValue, 
            object stringValue)
        {
            // A fresh list is built on every call.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // Each value is typed object and is handed to CreateParameter as passed. The DbType
            // given here, Int32 or Int16 for the two smallint columns, sets the database type.
            p.Add(DatabaseFactory.CreateParameter("@ExternalMasterRelationalSettingId", DbType.Int32, externalMasterRelationalSettingId));
            p.Add(DatabaseFactory.CreateParameter("@InformationType", DbType.Int16, informationType));
            p.Add(DatabaseFactory.CreateParameter("@DetailType", DbType.Int16, detailType));
            p.Add(DatabaseFactory.CreateParameter("@NumberValue", DbType.Int32, numberValue));
            // Size 255 matches the nvarchar(255) column named in the parameter docs; this method
            // does not shorten longer text.
            p.Add(DatabaseFactory.CreateParameter("@StringValue", DbType.String, 255, stringValue));

            // Returns the count that ExecuteCommand reports for InsertCommand.
            return ExecuteCommand(InsertCommand, p);
        }
		/// <summary>
		/// Update用ストアドプロシージャを実行して、1レコードを更新します。
		/// </summary>
		/// <param name="externalMasterRelationalSettingId">
		/// externalMasterRelationalSettingId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="informationType">
		/// informationType（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="detailType">
		/// detailType（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="numberValue">
		/// numberValue（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="stringValue">
		/// stringValue（NULL無し）
		/// の値。データ型：nvarchar(255)。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Update(object externalMasterRelationalSettingId, 
            object informationType, 
            object detailType, 
            object numberValue, 
            object stringValue)
        {
            // Mirrors Insert parameter for parameter; only the command run at the end differs.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@ExternalMasterRelationalSettingId", DbType.Int32, externalMasterRelationalSettingId));
            p.Add(DatabaseFactory.CreateParameter("@InformationType", DbType.Int16, informationType));
            p.Add(DatabaseFactory.CreateParameter("@DetailType", DbType.Int16, detailType));
            p.Add(DatabaseFactory.CreateParameter("@NumberValue", DbType.Int32, numberValue));
            p.Add(DatabaseFactory.CreateParameter("@StringValue", DbType.String, 255, stringValue));

            // UpdateCommand is supplied by the base class; this method only binds the values to
            // it.
            return ExecuteCommand(UpdateCommand, p);
        }
        
		/// <summary>
		/// DELETE文を実行して、指定IDのレコードを削除します。
		/// </summary>
		/// <param name="externalMasterRelationalSettingId">
		/// externalMasterRelationalSettingId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Delete(int externalMasterRelationalSettingId)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // The argument is a plain int, so unlike in Insert and Update the id here can never be
            // null.
            p.Add(DatabaseFactory.CreateParameter("@ExternalMasterRelationalSettingId", DbType.Int32, externalMasterRelationalSettingId));
            
            // Removes every row whose ExternalMasterRelationalSettingId equals the argument, which
            // can be more than one row since no key is declared. For example, Delete(7) clears all
            // rows with ExternalMasterRelationalSettingId 7. Only the table name is concatenated
            // into the text; the id travels as a parameter.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE ExternalMasterRelationalSettingId = @ExternalMasterRelationalSettingId ");

            return ExecuteCommand(cmd, p);
        }
		/// <summary>
		/// DELETE文を実行して、全レコードを削除します。
		/// </summary>
		/// <returns>更新件数。</returns>
        public virtual int Delete()
        {
            // There is no WHERE clause and the parameter list is empty but not null, so this
            // overload removes every row in TableForArea and returns the count ExecuteCommand
            // reports.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea);

            return ExecuteCommand(cmd, p);
        }
        /// <summary>
        /// カラム名配列。
        /// </summary>
        private static string[] s_Columns = new string[]{
			"ExternalMasterRelationalSettingId", 
			"InformationType", 
			"DetailType", 
			"NumberValue", 
			"StringValue"
		};

        /// <summary>
        /// キーカラム名配列。
        /// </summary>
        private static string[] s_Keys = new string[]{
        };
    }
}
