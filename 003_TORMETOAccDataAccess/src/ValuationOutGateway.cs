/*
 * Reads and writes rows of the ValuationOut table, one per Id. Each row holds a BookType, the five
 * Int16 columns Kasidaore, Genka, Genson, MGenka and MGenson, and an update time. Select binds the
 * Id key and runs the base class's SelectByKeysQuery, and Insert and Update bind all eight columns
 * and run InsertCommand and UpdateCommand. Delete writes its own DELETE for one Id against
 * TableForArea, and the only per-instance state is the table name set at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
	/// 平価振替を保存するデータ テーブルを表します。
	/// </summary>
	// [テーブル名]  ValuationOut
	// [説　　明]  平価振替を保存するデータ テーブルを表します。
    internal class ValuationOutGateway : TableGateway
    {
        /// <summary>
        /// Default table name; a non-empty name passed to the string constructor replaces it.
        /// </summary>
        private string m_Table = "ValuationOut";

        #region 静的フィールド
        // 全ての列名をコレクションで定義
        private static string[] s_Columns = 
		{
            "Id",                               // ・ＩＤ
            "BookType",                         // ・帳簿種別
            "Kasidaore",                        // ・貸倒損
            "Genka",                            // ・売上原価
            "Genson",                           // ・棚卸除外差額
            "MGenka",                           // ・管理売上原価
            "MGenson",                          // ・管理棚卸除外差額
            "UpdateTime"                        // ・更新日時
        };
        private static string[] s_Keys = 
		{
            "Id"                                // ・ＩＤ
        };
        #endregion

        #region TableGatewayの実装

        /// <summary>ゲートウェイ対象のテーブル名</summary>
        protected override string Table { get { return m_Table; } }

        /// <summary>ゲートウェイ対象のテーブル列名コレクション</summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary>設定ファイルで指定されたテーブル名で初期化します。</summary>
        /// <remarks>TableGatewayFactory経由でなければテーブル名指定なしの新規作成用となります</remarks>
        public ValuationOutGateway() { }

        /// <summary>固定テーブルを対象としている引数付きコンストラクタ</summary>
        /// <param name="table">利用テーブル名。新規作成用のゲートウェイを作る場合は<code>null</code>か<code>string.Empty</code>を指定</param>
        public ValuationOutGateway(string table)
        {
            // For example, an empty string leaves Table as "ValuationOut", while
            // "ValuationOutWork" would become the Table value.
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }

        /// <summary>ゲートウェイ対象のテーブルの主キー列名コレクション</summary>
        protected override string[] Keys { get { return s_Keys; } }

        #endregion

        #region データアクセス メソッドの実装

        /// <summary>
        /// 平価振替を保存するデータ テーブルから条件を指定して取得します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <returns>IDataReader　List&lt;IDataRecord&gt;としてのデータリーダ</returns>
        public virtual IDataReader Select(System.Int32 id)
        {
            // Only @Id is bound, since Id is the one entry in s_Keys.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));

            // SelectByKeysQuery supplies the text; the returned reader is not closed here, so the
            // caller has to finish with it.
            return ExecuteReader(SelectByKeysQuery, parameters);
        }

        /// <summary>
        /// 平価振替を保存するデータ テーブルにデータをインサートします。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <param name="bookType">帳簿種別</param>
        /// <param name="kasidaore">貸倒損</param>
        /// <param name="genka">売上原価</param>
        /// <param name="genson">棚卸除外差額</param>
        /// <param name="mGenka">管理売上原価</param>
        /// <param name="mGenson">管理棚卸除外差額</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>結果コード</returns>
        public virtual int Insert(
            object id,
            object bookType,
            object kasidaore,
            object genka,
            object genson,
            object mGenka,
            object mGenson,
            object updateTime)
        {
            // Eight parameters follow, one for each s_Columns entry in the same order with an @
            // prefix; Id is Int32, UpdateTime is DateTime, and BookType and the other five columns
            // are Int16.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@BookType",
                System.Data.DbType.Int16,
                bookType));
            // Kasidaore, Genka, Genson, MGenka and MGenson are sent as Int16 like BookType, a type
            // that covers -32768 to 32767.
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Kasidaore",
                System.Data.DbType.Int16,
                kasidaore));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Genka",
                System.Data.DbType.Int16,
                genka));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Genson",
                System.Data.DbType.Int16,
                genson));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@MGenka",
                System.Data.DbType.Int16,
                mGenka));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@MGenson",
                System.Data.DbType.Int16,
                mGenson));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));

            // The INSERT text is the base class's InsertCommand; the compiler does not check the
            // object arguments, so the DbType given with each parameter states the intended type.
            return ExecuteCommand(InsertCommand, parameters);
        }

        /// <summary>
        /// 平価振替を保存するデータ テーブルのデータを更新します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <param name="bookType">帳簿種別</param>
        /// <param name="kasidaore">貸倒損</param>
        /// <param name="genka">売上原価</param>
        /// <param name="genson">棚卸除外差額</param>
        /// <param name="mGenka">管理売上原価</param>
        /// <param name="mGenson">管理棚卸除外差額</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>結果コード</returns>
        public virtual int Update(
            object id,
            object bookType,
            object kasidaore,
            object genka,
            object genson,
            object mGenka,
            object mGenson,
            object updateTime)
        {
            // Binds the same eight parameters as Insert, with identical names and types, including
            // Id.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@BookType",
                System.Data.DbType.Int16,
                bookType));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Kasidaore",
                System.Data.DbType.Int16,
                kasidaore));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Genka",
                System.Data.DbType.Int16,
                genka));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Genson",
                System.Data.DbType.Int16,
                genson));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@MGenka",
                System.Data.DbType.Int16,
                mGenka));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@MGenson",
                System.Data.DbType.Int16,
                mGenson));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));

            // The UPDATE text is the base class's UpdateCommand; only the values are set here.
            return ExecuteCommand(UpdateCommand, parameters);
        }

        /// <summary>
        /// 平価振替を保存するデータ テーブルから条件を指定してデータを削除します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <returns>結果コード</returns>
        public virtual int Delete(System.Int32 id)
        {
            // @Id is the only parameter and is used by the WHERE clause below.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));

            // Removes only rows whose Id equals the argument; without the WHERE clause, every row
            // in TableForArea would be deleted.
            StringBuilder delete = new StringBuilder(
                "DELETE FROM "
                 + this.TableForArea
                 + " WHERE Id = @Id "
                 );

            // Returns ExecuteCommand's result for the statement.
            return ExecuteCommand(delete, parameters);
        }
        #endregion
    }
}
