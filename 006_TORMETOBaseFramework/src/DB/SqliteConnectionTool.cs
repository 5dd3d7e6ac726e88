/*
 * Singleton connection tool for SQLite that builds a connection string from the inherited Server
 * and Password values and can test-open the file. Unlike the SQLite factory, it uses Server as the
 * whole database path and adds no database name or .db suffix.
 */
using System;
using System.Data.SQLite;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベース接続および切断時に管理を行うこのクラスです。 
    /// </summary>
    public class SqliteConnectionTool : DBConnectionTool
    {
        #region スタティック変数
        private static SqliteConnectionTool s_Singleton = new SqliteConnectionTool();
        #endregion 

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。 
        /// </summary>
        private SqliteConnectionTool()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// SqliteConnectionToolのインスタンスを取得します。（シングルトン）
        /// </summary>
        public new static SqliteConnectionTool Instance
        {
            get { return s_Singleton; }
        }

        /// <summary>
        /// 接続文字列を取得します。
        /// </summary>
        public override string CN
        {
            get
            {
                var ret = new SQLiteConnectionStringBuilder();

                // パスワードの長さの最大は40文字
                const int maxPasswordLength = 40;
                string pass = Password;

                // Passwords longer than 40 characters are cut to their first 40, the same limit
                // the SQLite factory applies, so both produce the same key from the same input.
                // Password must not be null.
                if (maxPasswordLength < pass.Length)
                {
                    pass = pass.Substring(0, maxPasswordLength);
                }
                ret.DataSource = Server;
                ret.Password = pass;
                // FailIfMissing makes opening a missing file fail instead of creating an empty
                // database, so OpenTest can report a wrong path.
                ret.FailIfMissing = true;
                ret.Pooling = true;
                ret.Enlist = false;

                return ret.ToString();
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 現在のインスタンスのデータベース接続を行ってみます。
        /// </summary>
        /// <returns>接続に失敗した場合はそのエラーメッセージ、成功した場合は空文字</returns>
        public override string OpenTest()
        {
            SQLiteConnection cn = null;
            try
            {
                // 接続テスト
                cn = new SQLiteConnection(CN);
                cn.Open();
            }
            catch (SQLiteException ex)
            {
                // A SQLiteException carries the driver's own message. The ArgumentException
                // handler below covers a malformed connection string.
                return string.Format("SQLiteへの接続に失敗しました。詳細な内容は以下のとおりです。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            catch (ArgumentException ex)
            {
                return string.Format("SQLiteへの接続に失敗しました。接続文字列が正しくありません。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            finally
            {
                // The connection is closed and disposed whether or not Open succeeded. An empty
                // return value means success.
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
