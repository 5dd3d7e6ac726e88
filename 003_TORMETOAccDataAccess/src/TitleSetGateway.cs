/*
 * Reads and writes rows of the TitleSet table, one per Id. Each row holds a BookType, a name, the
 * title strings CoverTitle, BSTitle, PLTitle, CRTitle, SGTitle, SETitle, NTTitle and CFTitle, and
 * an update time. Select binds only the key column Id and runs the base class's SelectByKeysQuery,
 * while Insert and Update bind all twelve columns and run InsertCommand and UpdateCommand. Delete
 * removes the rows with a given Id. DeleteAll clears the whole table or, when asked, every row
 * whose BookType is not BookType.Trial; the DELETE statements written here target TableForArea
 * from the TableGateway base.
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
	/// 帳票の印刷タイトルを保存するデータ テーブルを表します。
	/// </summary>
	// [テーブル名]  TitleSet
	// [説　　明]  帳票の印刷タイトルを保存するデータ テーブルを表します。
    internal class TitleSetGateway : TableGateway
    {
        /// <summary>
        /// Default table name, kept unless the string constructor receives a non-empty name.
        /// </summary>
        private string m_Table = "TitleSet";

        #region 静的フィールド
        // 全ての列名をコレクションで定義
        private static string[] s_Columns = 
		{
            "Id",                               // ・ＩＤ
            "BookType",                         // ・帳簿種別
            "Name",                             // ・名称
            "CoverTitle",                       // ・印刷タイトル_カバー
            "BSTitle",                          // ・印刷タイトル_貸借対照表
            "PLTitle",                          // ・印刷タイトル_損益計算書
            "CRTitle",                          // ・印刷タイトル_貸借対照表兼損益計算書
            "SGTitle",                          // ・印刷タイトル_製造原価報告書
            "SETitle",                          // ・印刷タイトル_販売費及び一般管理費内訳書
            "NTTitle",                          // ・印刷タイトル_注記表
            "CFTitle",                          // ・印刷タイトル_キャッシュフロー計算書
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
        public TitleSetGateway() { }

        /// <summary>固定テーブルを対象としている引数付きコンストラクタ</summary>
        /// <param name="table">利用テーブル名。新規作成用のゲートウェイを作る場合は<code>null</code>か<code>string.Empty</code>を指定</param>
        public TitleSetGateway(string table)
        {
            // For example, new TitleSetGateway(null) still targets "TitleSet", while a non-empty
            // name such as "TitleSetWork" becomes the value of Table.
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }

        /// <summary>ゲートウェイ対象のテーブルの主キー列名コレクション</summary>
        protected override string[] Keys { get { return s_Keys; } }

        #endregion

        #region データアクセス メソッドの実装

        /// <summary>
        /// 帳票の印刷タイトルを保存するデータ テーブルから条件を指定して取得します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <returns>IDataReader　List&lt;IDataRecord&gt;としてのデータリーダ</returns>
        public virtual IDataReader Select(System.Int32 id)
        {
            // Only the key column is bound, named @Id to match the single entry in s_Keys.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));

            // The query text comes from the base class's SelectByKeysQuery; the reader is handed
            // back as is and nothing here closes it, so reading and closing it fall to the caller.
            return ExecuteReader(SelectByKeysQuery, parameters);
        }

        /// <summary>
        /// 帳票の印刷タイトルを保存するデータ テーブルにデータをインサートします。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <param name="bookType">帳簿種別</param>
        /// <param name="name">名称</param>
        /// <param name="coverTitle">印刷タイトル_カバー</param>
        /// <param name="bSTitle">印刷タイトル_貸借対照表</param>
        /// <param name="pLTitle">印刷タイトル_損益計算書</param>
        /// <param name="cRTitle">印刷タイトル_貸借対照表兼損益計算書</param>
        /// <param name="sGTitle">印刷タイトル_製造原価報告書</param>
        /// <param name="sETitle">印刷タイトル_販売費及び一般管理費内訳書</param>
        /// <param name="nTTitle">印刷タイトル_注記表</param>
        /// <param name="cFTitle">印刷タイトル_キャッシュフロー計算書</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>結果コード</returns>
        public virtual int Insert(
            object id,
            object bookType,
            object name,
            object coverTitle,
            object bSTitle,
            object pLTitle,
            object cRTitle,
            object sGTitle,
            object sETitle,
            object nTTitle,
            object cFTitle,
            object updateTime)
        {
            // Twelve parameters are added, one for each s_Columns entry in the same order with an
            // @ prefix; Id is Int32, BookType Int16, UpdateTime DateTime, and the other nine are
            // strings declared with size 40.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@BookType",
                System.Data.DbType.Int16,
                bookType));
            // All nine string parameters share the size 40, so changing that size means editing
            // each call here and in Update alike.
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Name",
                System.Data.DbType.String,
                40,
                name));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CoverTitle",
                System.Data.DbType.String,
                40,
                coverTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@BSTitle",
                System.Data.DbType.String,
                40,
                bSTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@PLTitle",
                System.Data.DbType.String,
                40,
                pLTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CRTitle",
                System.Data.DbType.String,
                40,
                cRTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@SGTitle",
                System.Data.DbType.String,
                40,
                sGTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@SETitle",
                System.Data.DbType.String,
                40,
                sETitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@NTTitle",
                System.Data.DbType.String,
                40,
                nTTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CFTitle",
                System.Data.DbType.String,
                40,
                cFTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));

            // The INSERT text is the base class's InsertCommand; the arguments are typed object,
            // so the DbType given with each parameter, not the compiler, states what each value is
            // meant to be.
            return ExecuteCommand(InsertCommand, parameters);
        }

        /// <summary>
        /// 帳票の印刷タイトルを保存するデータ テーブルのデータを更新します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <param name="bookType">帳簿種別</param>
        /// <param name="name">名称</param>
        /// <param name="coverTitle">印刷タイトル_カバー</param>
        /// <param name="bSTitle">印刷タイトル_貸借対照表</param>
        /// <param name="pLTitle">印刷タイトル_損益計算書</param>
        /// <param name="cRTitle">印刷タイトル_貸借対照表兼損益計算書</param>
        /// <param name="sGTitle">印刷タイトル_製造原価報告書</param>
        /// <param name="sETitle">印刷タイトル_販売費及び一般管理費内訳書</param>
        /// <param name="nTTitle">印刷タイトル_注記表</param>
        /// <param name="cFTitle">印刷タイトル_キャッシュフロー計算書</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>結果コード</returns>
        public virtual int Update(
            object id,
            object bookType,
            object name,
            object coverTitle,
            object bSTitle,
            object pLTitle,
            object cRTitle,
            object sGTitle,
            object sETitle,
            object nTTitle,
            object cFTitle,
            object updateTime)
        {
            // Binds the same twelve parameters as Insert, with identical names, types and sizes;
            // Id is included like every other column.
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
                "@Name",
                System.Data.DbType.String,
                40,
                name));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CoverTitle",
                System.Data.DbType.String,
                40,
                coverTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@BSTitle",
                System.Data.DbType.String,
                40,
                bSTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@PLTitle",
                System.Data.DbType.String,
                40,
                pLTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CRTitle",
                System.Data.DbType.String,
                40,
                cRTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@SGTitle",
                System.Data.DbType.String,
                40,
                sGTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@SETitle",
                System.Data.DbType.String,
                40,
                sETitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@NTTitle",
                System.Data.DbType.String,
                40,
                nTTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@CFTitle",
                System.Data.DbType.String,
                40,
                cFTitle));
            parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime",
                System.Data.DbType.DateTime,
                updateTime));

            // The UPDATE text is the base class's UpdateCommand; only the values are supplied
            // here.
            return ExecuteCommand(UpdateCommand, parameters);
        }

        /// <summary>
        /// 帳票の印刷タイトルを保存するデータ テーブルから条件を指定してデータを削除します。
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <returns>結果コード</returns>
        public virtual int Delete(System.Int32 id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter(
                "@Id",
                System.Data.DbType.Int32,
                id));

            // Removes only rows whose Id equals the argument; rows with other Ids are untouched.
            StringBuilder delete = new StringBuilder(
                "DELETE FROM "
                 + this.TableForArea
                 + " WHERE Id = @Id "
                 );

            // Returns ExecuteCommand's result for the statement.
            return ExecuteCommand(delete, parameters);
        }

        /// <summary>
        /// 帳票の印刷タイトルを保存するデータ テーブルの指定したカラムのデータを削除します。
        /// </summary>
        /// <param name="exeptTrialBrance">試算表を除くフラグ</param>
        /// <returns>結果コード</returns>
        public virtual int DeleteAll(bool exeptTrialBrance)
        {
            // The statement starts without a condition, so when exeptTrialBrance is false it
            // removes every row in TableForArea.
            StringBuilder delete = new StringBuilder("DELETE FROM " + this.TableForArea);
            // This is a non-generic ArrayList, and it stays empty when no condition is added.
            ArrayList parameters = new ArrayList();

            // When the flag is true, rows whose BookType equals BookType.Trial are kept and the
            // rest are deleted; for example, a table holding one Trial row and two rows of other
            // book types loses only those two.
            if ( exeptTrialBrance )
            {
                // The parameter is created from the BookType.Trial value without an explicit
                // DbType, unlike the Int16 given for @BookType in Insert and Update.
                parameters.Add(DatabaseFactory.CreateParameter("@BookType", BookType.Trial));
                delete.AppendLine(" WHERE BookType != @BookType ");
            }

            return ExecuteCommand(delete, parameters);
        }
        #endregion
    }
}
