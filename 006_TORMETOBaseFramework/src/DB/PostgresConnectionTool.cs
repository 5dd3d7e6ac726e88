/*
 * Builds PostgreSQL connection strings from the settings held by the DBConnectionTool base class
 * and uses them to open or test connections. One shared instance is exposed through Instance. Each
 * read of CN rebuilds the string from the current Server, Database, Certification, LoginName and
 * Password, so changes to those settings apply on the next Open or OpenTest.
 */
using System;
using Npgsql;

namespace TORMETO.BaseFramework.DB {
    /// <summary>
    /// PostgreSQL 用の接続ツールです。
    /// </summary>
    [CLSCompliant(false)]
    public class PostgresConnectionTool : DBConnectionTool {
        /// <summary>
        /// Created once when the type is initialized; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static PostgresConnectionTool s_Singleton = new PostgresConnectionTool();

        private PostgresConnectionTool() { }
        public static PostgresConnectionTool Instance {
            get { return s_Singleton; }
        }

        /// <summary>
        /// 接続文字列
        /// </summary>
        public override string CN {
            get {
                NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();

                // サーバ名
                NpgsqlClientFactory.ServerAndPort serverAndPort = NpgsqlClientFactory.SplitServerAndPort(Server);
                // Host and port come from SplitServerAndPort, so "host:5433" sets port 5433 and a
                // bare host uses 5432.
                builder.Host = serverAndPort.Server;
                builder.Port = serverAndPort.Port;

                // PostgreSQLのデフォルトDBは「template1」なので、指定無しの場合はこれで。
                builder.Database = string.IsNullOrEmpty(Database) ? "template1" : Database;

                // ユーザーIDとパスワード
                if (Certification) {
                    // With Certification set, empty credentials are written instead of LoginName
                    // and Password.
                    builder.Username = string.Empty;
                    builder.Password = string.Empty;
                } else {
                    // 通常接続
                    builder.Username = LoginName;
                    builder.Password = Password;
                }

                // タイムアウト（秒）
                builder.Timeout = 1;

                // The connect timeout set above is one second, so a failed attempt gives up
                // quickly.
                return builder.ToString();
            }
        }

        /// <summary>
        /// データベースへの接続を確立します（コネクションを返すメソッド）
        /// </summary>
        public NpgsqlConnection Open() {
            // The connection is returned open; the caller owns it and must close and dispose it.
            NpgsqlConnection conn = new NpgsqlConnection(CN);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// データベースに接続できるかを確認する。
        /// </summary>
        /// <remarks>
        /// DBに接続できない場合は、エラーメッセージを返す。
        /// 接続できた場合は空文字を返す。
        /// </remarks>
        public override string OpenTest() {
            // Returns an empty string on success, or a message with the driver's text for Npgsql
            // errors or an invalid connection string; other exceptions propagate, and the finally
            // block closes and disposes the connection in every case.
            NpgsqlConnection conn = null;
            try {
                conn = new NpgsqlConnection(CN);
                conn.Open();
            } catch (NpgsqlException ex) {
                return "PostgreSQLへの接続に失敗しました。詳細な内容は以下のとおりです。"
                        + Environment.NewLine
                        + Environment.NewLine
                        + ex.Message;
            } catch (System.ArgumentException ex) {
                return "PostgreSQLへの接続に失敗しました。接続文字列が正しくありません。"
                        + Environment.NewLine
                        + Environment.NewLine
                        + ex.Message;
            } finally {
                if (conn != null) {
                    conn.Close();
                    conn.Dispose();
                }
            }
            return string.Empty;
        }
    }
}
