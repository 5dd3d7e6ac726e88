/*
 * Maps one table, named UkagaiHeader unless a name is given, to parameterized reads and writes on
 * top of the TableGateway base class. The class passes its table name, a list of 44 column names
 * and its only key column, Id, to the base through overridden properties. The base supplies the
 * command text that Select, Insert and Update run: SelectByKeysQuery, InsertCommand and
 * UpdateCommand. Insert and Update each bind one parameter per column, named "@" plus the column
 * name and in the same order as the column list, while Select and Delete bind only @Id. Delete
 * writes its own DELETE text against TableForArea instead of using a command from the base.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	///  UKAGAIHEADERテーブル Gatewayクラス
	/// </summary>
	internal class UkagaiHeaderGateway : TableGateway
	{
		/// <summary>
		/// Returns the per-instance field rather than a constant, so each gateway object can point
		/// at its own table name while all of them share the same column and key lists.
		/// </summary>
		protected override string Table { get { return this.m_Table; } }
		/// <summary>
		/// Default table name. It is kept when the parameterless constructor is used, or when the
		/// other constructor receives null or an empty string.
		/// </summary>
		private string m_Table = "UkagaiHeader";

		/// <summary>
		/// Leaves m_Table at its default of "UkagaiHeader".
		/// </summary>
		public UkagaiHeaderGateway()
		{
		}

		/// <summary>
		/// Points the same column mapping at another table, which must therefore have the same
		/// column names. For example, new UkagaiHeaderGateway("X") makes Table return "X", while
		/// passing null or "" keeps "UkagaiHeader" instead of producing an empty table name.
		/// </summary>
		public UkagaiHeaderGateway(string table)
		{
			// IsNullOrEmpty does not trim, so a string of only spaces passes this check and
			// becomes the table name as given.
			if (!string.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}

		/// <summary>
		/// There are 44 names here, from Id to UpdateTime. Insert and Update bind a parameter named
		/// "@" plus each of these names in this same order, so adding, removing or renaming a
		/// column here needs a matching bind and method argument in both methods. The array is
		/// static, so every instance shares it.
		/// </summary>
		private static string[] s_Columns = new string[] { "Id"
                                                            ,"PatternId"
                                                            ,"MgrId"
                                                            ,"Number"
                                                            ,"UkagaiNumber"
                                                            ,"UkagaiHeadString"
                                                            ,"UkagaiHeadBeam"
                                                            ,"UkagaiSerialNumber"
                                                            ,"CreateDate"
                                                            ,"ApprovalDate"
                                                            ,"EnforceDate"
                                                            ,"TransDate"
                                                            ,"TransDestination"
                                                            ,"MatchString1"
                                                            ,"MatchString2"
                                                            ,"RemString"
                                                            ,"BuId"
                                                            ,"KmkId"
                                                            ,"HojoId"
                                                            ,"ShoId"
                                                            ,"NukiMoney"
                                                            ,"TaxMoney"
                                                            ,"SumMoney"
                                                            ,"Items"
                                                            ,"ReserveStr1"
                                                            ,"ReserveStr2"
                                                            ,"ReserveStr3"
                                                            ,"ReserveStr4"
                                                            ,"ReserveStr5"
                                                            ,"ReserveInt1"
                                                            ,"ReserveInt2"
                                                            ,"ReserveInt3"
                                                            ,"ReserveInt4"
                                                            ,"ReserveInt5"
                                                            ,"ReserveMoney1"
                                                            ,"ReserveMoney2"
                                                            ,"ReserveMoney3"
                                                            ,"ReserveMoney4"
                                                            ,"ReserveMoney5"
                                                            ,"InputDateTime"
                                                            ,"InputAreaUserId"
                                                            ,"InputUserMgrId"
                                                            ,"InputUserBuGroupId"
                                                            ,"UpdateTime" 
                                                       };

		/// <summary>
		/// Hands out the shared static array itself rather than a copy, so a change to an element
		/// would be seen by every instance.
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>
		/// Id is the only key column, which is why Select and Delete each take a single int and
		/// bind nothing else.
		/// </summary>
		private static string[] s_Keys = new string[] { "Id" };

		/// <summary>
		/// Like Columns, this returns the shared static array, not a copy.
		/// </summary>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// UKAGAIHEADERのデータを1項目取得するSELECT文を行い、取得したデータを返す
		/// </summary>
		public virtual IDataReader Select( int id)
		{
			// The bind list is created fresh on each call. Parameters from one call never carry
			// over into the next.
			List<IDbDataParameter> binds = new List<IDbDataParameter>();
			// The name "@Id" pairs the value with the key column. The int is sent as Int32.
			binds.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id));
			// The reader is returned to the caller for reading row by row. IDataReader is
			// IDisposable, so the caller should dispose it once done.
			return this.ExecuteReader( this.SelectByKeysQuery, binds);
		}

		/// <summary>
		/// Insert文を実行
		/// </summary>
        /// <exception cref="TORMETO.DBExceptions.DBException">
        /// データベースでの実行に失敗したときSystem.Data.OleDb.OleDbException、
        /// または一致するレコードが存在しないとき
        /// TORMETO.DBExceptions.CheckExistsByNoneRecordException
        /// がスローされます
        /// </exception>
        /// <returns>INSERT されたレコード数を返します。</returns>
		public virtual int Insert(
             object id
            ,object patternId
            ,object mgrId
            ,object number
            ,object ukagaiNumber
            ,object ukagaiHeadString
            ,object ukagaiHeadBeam
            ,object ukagaiSerialNumber
            ,object createDate
            ,object approvalDate
            ,object enforceDate
            ,object transDate
            ,object transDestination
            ,object matchString1
            ,object matchString2
            ,object remString
            ,object buId
            ,object kmkId
            ,object hojoId
            ,object shoId
            ,object nukiMoney
            ,object taxMoney
            ,object sumMoney
            ,object items
            ,object reserveStr1
            ,object reserveStr2
            ,object reserveStr3
            ,object reserveStr4
            ,object reserveStr5
            ,object reserveInt1
            ,object reserveInt2
            ,object reserveInt3
            ,object reserveInt4
            ,object reserveInt5
            ,object reserveMoney1
            ,object reserveMoney2
            ,object reserveMoney3
            ,object reserveMoney4
            ,object reserveMoney5
            ,object inputDateTime
            ,object inputAreaUserId
            ,object inputUserMgrId
            ,object inputUserBuGroupId
            ,object updateTime
		)
		{
            // Builds the 44 parameters in column order, each named after its column with an "@"
            // prefix. The DbType, and the size where one is given, set how each value is sent. All
            // arguments are typed object, so nothing in this method checks that a value suits the
            // DbType it is bound with.
            List<IDbDataParameter> binds = new List<IDbDataParameter>();
            binds.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id ));
            binds.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId ));
            binds.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId ));
            binds.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number ));
            // UkagaiNumber and UkagaiHeadString are the only fixed-length string binds, with sizes
            // 20 and 10. The other string columns use variable-length String.
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiNumber", DbType.StringFixedLength, 20, ukagaiNumber ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiHeadString", DbType.StringFixedLength, 10, ukagaiHeadString ));
            // UkagaiHeadBeam and TransDestination are the only Int16 binds, so their values must
            // fit the range -32768 to 32767.
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiHeadBeam", DbType.Int16, ukagaiHeadBeam ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiSerialNumber", DbType.Int32, ukagaiSerialNumber ));
            // CreateDate, ApprovalDate, EnforceDate and TransDate are bound as Int32, not
            // DateTime, so callers pass them as integers. Only InputDateTime and UpdateTime use
            // DateTime.
            binds.Add(DatabaseFactory.CreateParameter("@CreateDate", DbType.Int32, createDate ));
            binds.Add(DatabaseFactory.CreateParameter("@ApprovalDate", DbType.Int32, approvalDate ));
            binds.Add(DatabaseFactory.CreateParameter("@EnforceDate", DbType.Int32, enforceDate ));
            binds.Add(DatabaseFactory.CreateParameter("@TransDate", DbType.Int32, transDate ));
            binds.Add(DatabaseFactory.CreateParameter("@TransDestination", DbType.Int16, transDestination ));
            // MatchString1 and MatchString2 are sized 60, and RemString just below is sized 110.
            binds.Add(DatabaseFactory.CreateParameter("@MatchString1", DbType.String, 60, matchString1 ));
            binds.Add(DatabaseFactory.CreateParameter("@MatchString2", DbType.String, 60, matchString2 ));
            binds.Add(DatabaseFactory.CreateParameter("@RemString", DbType.String, 110, remString ));
            binds.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId ));
            binds.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId ));
            binds.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId ));
            binds.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId ));
            // NukiMoney, TaxMoney and SumMoney, together with the five ReserveMoney columns, use
            // Currency. These eight are the only Currency binds.
            binds.Add(DatabaseFactory.CreateParameter("@NukiMoney", DbType.Currency, nukiMoney ));
            binds.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney ));
            binds.Add(DatabaseFactory.CreateParameter("@SumMoney", DbType.Currency, sumMoney ));
            // Items has the largest declared size, 1618. Each ReserveStr column is sized 128.
            binds.Add(DatabaseFactory.CreateParameter("@Items", DbType.String, 1618, items ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5 ));
            // The five ReserveInt columns are plain Int32 binds with no size.
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5 ));
            // InputDateTime is one of the two DateTime binds; UpdateTime at the end of the list is
            // the other.
            binds.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime ));
            binds.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId ));
            binds.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, inputUserMgrId ));
            binds.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, inputUserBuGroupId ));
            binds.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime ));
			// Runs the base InsertCommand text with these binds and returns the row count that
			// ExecuteCommand reports.
			return this.ExecuteCommand( this.InsertCommand, binds);
		}

		/// <summary>
		/// Update文を実行
		/// </summary>
        /// <exception cref="TORMETO.DBExceptions.DBException">
        /// データベースでの実行に失敗したときSystem.Data.OleDb.OleDbException、
        /// または一致するレコードが存在しないとき
        /// TORMETO.DBExceptions.CheckExistsByNoneRecordException
        /// がスローされます
        /// </exception>
        /// <returns>UPDATE されたレコード数を返します。</returns>
		public virtual int Update(
             object id
            ,object patternId
            ,object mgrId
            ,object number
            ,object ukagaiNumber
            ,object ukagaiHeadString
            ,object ukagaiHeadBeam
            ,object ukagaiSerialNumber
            ,object createDate
            ,object approvalDate
            ,object enforceDate
            ,object transDate
            ,object transDestination
            ,object matchString1
            ,object matchString2
            ,object remString
            ,object buId
            ,object kmkId
            ,object hojoId
            ,object shoId
            ,object nukiMoney
            ,object taxMoney
            ,object sumMoney
            ,object items
            ,object reserveStr1
            ,object reserveStr2
            ,object reserveStr3
            ,object reserveStr4
            ,object reserveStr5
            ,object reserveInt1
            ,object reserveInt2
            ,object reserveInt3
            ,object reserveInt4
            ,object reserveInt5
            ,object reserveMoney1
            ,object reserveMoney2
            ,object reserveMoney3
            ,object reserveMoney4
            ,object reserveMoney5
            ,object inputDateTime
            ,object inputAreaUserId
            ,object inputUserMgrId
            ,object inputUserBuGroupId
            ,object updateTime
		)
		{
            // Uses the same 44 names, types, sizes and order as Insert, so a change to either list
            // must be repeated in the other. @Id is bound along with every other column. Which row
            // gets changed depends on the text of the base UpdateCommand.
            List<IDbDataParameter> binds = new List<IDbDataParameter>();
            binds.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id ));
            binds.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId ));
            binds.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId ));
            binds.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiNumber", DbType.StringFixedLength, 20, ukagaiNumber ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiHeadString", DbType.StringFixedLength, 10, ukagaiHeadString ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiHeadBeam", DbType.Int16, ukagaiHeadBeam ));
            binds.Add(DatabaseFactory.CreateParameter("@UkagaiSerialNumber", DbType.Int32, ukagaiSerialNumber ));
            binds.Add(DatabaseFactory.CreateParameter("@CreateDate", DbType.Int32, createDate ));
            binds.Add(DatabaseFactory.CreateParameter("@ApprovalDate", DbType.Int32, approvalDate ));
            binds.Add(DatabaseFactory.CreateParameter("@EnforceDate", DbType.Int32, enforceDate ));
            binds.Add(DatabaseFactory.CreateParameter("@TransDate", DbType.Int32, transDate ));
            binds.Add(DatabaseFactory.CreateParameter("@TransDestination", DbType.Int16, transDestination ));
            binds.Add(DatabaseFactory.CreateParameter("@MatchString1", DbType.String, 60, matchString1 ));
            binds.Add(DatabaseFactory.CreateParameter("@MatchString2", DbType.String, 60, matchString2 ));
            binds.Add(DatabaseFactory.CreateParameter("@RemString", DbType.String, 110, remString ));
            binds.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId ));
            binds.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId ));
            binds.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId ));
            binds.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId ));
            binds.Add(DatabaseFactory.CreateParameter("@NukiMoney", DbType.Currency, nukiMoney ));
            binds.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney ));
            binds.Add(DatabaseFactory.CreateParameter("@SumMoney", DbType.Currency, sumMoney ));
            binds.Add(DatabaseFactory.CreateParameter("@Items", DbType.String, 1618, items ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4 ));
            binds.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5 ));
            binds.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime ));
            binds.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId ));
            binds.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, inputUserMgrId ));
            binds.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, inputUserBuGroupId ));
            binds.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime ));
			// Returns the row count from ExecuteCommand, as Insert does, but runs the
			// UpdateCommand text.
			return this.ExecuteCommand( this.UpdateCommand, binds);
		}

		/// <summary>
		/// Delete文を実行
		/// </summary>
        /// <exception cref="TORMETO.DBExceptions.DBException">
        /// データベースでの実行に失敗したときSystem.Data.OleDb.OleDbException、
        /// または一致するレコードが存在しないとき
        /// TORMETO.DBExceptions.CheckExistsByNoneRecordException
        /// がスローされます
        /// </exception>
        /// <returns>DELETE されたレコード数を返します。</returns>
		public virtual int  Delete( int id)
		{
			// Only the key is bound, because deleting a row needs no other column value.
			List<IDbDataParameter> binds = new List<IDbDataParameter>();
			binds.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id));
			// Unlike the other three methods, this one builds its SQL here. The table name comes
			// from TableForArea, not from Table, and is joined straight into the text, while the
			// id is passed as the @Id parameter. For id 5 the text is "DELETE FROM " plus
			// TableForArea plus " WHERE Id = @Id ", with @Id set to 5.
			StringBuilder command = new StringBuilder( "DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			// Returns the number of deleted rows as counted by ExecuteCommand. Id is the only key,
			// so the WHERE clause matches at most the rows that carry that Id.
			return this.ExecuteCommand( command, binds);
		}
	}
}
