/*
 * Maps the per-mail-account notice settings table, whose rows are keyed by mail ID, app ID and
 * notice type, onto the inherited table gateway. Insert and Update bind the same five named
 * parameters and run the base class's insert and update commands. Lookups are done elsewhere by
 * building SQL against TableName, as DACommonSystemUserMailAccount does when it filters accounts
 * by notice conditions through NT_SUB.MailId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;

namespace TORMETO.BaseFramework.DataAccess
{
    //
    // Common_Global_SystemUserMailNotice テーブル
    //    
    internal class Common_Global_SystemUserMailNoticeGateway : TableGateway
    {
        /// <summary>
        /// Static table name shared by all instances; Table returns it to the base class.
        /// </summary>
        private static string s_Table = "Common_Global_SystemUserMailNotice";

        #region コンストラクタ

        // <summary>
        // Common_Global_SystemUserMailNoticeテーブルへのアクセサの初期化を行います。
        // </summary>
        public Common_Global_SystemUserMailNoticeGateway()
        {
        }

        public Common_Global_SystemUserMailNoticeGateway(IDatabaseReader reader)
            : this()
        {
            this.DatabaseReader = reader;
        }

        public Common_Global_SystemUserMailNoticeGateway(IDatabase db): this()
        {
            this.Database = db;
        }

        #endregion

        #region テーブルアクセスメソッドの継承
        ///CommonDB の場合、オーバーライドしない
        ///AreaDB の場合、オーバーライドする
        ///よっていじらないで
        protected override string Table
        {
            get { return s_Table; }
        }
        // テーブル上のカラム情報を配列で取得します。
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        // テーブル上の主キーカラム情報を配列で取得します。
        protected override string[] Keys
        {
            // The three key columns listed in s_Keys together identify one notice row.
            get { return s_Keys; }
        }

        #endregion

        //Table 内部でしか使われていないプロパティなので、非表示


        #region Insert 言語に依存しない型で作る必要があるのは、呼び出し側の言語がわからないので仕方ない。

        // パラメータで指定したデータベース上のテーブルにデータを挿入します。
        // <return>影響を受けた行数</return>
        public int Insert(object mailId, object appId, object noticeType, object name, object programIds)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // MailId is an Int32 and is matched against the mail account Id in
            // DACommonSystemUserMailAccount's subquery, so it holds that account's generated ID.
            paramList.Add(DatabaseFactory.CreateParameter("@MailId", DbType.Int32, mailId));
            // String sizes 50, 20 and 128 must stay the same as in Update, since both methods fill
            // the same columns.
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 50, appId));
            paramList.Add(DatabaseFactory.CreateParameter("@NoticeType", DbType.String, 20, noticeType));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 128, name));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramIds", DbType.String, 128, programIds));
            return ExecuteCommand(InsertCommand, paramList);
        }

        #endregion


        #region Update 言語に依存しない型で作る必要があるのは、呼び出し側の言語がわからないので仕方ない。
        // パラメータで指定したデータベース上のテーブルの情報を更新します。
        // <return>影響を受けた行数</return>
        public int Update(object mailId, object appId, object noticeType, object name, object programIds)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Binds exactly as Insert does; which of these values select the row and which are
            // written is decided by the inherited UpdateCommand from Columns and Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@MailId", DbType.Int32, mailId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 50, appId));
            paramList.Add(DatabaseFactory.CreateParameter("@NoticeType", DbType.String, 20, noticeType));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 128, name));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramIds", DbType.String, 128, programIds));
            return ExecuteCommand(UpdateCommand, paramList);
        }

        #endregion


        #region テーブル定義情報

        /// <summary>
        /// The inherited commands use this column list, and the parameters above are named after
        /// these entries, so renaming a column means renaming its parameter in both methods.
        /// </summary>
        private static string[] s_Columns = new string[] { "MailId", "AppId", "NoticeType", "Name", "ProgramIds" };

        // <summary>
        // テーブル上の主キーカラム情報を配列で取得します。</summary>
        private static string[] s_Keys = new string[] { "MailId", "AppId", "NoticeType" };

        #endregion
    }
}
