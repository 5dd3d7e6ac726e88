// *********************************************************************
// Table Gateway Class
// *********************************************************************
using System;
using System.Data;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;


namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Common_Unit_DataAreaInfo テーブルへのアクセスクラス
	///	（自動生成ツールによる生成）
	/// </summary>
	internal class Common_Unit_DataAreaInfoGateway : TableGateway
	{
		/// <summary>テーブル名称です。</summary>
		private static string s_Table = "Common_Unit_DataAreaInfo";

		/// <summary>テーブル列名の配列です。</summary>
		private static string[] s_Columns = new string[] {
			"Name",
			"UnitId",
			"DataVersion",
			"IntegrationId",
			"IdentityName",
			"Collation",
			"CompanyCode",
			"CompanyName",
			"CompanyKana",
			"CompanyTerm",
			"CompanyTermStart",
			"CompanyTermEnd",
			"CompanyType",
			"CompanyInt1",
			"CompanyInt2",
			"CompanyInt3",
			"CompanyInt4",
			"CompanyInt5",
			"CompanyString1",
			"CompanyString2",
			"CompanyString3",
			"CompanyString4",
			"CompanyString5",
			"CompanyDescription",
			"CompanyChainId",
			"Status",
			"UpdateTime",
			"CompanyKoyomi",
			"StatusDescription",
			"LocalDbId",
			"GroupCompanyType",
			"GroupCompanyId",
			"GroupCompanyGroupId",
			"GroupCompanyGroupName",
			"GroupCompanyInt1",
			"GroupCompanyInt2",
			"GroupCompanyInt3",
			"GroupCompanyString1",
			"GroupCompanyString2",
			"GroupCompanyString3",
		};

		/// <summary>キー列名の配列です。</summary>
		private static string[] s_Keys = new string[] {
			"Name",
			};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Common_Unit_DataAreaInfoGateway()
		{
		}

		#region TableGateway メンバオーバーライド

		/// <summary>
		/// データベーステーブル名を返します。
		/// </summary>
		/// <value>
		/// データベーステーブル名
		/// </value>
		protected override string Table
		{
			// The value comes from a static field, so every instance of this gateway reports the
			// same table name, Common_Unit_DataAreaInfo.
			get
			{
				return s_Table;
			}
		}

		/// <summary>
		/// テーブル列名の配列を返します。
		/// </summary>
		/// <value>
		/// テーブル列名の配列
		/// </value>
		protected override string[] Columns
		{
			// The same static array instance is returned on every call, and the field is not
			// readonly. If a caller writes into the array, that change is seen by every instance
			// of this gateway. The 40 names are listed in the same order in which Insert and
			// Update add their parameters.
			get
			{
				return s_Columns;
			}
		}

		/// <summary>
		/// キー列名の配列を返します。
		/// </summary>
		/// <value>
		/// キー列名の配列
		/// </value>
		protected override string[] Keys
		{
			// The only key column is Name, so Select(string) and Delete(string) identify a row by
			// Name alone. This differs from the cache gateway, which keys on AppId, Guid and Name
			// together.
			get
			{
				return s_Keys;
			}
		}
		#endregion

		#region データアクセスメソッド

		/// <summary>
		/// Common_Unit_DataAreaInfo テーブルから該当するデータを取得します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 各フィールドが該当するデータを持つ IDataReader オブジェクト
		/// </returns>
		public virtual IDataReader Select(
			string Name)
		{
			// The single @Name parameter uses DbType.String with size 20, the same size Insert,
			// Update and Delete give it. A value longer than that is handed to CreateParameter
			// unchanged, so how it is treated depends on that factory.
			List<IDbDataParameter> l_QueryParams = new List<IDbDataParameter>();
			// 検索Key:Name
			l_QueryParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, Name));

			// The inherited SelectByKeysQuery is run with a parameter named @Name, so the
			// parameter name must match the one that query expects. The returned IDataReader is
			// left open for the caller, who should dispose it, as DACache does with a `using`
			// block.
			return ExecuteReader(SelectByKeysQuery, l_QueryParams);
		}

		/// <summary>
		/// Common_Unit_DataAreaInfo テーブルにデータを挿入します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 挿入した行数
		/// </returns>
		public virtual int Insert(
			string Name,
			string UnitId,
			string DataVersion,
			byte[] IntegrationId,
			object IdentityName,
			short Collation,
			string CompanyCode,
			string CompanyName,
			object CompanyKana,
			int CompanyTerm,
			int CompanyTermStart,
			int CompanyTermEnd,
			short CompanyType,
			int CompanyInt1,
			int CompanyInt2,
			int CompanyInt3,
			int CompanyInt4,
			int CompanyInt5,
			object CompanyString1,
			object CompanyString2,
			object CompanyString3,
			object CompanyString4,
			object CompanyString5,
			object CompanyDescription,
			byte[] CompanyChainId,
			short Status,
			DateTime UpdateTime,
			short CompanyKoyomi,
			object StatusDescription,
			byte[] LocalDbId,
			short GroupCompanyType,
			object GroupCompanyId,
			object GroupCompanyGroupId,
			object GroupCompanyGroupName,
			int GroupCompanyInt1,
			int GroupCompanyInt2,
			int GroupCompanyInt3,
			object GroupCompanyString1,
			object GroupCompanyString2,
			object GroupCompanyString3)
		{
			// One parameter is built for each of the 40 columns, in s_Columns order. Text columns
			// get explicit sizes: Name 20, UnitId 10, DataVersion 20, IdentityName 16, CompanyCode
			// 10, CompanyName and CompanyKana 50, CompanyString1 to 5 64, CompanyDescription 128,
			// StatusDescription 20, GroupCompanyGroupName 60, and GroupCompanyString1 to 3 64.
			// IntegrationId, CompanyChainId, LocalDbId, GroupCompanyId and GroupCompanyGroupId are
			// binary with size 16, the length of a Guid's byte form. Parameters declared as object
			// go to CreateParameter unchanged, with the same DbType and size as the string or
			// binary ones. The int, short and DateTime arguments are value types, so those columns
			// always receive a value from this method.
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, Name));
			// UnitId
			l_Params.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			// DataVersion
			l_Params.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			// IntegrationId
			l_Params.Add(DatabaseFactory.CreateParameter("@IntegrationId", DbType.Binary, 16, IntegrationId));
			// IdentityName
			l_Params.Add(DatabaseFactory.CreateParameter("@IdentityName", DbType.String, 16, IdentityName));
			// Collation
			l_Params.Add(DatabaseFactory.CreateParameter("@Collation", DbType.Int16, Collation));
			// CompanyCode
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyCode", DbType.String, 10, CompanyCode));
			// CompanyName
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyName", DbType.String, 50, CompanyName));
			// CompanyKana
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyKana", DbType.String, 50, CompanyKana));
			// CompanyTerm
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTerm", DbType.Int32, CompanyTerm));
			// CompanyTermStart
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTermStart", DbType.Int32, CompanyTermStart));
			// CompanyTermEnd
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTermEnd", DbType.Int32, CompanyTermEnd));
			// CompanyType
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyType", DbType.Int16, CompanyType));
			// CompanyInt1
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt1", DbType.Int32, CompanyInt1));
			// CompanyInt2
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt2", DbType.Int32, CompanyInt2));
			// CompanyInt3
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt3", DbType.Int32, CompanyInt3));
			// CompanyInt4
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt4", DbType.Int32, CompanyInt4));
			// CompanyInt5
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt5", DbType.Int32, CompanyInt5));
			// CompanyString1
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString1", DbType.String, 64, CompanyString1));
			// CompanyString2
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString2", DbType.String, 64, CompanyString2));
			// CompanyString3
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString3", DbType.String, 64, CompanyString3));
			// CompanyString4
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString4", DbType.String, 64, CompanyString4));
			// CompanyString5
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString5", DbType.String, 64, CompanyString5));
			// CompanyDescription
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyDescription", DbType.String, 128, CompanyDescription));
			// CompanyChainId
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyChainId", DbType.Binary, 16, CompanyChainId));
			// Status
			l_Params.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			// UpdateTime
			l_Params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			// CompanyKoyomi
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyKoyomi", DbType.Int16, CompanyKoyomi));
			// StatusDescription
			l_Params.Add(DatabaseFactory.CreateParameter("@StatusDescription", DbType.String, 20, StatusDescription));
			// LocalDbId
			l_Params.Add(DatabaseFactory.CreateParameter("@LocalDbId", DbType.Binary, 16, LocalDbId));
			// GroupCompanyType
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyType", DbType.Int16, GroupCompanyType));
			// GroupCompanyId
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyId", DbType.Binary, 16, GroupCompanyId));
			// GroupCompanyGroupId
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyGroupId", DbType.Binary, 16, GroupCompanyGroupId));
			// GroupCompanyGroupName
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyGroupName", DbType.String, 60, GroupCompanyGroupName));
			// GroupCompanyInt1
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt1", DbType.Int32, GroupCompanyInt1));
			// GroupCompanyInt2
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt2", DbType.Int32, GroupCompanyInt2));
			// GroupCompanyInt3
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt3", DbType.Int32, GroupCompanyInt3));
			// GroupCompanyString1
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString1", DbType.String, 64, GroupCompanyString1));
			// GroupCompanyString2
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString2", DbType.String, 64, GroupCompanyString2));
			// GroupCompanyString3
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString3", DbType.String, 64, GroupCompanyString3));

			// The count from ExecuteCommand is returned as is; the documented meaning is the
			// number of inserted rows.
			return ExecuteCommand(InsertCommand, l_Params);
		}

		/// <summary>
		/// Common_Unit_DataAreaInfo テーブルのデータを更新します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 更新した行数
		/// </returns>
		public virtual int Update(
			string Name,
			string UnitId,
			string DataVersion,
			byte[] IntegrationId,
			object IdentityName,
			short Collation,
			string CompanyCode,
			string CompanyName,
			object CompanyKana,
			int CompanyTerm,
			int CompanyTermStart,
			int CompanyTermEnd,
			short CompanyType,
			int CompanyInt1,
			int CompanyInt2,
			int CompanyInt3,
			int CompanyInt4,
			int CompanyInt5,
			object CompanyString1,
			object CompanyString2,
			object CompanyString3,
			object CompanyString4,
			object CompanyString5,
			object CompanyDescription,
			byte[] CompanyChainId,
			short Status,
			DateTime UpdateTime,
			short CompanyKoyomi,
			object StatusDescription,
			byte[] LocalDbId,
			short GroupCompanyType,
			object GroupCompanyId,
			object GroupCompanyGroupId,
			object GroupCompanyGroupName,
			int GroupCompanyInt1,
			int GroupCompanyInt2,
			int GroupCompanyInt3,
			object GroupCompanyString1,
			object GroupCompanyString2,
			object GroupCompanyString3)
		{
			// This builds exactly the same 40 parameters as Insert, with the same names, types,
			// sizes and order. When a column is added, removed or resized, both methods and
			// s_Columns have to change together. Name is included here, and it is the only entry
			// in s_Keys.
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, Name));
			// UnitId
			l_Params.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
			// DataVersion
			l_Params.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			// IntegrationId
			l_Params.Add(DatabaseFactory.CreateParameter("@IntegrationId", DbType.Binary, 16, IntegrationId));
			// IdentityName
			l_Params.Add(DatabaseFactory.CreateParameter("@IdentityName", DbType.String, 16, IdentityName));
			// Collation
			l_Params.Add(DatabaseFactory.CreateParameter("@Collation", DbType.Int16, Collation));
			// CompanyCode
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyCode", DbType.String, 10, CompanyCode));
			// CompanyName
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyName", DbType.String, 50, CompanyName));
			// CompanyKana
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyKana", DbType.String, 50, CompanyKana));
			// CompanyTerm
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTerm", DbType.Int32, CompanyTerm));
			// CompanyTermStart
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTermStart", DbType.Int32, CompanyTermStart));
			// CompanyTermEnd
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyTermEnd", DbType.Int32, CompanyTermEnd));
			// CompanyType
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyType", DbType.Int16, CompanyType));
			// CompanyInt1
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt1", DbType.Int32, CompanyInt1));
			// CompanyInt2
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt2", DbType.Int32, CompanyInt2));
			// CompanyInt3
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt3", DbType.Int32, CompanyInt3));
			// CompanyInt4
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt4", DbType.Int32, CompanyInt4));
			// CompanyInt5
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyInt5", DbType.Int32, CompanyInt5));
			// CompanyString1
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString1", DbType.String, 64, CompanyString1));
			// CompanyString2
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString2", DbType.String, 64, CompanyString2));
			// CompanyString3
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString3", DbType.String, 64, CompanyString3));
			// CompanyString4
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString4", DbType.String, 64, CompanyString4));
			// CompanyString5
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyString5", DbType.String, 64, CompanyString5));
			// CompanyDescription
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyDescription", DbType.String, 128, CompanyDescription));
			// CompanyChainId
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyChainId", DbType.Binary, 16, CompanyChainId));
			// Status
			l_Params.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			// UpdateTime
			l_Params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			// CompanyKoyomi
			l_Params.Add(DatabaseFactory.CreateParameter("@CompanyKoyomi", DbType.Int16, CompanyKoyomi));
			// StatusDescription
			l_Params.Add(DatabaseFactory.CreateParameter("@StatusDescription", DbType.String, 20, StatusDescription));
			// LocalDbId
			l_Params.Add(DatabaseFactory.CreateParameter("@LocalDbId", DbType.Binary, 16, LocalDbId));
			// GroupCompanyType
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyType", DbType.Int16, GroupCompanyType));
			// GroupCompanyId
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyId", DbType.Binary, 16, GroupCompanyId));
			// GroupCompanyGroupId
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyGroupId", DbType.Binary, 16, GroupCompanyGroupId));
			// GroupCompanyGroupName
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyGroupName", DbType.String, 60, GroupCompanyGroupName));
			// GroupCompanyInt1
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt1", DbType.Int32, GroupCompanyInt1));
			// GroupCompanyInt2
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt2", DbType.Int32, GroupCompanyInt2));
			// GroupCompanyInt3
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyInt3", DbType.Int32, GroupCompanyInt3));
			// GroupCompanyString1
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString1", DbType.String, 64, GroupCompanyString1));
			// GroupCompanyString2
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString2", DbType.String, 64, GroupCompanyString2));
			// GroupCompanyString3
			l_Params.Add(DatabaseFactory.CreateParameter("@GroupCompanyString3", DbType.String, 64, GroupCompanyString3));

			// The count from ExecuteCommand is returned as is; the documented meaning is the
			// number of updated rows.
			return ExecuteCommand(UpdateCommand, l_Params);
		}

		/// <summary>
		/// Common_Unit_DataAreaInfo テーブルのデータを削除します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 削除した行数
		/// </returns>
		public virtual int Delete(
			string Name)
		{
			// @Name again uses size 20, so a row can be found by any name that Insert was able to
			// store.
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, Name));

			// This runs the inherited DeleteCommand with only the key parameter; the return value
			// is the count that ExecuteCommand reports.
			return ExecuteCommand(DeleteCommand, l_Params);
		}

		/// <summary>
		/// Common_Unit_DataAreaInfo テーブルのデータを削除します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 削除した行数
		/// </returns>
		public virtual int Delete()
		{
			// No parameters are passed, so nothing from the caller limits which rows
			// DeleteAllCommand affects.
			return ExecuteCommand(DeleteAllCommand);
		}
		#endregion
	}
}
