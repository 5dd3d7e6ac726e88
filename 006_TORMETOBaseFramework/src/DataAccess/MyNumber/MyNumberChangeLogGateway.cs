/*
 * Binds the change-log table to the TableGateway base by supplying its table name, its sixteen
 * column names and Id as the only key. The table is MN_MyNumberChangeLog unless a non-empty name
 * is passed to the constructor. Single-row Insert and Update build named parameters with fixed
 * types and sizes and run the base class's InsertCommand and UpdateCommand. BatchInsert prepares
 * InsertCommand once and executes it once per entry with an unnamed value array from CreateValues.
 * For that pairing to work, CreateCmdParams, CreateValues and s_Columns must list the columns in
 * the same order. Select and Delete work by Id alone.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.Logging;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.MyNumber;
#endregion
namespace TORMETO.BaseFramework.DataAccess.MyNumber
{
    /// <summary>
    /// 個人番号管理用更新履歴 Gateway Class (DaoGateway.cs.vm)
    /// </summary>
    internal class MyNumberChangeLogGateway :
        TORMETO.BaseFramework.DB.TableGateway
    {
        #region フィールド
        /// <summary>
        /// カラム名
        /// </summary>
        private static string[] s_Columns = new string[] {
           "Id","StaffId","FamilyType","ChangeType","ManagementNo","Code","LastName","FirstName","BirthDate","RetireDate","DeathDate","AfterStr1","AfterStr2","AfterNum","UpdateTime","PersonType"
        };

        /// <summary>
        /// カラム名（Id）
        /// </summary>
        private static string[] s_Keys = new string[] {
           "Id"
        };
        #endregion

        #region INSERTInsertCmdParams
        /// <summary>
        /// INSERT用パラメータ配列の生成
        /// </summary>
        private static IDbDataParameter[] CreateCmdParams()
        {
            // Builds the parameter set for the prepared batch insert, with the same names, types
            // and sizes as Insert below. Their order must match CreateValues, because the values
            // arrive as an unnamed array. ManagementNo and Code are fixed-length strings of 15 and
            // 13 characters, and the name and AfterStr fields hold up to 20.
            return new IDbDataParameter[]
            {
                DatabaseFactory.CreatePreparedParameter("@Id", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@StaffId", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@FamilyType", DbType.Int16),
                DatabaseFactory.CreatePreparedParameter("@ChangeType", DbType.Int16),
                DatabaseFactory.CreatePreparedParameter("@ManagementNo", DbType.StringFixedLength, 15),
                DatabaseFactory.CreatePreparedParameter("@Code", DbType.StringFixedLength, 13),
                DatabaseFactory.CreatePreparedParameter("@LastName", DbType.String, 20),
                DatabaseFactory.CreatePreparedParameter("@FirstName", DbType.String, 20),
                DatabaseFactory.CreatePreparedParameter("@BirthDate", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@RetireDate", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@DeathDate", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@AfterStr1", DbType.String, 20),
                DatabaseFactory.CreatePreparedParameter("@AfterStr2", DbType.String, 20),
                DatabaseFactory.CreatePreparedParameter("@AfterNum", DbType.Int32),
                DatabaseFactory.CreatePreparedParameter("@UpdateTime", DbType.DateTime),
                DatabaseFactory.CreatePreparedParameter("@PersonType", DbType.Int16)
            };
        }
        #endregion

        #region INSERTCreateValues
        /// <summary>
        /// INSERT用値配列の生成
        /// </summary>
        /// <param name="target">対象</param>
        private object[] CreateValues(BEMyNumberChangeLog target)
        {
            // Returns the values in parameter order. Enums are narrowed to Int16, and strings and
            // UpdateTime pass through the TableGateway converters, the same conversions the
            // data-access class applies before calling Insert and Update.
            return new object[]
            {
                target.Id,
                target.StaffId,
                (Int16)target.FamilyType,
                (Int16)target.ChangeType,
                TableGateway.ToDBString(target.ManagementNo),
                TableGateway.ToDBString(target.Code),
                TableGateway.ToDBString(target.LastName),
                TableGateway.ToDBString(target.FirstName),
                target.BirthDate,
                target.RetireDate,
                target.DeathDate,
                TableGateway.ToDBString(target.AfterStr1),
                TableGateway.ToDBString(target.AfterStr2),
                target.AfterNum,
                TableGateway.ToDBDateTime(target.UpdateTime),
                (Int16)target.PersonType
            };
        }
        #endregion

        #region BatchInsert(List<BEMyNumberChangeLog> beInsertList)

        /// <summary>
        /// 一括INSERT
        /// </summary>
        /// <param name="beInsertList">BE一覧</param>        
        public int BatchInsert(List<BEMyNumberChangeLog> beInsertList)
        {
            // The prepared command lives on this Database instance, so the preparation, every
            // per-row execution and the final clear must all go through the same db.
            Database db = new Database();

            // 登録SQLを作成
            db.CreatePreparedCommand(this.InsertCommand.ToString(), CreateCmdParams());

            int insertedCount = 0;

            // 登録
            beInsertList.ForEach(target =>
            {
                // Each entry is executed with the prepared command, and its reported count is
                // added to the total.
                insertedCount += db.ExecutePreparedCommand(CreateValues(target));
            });

            // 登録
            insertedCount += db.ExecuteBufferingPreparedCommand();

            // クリア
            db.ClearPreparedCommand();

            // The total also includes the count returned by ExecuteBufferingPreparedCommand after
            // the loop. The prepared command is cleared before returning, and an empty list still
            // makes both of those calls.
            return insertedCount;
        }

        #endregion

        /// <summary>
        /// Runs the base class's DeleteAllCommand with no parameters and returns its count.
        /// </summary>
        public int DeleteAll()
        {
            return this.ExecuteCommand(DeleteAllCommand);
        }
        
        #region テーブル、ビュー、カラム情報
        
        /// <summary>
        /// The default table name, returned by the Table override. The String constructor replaces
        /// it only with a non-null, non-empty name.
        /// </summary>
        private String m_Table = "MN_MyNumberChangeLog";
		/// <summary>
		/// テーブル名又はビュー名を返す。
		/// </summary>
        protected override String Table 
        { 
			get
			{
				return this.m_Table;
			}
		}

		/// <summary>
		/// カラム名配列
		/// </summary>
		protected override String[] Columns { get { return s_Columns; } }
		#endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MyNumberChangeLogGateway()
        {
        }
        
		/// <summary>
        /// コンストラクタ
        /// </summary>
        public MyNumberChangeLogGateway(String table)
        {
			// A null or empty argument keeps MN_MyNumberChangeLog.
			if (!String.IsNullOrEmpty(table))
				this.m_Table = table;
        }
        #endregion

        #region 主キー取得
        /// <summary>
        /// 主キー取得
        /// </summary>
        protected override string[] Keys { get { return s_Keys; } }
		#endregion
        
        #region SELECT(int id)
        /// <summary>
        /// keyスキーマを指定し検索を行う。
        /// </summary>
        /// <param name="id">Id</param>
		public virtual IDataReader Select(Int32 id)
        {
            // Binds the only key, Id, as @Id for SelectByKeysQuery. The caller owns the returned
            // reader and has to dispose it, as DAMyNumberChangeLog.Select does with its own reader
            // through using.
            List<IDbDataParameter> arParams = new List<IDbDataParameter>();
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(SelectByKeysQuery, arParams);
        }
        #endregion

        #region INSERT
        /// <summary>
        /// INSERT実行
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="staffId">StaffId</param>
        /// <param name="familyType">FamilyType</param>
        /// <param name="changeType">ChangeType</param>
        /// <param name="managementNo">ManagementNo</param>
        /// <param name="code">Code</param>
        /// <param name="lastName">LastName</param>
        /// <param name="firstName">FirstName</param>
        /// <param name="birthDate">BirthDate</param>
        /// <param name="retireDate">RetireDate</param>
        /// <param name="deathDate">DeathDate</param>
        /// <param name="afterStr1">AfterStr1</param>
        /// <param name="afterStr2">AfterStr2</param>
        /// <param name="afterNum">AfterNum</param>
        /// <param name="updateTime">UpdateTime</param>
        /// <param name="personType">PersonType</param>
        public virtual int Insert(
            object id,
            object staffId,
            object familyType,
            object changeType,
            object managementNo,
            object code,
            object lastName,
            object firstName,
            object birthDate,
            object retireDate,
            object deathDate,
            object afterStr1,
            object afterStr2,
            object afterNum,
            object updateTime,
            object personType
        )
        {
            // Binds every column by name, including Id and UpdateTime, so the caller must already
            // have set both. The values arrive as object, so enum narrowing and string and date
            // conversion are the caller's job, as in DAMyNumberChangeLog.Insert.
            List<IDbDataParameter> arParams = new List<IDbDataParameter>();
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@StaffId", DbType.Int32, staffId));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@FamilyType", DbType.Int16, familyType));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ChangeType", DbType.Int16, changeType));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ManagementNo", DbType.StringFixedLength, 15, managementNo));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 13, code));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@LastName", DbType.String, 20, lastName));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@FirstName", DbType.String, 20, firstName));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@BirthDate", DbType.Int32, birthDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@RetireDate", DbType.Int32, retireDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@DeathDate", DbType.Int32, deathDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterStr1", DbType.String, 20, afterStr1));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterStr2", DbType.String, 20, afterStr2));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterNum", DbType.Int32, afterNum));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@PersonType", DbType.Int16, personType));
            
            return this.ExecuteCommand(InsertCommand, arParams);
        }
        #endregion

        #region UPDATE
        /// <summary>
        /// UPDATE実行
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="staffId">StaffId</param>
        /// <param name="familyType">FamilyType</param>
        /// <param name="changeType">ChangeType</param>
        /// <param name="managementNo">ManagementNo</param>
        /// <param name="code">Code</param>
        /// <param name="lastName">LastName</param>
        /// <param name="firstName">FirstName</param>
        /// <param name="birthDate">BirthDate</param>
        /// <param name="retireDate">RetireDate</param>
        /// <param name="deathDate">DeathDate</param>
        /// <param name="afterStr1">AfterStr1</param>
        /// <param name="afterStr2">AfterStr2</param>
        /// <param name="afterNum">AfterNum</param>
        /// <param name="updateTime">UpdateTime</param>
        /// <param name="personType">PersonType</param>
        public virtual int Update(
            object id,
            object staffId,
            object familyType,
            object changeType,
            object managementNo,
            object code,
            object lastName,
            object firstName,
            object birthDate,
            object retireDate,
            object deathDate,
            object afterStr1,
            object afterStr2,
            object afterNum,
            object updateTime,
            object personType
        )
        {
            // Binds all sixteen columns the same way as Insert. Id is bound along with the others,
            // and Keys names Id as the table's only key.
            List<IDbDataParameter> arParams = new List<IDbDataParameter>();
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@StaffId", DbType.Int32, staffId));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@FamilyType", DbType.Int16, familyType));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ChangeType", DbType.Int16, changeType));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ManagementNo", DbType.StringFixedLength, 15, managementNo));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 13, code));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@LastName", DbType.String, 20, lastName));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@FirstName", DbType.String, 20, firstName));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@BirthDate", DbType.Int32, birthDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@RetireDate", DbType.Int32, retireDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@DeathDate", DbType.Int32, deathDate));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterStr1", DbType.String, 20, afterStr1));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterStr2", DbType.String, 20, afterStr2));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@AfterNum", DbType.Int32, afterNum));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@PersonType", DbType.Int16, personType));
            
            return this.ExecuteCommand(UpdateCommand, arParams);
        }
        #endregion
        
        #region DELETE(int id)
        /// <summary>
        /// DELETE実行
        /// </summary>
        /// <param name="id">Id</param>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> arParams = new List<IDbDataParameter>();
            arParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Writes its own DELETE text from TableForArea rather than from Table, removing the
            // rows whose Id equals the @Id parameter bound above.
            StringBuilder command = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
            
            return this.ExecuteCommand(command, arParams);
        }
        #endregion
    }
}
