/*
 * Reads and writes rows of a nine-column table on top of TableGateway, with Id as the only key.
 * Select and Delete take an int id bound as @Id. Insert and Update take nine positional object
 * values, bind them as typed parameters named after s_Columns, and run the inherited insert or
 * update command. The table name defaults to CashFlowAdjustedJournalRem and can be replaced per
 * instance through the constructor, while Delete addresses the table through the inherited
 * TableForArea.
 */
using System;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// CashFlowAdjustedJournalRem へのアクセスを行う Gateway クラスです。
    /// </summary>
    internal class CashFlowAdjustedJournalRemGateway : TableGateway
    {
        #region プロパティ
        /// <summary>
        /// テーブル名を返却します。
        /// </summary>
        protected override string Table
        {
            get { return m_Table; }
        }

        /// <summary>
        /// 列名の配列を返却します。
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }
        #endregion
        #region メンバ
        /// <summary>
        /// Default table name, used unless the constructor is given a non-empty replacement.
        /// </summary>
        private string m_Table = "CashFlowAdjustedJournalRem";
        #endregion
        #region コンストラクタ

        /// <summary>
        /// CashFlowAdjustedJournalRem Gateway クラスのコンストラクタです。
        /// </summary>
        public CashFlowAdjustedJournalRemGateway()
        {
        }

        /// <summary>
        /// CashFlowAdjustedJournalRem Gateway クラスのコンストラクタです。
        /// </summary>
        public CashFlowAdjustedJournalRemGateway(string table)
        {
            // Null and "" keep the default, while a whitespace-only name passes this test and is
            // used as is.
            if (!String.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }
        #endregion
        #region TableGateway のオーバーライド

        /// <summary>
        /// 主キーの配列を返却します。
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        #endregion

        #region s_Columns
        /// <summary>
        /// Nine columns, in the same order as the nine parameters and arguments of Insert and
        /// Update.
        /// </summary>
        private static string[] s_Columns = new string[] { 
            "Id", "HeaderId", "LineNumber", "Number1", "Number2", "LabelId", "LabelString", "Summary", "UpdateTime" };
        #endregion
        #region s_Keys
        private static string[] s_Keys = new string[] { 
            "Id" };
        #endregion

        #region キー項目からのデータ取得

        /// <summary>
        /// データベースからIDを指定してレコードを取得します。
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            //パラメータリストを作成する
            System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

            //パラメータを追加する
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            //SQL文を実行する
            IDataReader dataReader = ExecuteReader(SelectByKeysQuery, paramList);

            // The reader goes back to the caller, who is left to close or dispose it.
            return dataReader;
        }
        #endregion

        #region INSERT 文
        /// <summary>
        /// 引数の各パラメータ値を利用してマスタへの登録処理を行います。
        /// </summary>
        public virtual int Insert(object id, object headerId, object lineNumber, object number1, object number2, object labelId, object labelString, object summary, object updateTime)
        {
            //パラメータリストを作成する
            System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

            //パラメータを追加する
            paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));
            // HeaderId and LineNumber are Int32, alongside Id and LabelId, which are the remaining
            // integer columns.
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId",DbType.Int32, headerId));
            paramList.Add(DatabaseFactory.CreateParameter("@LineNumber",DbType.Int32, lineNumber));
            // Number1 is a string of length 6 and Number2 is a string of length 23. Both are
            // passed as object, so a number given here is handed to a string-typed parameter.
            paramList.Add(DatabaseFactory.CreateParameter("@Number1",DbType.String, 6, number1));
            paramList.Add(DatabaseFactory.CreateParameter("@Number2",DbType.String, 23, number2));
            paramList.Add(DatabaseFactory.CreateParameter("@LabelId",DbType.Int32, labelId));
            // LabelString is a text column of length 30, bound next to the Int32 LabelId.
            paramList.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
            // Summary is the widest text parameter, with length 256.
            paramList.Add(DatabaseFactory.CreateParameter("@Summary",DbType.String, 256, summary));
            // UpdateTime comes from the caller and is written unchanged.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime, updateTime));

            //SQL文を実行する
            int result = ExecuteCommand(InsertCommand, paramList);

            return result;
        }
        #endregion

        #region UPDATE 文
        /// <summary>
        /// 引数の各パラメータ値を利用してマスタの更新処理を行います。
        /// </summary>
        public virtual int Update(object id, object headerId, object lineNumber, object number1, object number2, object labelId, object labelString, object summary, object updateTime)
        {
            //パラメータリストを作成する
            System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

            //パラメータを追加する
            paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));
            // Repeats the nine bindings from Insert with the same names, types and lengths, so a
            // width change such as Summary's 256 has to be made in both methods.
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId",DbType.Int32, headerId));
            paramList.Add(DatabaseFactory.CreateParameter("@LineNumber",DbType.Int32, lineNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@Number1",DbType.String, 6, number1));
            paramList.Add(DatabaseFactory.CreateParameter("@Number2",DbType.String, 23, number2));
            paramList.Add(DatabaseFactory.CreateParameter("@LabelId",DbType.Int32, labelId));
            paramList.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
            paramList.Add(DatabaseFactory.CreateParameter("@Summary",DbType.String, 256, summary));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime, updateTime));

            //SQL文を実行する
            int result = ExecuteCommand(UpdateCommand, paramList);

            return result;
        }
        #endregion

        #region IDを指定してレコードを削除する

        /// <summary>
        /// 引数の各パラメータ値を利用してデータベースから指定したIDのレコードを削除します。
        /// </summary>
        public virtual int Delete(int id)
        {
            //パラメータリストを作成する
            System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

            //パラメータを追加する
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            //SQL文を作成する
            StringBuilder sbQuery = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            //SQL文を実行する
            int result = ExecuteCommand(sbQuery, paramList);

            // Returns the int from ExecuteCommand for the DELETE filtered on @Id, unchanged.
            return result;
        }
        #endregion

    }
}
