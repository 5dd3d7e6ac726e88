/*
 * Stores rows of the ReserveKmkHojo table, each tying an AreaUserId and a Type to a KmkId, a
 * HojoId, a name, an order number and an update time. Insert and Update bind all seven columns and
 * hand them to the InsertCommand and UpdateCommand supplied by the TableGateway base. The three
 * Delete overloads write their own DELETE text against TableForArea with no condition, with a
 * condition on AreaUserId, or with conditions on AreaUserId and Type together. No select method is
 * declared here, and the only per-instance state is the table name fixed by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Collections;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
	/// 仕訳ヘッダの予約伝票科目補助を保存するデータ テーブルを表します。
	/// </summary>
	// [テーブル名]  ReserveKmkHojo
	// [説　　明]  仕訳ヘッダの予約伝票科目補助を保存するデータ テーブルを表します。
    internal class ReserveKmkHojoGateway : TableGateway
    {
        /// <summary>
        /// Removes only the rows that match both the user and the type, so rows of other types for
        /// the same AreaUserId stay; for example, areaUserId 5 with one type leaves user 5's rows
        /// of every other type in place.
        /// </summary>
        public virtual int Delete(ReserveKmkHojoType type, int areaUserId)
        {
            // Parameters here are passed to CreateParameter without a DbType argument, unlike
            // Insert and Update, which name one for every column.
            ArrayList list = new ArrayList();
            StringBuilder delete = new StringBuilder("DELETE FROM " + this.TableForArea);

            // Each condition and its parameter are added as a pair, so every placeholder in the
            // SQL has a matching list entry; the second condition is joined with AND, so both must
            // hold for a row to be deleted.
            delete.Append(" WHERE (AreaUserId = @AreaUserId)");
            list.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));      

            delete.Append(" AND (Type = @Type)");
            list.Add(DatabaseFactory.CreateParameter("@Type", type));
                      
            // Returns whatever ExecuteCommand reports for the finished statement.
            return ExecuteCommand(delete, list);
        }

        /// <summary>
        /// Clears every row that belongs to the given AreaUserId, whatever its Type.
        /// </summary>
        public virtual int Delete(int areaUserId)
        {
            ArrayList list = new ArrayList();
            StringBuilder delete = new StringBuilder("DELETE FROM " + this.TableForArea);

            delete.Append(" WHERE (AreaUserId = @AreaUserId)");
            list.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));

            return ExecuteCommand(delete, list);
        }

        /// <summary>
        /// Default table name, which the Table property returns; the string constructor replaces it
        /// only when given a name that is neither null nor empty.
        /// </summary>
        private string m_Table = "ReserveKmkHojo";

        #region 静的フィールド
        // 全ての列名をコレクションで定義
        private static string[] s_Columns = 
		{
            "AreaUserId",                       // ・ユーザID
            "Type",                             // ・種別
            "KmkId",                            // ・科目ＩＤ
            "HojoId",                           // ・補助ＩＤ
            "UpdateTime",                       // ・更新日時
            "Name",                             // ・名称
            "OrderNumber"                       // ・番号
        };
        // 主キー制約に定義された列名をコレクションで定義
        private static string[] s_Keys = 
		{
		};
        #endregion

        #region TableGatewayの実装

        /// <summary>ゲートウェイ対象のテーブル名</summary>
        protected override string Table { get { return m_Table; } }

        /// <summary>ゲートウェイ対象のテーブル列名コレクション</summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary>設定ファイルで指定されたテーブル名で初期化します。</summary>
        /// <remarks>TableGatewayFactory経由でなければテーブル名指定なしの新規作成用となります</remarks>
        public ReserveKmkHojoGateway() { }

        /// <summary>固定テーブルを対象としている引数付きコンストラクタ</summary>
        /// <param name="table">利用テーブル名。新規作成用のゲートウェイを作る場合は<code>null</code>か<code>string.Empty</code>を指定</param>
        public ReserveKmkHojoGateway(string table)
        {
            // For example, passing null or "" keeps "ReserveKmkHojo" as the Table value, while
            // passing "Work" makes Table return "Work".
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }

        /// <summary>ゲートウェイ対象のテーブルの主キー列名コレクション</summary>
        protected override string[] Keys { get { return s_Keys; } }

        #endregion

        #region データアクセス メソッドの実装

        /// <summary>
        /// 仕訳ヘッダの予約伝票科目補助を保存するデータ テーブルにデータをインサートします。
        /// </summary>
        /// <param name="areaUserId">ユーザID</param>
        /// <param name="type">種別</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="updateTime">更新日時</param>
        /// <param name="name">名称</param>
        /// <param name="orderNumber">番号</param>
        /// <returns>結果コード</returns>
        public virtual int Insert(
            object areaUserId,
            object type,
            object kmkId,
            object hojoId,
            object updateTime,
            object name,
            object orderNumber)
        {
            // Parameter names are the s_Columns entries prefixed with @, added in the same order;
            // the values are typed object, so the compiler checks none of them and the DbType
            // passed with each one states the intended column type.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@AreaUserId",
                System.Data.DbType.Int32,
                areaUserId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Type",
                System.Data.DbType.Int16,
                type));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@KmkId",
                System.Data.DbType.Int32,
                kmkId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@HojoId",
                System.Data.DbType.Int32,
                hojoId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));
            // Name is the only string column and is declared with size 30.
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Name",
                System.Data.DbType.String,
                30,
                name));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@OrderNumber",
                System.Data.DbType.Int16,
                orderNumber));

            // The statement text comes from the base class's InsertCommand; this method only
            // supplies the values.
            return ExecuteCommand(InsertCommand, parameters);
        }

        /// <summary>
        /// 仕訳ヘッダの予約伝票科目補助を保存するデータ テーブルのデータを更新します。
        /// </summary>
        /// <param name="areaUserId">ユーザID</param>
        /// <param name="type">種別</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="updateTime">更新日時</param>
        /// <param name="name">名称</param>
        /// <param name="orderNumber">番号</param>
        /// <returns>結果コード</returns>
        public virtual int Update(
            object areaUserId,
            object type,
            object kmkId,
            object hojoId,
            object updateTime,
            object name,
            object orderNumber)
        {
            // Binds the same seven parameters, with the same types and sizes, as Insert; s_Keys is
            // empty for this table, so the Keys property reports no key columns.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@AreaUserId",
                System.Data.DbType.Int32,
                areaUserId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Type",
                System.Data.DbType.Int16,
                type));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@KmkId",
                System.Data.DbType.Int32,
                kmkId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@HojoId",
                System.Data.DbType.Int32,
                hojoId));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Name",
                System.Data.DbType.String,
                30,
                name));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@OrderNumber",
                System.Data.DbType.Int16,
                orderNumber));

            // The UPDATE text comes from the base class's UpdateCommand; only the values are set
            // here.
            return ExecuteCommand(UpdateCommand, parameters);
        }

        /// <summary>
        /// 仕訳ヘッダの予約伝票科目補助を保存するデータ テーブルの指定したカラムのデータを削除します。
        /// </summary>
        /// <returns>結果コード</returns>
        public virtual int Delete()
        {
            // The list stays empty because the statement has no placeholders.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // With no WHERE clause, the statement deletes every row in TableForArea, whatever its
            // AreaUserId or Type.
            StringBuilder delete = new StringBuilder(
                "DELETE FROM "
                 + this.TableForArea
                 );

            return ExecuteCommand(delete, parameters);
        }
        #endregion
    }
}
