/*
 * Table gateway for the BudgetClass table, or for another table named in the constructor. It gives
 * TableGateway the table name, the column list and the key list, and turns each row operation into
 * a list of typed parameters. Select, Insert and Update pass their parameters to query and command
 * text held by the base class. Delete builds its own DELETE statement from base.TableForArea.
 * Apart from the table name fixed at construction, the calls share no state.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// BudgetClassГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class BudgetClassGateway : TableGateway
    {
        //eu
        private static string[] s_Columns = new string[] {
            "Id", "BudgetType", "Name", "BudgetManagement", "BudgetTaxAccountMode", "HsId", "UpdateTime"
        };

        /// <summary>
        /// Id is the only key column, so Select and Delete each take a single int to pick a row.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id" };

        /// <summary>
        /// An instance field so that one gateway can target another table through the string
        /// constructor; only that constructor writes it, so the name stays fixed for the life of
        /// the object.
        /// </summary>
        private string m_Table = "BudgetClass";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public BudgetClassGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public BudgetClassGateway(string table)
            : base()
        {
            // A null or empty argument leaves the default "BudgetClass" in place, so new
            // BudgetClassGateway("") behaves exactly like the parameterless constructor.
            if (!string.IsNullOrEmpty(table)) this.m_Table = table;
        }

        //Keys
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        #region SELECT

        /// <summary>
        /// _SELECT
        /// </summary>
        ///<param name="id">BudgetClass</param>
        public virtual IDataReader Select(int id)
        {
            // The only bound value is named after the one key column, Id, and is sent as Int32.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The IDataReader is handed straight back, so disposing it is left to the caller.
            return this.ExecuteReader(base.SelectByKeysQuery, parameters);
        }

        #endregion

        #region INSERT

        /// <summary>
        /// _INSERT
        /// </summary>
        ///<param name="id">BudgetClass[e[uRhomIADjm</param>
        ///<param name="budgetType">Ъ\tKt.RI^ADj</param>
        ///<param name="name">BudgetClassXN.RI^ADj</param>
        ///<param name="budgetManagement">Ъ\tЙЗXIvVe.RI^ADj</param>
        ///<param name="budgetTaxAccountMode">XИЪ\mубЂНtlALpGt.RI^ADj</param>
        ///<param name="hsId">nъID.RI^ADj</param>
        ///<param name="updateTime">XVУwt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object id, object budgetType, object name, object budgetManagement, object budgetTaxAccountMode, object hsId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Parameters are added in the same order as s_Columns: Id, BudgetType, Name,
            // BudgetManagement, BudgetTaxAccountMode, HsId, UpdateTime. Keep the two lists in step
            // when a column is added or removed.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The arguments are typed object, so the DbType written here, not the caller's C#
            // type, declares how each value is sent; BudgetType, BudgetManagement and
            // BudgetTaxAccountMode all go out as Int16.
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetType", DbType.Int16, budgetType));
            // Name is the only parameter given a size, 40.
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetManagement", DbType.Int16, budgetManagement));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetTaxAccountMode", DbType.Int16, budgetTaxAccountMode));
            parameters.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
            // UpdateTime is taken from the caller as it is; nothing here stamps the current time.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // The int result of ExecuteCommand is returned to the caller unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="id">BudgetClass[e[uRhomIADjm</param>
        ///<param name="budgetType">Ъ\tKt.RI^ADj</param>
        ///<param name="name">BudgetClassXN.RI^ADj</param>
        ///<param name="budgetManagement">Ъ\tЙЗXIvVe.RI^ADj</param>
        ///<param name="budgetTaxAccountMode">XИЪ\mубЂНtlALpGt.RI^ADj</param>
        ///<param name="hsId">nъID.RI^ADj</param>
        ///<param name="updateTime">XVУwt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object id, object budgetType, object name, object budgetManagement, object budgetTaxAccountMode, object hsId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update uses the same seven parameters as Insert, with the same order, types and
            // size, so a change to one list needs the same change to the other.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetType", DbType.Int16, budgetType));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetManagement", DbType.Int16, budgetManagement));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetTaxAccountMode", DbType.Int16, budgetTaxAccountMode));
            parameters.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // The only difference from Insert is the command text taken from the base class.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion

        #region CUSTOM
        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="id">BudgetClass[e[uRhomIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The key is bound as a parameter, and only the table name is concatenated into the
            // text; that name comes from this gateway, not from the caller.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            //SQLОsн№сАoAє№сУ\аB
            //кЪNGэ(Й®Wд)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");

            // The StringBuilder overload of ExecuteCommand runs this hand-written statement, and
            // its result is passed back unchanged.
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
