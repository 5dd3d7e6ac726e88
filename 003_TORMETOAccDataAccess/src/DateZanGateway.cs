/*
 * Reads and writes rows of the DateZan table, or of a table named at construction, on top of the
 * TableGateway base. The static column and key lists reach the base through the Columns and Keys
 * overrides, and Table supplies the name. Insert and Update bind one parameter per column, named
 * '@' plus the column, and run the base's InsertCommand and UpdateCommand. Select runs
 * SelectByKeysQuery with the single @Id key, and Delete builds its own DELETE statement from
 * TableForArea. The column list and the parameter lists in Insert and Update have to stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// データベースのテーブル DateZan を扱うクラスです。
	/// </summary>
	internal class DateZanGateway : TableGateway
	{
		/// <summary>
		/// Sixteen columns, in the same order as the parameters Insert and Update add. The array is
		/// static, so all instances share it, and Columns returns it as is.
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "Date", "JournalClass", "DateClass", "MgrId", "BuId", "KmkId", "HojoId", "ShoId", "TaxClassId", "DrMoney", "CrMoney", "DrTaxMoney", "CrTaxMoney", "CombinationMode", "UpdateTime", };
		private static string[] s_Keys = new string[] { "Id", };
		/// <summary>
		/// Per-instance table name; it stays DateZan unless the string constructor receives a
		/// non-empty name.
		/// </summary>
		private string m_Table = "DateZan";
		/// <summary>
		/// Name constants for other code. Nothing in this class reads them, so Define.TABLE_NAME
		/// stays DateZan even when an instance was built with another table name.
		/// </summary>
		public static class Define
		{
		    public const string COLUMN_NAME_CombinationMode = "CombinationMode";
		    public const string COLUMN_NAME_Date = "Date";
		    public const string COLUMN_NAME_JournalClass = "JournalClass";
		    public const string TABLE_NAME = "DateZan";
		}

		/// <summary>
		/// このクラスが参照するテーブル名を取得します。
		/// </summary>
		protected override string Table
		{
			// Returns the per-instance name, not Define.TABLE_NAME.
			get { return m_Table; }
		}

		/// <summary>
		/// このクラスが扱うカラムの一覧を取得します。
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public DateZanGateway() : base() { }

		/// <summary>
		/// テーブル名を指定してインスタンスを初期化する場合のコンストラクタです。
		/// </summary>
		/// <param name="table">テーブル名</param>
		public DateZanGateway(string table)
			: base()
		{
			// Null or empty keeps the default, so new DateZanGateway(null) and new
			// DateZanGateway("") both use DateZan, while any other string replaces it as given.
			if (string.IsNullOrEmpty(table) == false) { m_Table = table; }
		}

		/// <summary>
		/// このクラスが扱う主キーの一覧を取得します。
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		/// <summary>
		/// データベースのテーブル DateZan をキー検索するためのデータリーダを
		/// 取得するメソッドです。
		/// </summary>
		/// <param name="id">ｲﾝﾃﾞｯｸｽID</param>

		public virtual IDataReader Select(System.Int32 id)
		{
			// Select takes an int, so the key can never be DBNull here, unlike the object
			// arguments of Insert and Update.
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
			cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The query text comes from the base's SelectByKeysQuery; this method only binds @Id.
			return this.ExecuteReader(this.SelectByKeysQuery, cmdParams);
		}

		/// <summary>
		/// データベースのテーブル DateZan にデータを追加するメソッドです。
		/// </summary>
		/// <param name="id">ｲﾝﾃﾞｯｸｽID</param>
		/// <param name="date">日付</param>
		/// <param name="journalClass">仕訳種別</param>
		/// <param name="dateClass">日付種別</param>
		/// <param name="mgrId">ﾏｽﾀID</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ｺｰﾄﾞID</param>
		/// <param name="shoId">相手科目ID</param>
		/// <param name="taxClassId">消費税区分ID</param>
		/// <param name="drMoney">借方金額</param>
		/// <param name="crMoney">貸方金額</param>
		/// <param name="drTaxMoney">借方消費税額</param>
		/// <param name="crTaxMoney">貸方消費税額</param>
		/// <param name="combinationMode">組合せ区分</param>
		/// <param name="updateTime">更新日時</param>

		public virtual int Insert(
			System.Object id,// 整数
			System.Object date,// 日付
			System.Object journalClass,// 短整数
			System.Object dateClass,// 整数
			System.Object mgrId,// 整数
			System.Object buId,// 整数
			System.Object kmkId,// 整数
			System.Object hojoId,// 整数
			System.Object shoId,// 整数
			System.Object taxClassId,// 整数
			System.Object drMoney,// 通貨
			System.Object crMoney,// 通貨
			System.Object drTaxMoney,// 通貨
			System.Object crTaxMoney,// 通貨
			System.Object combinationMode,// 短整数
			System.Object updateTime// 日時
		)
		{
			// Arguments are object, so callers can pass DBNull.Value or boxed values. Each one is
			// bound with a fixed DbType, and no conversion or null check is done in this method.
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
			cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Date is bound as Int32, not as a date type, so the date goes in as a whole number;
			// only UpdateTime is bound as DateTime.
			cmdParams.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			// JournalClass and CombinationMode are bound as Int16.
			cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			cmdParams.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
			cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
			// The four money columns are bound as Currency.
			cmdParams.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CombinationMode", DbType.Int16, combinationMode));
			cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs the base's InsertCommand with these sixteen parameters and returns the int that
			// ExecuteCommand gives back.
			return this.ExecuteCommand(this.InsertCommand, cmdParams);
		}

		/// <summary>
		/// データベースのテーブル DateZan のデータを更新するメソッドです。
		/// </summary>
		/// <param name="id">ｲﾝﾃﾞｯｸｽID</param>
		/// <param name="date">日付</param>
		/// <param name="journalClass">仕訳種別</param>
		/// <param name="dateClass">日付種別</param>
		/// <param name="mgrId">ﾏｽﾀID</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ｺｰﾄﾞID</param>
		/// <param name="shoId">相手科目ID</param>
		/// <param name="taxClassId">消費税区分ID</param>
		/// <param name="drMoney">借方金額</param>
		/// <param name="crMoney">貸方金額</param>
		/// <param name="drTaxMoney">借方消費税額</param>
		/// <param name="crTaxMoney">貸方消費税額</param>
		/// <param name="combinationMode">組合せ区分</param>
		/// <param name="updateTime">更新日時</param>

		public virtual int Update(
			System.Object id,// 整数
			System.Object date,// 日付
			System.Object journalClass,// 短整数
			System.Object dateClass,// 整数
			System.Object mgrId,// 整数
			System.Object buId,// 整数
			System.Object kmkId,// 整数
			System.Object hojoId,// 整数
			System.Object shoId,// 整数
			System.Object taxClassId,// 整数
			System.Object drMoney,// 通貨
			System.Object crMoney,// 通貨
			System.Object drTaxMoney,// 通貨
			System.Object crTaxMoney,// 通貨
			System.Object combinationMode,// 短整数
			System.Object updateTime// 日時
		)
		{
			// Binds exactly the same sixteen parameters, with the same DbTypes, as Insert,
			// including @Id. Both lists must change together with s_Columns.
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
			cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// As in Insert, Date goes in as Int32.
			cmdParams.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			cmdParams.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
			cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
			cmdParams.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			cmdParams.Add(DatabaseFactory.CreateParameter("@CombinationMode", DbType.Int16, combinationMode));
			cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// UpdateCommand is supplied by the base; this method supplies only the parameter
			// values.
			return this.ExecuteCommand(this.UpdateCommand, cmdParams);
		}

		/// <summary>
		/// データベースのテーブル DateZan のデータをキー削除するメソッドです。
		/// </summary>
		/// <param name="id">ｲﾝﾃﾞｯｸｽID</param>

		public virtual int Delete(System.Int32 id)
		{
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
			cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Unlike Insert and Update, the statement is written here, using TableForArea rather
			// than Table. Only the table name is concatenated into the SQL, while the id is passed
			// through the @Id parameter.
			StringBuilder query = new StringBuilder(("DELETE FROM " + this.TableForArea + " WHERE Id = @Id "));
			return this.ExecuteCommand(query, cmdParams);
		}
	}
}
