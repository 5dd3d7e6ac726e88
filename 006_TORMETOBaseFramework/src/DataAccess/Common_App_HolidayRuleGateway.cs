/*
 * Reads and writes holiday rule rows through the shared TableGateway base, using
 * Common_App_HolidayRule or a table named by the caller. The class lists thirteen columns keyed by
 * Id. Insert and Update bind a value for every column with a fixed DbType and, for text, a fixed
 * size. DAHolidayRule drives this gateway: it reads rows by column position, so the column order
 * here and its mapping must stay in step. Select, Insert and Update use statement text inherited
 * from the base class, while Delete writes its own DELETE against TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;
using ErrorMessages = TORMETO.BaseFramework.AppErrorMessages;

namespace TORMETO.BaseFramework.DataAccess
{
	///=================================================================================
	/// <summary>
	/// 休日規則テーブルのテーブルゲートウェイクラスです。
	/// テーブルのアクセス処理で考慮が必要なプロパティのみやメソッドのオーバライドを行います。
	/// </summary>
	///=================================================================================
	internal class Common_App_HolidayRuleGateway : TableGateway
	{
		/// <summary>
		/// Default table name, returned through Table unless the string constructor replaced it.
		/// </summary>
		private string m_Table = "Common_App_HolidayRule";
		protected override string Table { get { return m_Table; } }

		/// <summary>
		/// Static and shared by all instances. DAHolidayRule.CreateFromReader reads fields by
		/// position in exactly this order, Id at 0 through UpdateTime at 12. Inserting or moving a
		/// column here needs the same change there.
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"Id"
			, "HolidayCode"
			, "Name"
			, "IsLegal"
			, "HolidayType"
			, "Substitute"
			, "StartDate"
			, "EndDate"
			, "DateType"
			, "Date"
			, "WeekIndex"
			, "DayOfWeek"
			, "UpdateTime"
		};
		/// <summary>
		/// The base class receives this shared array.
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		//-------------------------------------------------------------------------
		// constructors
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		///=================================================================================
		public Common_App_HolidayRuleGateway()
		{
		}

		///=================================================================================
		/// <summary>
		/// テーブル名を設定するコンストラクタです。
		/// </summary>
		/// <param name="table">テーブル名。</param>
		///=================================================================================
		public Common_App_HolidayRuleGateway(string table)
		{
			// A null or empty table name is ignored and the default stays.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		//-------------------------------------------------------------------------
		// properties
		//-------------------------------------------------------------------------

		private static string[] s_Keys = new string[]
		{
			"Id"
		};
		protected override string[] Keys { get { return s_Keys; } }

		//-------------------------------------------------------------------------
		// public methods
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// テーブルデータを検索し、データリーダを返します。
		/// </summary>
		/// <param name="id">キー情報。</param>
		/// <returns> データを持つクエリから返されるデータリーダ。テーブルにデータが存在しないときはデータを含まないデータリーダを返却。</returns>
		///=================================================================================
		public virtual IDataReader Select(int id)
		{
			// Binds only the key. The base class's SelectByKeysQuery provides the text, and the
			// caller must dispose the reader.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			return ExecuteReader(SelectByKeysQuery, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを登録処理を実行します。
		/// </summary>
		/// <param name="id">登録する値
		///<br><see cref="Id"/>カラムに登録されます。</param>
		/// <param name="holidayCode">登録する値
		///<br><see cref="HolidayCode"/>カラムに登録されます。</param>
		/// <param name="name">登録する値
		///<br><see cref="Name"/>カラムに登録されます。</param>
		/// <param name="isLegal">登録する値
		///<br><see cref="IsLegal"/>カラムに登録されます。</param>
		/// <param name="holidyType">登録する値
		///<br><see cref="HolidayType"/>カラムに登録されます。</param>
		/// <param name="substitute">登録する値
		///<br><see cref="Substitute"/>カラムに登録されます。</param>
		/// <param name="startDate">登録する値
		///<br><see cref="StartDate"/>カラムに登録されます。</param>
		/// <param name="endDate">登録する値
		///<br><see cref="EndDate"/>カラムに登録されます。</param>
		/// <param name="dateType">登録する値
		///<br><see cref="DateType"/>カラムに登録されます。</param>
		/// <param name="date">登録する値
		///<br><see cref="Date"/>カラムに登録されます。</param>
		/// <param name="weekIndex">登録する値
		///<br><see cref="WeekIndex"/>カラムに登録されます。</param>
		/// <param name="dayOfWeek">登録する値
		///<br><see cref="DayOfWeek"/>カラムに登録されます。</param>
		/// <param name="updateTime">登録する値
		///<br><see cref="UpdateTime"/>カラムに登録されます。</param>
		/// <returns>登録に成功した件数</returns>
		///=================================================================================
		public virtual int Insert(
			object id
			, object holidayCode
			, object name
			, object isLegal
			, object holidyType
			, object substitute
			, object startDate
			, object endDate
			, object dateType
			, object date
			, object weekIndex
			, object dayOfWeek
			, object updateTime
			)
		{
			// The thirteen parameters follow the Columns order. HolidayCode is bound with size 4
			// and Name with size 50. IsLegal, HolidayType, Substitute, DateType, WeekIndex and
			// DayOfWeek are Int16. StartDate, EndDate and Date are Int32, not DateTime, so they
			// are passed as plain integers. Nothing is converted here, which is why DAHolidayRule
			// turns its booleans into 1 or 0 and its enums into short before calling. The argument
			// holidyType feeds @HolidayType.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HolidayCode", DbType.String, 4, holidayCode));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, name));
			parameters.Add(DatabaseFactory.CreateParameter("@IsLegal", DbType.Int16, isLegal));
			parameters.Add(DatabaseFactory.CreateParameter("@HolidayType", DbType.Int16, holidyType));
			parameters.Add(DatabaseFactory.CreateParameter("@Substitute", DbType.Int16, substitute));
			parameters.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
			parameters.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
			parameters.Add(DatabaseFactory.CreateParameter("@DateType", DbType.Int16, dateType));
			parameters.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@WeekIndex", DbType.Int16, weekIndex));
			parameters.Add(DatabaseFactory.CreateParameter("@DayOfWeek", DbType.Int16, dayOfWeek));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// The base class supplies InsertCommand. The returned count comes from ExecuteCommand.
			return ExecuteCommand(InsertCommand, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを編集処理を実行します。
		/// </summary>
		/// <param name="id">編集する値
		///<br><see cref="Id"/>カラムに登録されます。</param>
		/// <param name="holidyType">編集する値
		///<br><see cref="HolidayType"/>カラムに登録されます。</param>
		/// <param name="substitute">編集する値
		///<br><see cref="Substitute"/>カラムに登録されます。</param>
		/// <param name="startDate">編集する値
		///<br><see cref="StartDate"/>カラムに登録されます。</param>
		/// <param name="endDate">編集する値
		///<br><see cref="EndDate"/>カラムに登録されます。</param>
		/// <param name="dateType">編集する値
		///<br><see cref="DateType"/>カラムに登録されます。</param>
		/// <param name="date">編集する値
		///<br><see cref="Date"/>カラムに登録されます。</param>
		/// <param name="weekIndex">編集する値
		///<br><see cref="WeekIndex"/>カラムに登録されます。</param>
		/// <param name="dayOfWeek">編集する値
		///<br><see cref="DayOfWeek"/>カラムに登録されます。</param>
		/// <param name="updateTime">編集する値
		///<br><see cref="UpdateTime"/>カラムに登録されます。</param>
		/// <returns>編集に成功した件数</returns>
		///=================================================================================
		public virtual int Update(
			object id
			, object holidayCode
			, object name
			, object isLegal
			, object holidyType
			, object substitute
			, object startDate
			, object endDate
			, object dateType
			, object date
			, object weekIndex
			, object dayOfWeek
			, object updateTime
			)
		{
			// Binds all thirteen columns with the same types and sizes as Insert, including Id,
			// HolidayCode and Name. The statement text is the base class's UpdateCommand.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HolidayCode", DbType.String, 4, holidayCode));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, name));
			parameters.Add(DatabaseFactory.CreateParameter("@IsLegal", DbType.Int16, isLegal));
			parameters.Add(DatabaseFactory.CreateParameter("@HolidayType", DbType.Int16, holidyType));
			parameters.Add(DatabaseFactory.CreateParameter("@Substitute", DbType.Int16, substitute));
			parameters.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
			parameters.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
			parameters.Add(DatabaseFactory.CreateParameter("@DateType", DbType.Int16, dateType));
			parameters.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@WeekIndex", DbType.Int16, weekIndex));
			parameters.Add(DatabaseFactory.CreateParameter("@DayOfWeek", DbType.Int16, dayOfWeek));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// The returned count is what DAHolidayRule.Update passes out as updatedCount.
			return ExecuteCommand(UpdateCommand, parameters);
		}
		
		///=================================================================================
		/// <summary>
		/// 削除処理を実行します。
		/// </summary>
		/// <param name="id">削除に使用するキー情報</param>
		/// <returns>削除された件数</returns>
		///=================================================================================
		public virtual int Delete(int id)
		{
			// Only the key value is bound.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Written here rather than taken from the base class. The table name is concatenated,
			// while the id stays a parameter.
			StringBuilder commandText = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

			return ExecuteCommand(commandText, parameters);
		}
	}
}
