/*
 * Provides keyed access to the FootNotes table through the TableGateway base type. It builds typed
 * parameter lists for Select, Insert, Update and Delete. The Table, Columns and Keys overrides
 * give the base type the table name, the fifteen column names and the Id key. Insert and Update
 * run command text from the base type, and Delete builds its own SQL against TableForArea. Every
 * parameter is named after its column with an @ prefix, in s_Columns order.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.Text;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	///FootNotes テーブルへアクセスするゲートウェイです。
	/// </summary>
	internal class FootNotesGateway : TableGateway
	{
		#region フィールド

		/// <summary>テーブル名。</summary>
		protected override string Table
		{
			get
			{
				// Returns the instance's name, which the string constructor may have replaced.
				return m_Table;
			}
		}
		/// <summary>カラムの一覧。</summary>
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}
		#endregion

		#region フィールド
        /// <summary>
        /// Default table name, used unless the constructor receives a non-empty string.
        /// </summary>
        private string m_Table = "FootNotes";
		#endregion

		#region コンストラクタ
		public FootNotesGateway()
		{
		}

		/// <summary>
		/// Example: new FootNotesGateway(null) keeps "FootNotes", while a non-empty argument swaps
		/// the table for this instance only.
		/// </summary>
		public FootNotesGateway(string table)
		{
			if (!string.IsNullOrEmpty(table))
			{
                m_Table = table;
			}
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// キーカラムの一覧。
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // The single key Id is why Select and Delete each take one int.
                return s_Keys;
            }
        }
        #endregion

        
        #region フィールド


        #region Select

        /// <summary>
        /// 指定されたキーを持つレコードのみを抽出します。
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            // Supplies @Id to the base type's SelectByKeysQuery and returns the resulting reader
            // as is.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(this.SelectByKeysQuery, prms);
        }
        
        #endregion

        #region Insert
        
        /// <summary>
        /// 行を挿入します。
        /// </summary>
        public virtual int Insert(
            object id, 
            object footNotesProgramType, 
            object npcPaperType, 
            object npcBudgetType, 
            object budgetNumber, 
            object footNotesType, 
            object mgrId, 
            object mgrGroupId, 
            object buGroupId, 
            object buId, 
            object kmkId, 
            object hojoId, 
            object shoId, 
            object text, 
            object updateTime)
        {
            // Parameters follow s_Columns order and naming, and each one declares its DbType
            // explicitly, whatever object is passed.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // FootNotesProgramType through FootNotesType are all declared Int16.
            prms.Add(DatabaseFactory.CreateParameter("@FootNotesProgramType", DbType.Int16, footNotesProgramType));
            prms.Add(DatabaseFactory.CreateParameter("@NpcPaperType", DbType.Int16, npcPaperType));
            prms.Add(DatabaseFactory.CreateParameter("@NpcBudgetType", DbType.Int16, npcBudgetType));
            prms.Add(DatabaseFactory.CreateParameter("@BudgetNumber", DbType.Int16, budgetNumber));
            prms.Add(DatabaseFactory.CreateParameter("@FootNotesType", DbType.Int16, footNotesType));
            // The Id-style columns from MgrId to ShoId are declared Int32.
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            // Text is a String of size 4000, the largest size in this gateway.
            prms.Add(DatabaseFactory.CreateParameter("@Text", DbType.String, 4000,  text));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs the base type's InsertCommand with all fifteen parameters.
            return this.ExecuteCommand(InsertCommand, prms);
        }
        #endregion

        #region Update
        
        /// <summary>
        /// 行を更新します。
        /// </summary>
        public virtual int Update(
            object id, 
            object footNotesProgramType, 
            object npcPaperType, 
            object npcBudgetType, 
            object budgetNumber, 
            object footNotesType, 
            object mgrId, 
            object mgrGroupId, 
            object buGroupId, 
            object buId, 
            object kmkId, 
            object hojoId, 
            object shoId, 
            object text, 
            object updateTime)
        {
            // Update mirrors Insert parameter for parameter, so a change to one list must be made
            // in the other and in s_Columns.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@FootNotesProgramType", DbType.Int16, footNotesProgramType));
            prms.Add(DatabaseFactory.CreateParameter("@NpcPaperType", DbType.Int16, npcPaperType));
            prms.Add(DatabaseFactory.CreateParameter("@NpcBudgetType", DbType.Int16, npcBudgetType));
            prms.Add(DatabaseFactory.CreateParameter("@BudgetNumber", DbType.Int16, budgetNumber));
            prms.Add(DatabaseFactory.CreateParameter("@FootNotesType", DbType.Int16, footNotesType));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            // Same 4000 size as in Insert.
            prms.Add(DatabaseFactory.CreateParameter("@Text", DbType.String, 4000,  text));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs UpdateCommand from the base type.
            return this.ExecuteCommand(UpdateCommand, prms);
        }
        #endregion

        #region Delete
        #region 基本Delete

        /// <summary>
        /// 指定された行を削除します。
        /// </summary>
        public virtual int Delete(int id)
        {
            // Only @Id is bound, so the statement below affects only rows with that key.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The statement targets TableForArea rather than Table, and its @Id placeholder must
            // match the parameter name above.
            StringBuilder cmd = new StringBuilder(
                  "DELETE "
                + "FROM " + this.TableForArea
                + " WHERE "
                    + " Id = @Id "
                                );
            return this.ExecuteCommand(cmd, prms);
        }
        #endregion
        #endregion
		


		/// <summary>カラムの一覧。</summary>
		private static string[] s_Columns = new string[] {
				"Id",
				"FootNotesProgramType",
				"NpcPaperType",
				"NpcBudgetType",
				"BudgetNumber",
				"FootNotesType",
				"MgrId",
				"MgrGroupId",
				"BuGroupId",
				"BuId",
				"KmkId",
				"HojoId",
				"ShoId",
				"Text",
				"UpdateTime"};

		/// <summary>キーカラムの一覧。</summary>
        private static string[] s_Keys = new string[]{
                "Id"};

		#endregion

    }
}
