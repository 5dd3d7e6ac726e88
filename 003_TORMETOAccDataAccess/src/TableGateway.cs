/*
 * Defines one gateway class per table, each derived from TableGateway and overriding Table,
 * Columns and Keys with that table's name, column list and key columns. Each class pairs typed
 * parameters with the inherited SelectByKeysQuery, InsertCommand and UpdateCommand, and builds its
 * own DELETE text from TableForArea. The string constructor can replace the default table name for
 * one instance. Five of the six classes key on a single Id column and delete one row by it.
 * TsConnectionItemEntryGateway has no keys and deletes every row of its table.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	// ForeignKmkSettingのテーブルをクエリするクラス
	internal class ForeignKmkSettingGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "ForeignKmkSetting";
		/// <summary>
		/// Because this is a const, it keeps the default name even when the string constructor
		/// picks another table, so it can differ from what Table returns.
		/// </summary>
		public new const string TableName = "ForeignKmkSetting";
		/// <summary>
		/// These column-name constants match the entries of s_Columns, which lists the same names
		/// in a different order: Id first and UpdateTime last.
		/// </summary>
		public const string FOREIGNKMKCODE = "ForeignKmkCode";
		public const string FOREIGNKMKNAME = "ForeignKmkName";
		public const string HOJOID = "HojoId";
		public const string ID = "Id";
		public const string KMKID = "KmkId";
		public const string REMARKS = "Remarks";
		public const string UPDATETIME = "UpdateTime";
		// 使用するカラム名
		private static string[] s_Columns = {
			"Id",
			"ForeignKmkCode",
			"ForeignKmkName",
			"Remarks",
			"KmkId",
			"HojoId",
			"UpdateTime"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which stays the default unless the string constructor
			// replaced it.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			// s_Columns is static and returned by reference, so every instance shares one array,
			// and changing an element would affect all of them.
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public ForeignKmkSettingGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public ForeignKmkSettingGateway(string table) : base()
		{
			// A null or empty argument keeps the default table name. Any other string becomes this
			// instance's table name.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
			"Id",
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Id is the single key column, and the @Id parameter in Select, Update and Delete
			// carries its value.
			get { return s_Keys; }
		}
		/// <summary>
		/// 一件抽出用
		/// </summary>
		/// <returns>ForeignKmkSetting</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The parameter name is "@" plus the key column name. The reader is returned open, so
			// the caller must dispose it, as DAApprovalCaption does with a using block.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// これは ForeignKmkSetting Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object foreignKmkCode, object foreignKmkName, object remarks, object kmkId, object hojoId, object updateTime)
		{
			// Parameters follow the order of s_Columns, each named "@" plus its column name. Code,
			// name and remarks are strings limited to 32, 128 and 128. The arguments are typed
			// object so callers can pass already-converted values, such as the output of
			// TableGateway.ToDBString.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@ForeignKmkCode", DbType.String, 32, foreignKmkCode));
			parameters.Add(DatabaseFactory.CreateParameter("@ForeignKmkName", DbType.String, 128, foreignKmkName));
			parameters.Add(DatabaseFactory.CreateParameter("@Remarks", DbType.String, 128, remarks));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは ForeignKmkSetting Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object id, object foreignKmkCode, object foreignKmkName, object remarks, object kmkId, object hojoId, object updateTime)
		{
			// Sends the same seven parameters as Insert and returns the row count reported by
			// ExecuteCommand.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@ForeignKmkCode", DbType.String, 32, foreignKmkCode));
			parameters.Add(DatabaseFactory.CreateParameter("@ForeignKmkName", DbType.String, 128, foreignKmkName));
			parameters.Add(DatabaseFactory.CreateParameter("@Remarks", DbType.String, 128, remarks));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは ForeignKmkSetting Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The table name from TableForArea is joined into the SQL text, while id travels as
            // the @Id parameter. An id that matches no row deletes nothing and gives 0.
            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}

	// Hsのテーブルをクエリするクラス
	internal class HsGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "Hs";
		// 使用するカラム名
		private static string[] s_Columns = {
			"Id",
			"PartnerCode",
			"Comment",
			"CreationTime",
			"CreationCount",
			"IntroductionTime",
			"UpdateTime"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which defaults to Hs.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public HsGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public HsGateway(string table) : base()
		{
			// A null or empty argument keeps Hs. Any other string replaces it for this instance
			// only.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
			"Id",
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Id is the only key column.
			get { return s_Keys; }
		}
		/// <summary>
		/// 一件抽出用
		/// </summary>
		/// <returns>Hs</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Returns an open reader positioned before the row with this id, and the caller must
			// dispose it.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// これは Hs Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object partnerCode, object comment, object creationTime, object creationCount, object introductionTime, object updateTime)
		{
			// PartnerCode is sent as a fixed-length string of size 4 and Comment as a string of up
			// to 40. The three time columns are DateTime and CreationCount is Int32.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@PartnerCode", DbType.StringFixedLength, 4, partnerCode));
			parameters.Add(DatabaseFactory.CreateParameter("@Comment", DbType.String, 40, comment));
			parameters.Add(DatabaseFactory.CreateParameter("@CreationTime", DbType.DateTime, creationTime));
			parameters.Add(DatabaseFactory.CreateParameter("@CreationCount", DbType.Int32, creationCount));
			parameters.Add(DatabaseFactory.CreateParameter("@IntroductionTime", DbType.DateTime, introductionTime));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは Hs Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object id, object partnerCode, object comment, object creationTime, object creationCount, object introductionTime, object updateTime)
		{
			// This mirrors Insert parameter for parameter, so a change to a column's type or size
			// must be made in both methods.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@PartnerCode", DbType.StringFixedLength, 4, partnerCode));
			parameters.Add(DatabaseFactory.CreateParameter("@Comment", DbType.String, 40, comment));
			parameters.Add(DatabaseFactory.CreateParameter("@CreationTime", DbType.DateTime, creationTime));
			parameters.Add(DatabaseFactory.CreateParameter("@CreationCount", DbType.Int32, creationCount));
			parameters.Add(DatabaseFactory.CreateParameter("@IntroductionTime", DbType.DateTime, introductionTime));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは Hs Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Removes only rows whose Id equals id and returns how many there were, 0 when none
            // match.
            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}

	// HsJournalHeaderLinkInfoのテーブルをクエリするクラス
	internal class HsJournalHeaderLinkInfoGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "HsJournalHeaderLinkInfo";
		// 使用するカラム名
		private static string[] s_Columns = {
			"Id",
			"HsId",
			"JournalHeaderId",
			"PartnerJournalHeaderId"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which defaults to HsJournalHeaderLinkInfo.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public HsJournalHeaderLinkInfoGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public HsJournalHeaderLinkInfoGateway(string table) : base()
		{
			// Same rule as the other gateways: null or empty keeps the default name.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
			"Id",
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Id is the only key column.
			get { return s_Keys; }
		}
		/// <summary>
		/// 一件抽出用
		/// </summary>
		/// <returns>HsJournalHeaderLinkInfo</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The caller owns the returned reader and must dispose it.
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// これは HsJournalHeaderLinkInfo Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object hsId, object journalHeaderId, object partnerJournalHeaderId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// All four values are Int32 parameters. This table has no UpdateTime column, so no
			// time is stamped here.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalHeaderId", DbType.Int32, journalHeaderId));
			parameters.Add(DatabaseFactory.CreateParameter("@PartnerJournalHeaderId", DbType.Int32, partnerJournalHeaderId));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは HsJournalHeaderLinkInfo Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object id, object hsId, object journalHeaderId, object partnerJournalHeaderId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Sends the same four parameters as Insert.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalHeaderId", DbType.Int32, journalHeaderId));
			parameters.Add(DatabaseFactory.CreateParameter("@PartnerJournalHeaderId", DbType.Int32, partnerJournalHeaderId));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは HsJournalHeaderLinkInfo Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Deletes at most the rows whose Id equals id.
            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}

	// ManageClassNameのテーブルをクエリするクラス
	internal class ManageClassNameGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "ManageClassName";
		// 使用するカラム名
		private static string[] s_Columns = {
			"Id",
			"ManageClass",
			"Name",
			"UpdateTime"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which defaults to ManageClassName.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public ManageClassNameGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public ManageClassNameGateway(string table) : base()
		{
			// A null or empty argument keeps the default name.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
			"Id",
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Id is the only key column.
			get { return s_Keys; }
		}
		/// <summary>
		/// 一件抽出用
		/// </summary>
		/// <returns>ManageClassName</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The caller must dispose the returned reader.
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// これは ManageClassName Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object manageClass, object name, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// ManageClass goes as Int16, so its value must fit in −32768 to 32767. Name is limited
			// to 14 characters.
			parameters.Add(DatabaseFactory.CreateParameter("@ManageClass", DbType.Int16, manageClass));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは ManageClassName Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object id, object manageClass, object name, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Uses the same types and sizes as Insert, so the two must change together.
			parameters.Add(DatabaseFactory.CreateParameter("@ManageClass", DbType.Int16, manageClass));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは ManageClassName Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            // Returns the number of rows deleted, 0 when no Id matches.
            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}

	// TsConnectionItemのテーブルをクエリするクラス
	internal class TsConnectionItemGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "TsConnectionItem";
		// 使用するカラム名
		private static string[] s_Columns = {
			"Id",
			"Name",
			"TsPaperType",
			"OrderNumber",
			"UpdateTime"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which defaults to TsConnectionItem.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public TsConnectionItemGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public TsConnectionItemGateway(string table) : base()
		{
			// A null or empty argument keeps the default name.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
			"Id",
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Id is the only key column.
			get { return s_Keys; }
		}
		/// <summary>
		/// 一件抽出用
		/// </summary>
		/// <returns>TsConnectionItem</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The caller must dispose the returned reader.
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// これは TsConnectionItem Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object name, object tsPaperType, object orderNumber, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Name is limited to 40 characters, TsPaperType is sent as Int16 and OrderNumber as
			// Int32.
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			parameters.Add(DatabaseFactory.CreateParameter("@TsPaperType", DbType.Int16, tsPaperType));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは TsConnectionItem Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object id, object name, object tsPaperType, object orderNumber, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Uses the same types and sizes as Insert.
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			parameters.Add(DatabaseFactory.CreateParameter("@TsPaperType", DbType.Int16, tsPaperType));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは TsConnectionItem Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Deletes at most the rows whose Id equals id.
            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}

	// TsConnectionItemEntryのテーブルをクエリするクラス
	internal class TsConnectionItemEntryGateway : TableGateway
	{
		// 使用するテーブル名
		private string m_Table = "TsConnectionItemEntry";
		// 使用するカラム名
		private static string[] s_Columns = {
			"TsConnectionItemId",
			"KmkId"
		};
		// 使用するテーブル名
		protected override string Table
		{
			// Returns the per-instance name, which defaults to TsConnectionItemEntry.
			get { return this.m_Table; }
		}
		// 使用するカラム名
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public TsConnectionItemEntryGateway() : base()
		{
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public TsConnectionItemEntryGateway(string table) : base()
		{
			// A null or empty argument keeps the default name.
			if (!string.IsNullOrEmpty(table))
				this.m_Table = table;
		}
		// 使用するキーカラム名
		private static string[] s_Keys = {
		};
		// 使用するキーカラム名
		protected override string[] Keys
		{
			// Keys returns an empty array, and matching this, the class has no Select by id and
			// its Delete takes no argument.
			get { return s_Keys; }
		}
		/// <summary>
		/// これは TsConnectionItemEntry Insert 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object tsConnectionItemId, object kmkId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Only the two link columns are sent, both as Int32.
			parameters.Add(DatabaseFactory.CreateParameter("@TsConnectionItemId", DbType.Int32, tsConnectionItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// これは TsConnectionItemEntry Update 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(object tsConnectionItemId, object kmkId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Sends the same two parameters as Insert.
			parameters.Add(DatabaseFactory.CreateParameter("@TsConnectionItemId", DbType.Int32, tsConnectionItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// これは TsConnectionItemEntry Delete 用
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete()
		{
            // The list stays empty because the delete text has no placeholders.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // With no WHERE clause, the command removes every row of the table named by
            // TableForArea, and the return value is how many rows were removed.
            StringBuilder deleteCommand = new StringBuilder("DELETE FROM " + this.TableForArea);

            return this.ExecuteCommand(deleteCommand, parameters);
		}
	}
}
