/*
 * Maps the UkagaiSetting table, or a name given to the constructor, for TableGateway, with 27
 * columns and no key columns. Insert and Update convert 27 boxed arguments into typed parameters
 * named after the columns and run the base class's InsertCommand or UpdateCommand. Delete clears
 * the whole table with SQL built here. Unlike the other two gateways shown, it declares no keyed
 * Delete or Select of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	// * INSERT文の自動生成対象から除外します。
	// * UPDATE文の自動生成対象から除外します。
	// * DELETE文(キー指定なし)以外を自動生成対象から除外します。
	// * SELECT文(キー指定なし)は自動生成しません。指定したいキーが主キー以外にある場合は
	//     個別に定義してください。
	internal class UkagaiSettingGateway : TableGateway
	{
		/// <summary>
		/// The default table name; only a non-empty constructor argument replaces it.
		/// </summary>
		private string m_Table = "UkagaiSetting";
    
		protected override string Table
		{
			get
			{
				return m_Table;
			}
		}

		/// <summary>
		/// The order here matches the parameter order in Insert and Update, with UkNumberSetting
		/// last after UpdateTime; each parameter name is the entry with an @ prefix.
		/// </summary>
		private static string[] s_Columns = {"Id",
				"ZanContain",
				"ZanTaxMode",
				"ZanCalcMode",
				"ZanDispMode",
				"PriorityYosan",
				"NumberMode",
				"NumberAutoMode",
				"NumberCheckMode",
				"NumberRest",
				"NumberRestNumber",
				"UkNumberMode",
				"UkNumberAutoMode",
				"UkNumberCheckMode",
				"TransHead",
				"TransUkNumber",
				"TransRemString",
				"TransMatchString1",
				"TransMatchString2",
				"ReserveStr1",
				"ReserveStr2",
				"ReserveStr3",
				"ReserveInt1",
				"ReserveInt2",
				"ReserveInt3",
				"UpdateTime",
				"UkNumberSetting"};

		/// <summary>
		/// Returns the static array, shared by every instance.
		/// </summary>
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

		public UkagaiSettingGateway() { }
		public UkagaiSettingGateway(String table)
		{
		    // A null or empty name keeps UkagaiSetting, so passing "" behaves like the
		    // parameterless constructor.
		    if (!String.IsNullOrEmpty(table))
		    {
		        this.m_Table = table;
		    }
		}

		/// <summary>
		/// Empty key list: no column is declared as a key, so Update's parameters carry Id like any
		/// other column.
		/// </summary>
		private static string[] s_Keys = { };

		protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}
		/// <param name="id">(Int32)科目伝票ID</param>
		/// <param name="zanContain">(Int16)残を表示する</param>
		/// <param name="zanTaxMode">(Int16)採用する消費税率</param>
		/// <param name="zanCalcMode">(Int16)金額計算モード</param>
		/// <param name="zanDispMode">(Int16)残の表示開始時期</param>
		/// <param name="priorityYosan">(Int16)予算執行の場合</param>
		/// <param name="numberMode">(Int16)</param>
		/// <param name="numberAutoMode">(Int16)伝票番号のselect区分</param>
		/// <param name="numberCheckMode">(Int16)</param>
		/// <param name="numberRest">(Int16)伝票番号の控除</param>
		/// <param name="numberRestNumber">(Int32)</param>
		/// <param name="ukNumberMode">(Int16)</param>
		/// <param name="ukNumberAutoMode">(Int16)入出区分のselect区分</param>
		/// <param name="ukNumberCheckMode">(Int16)</param>
		/// <param name="transHead">(Int16)ヘッダ項目は転記する</param>
		/// <param name="transUkNumber">(Int16)入出区分は転記をする</param>
		/// <param name="transRemString">(Int16)摘要内容は転記をする</param>
		/// <param name="transMatchString1">(Int16)一致した場合の条件式選択取込</param>
		/// <param name="transMatchString2">(Int16)一致しない場合の条件式選択取込</param>
		/// <param name="reserveStr1">(String)予備項目(伝票番号取込開始番号)</param>
		/// <param name="reserveStr2">(String)予備項目(空欄)</param>
		/// <param name="reserveStr3">(String)予備項目(空欄)</param>
		/// <param name="reserveInt1">(Int32)予備項目(0を入れてください。)</param>
		/// <param name="reserveInt2">(Int32)予備項目(0を入れてください。)</param>
		/// <param name="reserveInt3">(Int32)予備項目(0を入れてください。)</param>
		/// <param name="updateTime">(DateTime)更新日時</param>
		/// <param name="ukNumberSetting">(Int16)入出区分設定方法</param>
		public virtual int Insert(object id, object zanContain, object zanTaxMode, object zanCalcMode, object zanDispMode, object priorityYosan, object numberMode, object numberAutoMode, object numberCheckMode, object numberRest, object numberRestNumber, object ukNumberMode, object ukNumberAutoMode, object ukNumberCheckMode, object transHead, object transUkNumber, object transRemString, object transMatchString1, object transMatchString2, object reserveStr1, object reserveStr2, object reserveStr3, object reserveInt1, object reserveInt2, object reserveInt3, object updateTime, object ukNumberSetting)
		{
			// Binds all 27 arguments in column order and runs the base class's InsertCommand. Each
			// argument is an object, and the DbType passed alongside it declares the database
			// type.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Id is the only Int32 column before NumberRestNumber; the flag and mode columns that
			// follow are Int16.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The Zan, PriorityYosan, Number*Mode, UkNumber*Mode and Trans columns are all bound
			// as Int16.
			parameters.Add(DatabaseFactory.CreateParameter("@ZanContain", DbType.Int16, zanContain));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanTaxMode", DbType.Int16, zanTaxMode));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanCalcMode", DbType.Int16, zanCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanDispMode", DbType.Int16, zanDispMode));
			parameters.Add(DatabaseFactory.CreateParameter("@PriorityYosan", DbType.Int16, priorityYosan));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberMode", DbType.Int16, numberMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberAutoMode", DbType.Int16, numberAutoMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberCheckMode", DbType.Int16, numberCheckMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberRest", DbType.Int16, numberRest));
			// NumberRestNumber is Int32 even though the surrounding Number columns are Int16, so
			// values beyond the Int16 range belong only here.
			parameters.Add(DatabaseFactory.CreateParameter("@NumberRestNumber", DbType.Int32, numberRestNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberMode", DbType.Int16, ukNumberMode));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberAutoMode", DbType.Int16, ukNumberAutoMode));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberCheckMode", DbType.Int16, ukNumberCheckMode));
			// The five Trans columns are Int16 like the mode columns above them.
			parameters.Add(DatabaseFactory.CreateParameter("@TransHead", DbType.Int16, transHead));
			parameters.Add(DatabaseFactory.CreateParameter("@TransUkNumber", DbType.Int16, transUkNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@TransRemString", DbType.Int16, transRemString));
			parameters.Add(DatabaseFactory.CreateParameter("@TransMatchString1", DbType.Int16, transMatchString1));
			parameters.Add(DatabaseFactory.CreateParameter("@TransMatchString2", DbType.Int16, transMatchString2));
			// The three ReserveStr parameters each carry the size 128.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
			// The three ReserveInt parameters are Int32.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
			// UpdateTime comes from the caller; nothing in this class sets it.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// UkNumberSetting is bound last, after UpdateTime, in step with its place at the end
			// of s_Columns.
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberSetting", DbType.Int16, ukNumberSetting));
			// ExecuteCommand's return value is passed back unchanged.
			return base.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// Builds the same 27 parameters as Insert, with identical names, types and sizes, and runs
		/// UpdateCommand instead. A change to a type or size in Insert has to be repeated here.
		/// </summary>
		public virtual int Update(object id, object zanContain, object zanTaxMode, object zanCalcMode, object zanDispMode, object priorityYosan, object numberMode, object numberAutoMode, object numberCheckMode, object numberRest, object numberRestNumber, object ukNumberMode, object ukNumberAutoMode, object ukNumberCheckMode, object transHead, object transUkNumber, object transRemString, object transMatchString1, object transMatchString2, object reserveStr1, object reserveStr2, object reserveStr3, object reserveInt1, object reserveInt2, object reserveInt3, object updateTime, object ukNumberSetting)
		{
			// The parameter order follows Insert and s_Columns exactly.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanContain", DbType.Int16, zanContain));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanTaxMode", DbType.Int16, zanTaxMode));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanCalcMode", DbType.Int16, zanCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@ZanDispMode", DbType.Int16, zanDispMode));
			parameters.Add(DatabaseFactory.CreateParameter("@PriorityYosan", DbType.Int16, priorityYosan));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberMode", DbType.Int16, numberMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberAutoMode", DbType.Int16, numberAutoMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberCheckMode", DbType.Int16, numberCheckMode));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberRest", DbType.Int16, numberRest));
			// NumberRestNumber stays Int32 here too, matching Insert.
			parameters.Add(DatabaseFactory.CreateParameter("@NumberRestNumber", DbType.Int32, numberRestNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberMode", DbType.Int16, ukNumberMode));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberAutoMode", DbType.Int16, ukNumberAutoMode));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberCheckMode", DbType.Int16, ukNumberCheckMode));
			parameters.Add(DatabaseFactory.CreateParameter("@TransHead", DbType.Int16, transHead));
			parameters.Add(DatabaseFactory.CreateParameter("@TransUkNumber", DbType.Int16, transUkNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@TransRemString", DbType.Int16, transRemString));
			parameters.Add(DatabaseFactory.CreateParameter("@TransMatchString1", DbType.Int16, transMatchString1));
			parameters.Add(DatabaseFactory.CreateParameter("@TransMatchString2", DbType.Int16, transMatchString2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
			// As in Insert, UpdateTime is taken from the argument rather than generated.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@UkNumberSetting", DbType.Int16, ukNumberSetting));
			// Only the command differs from Insert.
			return base.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// Removes every row of the table, since the statement has no WHERE clause and no
		/// parameters.
		/// </summary>
		public virtual int Delete()
		{
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The table name comes from TableForArea and is joined into the SQL text.
			StringBuilder queryBuilder = new StringBuilder(String.Concat("DELETE FROM " , this.TableForArea));
			return base.ExecuteCommand(queryBuilder, parameters);			
		}
	}
}
