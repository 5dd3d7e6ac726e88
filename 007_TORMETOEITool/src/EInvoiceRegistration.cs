/*
 * Describes the registration table for the table gateway. Columns lists each column's name and
 * database type, plus a size for some, and Parameters pairs those columns in the same order with
 * values read from a wrapped BEEInvoiceRegistration to build named command parameters. The two
 * lists are matched only by position, so adding, removing or reordering a column needs the same
 * change in both. Name supplies the table name and Keys an empty key set, and
 * EInvoiceRegistrationGateway uses all four to build and run its update.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORMETO.EITool {

    /// <summary>
    /// 承認番号を取得するための申請のテーブル情報管理クラス
    /// </summary>
    class EInvoiceRegistration : ITable {

        /// <summary>
        /// 承認番号を取得するための申請テーブルのクラス
        /// </summary>
        private BEEInvoiceRegistration m_EInvoiceRegistration;

        /// <summary>
        /// テーブルの列情報集合の取得
        /// </summary>
        public List<ITableColumn> Columns {
            // Builds fresh column objects on every access; Parameters calls this too, so its order
            // must stay in step with the value list there.
            get {
                return new List<ITableColumn>() {
                    // 申請状況
                    new RegistrationState(),
                    // アクセスポイント情報
                    new PeppolAccessInfo(),
                    // 鍵
                    new OneTimeKey(),
                    // 鍵ID
                    new OneTimeKeyId(),
                    // 会社名
                    new CompanyName(),
                    // 会社名英語表記
                    new EnglishCompanyName(),
                    // 部署名
                    new Department(),
                    // 氏名
                    new PersonName(),
                    // 氏名英語表記
                    new PersonEnglishName(),
                    // 電話番号
                    new Tel(),
                    // メールアドレス
                    new MailAddress(),
                    // 法人番号
                    new LegalNumber(),
                    // 申請番号
                    new RegistrationNumber(),
                    // 管理番号
                    new ManagementId(),
                    // アクティベーションコード
                    new ActivationCode(),
                    // トライ回数
                    new TryCount(),
                    // 更新日時
                    new UpdateTime()
                };
            }
        }

        /// <summary>
        /// SqlParameter情報集合の取得
        /// </summary>
        public List<IDbDataParameter> Parameters {
            get {
                // Values in exactly the column order above; e.g. the eighth value, Name, lands on
                // the eighth column, PersonName, whose database name is also "Name".
                var values = new List<object>() {
                    // 申請状況
                    m_EInvoiceRegistration.RegistrationState,
                    // アクセスポイント情報
                    m_EInvoiceRegistration.PeppolAccessInfo,
                    // 鍵
                    m_EInvoiceRegistration.OneTimeKey,
                    // 鍵ID
                    m_EInvoiceRegistration.OneTimeKeyId,
                    // 会社名
                    m_EInvoiceRegistration.CompanyName,
                    // 会社名英語表記
                    m_EInvoiceRegistration.EnglishCompanyName,
                    // 部署名
                    m_EInvoiceRegistration.Department,
                    // 氏名
                    m_EInvoiceRegistration.Name,
                    // 氏名英語表記
                    m_EInvoiceRegistration.EnglishName,
                    // 電話番号
                    m_EInvoiceRegistration.Tel,
                    // メールアドレス
                    m_EInvoiceRegistration.MailAddress,
                    // 法人番号
                    m_EInvoiceRegistration.LegalNumber,
                    // 申請番号
                    m_EInvoiceRegistration.RegistrationNumber,
                    // 管理番号
                    m_EInvoiceRegistration.ManagementId,
                    // アクティベーションコード
                    m_EInvoiceRegistration.ActivationCode,
                    // トライ回数
                    m_EInvoiceRegistration.TryCount,
                    // 更新日時
                    TableGateway.ToDBDateTime(m_EInvoiceRegistration.UpdateTime)
                };
                // Zip pairs by index and stops at the shorter list, so a column without a matching
                // value, or a value without a column, is dropped without error.
                return Columns.Zip(values, (column, value) => new { Column = column, Value = value }).Select(columnValue => {
                    // Columns implementing ITableStringColumn get the overload that also passes a
                    // size, the rest get name, type and value; each parameter is named "@" plus
                    // the column name, e.g. "@CompanyName".
                    var stringColumn = columnValue.Column as ITableStringColumn;
                    return stringColumn == null
                        ? DatabaseFactory.CreateParameter("@" + columnValue.Column.ColumnName, columnValue.Column.DbType, columnValue.Value)
                        : DatabaseFactory.CreateParameter("@" + columnValue.Column.ColumnName, columnValue.Column.DbType, stringColumn.Size, columnValue.Value);
                }).ToList();
            }
        }

        /// <summary>
        /// テーブル名の取得
        /// </summary>
        public string Name {
            // Also used by the gateway as the table name in its command.
            get { return "EInvoiceRegistration"; }
        }

        /// <summary>
        /// 主キー集合の取得
        /// </summary>
        public string[] Keys {
            // An empty array: no key columns are declared for this table.
            get { return new string[0]; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">申請テーブルクラス</param>
        public EInvoiceRegistration(BEEInvoiceRegistration target) {
            // Parameters reads this object's properties each time it is evaluated, not at
            // construction.
            this.m_EInvoiceRegistration = target;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EInvoiceRegistration()
            : this(new BEEInvoiceRegistration()) {
        }

        /// <summary>
        /// 申請状況の列情報クラス
        /// </summary>
        private class RegistrationState : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "RegistrationState"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // Bound as Int16, so the state value must fit in a 16-bit integer.
                get { return DbType.Int16; }
            }
        }

        /// <summary>
        /// アクセスポイント情報の列情報クラス
        /// </summary>
        private class PeppolAccessInfo : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "PeppolAccessInfo"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // String column with no Size member; its parameter is built from name, type and
                // value only.
                get { return DbType.String; }
            }
        }

        /// <summary>
        /// 鍵の列情報クラス
        /// </summary>
        private class OneTimeKey : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "OneTimeKey"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }
        }

        /// <summary>
        /// 鍵IDの列情報クラス
        /// </summary>
        private class OneTimeKeyId : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "OneTimeKeyId"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // Binary column; Size gives it a width of 16, the same as ManagementId.
                get { return DbType.Binary; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                get { return 16; }
            }
        }

        /// <summary>
        /// 会社名の列情報クラス
        /// </summary>
        private class CompanyName : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "CompanyName"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // Up to 128 characters, the same width as EnglishCompanyName and EnglishName.
                get { return 128; }
            }
        }

        /// <summary>
        /// 会社名英語表記の列情報クラス
        /// </summary>
        private class EnglishCompanyName : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "EnglishCompanyName"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                get { return 128; }
            }
        }

        /// <summary>
        /// 部署名の列情報クラス
        /// </summary>
        private class Department : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "Department"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // 32 characters, the same width as PersonName.
                get { return 32; }
            }
        }

        /// <summary>
        /// 氏名の列情報クラス
        /// </summary>
        private class PersonName : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                // The database column is "Name", not the class name, so its parameter is "@Name";
                // it receives BEEInvoiceRegistration.Name.
                get { return "Name"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                get { return 32; }
            }
        }

        /// <summary>
        /// 氏名英語表記の列情報クラス
        /// </summary>
        private class PersonEnglishName : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                // Named "EnglishName" in the database, and that is the name the "@EnglishName"
                // parameter uses.
                get { return "EnglishName"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                get { return 128; }
            }
        }

        /// <summary>
        /// 電話番号の列情報クラス
        /// </summary>
        private class Tel : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "Tel"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // 26 characters are allowed for the phone number.
                get { return 26; }
            }
        }

        /// <summary>
        /// メールアドレスの列情報クラス
        /// </summary>
        private class MailAddress : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "MailAddress"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // 254 characters, the largest Size declared in this table.
                get { return 254; }
            }
        }

        /// <summary>
        /// 法人番号の列情報クラス
        /// </summary>
        private class LegalNumber : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "LegalNumber"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // 13 characters are allowed for the corporate number.
                get { return 13; }
            }
        }

        /// <summary>
        /// 申請番号の列情報クラス
        /// </summary>
        private class RegistrationNumber : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "RegistrationNumber"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.String; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // 14 characters, one more than LegalNumber.
                get { return 14; }
            }
        }

        /// <summary>
        /// 管理番号の列情報クラス
        /// </summary>
        private class ManagementId : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "ManagementId"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                get { return DbType.Binary; }
            }

            /// <summary>
            /// 長さの取得
            /// </summary>
            public int Size {
                // Binary column with a width of 16, matching OneTimeKeyId.
                get { return 16; }
            }
        }

        /// <summary>
        /// アクティベーションコードの列情報クラス
        /// </summary>
        private class ActivationCode : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "ActivationCode"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // String column with no declared size.
                get { return DbType.String; }
            }
        }

        /// <summary>
        /// トライ回数の列情報クラス
        /// </summary>
        private class TryCount : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "TryCount"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // Bound with DbType.String and no size.
                get { return DbType.String; }
            }
        }
        /// <summary>
        /// 更新日時の列情報クラス
        /// </summary>
        private class UpdateTime : ITableColumn {

            /// <summary>
            /// 列名の取得
            /// </summary>
            public string ColumnName {
                get { return "UpdateTime"; }
            }

            /// <summary>
            /// データベース型の取得
            /// </summary>
            public DbType DbType {
                // Paired with the value made by TableGateway.ToDBDateTime, not the raw UpdateTime.
                get { return DbType.DateTime; }
            }
        }
    }
}
