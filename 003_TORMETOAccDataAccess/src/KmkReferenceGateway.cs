/*
 * Maps rows of the KmkReference table, or of a table named when the gateway is built, to
 * parameterized select, insert, update and delete calls keyed by Id, on top of TableGateway. The
 * Table, Columns and Keys overrides give the base class the table name, the 30 column names and
 * the single key Id. Select, Insert and Update fill a parameter list and pass it with the
 * inherited SelectByKeysQuery, InsertCommand or UpdateCommand to ExecuteReader or ExecuteCommand.
 * Delete builds its own DELETE text against the inherited TableForArea. Each parameter is named as
 * its column with an @ prefix, and every column is bound as Int32 except UpdateTime, which is
 * bound as DateTime.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Internal, so only code in the same assembly can create it. Each public method is virtual and
    /// can be overridden by a derived gateway.
    /// </summary>
    internal class KmkReferenceGateway : TableGateway
    {

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkReferenceGateway()
            : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkReferenceGateway(string table)
            : base()
        {
            // A null or empty argument keeps the default, so new KmkReferenceGateway("") still
            // reads "KmkReference", while new KmkReferenceGateway("KmkReference2") makes Table
            // return "KmkReference2".
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }
        #endregion

        #region テーブルとカラム、キー
        // テーブル名
        private string m_Table = "KmkReference";
        /// <summary>
        /// The new modifier hides an inherited TableName. Being a constant, it stays "KmkReference"
        /// even when the constructor was given another table name, so it can differ from what Table
        /// returns.
        /// </summary>
        public new const string TableName = "KmkReference";
        /// <summary>
        /// These class-level constants hold the same strings as the DatabaseColumn entries of the
        /// same names. They are separate constants, so editing one does not change the other.
        /// </summary>
        public const string CfAdjustmentKmkId = "CfAdjustmentKmkId";
        public const string ConnectionKmkId = "ConnectionKmkId";
        public const string CrCfDirectKmkId = "CrCfDirectKmkId";
        public const string CrCfIndirectKmkId = "CrCfIndirectKmkId";
        public const string CrShikinKmkId = "CrShikinKmkId";
        /// <summary>
        /// Lists the column names alphabetically. It includes AliasId, which is not in s_Columns
        /// and is not bound by Insert or Update.
        /// </summary>
        public static class DatabaseColumn
        {
            public const string AliasId = "AliasId";
            public const string CfAdjustmentCyuId = "CfAdjustmentCyuId";
            public const string CfAdjustmentKmkId = "CfAdjustmentKmkId";
            public const string CfAdjustmentShoId = "CfAdjustmentShoId";
            public const string ConnectionHojoId = "ConnectionHojoId";
            public const string ConnectionKmkId = "ConnectionKmkId";
            public const string CrCfDirectCyuId = "CrCfDirectCyuId";
            public const string CrCfDirectKmkId = "CrCfDirectKmkId";
            public const string CrCfDirectShoId = "CrCfDirectShoId";
            public const string CrCfIndirectCyuId = "CrCfIndirectCyuId";
            public const string CrCfIndirectKmkId = "CrCfIndirectKmkId";
            public const string CrCfIndirectShoId = "CrCfIndirectShoId";
            public const string CrShikinCyuId = "CrShikinCyuId";
            public const string CrShikinKmkId = "CrShikinKmkId";
            public const string CrShikinShoId = "CrShikinShoId";
            public const string DrCfDirectCyuId = "DrCfDirectCyuId";
            public const string DrCfDirectKmkId = "DrCfDirectKmkId";
            public const string DrCfDirectShoId = "DrCfDirectShoId";
            public const string DrCfIndirectCyuId = "DrCfIndirectCyuId";
            public const string DrCfIndirectKmkId = "DrCfIndirectKmkId";
            public const string DrCfIndirectShoId = "DrCfIndirectShoId";
            public const string DrShikinCyuId = "DrShikinCyuId";
            public const string DrShikinKmkId = "DrShikinKmkId";
            public const string DrShikinShoId = "DrShikinShoId";
            public const string HojoId = "HojoId";
            public const string Id = "Id";
            public const string KikinId = "KikinId";
            public const string KmkId = "KmkId";
            public const string ShomiId = "ShomiId";
            public const string SubKikinId = "SubKikinId";
            public const string UpdateTime = "UpdateTime";
        }
        public const string DrCfDirectKmkId = "DrCfDirectKmkId";
        public const string DrCfIndirectKmkId = "DrCfIndirectKmkId";
        public const string DrShikinKmkId = "DrShikinKmkId";
        public const string KikinId = "KikinId";
        public const string ShomiId = "ShomiId";
        public const string SubKikinId = "SubKikinId";
        /// <summary>
        /// Fixed at compile time to the same "KmkReference" string as TableName. It does not follow
        /// a table name passed to the constructor.
        /// </summary>
        public const string TableNameWhereQuery = TableName;
        protected override String Table
        {
            // After construction this is either the default "KmkReference" or the non-empty name
            // given to the constructor. Nothing in the class changes it later.
            get { return m_Table; }
        }
        // カラム名
        private static string[] s_Columns = new string[] {
            "Id",
            "KmkId",
            "HojoId",
            "DrShikinKmkId",
            "DrShikinCyuId",
            "DrShikinShoId",
            "CrShikinKmkId",
            "CrShikinCyuId",
            "CrShikinShoId",
            "DrCfDirectKmkId",
            "DrCfDirectCyuId",
            "DrCfDirectShoId",
            "CrCfDirectKmkId",
            "CrCfDirectCyuId",
            "CrCfDirectShoId",
            "DrCfIndirectKmkId",
            "DrCfIndirectCyuId",
            "DrCfIndirectShoId",
            "CrCfIndirectKmkId",
            "CrCfIndirectCyuId",
            "CrCfIndirectShoId",
            "CfAdjustmentKmkId",
            "CfAdjustmentCyuId",
            "CfAdjustmentShoId",
            "ConnectionKmkId",
            "ConnectionHojoId",
            "ShomiId",
            "KikinId",
            "SubKikinId",
            "UpdateTime"
            };
        protected override String[] Columns
        {
            get { return s_Columns; }
        }
        // キー
        private static string[] s_Keys = new string[] {
            "Id"
            };
        protected override String[] Keys
        {
            get { return s_Keys; }
        }
        #endregion

        #region 抽出条件を指定してデータを取得
        /// <summary>
        /// 抽出条件を指定してデータを取得
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            // The list holds one parameter because Keys has only Id.
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The int is bound as DbType.Int32 under the name @Id, which is the key column's name
            // with an @ prefix.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Passes SelectByKeysQuery, an inherited member that this class does not define, to
            // ExecuteReader, and returns that reader to the caller unchanged.
            return base.ExecuteReader(SelectByKeysQuery, parameters);

        }

        #endregion

        #region データを登録
        /// <summary>
        /// データを登録
        /// </summary>
        public virtual int Insert(
            object id,
            object kmkId,
            object hojoId,
            object drShikinKmkId,
            object drShikinCyuId,
            object drShikinShoId,
            object crShikinKmkId,
            object crShikinCyuId,
            object crShikinShoId,
            object drCfDirectKmkId,
            object drCfDirectCyuId,
            object drCfDirectShoId,
            object crCfDirectKmkId,
            object crCfDirectCyuId,
            object crCfDirectShoId,
            object drCfIndirectKmkId,
            object drCfIndirectCyuId,
            object drCfIndirectShoId,
            object crCfIndirectKmkId,
            object crCfIndirectCyuId,
            object crCfIndirectShoId,
            object cfAdjustmentKmkId,
            object cfAdjustmentCyuId,
            object cfAdjustmentShoId,
            object connectionKmkId,
            object connectionHojoId,
            object shomiId,
            object kikinId,
            object subKikinId,
            object updateTime)
        {
            // Every argument is typed object, so this method does no conversion or checking of its
            // own. Each value goes to CreateParameter as given, under the DbType chosen below.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Id is bound like any other column. Insert does not generate it, so the caller
            // supplies the key value.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            // Each of the seven groups from DrShikin through CfAdjustment binds three columns,
            // Kmk, Cyu and Sho, in that order, which matches their order in s_Columns.
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinKmkId", DbType.Int32, drShikinKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinCyuId", DbType.Int32, drShikinCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinShoId", DbType.Int32, drShikinShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinKmkId", DbType.Int32, crShikinKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinCyuId", DbType.Int32, crShikinCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinShoId", DbType.Int32, crShikinShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectKmkId", DbType.Int32, drCfDirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectCyuId", DbType.Int32, drCfDirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectShoId", DbType.Int32, drCfDirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectKmkId", DbType.Int32, crCfDirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectCyuId", DbType.Int32, crCfDirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectShoId", DbType.Int32, crCfDirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectKmkId", DbType.Int32, drCfIndirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectCyuId", DbType.Int32, drCfIndirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectShoId", DbType.Int32, drCfIndirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectKmkId", DbType.Int32, crCfIndirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectCyuId", DbType.Int32, crCfIndirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectShoId", DbType.Int32, crCfIndirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, cfAdjustmentKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, cfAdjustmentCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, cfAdjustmentShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ConnectionKmkId", DbType.Int32, connectionKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@ConnectionHojoId", DbType.Int32, connectionHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, shomiId));
            parameters.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, kikinId));
            parameters.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, subKikinId));
            // UpdateTime is the only parameter not bound as Int32. Its value is passed as
            // DbType.DateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Uses the inherited InsertCommand text and returns the integer that ExecuteCommand
            // returns.
            return base.ExecuteCommand(InsertCommand, parameters);
        }
        #endregion

        #region データを更新
        /// <summary>
        /// データを更新
        /// </summary>
        public virtual int Update(
            object id,
            object kmkId,
            object hojoId,
            object drShikinKmkId,
            object drShikinCyuId,
            object drShikinShoId,
            object crShikinKmkId,
            object crShikinCyuId,
            object crShikinShoId,
            object drCfDirectKmkId,
            object drCfDirectCyuId,
            object drCfDirectShoId,
            object crCfDirectKmkId,
            object crCfDirectCyuId,
            object crCfDirectShoId,
            object drCfIndirectKmkId,
            object drCfIndirectCyuId,
            object drCfIndirectShoId,
            object crCfIndirectKmkId,
            object crCfIndirectCyuId,
            object crCfIndirectShoId,
            object cfAdjustmentKmkId,
            object cfAdjustmentCyuId,
            object cfAdjustmentShoId,
            object connectionKmkId,
            object connectionHojoId,
            object shomiId,
            object kikinId,
            object subKikinId,
            object updateTime)
        {
            // Builds the same 30 parameters in the same order as Insert, so a change to one
            // method's list needs the same change in the other.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // @Id is bound together with the 29 data columns. It is the only name listed in Keys.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinKmkId", DbType.Int32, drShikinKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinCyuId", DbType.Int32, drShikinCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShikinShoId", DbType.Int32, drShikinShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinKmkId", DbType.Int32, crShikinKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinCyuId", DbType.Int32, crShikinCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShikinShoId", DbType.Int32, crShikinShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectKmkId", DbType.Int32, drCfDirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectCyuId", DbType.Int32, drCfDirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectShoId", DbType.Int32, drCfDirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectKmkId", DbType.Int32, crCfDirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectCyuId", DbType.Int32, crCfDirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectShoId", DbType.Int32, crCfDirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectKmkId", DbType.Int32, drCfIndirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectCyuId", DbType.Int32, drCfIndirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectShoId", DbType.Int32, drCfIndirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectKmkId", DbType.Int32, crCfIndirectKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectCyuId", DbType.Int32, crCfIndirectCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectShoId", DbType.Int32, crCfIndirectShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, cfAdjustmentKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, cfAdjustmentCyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, cfAdjustmentShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ConnectionKmkId", DbType.Int32, connectionKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@ConnectionHojoId", DbType.Int32, connectionHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, shomiId));
            parameters.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, kikinId));
            parameters.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, subKikinId));
            // As in Insert, UpdateTime is passed as DateTime, and every other column is passed as
            // Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Uses the inherited UpdateCommand text and returns the integer that ExecuteCommand
            // returns.
            return base.ExecuteCommand(UpdateCommand, parameters);
        }
        #endregion
        #region  削除
        /// <summary>
        ///  削除
        /// </summary>
        public virtual int Delete(int id)
        {
            // One parameter is enough because the statement below filters only on the key Id.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Unlike Select, Insert and Update, this method writes its own statement text. It
            // names the table through TableForArea rather than Table. For id 7 the text is "DELETE
            // FROM " + TableForArea + " WHERE Id = @Id " with @Id bound to 7.
            System.Text.StringBuilder commandText = new System.Text.StringBuilder(
                    "DELETE FROM " + TableForArea
                    + " WHERE " + "Id" + " = @Id "
                );

            // Returns the integer that ExecuteCommand returns for the statement.
            return base.ExecuteCommand(commandText, parameters);

        }
        #endregion

    }
}
