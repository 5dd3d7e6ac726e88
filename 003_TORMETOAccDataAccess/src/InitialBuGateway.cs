/*
 * Maintains rows of the InitialBu table, keyed by the pair AreaUserId and MgrId, through
 * TableGateway. Besides single-row Insert and Update, it deletes by MgrId or wholesale, inserts
 * many BEInitialBu entities at once via BatchInsertCommand, and runs two bulk updates: one clears
 * BuId wherever it holds a given value, and one resets the BSKmk flag on every row. BSKmk is
 * stored as a 0/1 Int16, which BatchInsert derives from the entity's bool and UpdateBSKmkToFalse
 * relies on. Both bulk updates stamp the rows they change with the UpdateTime passed in.
 */
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Common;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	///<summary>
	///InitialBuテーブルデータゲートウエイクラス
	///</summary>
    class InitialBuGateway : TableGateway
	{

		/// <summary>
        /// Do a Delete operation against the database
        /// </summary>
		public virtual int Delete(int mgrId)
        {
            // Filters on MgrId alone, half of the composite key, so every row with that MgrId goes
            // whatever its AreaUserId; MgrId 7 held by three area users deletes three rows.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId"
				, DbType.Int32
				, mgrId));
			
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea + " WHERE MgrId = @MgrId ");
	
			return ExecuteCommand(stbCommand, parameters);
        }

		/// <summary>
        /// Do a DeleteAll operation against the database
        /// </summary>
		public virtual int DeleteAll()
        {
			return ExecuteCommand(DeleteAllCommand);
        }

		/// <summary>
        /// Do a BatchInsert operation against the database
        /// </summary>
        public virtual int BatchInsert(List<BEInitialBu> beInsertList)
        {
            // A null or empty list returns 0 at once, without building the command or touching the
            // database.
            if(beInsertList == null || beInsertList.Count <= 0)
            {
				return 0;
            }
            // One entry per column, in the same order as s_Columns, and each lambda pulls that
            // column's value from an entity; BSKmk turns true into 1 and false into 0, while BuId
            // and UpdateTime go through TableGateway.ToDBInt and ToDBDateTime.
            List<BatchCommandData<BEInitialBu>> columnInfoList = new List<BatchCommandData<BEInitialBu>>()
            {
                new BatchCommandData<BEInitialBu>("AreaUserId", DbType.Int32, null, beInsert => beInsert.AreaUserId),
                new BatchCommandData<BEInitialBu>("MgrId", DbType.Int32, null, beInsert => beInsert.MgrId),
                new BatchCommandData<BEInitialBu>("BSKmk", DbType.Int16, null, beInsert => beInsert.BSKmk ? (short)1 : (short)0),
                new BatchCommandData<BEInitialBu>("BuId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.BuId)),
                new BatchCommandData<BEInitialBu>("UpdateTime", DbType.DateTime, null, beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime)),
			};
			// Writes to TableForArea, the same table that Delete and the update commands use.
			// Rows are sent in groups of 10 per
			// command; for example 25 rows take three commands of 10, 10 and 5.
			BatchInsertCommand<BEInitialBu> batchInsertCommand
                = new BatchInsertCommand<BEInitialBu>(TableForArea, 10, columnInfoList);
            return batchInsertCommand.Execute(beInsertList);

        }

        /// <summary>
        /// Do a UpdateToNull operation against the database
        /// </summary>
        public virtual int UpdateToNull(int buId, System.DateTime updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The SQL text names @buId with a lower-case b, so this name must stay in step with
			// the text, not with the BuId column.
			parameters.Add(DatabaseFactory.CreateParameter("@buId"
				, DbType.Int32
				, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            StringBuilder stbCommand = new StringBuilder();
			// Touches every row whose BuId equals buId, whatever its key, setting BuId to NULL and
			// UpdateTime to the given time; rows with other BuId values keep their old UpdateTime.
			stbCommand.Append("UPDATE " + TableForArea + " SET BuId = NULL, UpdateTime = @UpdateTime WHERE BuId = @buId ;");

			return ExecuteCommand(stbCommand, parameters);
        }

        /// <summary>
        /// Do a UpdateBSKmkToFalse operation against the database
        /// </summary>
        public virtual int UpdateBSKmkToFalse(System.DateTime updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            StringBuilder stbCommand = new StringBuilder();
			// Only rows currently at 1 are updated, so rows already at 0 keep their UpdateTime;
			// the filter covers every key pair in the table.
			stbCommand.Append("UPDATE " + TableForArea + " SET BSKmk = 0, UpdateTime = @UpdateTime WHERE BSKmk = 1 ;");

			return ExecuteCommand(stbCommand, parameters);
        }

		protected override string Table
		{
			get { return m_Table; }
		}

		protected override string[] Columns
		{
			get { return  s_Columns; }
		}
		
        /// <summary>
        /// Default name, used unless the one-argument constructor gets a non-empty string.
        /// </summary>
        private string m_Table = "InitialBu";
		/// <summary>
		/// 無引数のコンストラクタ
		/// </summary>
		public InitialBuGateway()
			: base(){}

		public InitialBuGateway(string table)
            : base()
        {
            if (!String.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }
		
		protected override string[] Keys
        {
            get { return s_Keys; }
        }

		/// <summary>
        /// Do an Insert operation against the database
        /// </summary>
		public virtual int Insert(object areaUserId, object mgrId, object bSKmk, object buId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// AreaUserId and MgrId come first and form the key; BSKmk is bound as Int16, so
			// callers pass 0 or 1 just as BatchInsert does.
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId"
				, DbType.Int32
				, areaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId"
				, DbType.Int32
				, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BSKmk"
				, DbType.Int16
				, bSKmk));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId"
				, DbType.Int32
				, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            return ExecuteCommand(InsertCommand, parameters);
        }

		/// <summary>
        /// Do an Update operation against the database
        /// </summary>
		public virtual int Update(object areaUserId, object mgrId, object bSKmk, object buId, object updateTime)
        {
            // Binds the same five parameters as Insert, with the two key values in the same list
            // as the new values.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId"
				, DbType.Int32
				, areaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId"
				, DbType.Int32
				, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BSKmk"
				, DbType.Int16
				, bSKmk));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId"
				, DbType.Int32
				, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

			return ExecuteCommand(UpdateCommand, parameters);
        }
		
		/// <summary>
		/// Order matches Insert, Update and the columnInfoList of BatchInsert.
		/// </summary>
		private static string[] s_Columns = new string[]
			{
				"AreaUserId",
				"MgrId",
				"BSKmk",
				"BuId",
				"UpdateTime"
			};
			
		/// <summary>
		/// Composite key; Delete uses only MgrId, so it is not a lookup by key.
		/// </summary>
		private static string[] s_Keys = new string[]
			{
				"AreaUserId",
				"MgrId"
			};
			
	}
}
