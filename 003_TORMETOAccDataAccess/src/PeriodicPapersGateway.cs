/*
 * Describes the PeriodicPapers table to the TableGateway base, with seven columns and Id as the
 * key. It adds one Update that sends all seven columns through the base class's UpdateCommand.
 * There is no custom Select, Insert or Delete here. The table name is fixed, because only a
 * parameterless constructor exists.
 */
namespace TORMETO.Acc.DataAccess
{
    using System.Collections.Generic;
    using System.Data;
    using TORMETO.BaseFramework.DB;
    using TORMETO.BaseFramework.Util;
    using TORMETO.BusinessComponent;
	using TORMETO.Acc.BusinessEntity;
	/// <summary>
	/// 定期復命書データアクセスクラスです。
	/// </summary>
	internal class PeriodicPapersGateway : TableGateway
	{
		/// <summary>
		/// テーブル名を返します。
		/// </summary>
		protected override string Table
		{
			get{return this.m_Table;}
		}

		/// <summary>
		/// 列名一覧を返します。
		/// </summary>
		protected override string[] Columns
		{
			get{return s_Columns;}
		}

        private string m_Table = "PeriodicPapers";
        /// <summary>
        /// Same text as the name Update gives the UpdateTime parameter.
        /// </summary>
        public const string PARA_UPDATE_TIME = "@UpdateTime";
        public const string TABLE_NAME = "PeriodicPapers";
        
        public PeriodicPapersGateway()
		{
		}

		/// <summary>
		/// 主キーの列名を返します。
		/// </summary>
		protected override string[] Keys
		{
			get{return s_Keys;}
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object id, 
			object compCode, 
			object startDate, 
			object endDate, 
			object periodicPapersType, 
			object periodicPapersProfitType, 
			object updateTime )
		{
			// CompCode is a variable-length String of size 9, not a fixed-length string like the
			// other string parameters in these gateways. StartDate and EndDate are sent as Int32
			// numbers, not DateTime. Only UpdateTime is DateTime.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CompCode", DbType.String, 9, compCode ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@StartDate", DbType.Int32, startDate ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@EndDate", DbType.Int32, endDate ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@PeriodicPapersType", DbType.Int16, periodicPapersType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@PeriodicPapersProfitType", DbType.Int16, periodicPapersProfitType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// Keys holds Id, so UpdateCommand updates only the row that matches @Id.
			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

        /// <summary>
        /// The order matches the parameters in Update.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "Id",
            "CompCode",
            "StartDate",
            "EndDate",
            "PeriodicPapersType",
            "PeriodicPapersProfitType",
            "UpdateTime"
        };
    
        /// <summary>
        /// Id is the key column, so SelectByKeysQuery and key-based updates and deletes match on it.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id" };
	}
}
