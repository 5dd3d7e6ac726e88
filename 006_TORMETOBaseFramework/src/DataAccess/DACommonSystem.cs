/*
 * Reads and writes the common system tables for one application ID. These cover global,
 * business-area (Unit) and application settings, edition and module licenses, configurations,
 * program lists, program lock settings, plug-ins, add-ins with their block-split script packages
 * and API activations, plus a bulk removal of an application's rows. Most methods build SQL in a
 * StringBuilder and attach parameters through WhereQueryBuilder, InsertCommandBuilder or
 * UpdateCommandBuilder, then run it through a table gateway or a new Database object. Reads map
 * columns by position with a running columnIndex, so select lists, dbDataVersion checks and read
 * order must stay in step. Batch writes create one prepared command, execute it once per item with
 * values in the same order as the appended columns, then clear it.
 */
using TORMETO.BaseFramework.ProgramLock;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using TORMETO.BaseFramework.DataAccess.Gateway;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 共通システム情報を扱う各管理データアクセスクラスです。
    /// </summary>
    [ExceptionContext("システム情報", "DASYS000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DACommonSystem : ContextBoundObject
    {
        /// <summary>
        /// 業務名称
        /// </summary>
        internal const string Subject = "システム情報";
        /// <summary>
        /// 業務コード
        /// </summary>
        internal const string Code = "DASYS";

        /// <summary>
        /// グローバル業務別名
        /// </summary>
        internal const string GlobalAlias = "Global";
        /// <summary>
        /// 業務エリア別名
        /// </summary>
        internal const string UnitAlias = "Unit";
        /// <summary>
        /// アプリケーション別名
        /// </summary>
        internal const string AppAlias = "App";
        /// <summary>
        /// グローバルアプリケーションマップ別名
        /// </summary>
        internal const string MapAlias = "Map";

        /// <summary>
        /// 現在のデータベースオブジェクトを取得します。
        /// </summary>
        IDatabase Db { get; }

        /// <summary>
        /// 現在のアプリケーションシステム情報のテーブル管理オブジェクトを取得します。
        /// </summary>
        Common_App_SystemInfoGateway AppSystemInfoGateway { get; }

        /// <summary>
        /// 現在のグローバルシステム情報のテーブル管理オブジェクトを取得します。
        /// </summary>
        Common_Global_SystemInfoGateway GlobalSystemInfoGateway { get; }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DACommonSystem()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appGW">アプリケーション情報テーブル管理オブジェクト</param>
        /// <param name="globalGW">グローバル情報テーブル管理オブジェクト</param>
        public DACommonSystem(IDatabase db = null, Common_App_SystemInfoGateway appGW = null, Common_Global_SystemInfoGateway globalGW = null)
        {
            // Each dependency can be injected, and a null argument falls back to a default
            // instance; the parameterless constructor always passes three nulls. In this class Db
            // is used only by SelectUnitIdByAppId, AppSystemInfoGateway only by
            // InsertAppSystemInfo and UpdateAppSystemInfo, and GlobalSystemInfoGateway only by
            // SelectSystemInfoCore. The other methods create their own Database and gateway
            // objects, so injected instances do not reach them.
            this.Db = db ?? new TORMETO.BaseFramework.DB.Database();
            this.AppSystemInfoGateway = appGW ?? new Common_App_SystemInfoGateway();
            this.GlobalSystemInfoGateway = globalGW ?? new Common_Global_SystemInfoGateway();
        }

        /// <summary>
        /// アプリケーションIDに基づいて公開用共通システム情報を抽出します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="dbDataVersion">データベースデータ格納形式のバージョン</param>
        /// <returns>公開用共通システム情報クラスの情報、但し情報が存在しない場合はnull</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BECommonPublicSystemInfo SelectPublicSystemInfo(string appId, string dbDataVersion)
        {
            // The lambda maps the single row that SelectSystemInfoCore reads for dbDataVersion.
            // Because every read is positional, it must step over each column the core selects,
            // even where the public type has no property for it. The cast is needed because the
            // core returns object; when no row exists the core returns null, and the cast passes
            // null through.
            return (BECommonPublicSystemInfo)SelectSystemInfoCore(appId, dbDataVersion, (reader) =>
            {
                BECommonPublicSystemInfo beSystemInfo = new BECommonPublicSystemInfo();
                // columnIndex is advanced after every read or skip, so after each statement it
                // always names the next column to be consumed.
                int columnIndex = 0;

                // Position 0 is the first global column. The jump of 2 passes over the next two
                // global columns, which SelectSystemInfo reads as SharedLicense and
                // SystemOperation, so the three password and lockout shorts come from positions 3,
                // 4 and 5.
                beSystemInfo.CommonDataVersion = TableGateway.FromDBString(reader, columnIndex++);
                columnIndex += 2;
                beSystemInfo.PasswordMinimumLength = (short)reader.GetInt16(columnIndex++);
                beSystemInfo.PasswordAvailableDays = (short)reader.GetInt16(columnIndex++);
                beSystemInfo.LockoutCount = (short)reader.GetInt16(columnIndex++);
                // These optional global columns follow the order in which SelectSystemInfoCore
                // adds them (2.20, 2.27, 2.60) and sit before the unit columns. For version 2.60
                // they occupy positions 6, 7 and 8; below 2.20 none of them is selected or read.
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.20"))
                {
                    beSystemInfo.PasswordComplexTypes = (PasswordComplexTypes)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.27"))
                {
                    beSystemInfo.MailServiceUseStatus = (MailServiceUseStatus)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.60"))
                {
                    beSystemInfo.PasswordStrength = (PasswordStrengthType)(int)reader.GetInt16(columnIndex++);
                }
                // Skips the four fixed unit columns, which SelectSystemInfo reads as UnitId,
                // DataFolderPath and the two op-log limits, and from 1.4 also OpLogNotice. Trace
                // for 2.60: global ends at 8 and the unit columns take 9 to 13, so AppId is read
                // at 14. For 1.3: global takes 0 to 5, the four unit columns take 6 to 9, and
                // AppId is at 10.
                columnIndex += 4;
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.4"))
                {
                    columnIndex += 1; // OpLogNotice (スキップ)
                }
                // The application block starts here, in the order of the nine base app columns
                // counted in SelectSystemInfoCore. The two single skips below step over the
                // columns that SelectSystemInfo reads as AppLicense and DbCertify, which this
                // public type does not carry.
                beSystemInfo.AppId = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppAlias = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppName = TableGateway.FromDBString(reader, columnIndex++);
                columnIndex++; // AppLicense(スキップ)
                beSystemInfo.AppProgramVersion = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppDataVersion = TableGateway.FromDBString(reader, columnIndex++);
                columnIndex++; // DbCertify(スキップ)
                beSystemInfo.AppCertify = (ApplicationCertifyType)(int)reader.GetInt16(columnIndex++);
                beSystemInfo.LogOnStyle = (LogOnUserInputType)(int)reader.GetInt16(columnIndex++);
                // The 1.3 column is the first one added to the app table after the base nine, so
                // it must be consumed before the 1.5 pair that follows.
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.3"))
                {
                    beSystemInfo.AppProgramVersionUpdateAuthority = (ProgramVersionUpdateAuthority)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.5"))
                {
                    // From 1.5 the app table gains two columns. The first, which SelectSystemInfo
                    // reads as SystemAdminAuthority, is skipped here, and only StorageUsageScope
                    // is kept.
                    columnIndex += 1; // SystemAdminAuthority(スキップ)
                    beSystemInfo.StorageUsageScope = (StorageUsageScope)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.03"))
                {
                    // The 2.03 and 2.05 columns come next, one each, in the same order as the
                    // count increments in SelectSystemInfoCore.
                    beSystemInfo.MultiFactorAuth = (MultiFactorAuthService)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.05"))
                {
                    beSystemInfo.AreaUserCreateLimit = (AreaUserCreateLimit)(int)reader.GetInt16(columnIndex++);
                }
                // 2.06は、CertCookieExpiry、WebLogOnExpiryの2項目が追加されているがアプリケーション側のシステム情報には存在しない
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.32"))
                {
                    // Steps over the two app columns that the 2.06 branch of SelectSystemInfoCore
                    // selects. SelectSystemInfo reads them as CertCookieExpiry and WebLogOnExpiry,
                    // and they lie between AreaUserCreateLimit and ClientUpdateManageStatus. For
                    // versions from 2.06 up to but below 2.32, those two columns are selected but
                    // nothing after them is read, so they need no skip there.
                    columnIndex += 2; // Reserved1-2はスキップ
                    beSystemInfo.ClientUpdateManageStatus = (ClientUpdateManageStatus)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.40"))
                {
                    // From 2.40 three more app columns follow and end the row. A column added
                    // later to the core's counts has to be read or skipped here in the same
                    // position, or every following value shifts.
                    beSystemInfo.PasswordlessAuthEnabled = (PasswordlessAuthEnabled)(int)reader.GetInt16(columnIndex++);
                    beSystemInfo.PasswordlessAuthRequired = (PasswordlessAuthRequired)(int)reader.GetInt16(columnIndex++);
                    beSystemInfo.OneTimePasswordRequired = (OneTimePasswordRequired)(int)reader.GetInt16(columnIndex++);
                }
                // The filled object is returned to SelectSystemInfoCore, which hands it back as
                // object while the reader is still open.
                return beSystemInfo;
            });
        }

        /// <summary>
        /// アプリケーションIDに基づいて共通システム情報を抽出します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="dbDataVersion">データベースデータ格納形式のバージョン</param>
        /// <returns>共通システム情報クラスの情報、但し情報が存在しない場合はnull</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonSystemInfo SelectSystemInfo(string appId, string dbDataVersion)
        {
            // Full mapping of the same joined row. Unlike the public variant it keeps every
            // selected column, so each version branch here matches one count increment in
            // SelectSystemInfoCore. Adding a column in only one of the two places, or reordering a
            // branch, misaligns every later read.
            return (BECommonSystemInfo)SelectSystemInfoCore(appId, dbDataVersion, (reader) =>
            {
                BECommonSystemInfo beSystemInfo = new BECommonSystemInfo();
                int columnIndex = 0;

                // Global block, positions 0 to 5 in every version: two strings, then
                // SystemOperation and the three password and lockout values, all stored as 16-bit
                // integers.
                beSystemInfo.CommonDataVersion = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.SharedLicense = TableGateway.FromDBString(reader, columnIndex++);
                // Each short is cast through int to its enum type. The cast accepts any number, so
                // a stored value with no named member still comes through as that number.
                beSystemInfo.SystemOperation = (SystemOperationType)(int)reader.GetInt16(columnIndex++);
                beSystemInfo.PasswordMinimumLength = (short)reader.GetInt16(columnIndex++);
                beSystemInfo.PasswordAvailableDays = (short)reader.GetInt16(columnIndex++);
                beSystemInfo.LockoutCount = (short)reader.GetInt16(columnIndex++);
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.20"))
                {
                    beSystemInfo.PasswordComplexTypes = (PasswordComplexTypes)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.27"))
                {
                    beSystemInfo.MailServiceUseStatus = (MailServiceUseStatus)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.60"))
                {
                    beSystemInfo.PasswordStrength = (PasswordStrengthType)(int)reader.GetInt16(columnIndex++);
                }
                // Unit block: two strings and two 32-bit limits, then OpLogNotice from 1.4. For
                // version 2.05 the global block takes 0 to 5, so UnitId is read at 6 and AppId at
                // 11.
                beSystemInfo.UnitId = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.DataFolderPath = TableGateway.FromDBString(reader, columnIndex++);
                // The op-log limits are the only 32-bit integer columns in the row; using GetInt16
                // here would not match the stored type.
                beSystemInfo.SystemOpLogLimit = reader.GetInt32(columnIndex++);
                beSystemInfo.AreaOpLogLimit = reader.GetInt32(columnIndex++);
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.4"))
                {
                    beSystemInfo.OpLogNotice = (OperationLogNoticeTarget)(int)reader.GetInt16(columnIndex++);
                }
                // The nine base app columns start here. AppLicense, DbCertify and everything up to
                // LogOnStyle are present in every data version.
                beSystemInfo.AppId = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppAlias = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppName = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppLicense = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppProgramVersion = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.AppDataVersion = TableGateway.FromDBString(reader, columnIndex++);
                beSystemInfo.DbCertify = (DatabaseCertifyType)(int)reader.GetInt16(columnIndex++);
                beSystemInfo.AppCertify = (ApplicationCertifyType)(int)reader.GetInt16(columnIndex++);
                beSystemInfo.LogOnStyle = (LogOnUserInputType)(int)reader.GetInt16(columnIndex++);
                // From here on, each block is read only when the matching branch in
                // SelectSystemInfoCore also selected it, so the same version threshold strings
                // appear in both places.
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.3"))
                {
                    beSystemInfo.AppProgramVersionUpdateAuthority = (ProgramVersionUpdateAuthority)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "1.5"))
                {
                    beSystemInfo.SystemAdminAuthority = (SystemAdminAuthority)(int)reader.GetInt16(columnIndex++);
                    beSystemInfo.StorageUsageScope = (StorageUsageScope)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.03"))
                {
                    beSystemInfo.MultiFactorAuth = (MultiFactorAuthService)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.05"))
                {
                    beSystemInfo.AreaUserCreateLimit = (AreaUserCreateLimit)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.06"))
                {
                    // CertCookieExpiry and WebLogOnExpiry are read as plain shorts rather than
                    // enums.
                    beSystemInfo.CertCookieExpiry = reader.GetInt16(columnIndex++);
                    beSystemInfo.WebLogOnExpiry = reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.32"))
                {
                    beSystemInfo.ClientUpdateManageStatus = (ClientUpdateManageStatus)(int)reader.GetInt16(columnIndex++);
                }
                if (0 <= VersionSettings.Compare(dbDataVersion, "2.40"))
                {
                    beSystemInfo.PasswordlessAuthEnabled = (PasswordlessAuthEnabled)(int)reader.GetInt16(columnIndex++);
                    beSystemInfo.PasswordlessAuthRequired = (PasswordlessAuthRequired)(int)reader.GetInt16(columnIndex++);
                    beSystemInfo.OneTimePasswordRequired = (OneTimePasswordRequired)(int)reader.GetInt16(columnIndex++);
                }
                // The fully mapped object goes back through SelectSystemInfoCore, which returns it
                // as object for the cast at the top of this method.
                return beSystemInfo;
            });
        }

        /// <summary>
        /// アプリケーションIDに基づいて共通システム情報を抽出し、指定したコールバック処理で情報を生成します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="dbDataVersion">データベースデータ格納形式のバージョン</param>
        /// <param name="createFromReader">共通システム情報作成コールバック処理</param>
        /// <returns>共通システム情報、但し情報が存在しない場合はnull</returns>
        protected virtual object SelectSystemInfoCore(string appId, string dbDataVersion, Func<IDataReader, object> createFromReader)
        {
            // Shared by SelectPublicSystemInfo and SelectSystemInfo. It builds one joined SELECT
            // across the global, unit, application and mapping tables for one appId and passes the
            // first row to the callback. It returns null when no row is found and ignores any rows
            // after the first. The local gateways supply column lists and table names, and the
            // global table comes from the injected GlobalSystemInfoGateway.
            object beSystemInfo = null;
            Common_Unit_SystemInfoGateway unitGW = new Common_Unit_SystemInfoGateway();
            Common_App_SystemInfoGateway appGW = new Common_App_SystemInfoGateway();
            Common_Global_AppUnitMapGateway appUnitMapGW = new Common_Global_AppUnitMapGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            // The where builder writes into the same whereBuffer, so its condition lands after the
            // FROM and JOIN text appended below. Its Parameters list is what ExecuteReader
            // receives.
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);
            // Global
            int columnsForGlobalTable = 6;
            // Unit
            int columnsForUnitTable = 4;
            // App
            int columnsForAppTable = 9;
            // Each table's column count starts at its base size (global 6, unit 4, app 9) and
            // grows with the data version. The select list takes the first N names of each
            // gateway's ColumnList. For 2.05 this gives global 6, unit 5 and app 9+1+2+1+1 = 14,
            // so 25 columns. For 2.60 it gives global 9, unit 5 and app 20, so 34 columns.
            if (0 <= VersionSettings.Compare(dbDataVersion, "1.3"))
            {
                columnsForAppTable += 1; // AppProgramVersionUpdateAuthority
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "1.4"))
            {
                columnsForUnitTable += 1; // OpLogNotice
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "1.5"))
            {
                columnsForAppTable += 2; // SystemAdminAuthority, StorageUsageScope
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.03"))
            {
                columnsForAppTable += 1; // MultiFactorAuth
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.05"))
            {
                columnsForAppTable += 1; // AreaUserCreateLimit
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.06"))
            {
                columnsForAppTable += 2; // CertCookieExpiry, WebLogOnExpiry
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.20"))
            {
                columnsForGlobalTable += 1; // PasswordComplexTypes
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.27"))
            {
                columnsForGlobalTable += 1; // MailServiceUseStatus
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.32"))
            {
                columnsForAppTable += 1; // ClientUpdateManageStatus
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.40"))
            {
                columnsForAppTable += 3; // PasswordlessAuthEnabled, PasswordlessAuthRequired, OneTimePasswordRequired
            }
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.60"))
            {
                columnsForGlobalTable += 1; // PasswordStrength
            }

            // The select list is written global, then unit, then app, which is the order both
            // reader callbacks consume. Each name is prefixed with its alias constant and followed
            // by ", ".
            whereBuffer.Append("SELECT ");

            // Globalの各フィールド
            for (int index = 0; index < columnsForGlobalTable; index++)
            {
                // The global column names come from the injected gateway's ColumnList, while the
                // unit and app names below come from gateways created in this method.
                whereBuffer.AppendFormat("{0}.{1}, ", GlobalAlias, GlobalSystemInfoGateway.ColumnList[index]);
            }
            // Unitの各フィールド
            for (int index = 0; index < columnsForUnitTable; index++)
            {
                whereBuffer.AppendFormat("{0}.{1}, ", UnitAlias, unitGW.ColumnList[index]);
            }
            // Appの各フィールド
            for (int index = 0; index < columnsForAppTable; index++)
            {
                whereBuffer.AppendFormat("{0}.{1}, ", AppAlias, appGW.ColumnList[index]);
            }
            // Removes the comma of the last ", " but keeps its space, so the FROM text that
            // follows stays separated. Example: "SELECT Global.A, App.B, " becomes "SELECT
            // Global.A, App.B ".
            whereBuffer.Remove(whereBuffer.Length - 2, 1);

            // The global table is listed with a comma and no join condition, so each global row
            // pairs with every mapping row. The map then joins the app row by AppId and the unit
            // row by UnitId. An application with no mapping row, or whose mapped unit has no row,
            // produces no result row, so the method returns null.
            whereBuffer.AppendFormat("FROM {0} {1}, ", GlobalSystemInfoGateway.TableName, GlobalAlias);
            whereBuffer.AppendFormat("{0} {1} ", appUnitMapGW.TableName, MapAlias);
            whereBuffer.AppendFormat("INNER JOIN {0} {1} ON ({1}.AppId = {2}.AppId) ", appGW.TableName, AppAlias, MapAlias);
            whereBuffer.AppendFormat("INNER JOIN {0} {1} ON ({1}.UnitId = {2}.UnitId) ", unitGW.TableName, UnitAlias, MapAlias);

            // Filters on the app alias's AppId with a parameter of size 10, the size used for
            // AppId throughout this class.
            whereQueryBuilder.AppendString(string.Format("{0}.AppId", AppAlias), appId, 10);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = GlobalSystemInfoGateway.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                // Only the first row is mapped. The callback runs while the reader is open and
                // must finish its positional reads before the using block disposes the reader.
                if (reader.Read())
                {
                    beSystemInfo = createFromReader(reader);
                }
            }
            // --- SQL文の実行

            return beSystemInfo;
        }

        /// <summary>
        /// アプリケーションIDに基づいて製品エディション情報を抽出します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="appAlias">アプリケーション別名</param>
        /// <param name="dbDataVersion">データベースデータ格納形式のバージョン</param>
        /// <returns>共通システム情報クラスの情報、但し情報が存在しない場合はnull</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonEditionInfo SelectEditionInfo(string appId, string appAlias, string dbDataVersion)
        {
            // Single-row edition lookup keyed by appId and alias, returning null when nothing
            // matches. Before 2.13 only the 7 base columns are selected; from 2.13 ten more follow
            // as five license and status pairs, 17 in all.
            BECommonEditionInfo beCommonEdition = null;
            Common_App_EditionInfoGateway editionGW = new Common_App_EditionInfoGateway();

            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);
            int columnCount = 7;
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.13"))
            {
                columnCount += 10; // OptionLicense1-5, OptionStatus1-5
            }

            // --- SQL文の定義
            whereBuffer.Append("SELECT ");
            for (int index = 0; index < columnCount; index++)
            {
                // No table alias is needed because only one table is read; the column names come
                // straight from the gateway's ColumnList in order.
                whereBuffer.AppendFormat("{0}, ", editionGW.ColumnList[index]);
            }
            // Same trailing-comma removal as in SelectSystemInfoCore; the space stays before
            // "FROM".
            whereBuffer.Remove(whereBuffer.Length - 2, 1);
            whereBuffer.AppendFormat("FROM {0}", editionGW.TableName);

            whereQueryBuilder.AppendString("AppId", appId, 10);
            // A null alias is sent as an empty string. The extra false argument goes to this
            // AppendString overload before the size of 16.
            whereQueryBuilder.AppendString("Alias", appAlias ?? string.Empty, false, 16);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = editionGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                // Only the first matching row is mapped; any further matches are ignored.
                if (reader.Read())
                {
                    beCommonEdition = new BECommonEditionInfo();
                    int columnIndex = 0;

                    // The base columns are read in order, ending with the DateTime at position 6,
                    // so option pairs start at position 7.
                    beCommonEdition.AppId = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonEdition.AppAlias = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonEdition.AppName = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonEdition.Options = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonEdition.License = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonEdition.Status = (EditionStatus)((int)reader.GetInt16(columnIndex++));
                    beCommonEdition.UpdateTime = reader.GetDateTime(columnIndex++);
                    if (0 <= VersionSettings.Compare(dbDataVersion, "2.13"))
                    {
                        // Each pass consumes one license column and one status column through the
                        // object initializer, in that order, even when the pair is then dropped.
                        // Example: if a template exists only for index 2, positions 7 to 16 are
                        // all read, but only the pair at 9 and 10 is added to OptionLicenses.
                        for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                        {
                            BECommonOptionLicense beOptionLic = new BECommonOptionLicense()
                            {
                                Index = optionIndex + 1,
                                License = TableGateway.FromDBString(reader, columnIndex++),
                                Status = (EditionStatus)((int)reader.GetInt16(columnIndex++)),
                            };
                            // The template check filters which of the five stored pairs appear on
                            // the result; pairs without a template are read and discarded.
                            if (BECommonEditionInfo.ExistsOptionLicenseTemplate(beOptionLic.Index))
                            {
                                beCommonEdition.OptionLicenses.Add(beOptionLic);
                            }
                        }
                    }
                }
            }
            // --- SQL文の実行

            return beCommonEdition;
        }

        /// <summary>
        /// アプリケーションIDに基づいてアプリケーションモジュール情報を抽出します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="appAlias">アプリケーション別名</param>
        /// <param name="dbDataVersion">データベースデータ格納形式のバージョン</param>
        /// <returns>アプリケーションモジュール情報クラスのリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonModuleInfo> SelectModuleInfos(string appId, string appAlias, string dbDataVersion)
        {
            // Same shape as SelectEditionInfo, but every matching module row is returned, and an
            // empty list comes back when none match. The base block has 8 columns, one more than
            // editions, because ModuleName sits at position 2.
            List<BECommonModuleInfo> beModules = new List<BECommonModuleInfo>();
            Common_App_ModuleInfoGateway moduleGW = new Common_App_ModuleInfoGateway();

            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);
            int columnCount = 8;
            if (0 <= VersionSettings.Compare(dbDataVersion, "2.13"))
            {
                columnCount += 10; // OptionLicense1-5, OptionStatus1-5
            }

            // --- SQL文の定義
            whereBuffer.Append("SELECT ");
            for (int index = 0; index < columnCount; index++)
            {
                whereBuffer.AppendFormat("{0}, ", moduleGW.ColumnList[index]);
            }
            whereBuffer.Remove(whereBuffer.Length - 2, 1);
            whereBuffer.AppendFormat("FROM {0}", moduleGW.TableName);

            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.AppendString("Alias", appAlias ?? string.Empty, false, 16);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = moduleGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                // Each row becomes its own BECommonModuleInfo, and columnIndex restarts at 0 for
                // each row.
                while (reader.Read())
                {
                    BECommonModuleInfo beCommonModuleInfo = new BECommonModuleInfo();
                    int columnIndex = 0;

                    beCommonModuleInfo.AppId = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.AppAlias = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.ModuleName = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.AppName = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.Options = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.License = TableGateway.FromDBString(reader, columnIndex++);
                    beCommonModuleInfo.Status = (EditionStatus)((int)reader.GetInt16(columnIndex++));
                    beCommonModuleInfo.UpdateTime = reader.GetDateTime(columnIndex++);
                    // For modules the option pairs start at position 8. Whether a pair is kept is
                    // decided by ExistsModuleOptionLicenseTemplate using the ModuleName just read,
                    // while both columns of every pair are consumed either way.
                    if (0 <= VersionSettings.Compare(dbDataVersion, "2.13"))
                    {
                        for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                        {
                            BECommonOptionLicense beOptionLic = new BECommonOptionLicense()
                            {
                                Index = optionIndex + 1,
                                License = TableGateway.FromDBString(reader, columnIndex++),
                                Status = (EditionStatus)((int)reader.GetInt16(columnIndex++)),
                            };
                            if (BECommonEditionInfo.ExistsModuleOptionLicenseTemplate(beCommonModuleInfo.ModuleName, beOptionLic.Index))
                            {
                                beCommonModuleInfo.OptionLicenses.Add(beOptionLic);
                            }
                        }
                    }
                    // The module is added even when none of its option pairs passed the template
                    // check.
                    beModules.Add(beCommonModuleInfo);
                }
            }
            // --- SQL文の実行

            return beModules;
        }

        /// <summary>
        /// 共通システム情報を更新します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateGlobalSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            Common_Global_SystemInfoGateway globalGW = new Common_Global_SystemInfoGateway();

            // Writes the global row from the entity's fields in the gateway's parameter order.
            // SharedLicense goes through ToDBString, and SystemOperation, MailServiceUseStatus and
            // PasswordStrength are cast to short.
            return globalGW.Update(
                beSystemInfo.CommonDataVersion,
                TableGateway.ToDBString(beSystemInfo.SharedLicense),
                (short)beSystemInfo.SystemOperation,
                beSystemInfo.PasswordMinimumLength,
                beSystemInfo.PasswordAvailableDays,
                beSystemInfo.LockoutCount,
                beSystemInfo.PasswordComplexTypes,
                (short)beSystemInfo.MailServiceUseStatus,
                (short)beSystemInfo.PasswordStrength);
        }

        /// <summary>
        /// データベースに格納されているグローバルシステム情報のデータバージョンを抽出します。
        /// </summary>
        /// <returns>グローバルシステム情報のデータバージョン、但し情報が存在しない場合はnull</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual string SelectGlobalSystemDataVersion()
        {
            // Reads DataVersion from the global table with no WHERE clause, so the value comes
            // from the first row ExecuteScalar returns. A missing row (null) and a NULL column
            // (DBNull) both map to null; any other value is cast to string.
            Common_Global_SystemInfoGateway globalGW = new Common_Global_SystemInfoGateway();

            StringBuilder buffer = new StringBuilder();

            buffer.Append(string.Format("SELECT DataVersion FROM {0}", globalGW.TableName));

            Database database = new Database();
            object execResult = database.ExecuteScalar(buffer.ToString());
            if (null == execResult || DBNull.Value == execResult)
                return null;
            return (string)execResult;
        }

        /// <summary>
        /// アプリケーションIDを元にUnitIdを取得する
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>UnitId、但し情報が存在しない場合はnull</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual string SelectUnitIdByAppId(string appId)
        {
            // Returns the UnitId mapped to appId, or null when no mapping exists or the value is
            // NULL. This is the only method that uses the injected Db, so a database passed to the
            // constructor affects this lookup alone. DeleteAllTableRecords calls it to find the
            // unit before the mapping row is deleted.
            StringBuilder commandBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuffer);

            Common_Global_AppUnitMapGateway mapGW = new Common_Global_AppUnitMapGateway();

            commandBuffer.Append("SELECT UnitId FROM " + mapGW.TableName);
            whereQueryBuilder.AppendString("AppId", appId, 10);

            // ExecuteScalar receives the where builder's parameters as an array, while the
            // gateway-based reads pass the Parameters list itself.
            object execResult = Db.ExecuteScalar(commandBuffer.ToString(), whereQueryBuilder.Parameters.ToArray());
            if (null == execResult || DBNull.Value == execResult)
                return null;
            return (string)execResult;
        }

        /// <summary>
        /// 共通データバージョンを更新します。
        /// </summary>
        /// <param name="commonDataVersion">共通データバージョン</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateGlobalSystemDataVersion(string commonDataVersion)
        {
            // No WhereQueryBuilder is attached to this UpdateCommandBuilder, unlike in
            // UpdateAppSystemProgramVersion, so this code adds no key condition to the statement.
            // DataVersion is declared with size 20.
            Common_Global_SystemInfoGateway globalGW = new Common_Global_SystemInfoGateway();

            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(globalGW.TableName);

            commandBuilder.AppendString("DataVersion", commonDataVersion, 20);

            return globalGW.ExecuteCommand(commandBuilder.Buffer, commandBuilder.Parameters);
        }

        /// <summary>
        /// 全体稼動操作を更新します。
        /// </summary>
        /// <param name="operationType">システム操作種別</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateGlobalSystemOperation(SystemOperationType operationType)
        {
            // Same pattern as UpdateGlobalSystemDataVersion: one SET column holding the enum as
            // short, with no key condition added here.
            Common_Global_SystemInfoGateway globalGW = new Common_Global_SystemInfoGateway();

            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(globalGW.TableName);

            commandBuilder.Append<short>("SystemOperation", (short)operationType);

            return globalGW.ExecuteCommand(commandBuilder.Buffer, commandBuilder.Parameters);
        }

        /// <summary>
        /// 業務エリアIDに基づいて該当件数を取得します。
        /// </summary>
        /// <param name="unitId">業務エリアID</param>
        /// <returns>該当件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCountUnitSystemInfo(string unitId)
        {
            // The count query starts from the gateway's SelectCountPhrase and gets a UnitId
            // condition. The scalar is unboxed straight to int, so the database must return a
            // 32-bit count.
            Database database = new Database();
            Common_Unit_SystemInfoGateway unitGW = new Common_Unit_SystemInfoGateway();

            // --- SQLの組立て
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(unitGW.SelectCountPhrase);
            whereQueryBuilder.AppendString("UnitId", unitId, 10);
            // --- SQLの組立て

            // --- SQLの実行
            return (int)database.ExecuteScalar(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray());
            // --- SQLの実行
        }

        /// <summary>
        /// 共通システム情報をデータベースに登録します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertUnitSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            // Inserts a unit row from the entity's unit-level fields. OpLogNotice is written as
            // short whatever the data version, since no version is passed to this method.
            Common_Unit_SystemInfoGateway unitGW = new Common_Unit_SystemInfoGateway();

            return unitGW.Insert(
                beSystemInfo.UnitId,
                TableGateway.ToDBString(beSystemInfo.DataFolderPath),
                beSystemInfo.SystemOpLogLimit,
                beSystemInfo.AreaOpLogLimit,
                (short)beSystemInfo.OpLogNotice);
        }

        /// <summary>
        /// 共通システム情報を更新します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateUnitSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            Common_Unit_SystemInfoGateway unitGW = new Common_Unit_SystemInfoGateway();

            // Takes the same five arguments in the same order as InsertUnitSystemInfo, with UnitId
            // first. The two argument lists need to stay aligned because the gateway maps them by
            // position.
            return unitGW.Update(
                beSystemInfo.UnitId,
                TableGateway.ToDBString(beSystemInfo.DataFolderPath),
                beSystemInfo.SystemOpLogLimit,
                beSystemInfo.AreaOpLogLimit,
                (short)beSystemInfo.OpLogNotice);
        }

        /// <summary>
        /// アプリケーションIDに基づいて該当件数を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>該当件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCountAppSystemInfo(string appId)
        {
            // Same as SelectCountUnitSystemInfo, but on the application system table and filtered
            // by AppId.
            Database database = new Database();
            Common_App_SystemInfoGateway appGW = new Common_App_SystemInfoGateway();

            // --- SQLの組立て
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(appGW.SelectCountPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            // --- SQLの組立て

            // --- SQLの実行
            return (int)database.ExecuteScalar(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray());
            // --- SQLの実行
        }

        /// <summary>
        /// アプリケーション共通システム情報をデータベースに登録します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAppSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            // Uses the injected AppSystemInfoGateway, so a gateway passed to the constructor
            // receives this insert. All twenty fields go in one call: every enum and both expiry
            // values are cast to short, and string fields other than AppId and AppName pass
            // through ToDBString.
            return AppSystemInfoGateway.Insert(
                beSystemInfo.AppId,
                TableGateway.ToDBString(beSystemInfo.AppAlias),
                beSystemInfo.AppName,
                TableGateway.ToDBString(beSystemInfo.AppLicense),
                TableGateway.ToDBString(beSystemInfo.AppProgramVersion),
                TableGateway.ToDBString(beSystemInfo.AppDataVersion),
                (short)beSystemInfo.DbCertify,
                (short)beSystemInfo.AppCertify,
                (short)beSystemInfo.LogOnStyle,
                (short)beSystemInfo.AppProgramVersionUpdateAuthority,
                (short)beSystemInfo.SystemAdminAuthority,
                (short)beSystemInfo.StorageUsageScope,
                (short)beSystemInfo.MultiFactorAuth,
                (short)beSystemInfo.AreaUserCreateLimit,
                (short)beSystemInfo.CertCookieExpiry,
                (short)beSystemInfo.WebLogOnExpiry,
                (short)beSystemInfo.ClientUpdateManageStatus,
                (short)beSystemInfo.PasswordlessAuthEnabled,
                (short)beSystemInfo.PasswordlessAuthRequired,
                (short)beSystemInfo.OneTimePasswordRequired);
        }

        /// <summary>
        /// アプリケーション共通システム情報を更新します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAppSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            // Takes the same twenty arguments in the same order as InsertAppSystemInfo. Changing
            // one list without the other writes values into the wrong columns.
            return AppSystemInfoGateway.Update(
                beSystemInfo.AppId,
                TableGateway.ToDBString(beSystemInfo.AppAlias),
                beSystemInfo.AppName,
                TableGateway.ToDBString(beSystemInfo.AppLicense),
                TableGateway.ToDBString(beSystemInfo.AppProgramVersion),
                TableGateway.ToDBString(beSystemInfo.AppDataVersion),
                (short)beSystemInfo.DbCertify,
                (short)beSystemInfo.AppCertify,
                (short)beSystemInfo.LogOnStyle,
                (short)beSystemInfo.AppProgramVersionUpdateAuthority,
                (short)beSystemInfo.SystemAdminAuthority,
                (short)beSystemInfo.StorageUsageScope,
                (short)beSystemInfo.MultiFactorAuth,
                (short)beSystemInfo.AreaUserCreateLimit,
                (short)beSystemInfo.CertCookieExpiry,
                (short)beSystemInfo.WebLogOnExpiry,
                (short)beSystemInfo.ClientUpdateManageStatus,
                (short)beSystemInfo.PasswordlessAuthEnabled,
                (short)beSystemInfo.PasswordlessAuthRequired,
                (short)beSystemInfo.OneTimePasswordRequired);
        }

        /// <summary>
        /// アプリケーション共通システム情報の一般機能プログラムバージョンを更新します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="programVersion">一般機能プログラムバージョン</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAppSystemProgramVersion(string appId, string programVersion)
        {
            // The where builder shares the update builder's Buffer and Parameters. The AppId
            // condition is therefore written after the SET clause and its parameter joins the same
            // list, so the SET append has to come first.
            Common_App_SystemInfoGateway appGW = new Common_App_SystemInfoGateway();

            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(appGW.TableName);
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            commandBuilder.AppendString("ProgramVersion", programVersion, 20);
            whereQueryBuilder.AppendString("AppId", appId, 10);

            // The combined SET and WHERE text and one parameter list are executed through the
            // local gateway.
            return appGW.ExecuteCommand(commandBuilder.Buffer, commandBuilder.Parameters);
        }

        /// <summary>
        /// 業務エリアIDとアプリケーションIDに基づいて該当件数を取得します。
        /// </summary>
        /// <param name="unitId">業務エリアID</param>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>該当件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCountUnitAppMap(string unitId, string appId)
        {
            // Counts mapping rows that match both AppId and UnitId; both conditions are appended
            // to one builder.
            Database database = new Database();
            Common_Global_AppUnitMapGateway mapGW = new Common_Global_AppUnitMapGateway();

            // --- SQLの組立て
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(mapGW.SelectCountPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.AppendString("UnitId", unitId, 10);
            // --- SQLの組立て

            // --- SQLの実行
            return (int)database.ExecuteScalar(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray());
            // --- SQLの実行
        }

        /// <summary>
        /// グローバルアプリケーションIDと業務エリアIDのマッピングをデータベースに登録します。
        /// </summary>
        /// <param name="beSystemInfo">共通システム情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertUnitAppMap(BECommonSystemInfo beSystemInfo)
        {
            Common_Global_AppUnitMapGateway mapGW = new Common_Global_AppUnitMapGateway();

            // Inserts one mapping row linking AppId to UnitId. SelectSystemInfoCore needs this row
            // to reach both the app and the unit row.
            return mapGW.Insert(
                beSystemInfo.AppId,
                beSystemInfo.UnitId);
        }

        /// <summary>
        /// アプリケーションIDに基づいて一般機能プログラムIDのリストを抽出します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>一般機能プログラムIDのリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<string> SelectAppProgramIds(string appId)
        {
            // Collects the third column (index 2) of each program row, which InsertAppPrograms
            // writes as ProgramId after AppId and UnitId. GetString is used directly, with no
            // FromDBString null handling.
            List<string> programIds = new List<string>();
            Common_App_ProgramGateway progGW = new Common_App_ProgramGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(progGW.SelectPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = progGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    string programId = reader.GetString(2);
                    programIds.Add(programId);
                }
            }
            // --- SQL文の実行

            return programIds;
        }

        /// <summary>
        /// 一般機能プログラム情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">業務エリアID</param>
        /// <param name="bePrograms">一般機能プログラム情報のリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAppPrograms(string appId, string unitId, List<BEProgram> bePrograms)
        {
            // Batch insert of program rows for one app and unit pair. Each value array must follow
            // the five Append calls: AppId, UnitId, ProgramId, ProgramName, TargetType. The result
            // counts executions, not rows reported by the database; an empty list returns 0 after
            // the command is created and cleared.
            int result = 0;
            Database database = new Database();
            Common_App_ProgramGateway progGW = new Common_App_ProgramGateway();

            // --- 一般機能プログラム情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(progGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("UnitId", DbType.String, 10);
            commandBuilder.Append("ProgramId", DbType.String, 10);
            commandBuilder.Append("ProgramName", DbType.String, 128);
            commandBuilder.Append("TargetType", DbType.Int16);
            // The command text and parameter definitions are built once; the loop then only
            // supplies values for each program.
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BEProgram beProg in bePrograms)
            {
                object[] parameterValues = new object[]
                {
                    appId,
                    unitId,
                    beProg.ProgramId,
                    beProg.ProgramName,
                    (short)beProg.TargetType,
                };

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                // result is incremented after each ExecutePreparedCommand; an exception in one
                // execution leaves the loop before the count or the clear below.
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アプリケーションIDをキーにして製品エディション情報をデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="appAlias">アプリケーション別名</param>
        /// <returns>製品エディション情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonEditionInfo> SelectAppEditions(string appId, string appAlias)
        {
            // Reads all edition rows for appId and alias, always taking the five option pairs from
            // position 7 with no version check. AppId and AppAlias use GetString directly, while
            // the other text columns go through FromDBString.
            List<BECommonEditionInfo> beEditions = new List<BECommonEditionInfo>();
            Common_App_EditionInfoGateway editionGW = new Common_App_EditionInfoGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(editionGW.SelectPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            // Unlike SelectEditionInfo, the alias is passed as given, with no null fallback and no
            // false argument.
            whereQueryBuilder.AppendString("Alias", appAlias, 16);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = editionGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonEditionInfo beEdition = new BECommonEditionInfo();
                    int columnIndex = 0;
                    beEdition.AppId = reader.GetString(columnIndex++);
                    beEdition.AppAlias = reader.GetString(columnIndex++);
                    beEdition.AppName = TableGateway.FromDBString(reader, columnIndex++);
                    beEdition.Options = TableGateway.FromDBString(reader, columnIndex++);
                    beEdition.License = TableGateway.FromDBString(reader, columnIndex++);
                    beEdition.Status = (EditionStatus)((int)reader.GetInt16(columnIndex++));
                    beEdition.UpdateTime = reader.GetDateTime(columnIndex++);

                    // As in SelectEditionInfo, every pair's two columns are consumed before the
                    // template check decides whether the pair is kept.
                    for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                    {
                        BECommonOptionLicense beOptionLic = new BECommonOptionLicense()
                        {
                            Index = optionIndex + 1,
                            License = TableGateway.FromDBString(reader, columnIndex++),
                            Status = (EditionStatus)((int)reader.GetInt16(columnIndex++)),
                        };
                        if (BECommonEditionInfo.ExistsOptionLicenseTemplate(beOptionLic.Index))
                        {
                            beEdition.OptionLicenses.Add(beOptionLic);
                        }
                    }
                    beEditions.Add(beEdition);
                }
            }
            // --- SQL文の実行

            return beEditions;
        }

        /// <summary>
        /// 製品エディション情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beEditions">製品エディション情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAppEditions(string appId, List<BECommonEditionInfo> beEditions)
        {
            // Inserts each edition as 17 values: seven base columns, then five license and status
            // pairs, following the Append order. The local named db is a gateway used only for its
            // table name.
            int result = 0;
            Database database = new Database();
            Common_App_EditionInfoGateway db = new Common_App_EditionInfoGateway();

            // --- 製品エディション情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(db.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("Alias", DbType.String, 16);
            commandBuilder.Append("Name", DbType.String, 128);
            commandBuilder.Append("Options", DbType.String, 128);
            commandBuilder.Append("License", DbType.String, 32);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            for (int optionIndex = 0; optionIndex < 5; optionIndex++)
            {
                // Column names are generated as OptionLicense1 to 5 and OptionStatus1 to 5,
                // interleaved. Parameter slots 7 and 8 are pair 1, 9 and 10 pair 2, and so on up
                // to 15 and 16 for pair 5.
                commandBuilder.Append(string.Format("OptionLicense{0}", optionIndex + 1), DbType.String, 32);
                commandBuilder.Append(string.Format("OptionStatus{0}", optionIndex + 1), DbType.Int16);
            }

            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonEditionInfo beEdition in beEditions)
            {
                object[] parameterValues = new object[17];
                // Each entity's UpdateTime is overwritten with DateTime.Now before it is written,
                // so the caller's objects carry the stored timestamp afterwards.
                beEdition.UpdateTime = DateTime.Now;
                parameterValues[0] = appId;
                parameterValues[1] = beEdition.AppAlias;
                parameterValues[2] = TableGateway.ToDBString(beEdition.AppName);
                parameterValues[3] = TableGateway.ToDBString(beEdition.Options);
                parameterValues[4] = TableGateway.ToDBString(beEdition.License);
                parameterValues[5] = (short)beEdition.Status;
                parameterValues[6] = beEdition.UpdateTime;

                int columnCount = 7;
                for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                {
                    BECommonOptionLicense beOptionLic = null;
                    // A pair is filled only when a template exists for that index and the entity
                    // has a license with that Index; otherwise the license is DBNull and the
                    // status 0. FirstOrDefault runs at once, so the lambda sees the current
                    // optionIndex. Example: with licenses at indexes 1 and 3 and templates for 1
                    // to 3, slots 7 and 8 come from index 1, slots 9 and 10 are DBNull and 0, and
                    // slots 11 and 12 come from index 3.
                    if (BECommonEditionInfo.ExistsOptionLicenseTemplate(optionIndex + 1))
                    {
                        beOptionLic = beEdition.OptionLicenses.FirstOrDefault((x) => x.Index == optionIndex + 1);
                    }
                    if (null != beOptionLic)
                    {
                        parameterValues[columnCount++] = TableGateway.ToDBString(beOptionLic.License);
                        parameterValues[columnCount++] = (short)beOptionLic.Status;
                    }
                    else
                    {
                        parameterValues[columnCount++] = DBNull.Value;
                        parameterValues[columnCount++] = (short)0;
                    }
                }

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// 製品エディション情報をデータベースに更新します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beEditions">製品エディション情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAppEditions(string appId, List<BECommonEditionInfo> beEditions)
        {
            // Update variant. The SET columns come first: Name, Options, License, Status,
            // UpdateTime and the ten option columns, which take slots 0 to 14. The where builder
            // then adds AppId and Alias at slots 15 and 16. Because it shares the update builder's
            // buffer and parameter list, its Appends must follow all SET Appends for these slot
            // numbers to hold.
            int result = 0;
            Database database = new Database();
            Common_App_EditionInfoGateway db = new Common_App_EditionInfoGateway();

            // --- 製品エディション情報の登録用コマンド作成
            UpdateCommandBuilder commandBuilder  = new UpdateCommandBuilder(db.TableName);
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            commandBuilder.Append("Name", DbType.String, 128);
            commandBuilder.Append("Options", DbType.String, 128);
            commandBuilder.Append("License", DbType.String, 32);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            for (int optionIndex = 0; optionIndex < 5; optionIndex++)
            {
                commandBuilder.Append(string.Format("OptionLicense{0}", optionIndex + 1), DbType.String, 32);
                commandBuilder.Append(string.Format("OptionStatus{0}", optionIndex + 1), DbType.Int16);
            }

            whereQueryBuilder.Append("AppId", DbType.String, 10);
            whereQueryBuilder.Append("Alias", DbType.String, 16);

            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());
            foreach (BECommonEditionInfo beEdition in beEditions)
            {
                object[] parameterValues = new object[17];
                // UpdateTime is restamped on the caller's entity before being written, as in the
                // insert.
                beEdition.UpdateTime = DateTime.Now;
                parameterValues[0] = TableGateway.ToDBString(beEdition.AppName);
                parameterValues[1] = TableGateway.ToDBString(beEdition.Options);
                parameterValues[2] = TableGateway.ToDBString(beEdition.License);
                parameterValues[3] = (short)beEdition.Status;
                parameterValues[4] = beEdition.UpdateTime;

                // Option pairs occupy slots 5 to 14 here, with the same template and DBNull rules
                // as InsertAppEditions.
                int columnCount = 5;
                for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                {
                    BECommonOptionLicense beOptionLic = null;
                    if (BECommonEditionInfo.ExistsOptionLicenseTemplate(optionIndex + 1))
                    {
                        beOptionLic = beEdition.OptionLicenses.FirstOrDefault((x) => x.Index == optionIndex + 1);
                    }
                    if (null != beOptionLic)
                    {
                        parameterValues[columnCount++] = TableGateway.ToDBString(beOptionLic.License);
                        parameterValues[columnCount++] = (short)beOptionLic.Status;
                    }
                    else
                    {
                        parameterValues[columnCount++] = DBNull.Value;
                        parameterValues[columnCount++] = (short)0;
                    }
                }

                // The key values go last because the WHERE parameters were appended after the SET
                // parameters; of the 17 slots, 15 is AppId and 16 is Alias.
                parameterValues[15] = appId;
                parameterValues[16] = beEdition.AppAlias;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アプリケーションID、アプリケーション別名、モジュール名をキーにしてアプリケーションモジュール情報をデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="appAlias">アプリケーション別名</param>
        /// <param name="module">モジュール名</param>
        /// <returns>アプリケーションモジュール情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonModuleInfo> SelectAppModules(string appId, string appAlias, string module)
        {
            // Module rows for one appId, alias and module name. ModuleName is at position 2, so
            // option pairs start at 8, and each pair is kept only if the module has a template for
            // that index.
            List<BECommonModuleInfo> beModules = new List<BECommonModuleInfo>();
            Common_App_ModuleInfoGateway moduleGW = new Common_App_ModuleInfoGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(moduleGW.SelectPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.AppendString("Alias", appAlias, 16);
            whereQueryBuilder.AppendString("Module", module, 16);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = moduleGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonModuleInfo beModule = new BECommonModuleInfo();
                    int columnIndex = 0;
                    // The three key columns use GetString directly; the descriptive columns after
                    // them go through FromDBString.
                    beModule.AppId = reader.GetString(columnIndex++);
                    beModule.AppAlias = reader.GetString(columnIndex++);
                    beModule.ModuleName = reader.GetString(columnIndex++);
                    beModule.AppName = TableGateway.FromDBString(reader, columnIndex++);
                    beModule.Options = TableGateway.FromDBString(reader, columnIndex++);
                    beModule.License = TableGateway.FromDBString(reader, columnIndex++);
                    beModule.Status = (EditionStatus)((int)reader.GetInt16(columnIndex++));
                    beModule.UpdateTime = reader.GetDateTime(columnIndex++);

                    for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                    {
                        BECommonOptionLicense beOptionLic = new BECommonOptionLicense()
                        {
                            Index = optionIndex + 1,
                            License = TableGateway.FromDBString(reader, columnIndex++),
                            Status = (EditionStatus)((int)reader.GetInt16(columnIndex++)),
                        };
                        if (BECommonEditionInfo.ExistsModuleOptionLicenseTemplate(beModule.ModuleName, beOptionLic.Index))
                        {
                            beModule.OptionLicenses.Add(beOptionLic);
                        }
                    }
                    beModules.Add(beModule);
                }
            }
            // --- SQL文の実行

            return beModules;
        }

        /// <summary>
        /// アプリケーションモジュール情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beModules">アプリケーションモジュール情報のリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAppModules(string appId, List<BECommonModuleInfo> beModules)
        {
            // Same prepared-insert pattern as InsertAppEditions, with Module added after Alias: 8
            // base slots and five option pairs in slots 8 to 17, 18 in all. Each entity's
            // UpdateTime is overwritten with DateTime.Now.
            int result = 0;
            Database database = new Database();
            Common_App_ModuleInfoGateway db = new Common_App_ModuleInfoGateway();

            // --- アプリケーションモジュール情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(db.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("Alias", DbType.String, 16);
            commandBuilder.Append("Module", DbType.String, 16);
            commandBuilder.Append("Name", DbType.String, 128);
            commandBuilder.Append("Options", DbType.String, 128);
            commandBuilder.Append("License", DbType.String, 32);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            for (int optionIndex = 0; optionIndex < 5; optionIndex++)
            {
                commandBuilder.Append(string.Format("OptionLicense{0}", optionIndex + 1), DbType.String, 32);
                commandBuilder.Append(string.Format("OptionStatus{0}", optionIndex + 1), DbType.Int16);
            }
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonModuleInfo beModule in beModules)
            {
                object[] parameterValues = new object[18];
                beModule.UpdateTime = DateTime.Now;
                parameterValues[0] = appId;
                parameterValues[1] = beModule.AppAlias;
                parameterValues[2] = beModule.ModuleName;
                parameterValues[3] = TableGateway.ToDBString(beModule.AppName);
                parameterValues[4] = TableGateway.ToDBString(beModule.Options);
                parameterValues[5] = TableGateway.ToDBString(beModule.License);
                parameterValues[6] = (short)beModule.Status;
                parameterValues[7] = beModule.UpdateTime;

                int columnCount = 8;
                for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                {
                    BECommonOptionLicense beOptionLic = null;
                    // For modules the template check takes the module's name as well as the index,
                    // matching the check used when reading modules.
                    if (BECommonEditionInfo.ExistsModuleOptionLicenseTemplate(beModule.ModuleName, optionIndex + 1))
                    {
                        beOptionLic = beModule.OptionLicenses.FirstOrDefault((x) => x.Index == optionIndex + 1);
                    }
                    if (null != beOptionLic)
                    {
                        parameterValues[columnCount++] = TableGateway.ToDBString(beOptionLic.License);
                        parameterValues[columnCount++] = (short)beOptionLic.Status;
                    }
                    else
                    {
                        parameterValues[columnCount++] = DBNull.Value;
                        parameterValues[columnCount++] = (short)0;
                    }
                }

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アプリケーションモジュール情報をデータベースに更新します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beModules">アプリケーションモジュール情報のリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAppModules(string appId, List<BECommonModuleInfo> beModules)
        {
            // Update variant: 15 SET slots (0 to 14), then the three where keys AppId, Alias and
            // Module at 15, 16 and 17, in the order the where builder appends them.
            int result = 0;
            Database database = new Database();
            Common_App_ModuleInfoGateway db = new Common_App_ModuleInfoGateway();

            // --- アプリケーションモジュール情報の登録用コマンド作成
            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(db.TableName);
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            commandBuilder.Append("Name", DbType.String, 128);
            commandBuilder.Append("Options", DbType.String, 128);
            commandBuilder.Append("License", DbType.String, 32);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            for (int optionIndex = 0; optionIndex < 5; optionIndex++)
            {
                commandBuilder.Append(string.Format("OptionLicense{0}", optionIndex + 1), DbType.String, 32);
                commandBuilder.Append(string.Format("OptionStatus{0}", optionIndex + 1), DbType.Int16);
            }

            whereQueryBuilder.Append("AppId", DbType.String, 10);
            whereQueryBuilder.Append("Alias", DbType.String, 16);
            whereQueryBuilder.Append("Module", DbType.String, 16);

            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());
            foreach (BECommonModuleInfo beModule in beModules)
            {
                object[] parameterValues = new object[18];
                beModule.UpdateTime = DateTime.Now;
                parameterValues[0] = TableGateway.ToDBString(beModule.AppName);
                parameterValues[1] = TableGateway.ToDBString(beModule.Options);
                parameterValues[2] = TableGateway.ToDBString(beModule.License);
                parameterValues[3] = (short)beModule.Status;
                parameterValues[4] = beModule.UpdateTime;

                int columnCount = 5;
                for (int optionIndex = 0; optionIndex < 5; optionIndex++)
                {
                    BECommonOptionLicense beOptionLic = null;
                    if (BECommonEditionInfo.ExistsModuleOptionLicenseTemplate(beModule.ModuleName, optionIndex + 1))
                    {
                        beOptionLic = beModule.OptionLicenses.FirstOrDefault((x) => x.Index == optionIndex + 1);
                    }
                    if (null != beOptionLic)
                    {
                        parameterValues[columnCount++] = TableGateway.ToDBString(beOptionLic.License);
                        parameterValues[columnCount++] = (short)beOptionLic.Status;
                    }
                    else
                    {
                        parameterValues[columnCount++] = DBNull.Value;
                        parameterValues[columnCount++] = (short)0;
                    }
                }

                // The keys fill the last three slots to match the WHERE parameters appended after
                // all SET parameters.
                parameterValues[15] = appId;
                parameterValues[16] = beModule.AppAlias;
                parameterValues[17] = beModule.ModuleName;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アプリケーションIDをキーにしてアプリケーション設定情報をデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="scope">設定共有スコープ</param>
        /// <returns>アプリケーション設定情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonConfiguration> SelectAppConfigurations(string appId, ConfigurationScope? scope)
        {
            // Reads configuration rows for appId and scope, and the scope value, including null,
            // is passed to the where builder as it is. After the first column, module, scope and
            // name are read with direct getters, and only the value goes through FromDBString.
            List<BECommonConfiguration> beConfigs = new List<BECommonConfiguration>();
            Common_App_ConfigurationGateway configGW = new Common_App_ConfigurationGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(configGW.SelectPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.Append("Scope", scope);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = configGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonConfiguration beConfig = new BECommonConfiguration();
                    int columnIndex = 0;
                    appId = reader.GetString(columnIndex++);
                    beConfig.ModuleName = reader.GetString(columnIndex++);
                    beConfig.Scope = (ConfigurationScope)(int)reader.GetInt16(columnIndex++);
                    beConfig.Name = reader.GetString(columnIndex++);
                    beConfig.Value = TableGateway.FromDBString(reader, columnIndex++);
                    beConfigs.Add(beConfig);
                }
            }
            // --- SQL文の実行

            return beConfigs;
        }

        /// <summary>
        /// アプリケーション設定情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beConfigs">アプリケーション設定情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAppConfigurations(string appId, List<BECommonConfiguration> beConfigs)
        {
            // Inserts each configuration as five values in Append order. An empty or null
            // ModuleName is stored as "*", the same mapping UpdateAppConfigurations uses for its
            // key, so rows saved without a module are matched again on update.
            int result = 0;
            Database database = new Database();
            Common_App_ConfigurationGateway db = new Common_App_ConfigurationGateway();

            // --- アプリケーションモジュール情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(db.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("Module", DbType.String, 16);
            commandBuilder.Append("Scope", DbType.Int16);
            commandBuilder.Append("ConfigName", DbType.String, 20);
            commandBuilder.Append("ConfigValue", DbType.String, 128);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonConfiguration beConfig in beConfigs)
            {
                object[] parameterValues = new object[5];
                parameterValues[0] = appId;
                parameterValues[1] = string.IsNullOrEmpty(beConfig.ModuleName) ? "*" : beConfig.ModuleName;
                // Scope is stored as a short, the same type SelectAppConfigurations reads back
                // with GetInt16.
                parameterValues[2] = (short)beConfig.Scope;
                parameterValues[3] = beConfig.Name;
                parameterValues[4] = TableGateway.ToDBString(beConfig.Value);

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// CAL数の設定をデータベースに追加します。
        /// </summary>
        /// <param name="targetAppId">アプリケーションID</param>
        /// <param name="module">モジュール名</param>
        /// <param name="configName">設定名称</param>
        /// <param name="calCount">CAL数</param>
        /// <returns>登録件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertCalConfiguration(string targetAppId, string module, string configName, int calCount)
        {
            Database database = new Database();
            Common_App_ConfigurationGateway gateway = new Common_App_ConfigurationGateway();
            // An empty or null module becomes "*", the same default the batch methods use.
            if (string.IsNullOrEmpty(module))
                module = "*";
            // The delete runs before the insert, so any earlier row for the same app, module and
            // name is removed before the new one goes in. The insert uses scope 1 and stores the
            // count as decimal text; for example, calCount 25 is stored as "25".
            gateway.Delete(targetAppId, module, configName);
            return gateway.Insert(targetAppId, module, 1, configName, calCount.ToString());
        }

        /// <summary>
        /// アプリケーション設定情報をデータベースに更新します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beConfigs">アプリケーション設定情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAppConfigurations(string appId, List<BECommonConfiguration> beConfigs)
        {
            // Updates only ConfigValue. The where keys AppId, Module and ConfigName take slots 1
            // to 3 after the value in slot 0, matching the order in which the two builders append
            // to the shared parameter list.
            int result = 0;
            Database database = new Database();
            Common_App_ConfigurationGateway db = new Common_App_ConfigurationGateway();

            // --- アプリケーションモジュール情報の登録用コマンド作成
            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(db.TableName);
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            commandBuilder.Append("ConfigValue", DbType.String, 128);

            whereQueryBuilder.Append("AppId", DbType.String, 10);
            whereQueryBuilder.Append("Module", DbType.String, 16);
            whereQueryBuilder.Append("ConfigName", DbType.String, 20);

            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());
            foreach (BECommonConfiguration beConfig in beConfigs)
            {
                object[] parameterValues = new object[4];
                parameterValues[0] = TableGateway.ToDBString(beConfig.Value);
                parameterValues[1] = appId;
                // The "*" default here has to match the one in InsertAppConfigurations, or
                // module-less rows would not be found.
                parameterValues[2] = string.IsNullOrEmpty(beConfig.ModuleName) ? "*" : beConfig.ModuleName;
                parameterValues[3] = beConfig.Name;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アプリケーション一般機能プログラムをデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteAppPrograms(string appId)
        {
            Common_App_ProgramGateway progGW = new Common_App_ProgramGateway();

            // Delegates to the program gateway's Delete with appId alone and returns its count.
            return progGW.Delete(appId);
        }

        #region アプリケーションのメニュー情報
        /// <summary>
        /// アプリケーションIDをキーにしてメニュー情報をデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>メニュー情報</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual string SelectMenuConfig(string appId)
        {
            // Returns the MenuConfig text for appId; the scalar from the gateway is cast directly
            // to string.
            Common_App_MenuGateway gateway = new Common_App_MenuGateway();

            StringBuilder selectBuilder = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(selectBuilder);

            selectBuilder.AppendFormat("SELECT MenuConfig FROM {0}", gateway.TableName);
            whereQueryBuilder.AppendString("AppId", appId, 10);

            return (string)gateway.ExecuteScalar(selectBuilder, whereQueryBuilder.Parameters);
        }

        /// <summary>
        /// メニュー情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="menuConfigText">メニュー情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertMenuConfig(string appId, string menuConfigText)
        {
            Database database = new Database();
            Common_App_MenuGateway gateway = new Common_App_MenuGateway();

            // A single-row insert built without a prepared command. AppId is sized 10, and
            // MenuConfig is passed with size -1.
            InsertCommandBuilder insertBuilder = new InsertCommandBuilder(gateway.TableName);

            insertBuilder.AppendString("AppId", appId, 10);
            insertBuilder.AppendString("MenuConfig", menuConfigText, -1);

            return database.ExecuteCommand(insertBuilder.ToString(), insertBuilder.GetParameterArray());
        }

        /// <summary>
        /// メニュー情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteMenuConfig(string appId)
        {
            Common_App_MenuGateway menuGW = new Common_App_MenuGateway();

            // Delegates to the menu gateway's Delete with appId.
            return menuGW.Delete(appId);
        }
        #endregion

        #region プログラム起動制限情報
        /// <summary>
        /// プログラム起動制限情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">業務エリアID</param>
        /// <param name="config">起動制限情報</param>
        /// <param name="configSource">変更前の起動制限情報。nullはすべて新規登録。</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertProgramLockConfig(string appId, string unitId, ProgramLockConfig config, ProgramLockConfig configSource)
        {
            // Inserts lock rows only for programs that are new relative to configSource: a null
            // configSource inserts all of them, otherwise any program that configSource.Find
            // returns is skipped. The count covers only these program rows. Afterwards
            // InsertLockTargets writes targets for every program in config, not just the new ones.
            int result = 0;
            Database database = new Database();
            Common_Unit_LockProgramGateway lockPgGW = new Common_Unit_LockProgramGateway();

            // --- プログラム起動制限情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(lockPgGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("UnitId", DbType.String, 10);
            commandBuilder.Append("ProgramId", DbType.String, 10);
            commandBuilder.Append("LockCheck", DbType.Int16);
            commandBuilder.Append("LockWrite", DbType.Int16);
            commandBuilder.Append("LockAllProgram", DbType.Int16);
            commandBuilder.Append("LockAllArea", DbType.Int16);
            commandBuilder.Append("LockTargetMode", DbType.Int16);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (LockProgram lockProgram in config.Programs)
            {
                if (null == configSource || null == configSource.Find(lockProgram.Id))
                {
                    // Values follow the eight Appends; the four lock flags go in as they are, and
                    // the target mode is cast to short.
                    object[] parameterValues = new object[]
                    {
                        appId,
                        unitId,
                        lockProgram.Id,
                        lockProgram.LockCheck,
                        lockProgram.LockWrite,
                        lockProgram.LockAllProgram,
                        lockProgram.LockAllArea,
                        (short)lockProgram.LockTargets.TargetMode,
                    };

                    // --- コマンド実行
                    database.ExecutePreparedCommand(parameterValues);
                    result++;
                }
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            // プログラムの登録を更新してからターゲットのテーブルで外部キー制約が引っかからないように別メソッドに切り出す
            InsertLockTargets(appId, unitId, config);

            return result;
        }

        /// <summary>
        /// プログラム起動制限情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">業務エリアID</param>
        /// <param name="config">起動制限情報</param>
        /// <returns>処理件数</returns>
        protected virtual int InsertLockTargets(string appId, string unitId, ProgramLockConfig config)
        {
            // Inserts one row per program and target pair across config.Programs, in nested order;
            // a program with no targets adds nothing. The count is the total number of target
            // rows.
            int result = 0;
            Database database = new Database();
            Common_Unit_LockProgramTargetGateway lockPgTgtGW = new Common_Unit_LockProgramTargetGateway();

            // --- プログラム起動制限情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(lockPgTgtGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("UnitId", DbType.String, 10);
            commandBuilder.Append("ProgramId", DbType.String, 10);
            commandBuilder.Append("TargetProgramId", DbType.String, 10);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (LockProgram lockProgram in config.Programs)
            {
                foreach (LockProgramTarget lockTarget in lockProgram.LockTargets)
                {
                    object[] parameterValues = new object[]
                    {
                        appId,
                        unitId,
                        lockProgram.Id,
                        lockTarget.TargetId,
                    };

                    // --- コマンド実行
                    database.ExecutePreparedCommand(parameterValues);
                    result++;
                }
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// プログラム起動制限情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteProgramLockConfig(string appId)
        {
            // Only the program table's count is returned; the target delete's count is discarded.
            Common_Unit_LockProgramTargetGateway lockPgTgtGW = new Common_Unit_LockProgramTargetGateway();
            Common_Unit_LockProgramGateway lockPgGW = new Common_Unit_LockProgramGateway();

            // プログラムの削除で外部キー制約が引っかからないようにターゲットを先に削除する
            lockPgTgtGW.Delete(appId);

            return lockPgGW.Delete(appId);
        }
        #endregion

        #region アプリケーションのBCプラグインタイプとアセンブリ情報
        /// <summary>
        /// BCプラグイン情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beBCPlugins">BCプラグイン情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertBCPlugins(string appId, List<BEBCPlugin> beBCPlugins)
        {
            // Batch insert of plug-in rows with four values each. After the command is cleared,
            // BCPluginDictionary is reloaded once per call, even for an empty list. FindBCPlugin
            // in CreateBCAppPatternSettingsCopy looks plug-ins up in that dictionary.
            int result = 0;
            Database database = new Database();
            Common_App_BCPluginGateway bcPluginGW = new Common_App_BCPluginGateway();

            // --- BCプラグイン情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(bcPluginGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("PluginType", DbType.String, 20);
            commandBuilder.Append("AssemblyName", DbType.String, 128);
            commandBuilder.Append("TypeName", DbType.String, 128);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BEBCPlugin bePlugin in beBCPlugins)
            {
                object[] parameterValues = new object[4];
                parameterValues[0] = appId;
                parameterValues[1] = bePlugin.PluginType;
                parameterValues[2] = bePlugin.AssemblyName;
                parameterValues[3] = bePlugin.TypeName;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            // プラグイン辞書を再読み込みする
            BCPluginDictionary.LoadDictionary(false);

            return result;
        }

        /// <summary>
        ///　BCプラグイン情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteBCPlugins(string appId)
        {
            Common_App_BCPluginGateway bcPluginGW = new Common_App_BCPluginGateway();

            // Deletes the plug-in rows for appId through the gateway; BCPluginDictionary is not
            // reloaded in this method.
            return bcPluginGW.Delete(appId);
        }
        #endregion

        #region アプリケーションのアドイン情報

        /// <summary>
        /// アプリケーションIDをキーにしてアドイン情報のリストをデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>アドイン情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonAddinInfo> SelectAddinInfos(string appId)
        {
            // Lists add-ins for appId with an optional script summary: every add-in column, then
            // the script table's third and fourth columns. The LEFT OUTER JOIN on AppId and
            // AddinId keeps add-ins that have no script row, with NULLs in those two columns.
            List<BECommonAddinInfo> beAddinInfos = new List<BECommonAddinInfo>();
            Common_App_AddinInfoGateway addinGW = new Common_App_AddinInfoGateway();
            Common_App_AddinScriptGateway scriptGW = new Common_App_AddinScriptGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            string addinAlias = "T1";
            string packageAlias = "T2";

            whereBuffer.Append("SELECT ");
            foreach (string columnName in addinGW.ColumnList)
            {
                whereBuffer.AppendFormat("{0}.{1}, ", addinAlias, columnName);
            }
            // Only the last script column is written without a comma, so no trailing-comma removal
            // is needed here.
            whereBuffer.AppendFormat("{0}.{1}, ", packageAlias, scriptGW.ColumnList[2]);
            whereBuffer.AppendFormat("{0}.{1} ", packageAlias, scriptGW.ColumnList[3]);
            whereBuffer.AppendFormat("FROM {0} {1} LEFT OUTER JOIN {2} {3} ON ({1}.AppId = {3}.AppId AND {1}.AddinId = {3}.AddinId)",
                addinGW.TableName,
                addinAlias,
                scriptGW.TableName,
                packageAlias);
            whereQueryBuilder.AppendString(string.Format("{0}.AppId", addinAlias), appId, 10);
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = addinGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonAddinInfo beAddinInfo = new BECommonAddinInfo();
                    // The reads follow the thirteen add-in columns in the order InsertAddinInfos
                    // writes them: AppId (skipped), AddinId, Name, Version, DataVersion, five
                    // reserve columns (skipped), UpdateTime, InstallDate, Status. That puts the
                    // joined script size at position 13 and its hash at 14.
                    int columnIndex = 0;
                    columnIndex++; // appId　読まないニダ。引数で同じappidがくるニダ

                    beAddinInfo.Id = TableGateway.FromDBString(reader, columnIndex++);
                    beAddinInfo.Name = TableGateway.FromDBString(reader, columnIndex++);
                    beAddinInfo.Version = TableGateway.FromDBString(reader, columnIndex++);
                    beAddinInfo.DataVersion = TableGateway.FromDBString(reader, columnIndex++);
                    columnIndex += 5; // 設定情報以降は読まないニダ
                    beAddinInfo.UpdateTime = reader.GetDateTime(columnIndex++);
                    beAddinInfo.InstallDate = (IntDate)reader.GetInt32(columnIndex++);
                    beAddinInfo.Status = (AddinStatus)(int)reader.GetInt16(columnIndex++);
                    // A NULL at position 13 means no script row was joined, and Script stays
                    // unset. Otherwise a script holding only AddinId, size and hash is attached,
                    // without package bytes; SelectAddinScripts supplies those.
                    if (!reader.IsDBNull(columnIndex))
                    {
                        BECommonAddinScript beScript = new BECommonAddinScript()
                        {
                            AddinId = beAddinInfo.Id,
                        };
                        beScript.PackageSize = reader.GetInt64(columnIndex++);
                        beScript.PackageHash = TableGateway.FromDBString(reader, columnIndex++);
                        beAddinInfo.Script = beScript;
                    }
                    beAddinInfos.Add(beAddinInfo);
                }
            }
            // --- SQL文の実行

            return beAddinInfos;
        }

        /// <summary>
        /// アプリケーションID、アドインIDのリストをキーにしてアドイン設定情報のリストをデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>アドイン設定情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonAddinConfig> SelectAddinConfigs(string appId, List<string> addinIds)
        {
            // Reads config rows for appId whose AddinId is in addinIds. The rows are ordered by
            // AppId, AddinId and ConfigType, so each add-in's settings come back grouped and in
            // type order. The ORDER BY is appended after the where builder has written its
            // conditions to the same buffer.
            List<BECommonAddinConfig> beAddinConfigs = new List<BECommonAddinConfig>();
            Common_App_AddinConfigGateway configGW = new Common_App_AddinConfigGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(configGW.SelectPhrase);
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.AppendStringCollection("AddinId", addinIds, 32);
            whereBuffer.Append(" ORDER BY AppId, AddinId, ConfigType");
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = configGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonAddinConfig beAddinConfig = new BECommonAddinConfig();
                    int columnIndex = 0;

                    columnIndex++; // 引数で同じappidがくるニダ
                    // Position 1 is AddinId, then the config type as a short and the value as
                    // text; AppId at position 0 is not read.
                    beAddinConfig.AddinId = TableGateway.FromDBString(reader, columnIndex++);
                    beAddinConfig.ConfigType = (CustomConfigType)(int)reader.GetInt16(columnIndex++);
                    beAddinConfig.ConfigValue = TableGateway.FromDBString(reader, columnIndex++);
                    beAddinConfigs.Add(beAddinConfig);
                }
            }
            // --- SQL文の実行

            return beAddinConfigs;
        }

        /// <summary>
        /// アプリケーションID、アドインIDのリストをキーにしてアドイン用テーブル定義情報のリストをデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>アドイン用テーブル定義情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonAddinScript> SelectAddinScripts(string appId, List<string> addinIds)
        {
            // Rebuilds each add-in's script package from its stored blocks. The INNER JOIN yields
            // one row per block, and ordering by AddinId then BlockIndex makes each add-in's rows
            // consecutive and in block order. The concatenation below depends on that order,
            // because the block number itself is not read. An add-in with a script row but no
            // block rows is not returned.
            List<BECommonAddinScript> beScripts = new List<BECommonAddinScript>();
            Common_App_AddinScriptGateway scriptGW = new Common_App_AddinScriptGateway();
            Common_App_AddinScriptPackageGateway packageGW = new Common_App_AddinScriptPackageGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            string scriptAlias = "T1";
            string packageAlias = "T2";

            whereBuffer.Append("SELECT ");
            foreach (string columnName in scriptGW.ColumnList)
            {
                whereBuffer.AppendFormat("{0}.{1}, ", scriptAlias, columnName);
            }
            whereBuffer.AppendFormat("{0}.{1}, ", packageAlias, packageGW.ColumnList[2]);
            whereBuffer.AppendFormat("{0}.{1} ", packageAlias, packageGW.ColumnList[3]);
            whereBuffer.AppendFormat("FROM {0} {1} INNER JOIN {2} {3} ON ({1}.AppId = {3}.AppId AND {1}.AddinId = {3}.AddinId)",
                scriptGW.TableName,
                scriptAlias,
                packageGW.TableName,
                packageAlias);
            whereQueryBuilder.AppendString(string.Format("{0}.AppId", scriptAlias), appId, 10);
            whereQueryBuilder.AppendStringCollection(string.Format("{0}.AddinId", scriptAlias), addinIds, 32);
            whereBuffer.Append(string.Format(" ORDER BY {0}.AppId, {0}.AddinId, {1}.BlockIndex", scriptAlias, packageAlias));
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = scriptGW.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                // アドインのスクリプトパッケージを复元する為、分割された情報を格納する辞書
                Dictionary<string, List<byte[]>> scriptDictionary = new Dictionary<string, List<byte[]>>();
                while (reader.Read())
                {
                    int columnIndex = 0;
                    columnIndex++; // 引数で同じappidがくるニダ
                    // Position 1 is AddinId. The reads treat the script columns as AppId, AddinId,
                    // size and hash, so the block index falls at 4 and the block bytes at 5.
                    string addinId = TableGateway.FromDBString(reader, columnIndex++);

                    // スクリプトパッケージ復元のため、最初の１回だけアドインのスクリプトのレコードを取得しておく
                    BECommonAddinScript beScript = beScripts.FirstOrDefault((x) => x.AddinId == addinId);
                    // On an add-in's first row, a new entry and its empty block list are created
                    // together, so every entry in beScripts has a dictionary key. Size and hash
                    // come from this first row only.
                    if (null == beScript)
                    {
                        beScript = new BECommonAddinScript();
                        beScript.AddinId = addinId;
                        beScript.PackageSize = reader.GetInt64(columnIndex++);
                        beScript.PackageHash = TableGateway.FromDBString(reader, columnIndex++);
                        beScript.ScriptPackage = new byte[0];
                        beScripts.Add(beScript);
                        scriptDictionary[addinId] = new List<byte[]>();
                    }
                    else
                    {
                        // Later rows for the same add-in skip the size and hash columns, so the
                        // index still reaches the block columns at 4 and 5.
                        columnIndex += 2;
                    }
                    columnIndex++; // ブロック番号はスキップニダ。配列で取得するニダ

                    // アドインのスクリプトパッケージを分割ブロック毎に分けて収集
                    scriptDictionary[addinId].Add(TableGateway.FromDBBytes(reader, columnIndex++));
                }

                // 分割ブロックで格納されたアドインのスクリプトパッケージを復元する
                foreach (var beeScript in beScripts)
                {
                    // This lookup always finds a list, because each entry in beScripts got its
                    // list when it was created.
                    List<byte[]> blocks = scriptDictionary[beeScript.AddinId];

                    // 分割ブロックの全長を求めて配列のインスタンスを生成
                    long totalSize = blocks.Sum((x) => (long)x.Length);
                    long offset = 0;
                    beeScript.ScriptPackage = new byte[totalSize];

                    // 分割ブロックをblock単位でコピーして組み立てる
                    foreach (byte[] block in blocks)
                    {
                        block.CopyTo(beeScript.ScriptPackage, offset);
                        offset += block.Length;
                    }
                }
            }
            // --- SQL文の実行

            return beScripts;
        }

        /// <summary>
        /// アドイン情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddinInfos">アドイン情報のリスト</param>
        /// <param name="workDirectory">スクリプトパッケージ作成用名ワークディレクトリ</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertAddinInfos(string appId, List<BECommonAddinInfo> beAddinInfos, string workDirectory)
        {
            // Inserts add-in rows as 13 values, with DBNull in the five reserve columns and
            // UpdateTime stamped with DateTime.Now on each entity. After this command is cleared,
            // the same Database object goes to InsertAddinConfigs and then InsertAddinScripts, and
            // each of them prepares and clears its own command on it. The returned count covers
            // add-in rows only.
            int result = 0;
            Database database = new Database();
            Common_App_AddinInfoGateway addinGW = new Common_App_AddinInfoGateway();

            // --- アドイン情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(addinGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("AddinId", DbType.String, 32);
            commandBuilder.Append("Name", DbType.String, 256);
            commandBuilder.Append("Version", DbType.String, 20);
            commandBuilder.Append("DataVersion", DbType.String, 20);
            commandBuilder.Append("Reserve1", DbType.String, 128);
            commandBuilder.Append("Reserve2", DbType.String, 128);
            commandBuilder.Append("Reserve3", DbType.String, 128);
            commandBuilder.Append("Reserve4", DbType.String, 128);
            commandBuilder.Append("Reserve5", DbType.String, 128);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            commandBuilder.Append("InstallDate", DbType.Int32);
            commandBuilder.Append("Status", DbType.Int16);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonAddinInfo beAddinInfo in beAddinInfos)
            {
                object[] parameterValues = new object[13];
                beAddinInfo.UpdateTime = DateTime.Now;
                parameterValues[0] = appId;
                parameterValues[1] = beAddinInfo.Id;
                parameterValues[2] = TableGateway.ToDBString(beAddinInfo.Name);
                parameterValues[3] = TableGateway.ToDBString(beAddinInfo.Version);
                parameterValues[4] = TableGateway.ToDBString(beAddinInfo.DataVersion);
                parameterValues[5] = DBNull.Value;
                parameterValues[6] = DBNull.Value;
                parameterValues[7] = DBNull.Value;
                parameterValues[8] = DBNull.Value;
                parameterValues[9] = DBNull.Value;
                parameterValues[10] = beAddinInfo.UpdateTime;
                // InstallDate is cast to int and Status to short, matching the Int32 and Int16
                // parameter types declared above.
                parameterValues[11] = (int)beAddinInfo.InstallDate;
                parameterValues[12] = (short)beAddinInfo.Status;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            // 設定情報登録
            InsertAddinConfigs(database, appId, beAddinInfos);

            // スクリプトパッケージ登録
            InsertAddinScripts(database, appId, beAddinInfos, workDirectory);

            return result;
        }

        /// <summary>
        /// アドイン設定情報をデータベースに登録します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddinInfos">アドイン情報のリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        protected virtual int InsertAddinConfigs(Database db, string appId, List<BECommonAddinInfo> beAddinInfos)
        {
            // Writes one row per configuration entry of every add-in, keyed by AppId and the
            // add-in's Id. ConfigValue is passed as it is, with size -1 on its parameter. Called
            // from InsertAddinInfos and UpdateAddinInfos with their Database instance.
            int result = 0;
            Common_App_AddinConfigGateway configGW = new Common_App_AddinConfigGateway();

            // --- アドイン設定情報の登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(configGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("AddinId", DbType.String, 32);
            commandBuilder.Append("ConfigType", DbType.Int16);
            commandBuilder.Append("ConfigValue", DbType.String, -1);
            db.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonAddinInfo beAddinInfo in beAddinInfos)
            {
                foreach (BECommonAddinConfig beAddinConfig in beAddinInfo.Configs)
                {
                    object[] parameterValues = new object[4];
                    parameterValues[0] = appId;
                    parameterValues[1] = beAddinInfo.Id;
                    parameterValues[2] = (short)beAddinConfig.ConfigType;
                    parameterValues[3] = beAddinConfig.ConfigValue;

                    // --- コマンド実行
                    db.ExecutePreparedCommand(parameterValues);
                    result++;
                }
            }

            // --- コマンド破棄
            db.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アドイン用テーブル定義情報をデータベースに登録します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddinInfos">アドイン情報のリスト</param>
        /// <param name="workDirectory">スクリプトパッケージ作成用名ワークディレクトリ</param>
        /// <returns>処理件数</returns>
        protected virtual int InsertAddinScripts(Database db, string appId, List<BECommonAddinInfo> beAddinInfos, string workDirectory)
        {
            // Only add-ins with HasTableDefs get a script. MakePackage runs first with
            // workDirectory, then the script row is inserted with PackageSize and PackageHash,
            // then the package bytes are stored as blocks. The count is of scripts, not blocks.
            // The script row goes through the gateway, and db is used only for the block rows.
            int result = 0;
            Common_App_AddinScriptGateway scriptGW = new Common_App_AddinScriptGateway();

            foreach (BECommonAddinInfo beAddinInfo in beAddinInfos)
            {
                if (beAddinInfo.HasTableDefs)
                {
                    // スクリプトを登録
                    BECommonAddinScript beScript = beAddinInfo.Script;

                    // スクリプトパッケージにしていないニダ
                    beScript.MakePackage(workDirectory);

                    scriptGW.Insert(
                        appId,
                        beScript.AddinId,
                        beScript.PackageSize,
                        beScript.PackageHash);

                    // スクリプトパッケージ登録
                    InsertAddinScriptPackages(db, appId, beScript);
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// テーブル定義パッケージをデータベースに登録します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beScript">アドイン用テーブル定義情報</param>
        /// <returns>処理件数</returns>
        protected virtual int InsertAddinScriptPackages(Database db, string appId, BECommonAddinScript beScript)
        {
            // Splits ScriptPackage into 10240-byte blocks numbered from 0. Example: a 25000-byte
            // package gives block 0 (10240 bytes), block 1 (10240) and block 2 (4520); the fourth
            // Skip finds nothing, the loop ends and 3 is returned. An empty package writes no
            // block rows.
            int result = 0;
            Common_App_AddinScriptPackageGateway packageGW = new Common_App_AddinScriptPackageGateway();

            // --- テーブル定義パッケージの登録用コマンド作成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(packageGW.TableName);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("AddinId", DbType.String, 32);
            commandBuilder.Append("BlockIndex", DbType.Int32);
            commandBuilder.Append("PackageBlock", DbType.Binary, -1);
            db.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            // 分割して格納する必要がある
            // 現状、本家の仕様で2MB同時データに制限されていたので
            // いちおう10KB単位で分割して格納することにする

            int blockIndex = 0;
            while (true)
            {
                var subset = beScript.ScriptPackage.Skip(blockIndex * 10240).Take(10240);
                if (false == subset.Any())
                    break;

                object[] parameterValues = new object[4];
                parameterValues[0] = appId;
                parameterValues[1] = beScript.AddinId;
                // The block number is taken before the increment, so the first block is 0;
                // SelectAddinScripts orders by this column to rebuild the package.
                parameterValues[2] = blockIndex++;
                parameterValues[3] = TableGateway.ToDBBytes(subset.ToArray());

                // --- コマンド実行
                db.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            db.ClearPreparedCommand();

            return result;
        }

        /// <summary>
        /// アドイン情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddinInfos">アドイン情報のリスト</param>
        /// <param name="workDirectory">スクリプトパッケージ作成用名ワークディレクトリ</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateAddinInfos(string appId, List<BECommonAddinInfo> beAddinInfos, string workDirectory)
        {
            // Updates add-in rows keyed by AppId and AddinId, which take slots 11 and 12 after the
            // 11 SET slots. The reserve columns are set to DBNull and UpdateTime is restamped.
            // Then, for the same ids, the old configs and scripts are deleted and inserted again
            // from the entities, so child rows are replaced rather than updated in place.
            int result = 0;
            Database database = new Database();
            Common_App_AddinInfoGateway addinGW = new Common_App_AddinInfoGateway();

            // --- アドイン情報の登録用コマンド作成
            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(addinGW.TableName);
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            commandBuilder.Append("Name", DbType.String, 256);
            commandBuilder.Append("Version", DbType.String, 20);
            commandBuilder.Append("DataVersion", DbType.String, 20);
            commandBuilder.Append("Reserve1", DbType.String, 128);
            commandBuilder.Append("Reserve2", DbType.String, 128);
            commandBuilder.Append("Reserve3", DbType.String, 128);
            commandBuilder.Append("Reserve4", DbType.String, 128);
            commandBuilder.Append("Reserve5", DbType.String, 128);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            commandBuilder.Append("InstallDate", DbType.Int32);
            commandBuilder.Append("Status", DbType.Int16);
            whereQueryBuilder.Append("AppId", DbType.String, 10);
            whereQueryBuilder.Append("AddinId", DbType.String, 32);

            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            foreach (BECommonAddinInfo beAddinInfo in beAddinInfos)
            {
                object[] parameterValues = new object[13];
                beAddinInfo.UpdateTime = DateTime.Now;
                parameterValues[0] = TableGateway.ToDBString(beAddinInfo.Name);
                parameterValues[1] = TableGateway.ToDBString(beAddinInfo.Version);
                parameterValues[2] = TableGateway.ToDBString(beAddinInfo.DataVersion);
                parameterValues[3] = DBNull.Value;
                parameterValues[4] = DBNull.Value;
                parameterValues[5] = DBNull.Value;
                parameterValues[6] = DBNull.Value;
                parameterValues[7] = DBNull.Value;
                parameterValues[8] = beAddinInfo.UpdateTime;
                parameterValues[9] = (int)beAddinInfo.InstallDate;
                parameterValues[10] = (short)beAddinInfo.Status;

                parameterValues[11] = appId;
                parameterValues[12] = beAddinInfo.Id;

                // --- コマンド実行
                database.ExecutePreparedCommand(parameterValues);
                result++;
            }

            // --- コマンド破棄
            database.ClearPreparedCommand();

            // The ids come from the input list, and all deletes run before the inserts on the same
            // Database object. An add-in without table definitions loses its previous script here
            // and gets none back.
            var ids = beAddinInfos.Select((x) => x.Id).ToList();

            // 設定情報更新
            DeleteAddinConfigs(database, appId, ids);
            DeleteAddinScripts(database, appId, ids);
            InsertAddinConfigs(database, appId, beAddinInfos);
            InsertAddinScripts(database, appId, beAddinInfos, workDirectory);

            return result;
        }

        /// <summary>
        /// アドイン情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinId">アドインID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteAddinInfo(string appId, string addinId)
        {
            // Removes one add-in's children first (configs, then script blocks and the script row)
            // and the add-in row last. Only the add-in delete's count is returned.
            Database database = new Database();
            Common_App_AddinInfoGateway addinGW = new Common_App_AddinInfoGateway();

            // --- アドイン設定情報削除
            List<string> ids = new List<string>(new string[] { addinId });
            DeleteAddinConfigs(database, appId, ids);

            // --- アドインのスクリプトを削除する
            DeleteAddinScripts(database, appId, ids);

            // --- アドインの情報を削除する
            return addinGW.Delete(appId, addinId);
        }

        /// <summary>
        /// アドイン設定情報をデータベースから削除します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>処理件数</returns>
        protected virtual int DeleteAddinConfigs(Database db, string appId, List<string> addinIds)
        {
            // Delegates to DeleteAddinChildsCore with the config gateway and returns its count.
            return DeleteAddinChildsCore(db, new Common_App_AddinConfigGateway(), appId, addinIds);
        }

        /// <summary>
        /// アドインのスクリプト情報を完全に削除します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>処理件数</returns>
        protected virtual int DeleteAddinScripts(Database db, string appId, List<string> addinIds)
        {
            // Block rows are removed before script rows, and only the script table's count is
            // returned.
            DeleteAddinChildsCore(db, new Common_App_AddinScriptPackageGateway(), appId, addinIds);
            return DeleteAddinChildsCore(db, new Common_App_AddinScriptGateway(), appId, addinIds);
        }

        /// <summary>
        /// アドイン設定情報をデータベースから削除します。
        /// </summary>
        /// <param name="db">データベースオブジェクト</param>
        /// <param name="gateway">削除したい対象テーブルのゲートウェイオブジェクト</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinIds">アドインIDのリスト</param>
        /// <returns>処理件数</returns>
        /// 普通の業務テーブルと違い配列を要求しているため標準実装の使用方法ではない使い方をしているニダ
        protected virtual int DeleteAddinChildsCore(Database db, TableGateway gateway, string appId, List<string> addinIds)
        {
            // Builds a DELETE on the given gateway's table. The where builder adds the AppId
            // condition and the condition on the AddinId list, and the statement runs through the
            // same gateway. Because the table comes from the gateway argument, one method serves
            // the config, script and block tables.
            StringBuilder commandBuilder = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandBuilder);

            commandBuilder.AppendFormat(string.Format("DELETE FROM {0}", gateway.TableName));
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereQueryBuilder.AppendStringCollection("AddinId", addinIds, 32);

            return gateway.ExecuteCommand(commandBuilder, whereQueryBuilder.Parameters);
        }
        #endregion

        #region ApiActivation
        /// <summary>
        /// 製品エディション情報をデータベースから取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>製品エディション情報のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonApiActivation> SelectApiActivations(string appId, bool withUpdlock)
        {
            // Lists activations for appId ordered by AppId and VendorId, optionally with an update
            // lock. The SQL Server hint is appended right after the select phrase, before the
            // WHERE text the builder adds. The PostgreSQL hint is appended at the very end, after
            // ORDER BY.
            List<BECommonApiActivation> beApiActivations = new List<BECommonApiActivation>();
            Common_App_ApiActivationGateway gateway = new Common_App_ApiActivationGateway();

            // --- SQL文の定義
            StringBuilder whereBuffer = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(whereBuffer);

            whereBuffer.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                whereBuffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            whereQueryBuilder.AppendString("AppId", appId, 10);
            whereBuffer.Append(" ORDER BY AppId, VendorId");
            if (withUpdlock)
            {
                whereBuffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // --- SQL文の定義

            // --- SQL文の実行
            using (IDataReader reader = gateway.ExecuteReader(whereBuffer, whereQueryBuilder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonApiActivation beApiActivation = new BECommonApiActivation();
                    int columnIndex = 0;

                    // Reads AppId, VendorId, VendorName and two IntDate values, then skips five
                    // columns before UpdateTime and Memo; InsertApiActivation writes those five as
                    // DBNull.
                    beApiActivation.AppId = TableGateway.FromDBString(reader, columnIndex++);
                    beApiActivation.VendorId = TableGateway.FromDBString(reader, columnIndex++);
                    beApiActivation.VendorName = TableGateway.FromDBString(reader, columnIndex++);
                    beApiActivation.AvailableDate = (IntDate)reader.GetInt32(columnIndex++);
                    beApiActivation.ExpirationDate = (IntDate)reader.GetInt32(columnIndex++);
                    columnIndex += 5;
                    beApiActivation.UpdateTime = reader.GetDateTime(columnIndex++);
                    beApiActivation.Memo = TableGateway.FromDBString(reader, columnIndex++);
                    beApiActivations.Add(beApiActivation);
                }
            }
            // --- SQL文の実行

            return beApiActivations;
        }

        /// <summary>
        /// アクティベーション情報をデータベースに登録します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beApiActivation">アクティベーション情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertApiActivation(string appId, BECommonApiActivation beApiActivation)
        {
            Common_App_ApiActivationGateway gateway = new Common_App_ApiActivationGateway();

            // AppId and UpdateTime are set on the caller's entity before the insert, so the caller
            // sees both afterwards. The five reserve columns are always written as DBNull.
            beApiActivation.AppId = appId;
            beApiActivation.UpdateTime = DateTime.Now;

            return gateway.Insert(
                beApiActivation.AppId,
                beApiActivation.VendorId,
                beApiActivation.VendorName,
                (int)beApiActivation.AvailableDate,
                (int)beApiActivation.ExpirationDate,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                beApiActivation.UpdateTime,
                TableGateway.ToDBString(beApiActivation.Memo));
        }

        /// <summary>
        /// アクティベーション情報をデータベースに更新します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beApiActivation">アクティベーション情報</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateApiActivation(string appId, BECommonApiActivation beApiActivation)
        {
            Common_App_ApiActivationGateway gateway = new Common_App_ApiActivationGateway();

            // Same field handling as InsertApiActivation: AppId and UpdateTime are stamped on the
            // entity, and DBNull goes into the five reserve slots.
            beApiActivation.AppId = appId;
            beApiActivation.UpdateTime = DateTime.Now;

            return gateway.Update(
                beApiActivation.AppId,
                beApiActivation.VendorId,
                beApiActivation.VendorName,
                (int)beApiActivation.AvailableDate,
                (int)beApiActivation.ExpirationDate,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                beApiActivation.UpdateTime,
                TableGateway.ToDBString(beApiActivation.Memo));
        }

        /// <summary>
        /// アプリケーションID、ベンダIDをキーにしてアクティベーション情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="vendorId">ベンダID</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteApiActivation(string appId, string vendorId)
        {
            Common_App_ApiActivationGateway gateway = new Common_App_ApiActivationGateway();

            // Delegates to the gateway's Delete with the app and vendor keys.
            return gateway.Delete(appId, vendorId);
        }
        #endregion

        #region 外部アセンブリを呼び出して確認（コピーツールでの利用はあえてアセンブリの参照をせずに・・・）
        /// <summary>
        /// アプリケーションパターン設定値コピーのプラグインを生成します。	.NET4ではこの方法しかインスタンスへのアクセス方法がありません。（ジェネリックの制約ができない事がラントタイム時のエラー）
        /// </summary>
        public static IBCAppPatternSettingsCopyPlugin CreateBCAppPatternSettingsCopy()
        {
            // Looks up the plug-in registered under "BCAppPatternCopy" and returns null if there
            // is none. Otherwise it creates an object from the registered assembly and type names;
            // the as cast yields null when that object does not implement
            // IBCAppPatternSettingsCopyPlugin.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppPatternCopy");
            if (bePlugin == null)
            {
                return null;
            }

            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as IBCAppPatternSettingsCopyPlugin;
        }

        /// <summary>
        /// 自動バックアップのシステムクリーンナッププラグイン生成
        /// </summary>
        /// <returns></returns>
        public static IBCAppSystemCleanupPlugin CreateBCAppSystemCleanup()
        {
            // Creates the cleanup component from fixed assembly and type strings rather than from
            // a registered plug-in. The as cast gives null when the created object does not
            // implement IBCAppSystemCleanupPlugin.
            const string ASSEMBLY = "TORMETO.AutoBackup.BusinessComponent, Version=*, Culture=neutral, PublicKeyToken=null";
            const string TYPENAME = "TORMETO.AutoBackup.BusinessComponent.BCAutoBackupSystem";

            return Tool.CreateObject(ASSEMBLY, TYPENAME) as IBCAppSystemCleanupPlugin;
        }

        /// <summary>
        /// ICCカードシステムのシステムクリーンナッププラグイン生成
        /// </summary>
        /// <returns></returns>
        public static IBCAppSystemCleanupPlugin CreateICCSystemCleanup()
        {
            // Same pattern as CreateBCAppSystemCleanup with a different fixed assembly and type
            // pair.
            const string ASSEMBLY = "TORMETO.ICC.BusinessComponent, Version=*, Culture=neutral, PublicKeyToken=null";
            const string TYPENAME = "TORMETO.ICC.BusinessComponent.BCICCSystem";

            return Tool.CreateObject(ASSEMBLY, TYPENAME) as IBCAppSystemCleanupPlugin;
        }

        #endregion

        #region アプリケーションを削除する用
        /// <summary>
        /// アプリケーションで登録された各テーブルを削除する
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">ユニットID（基本的に触らないので空にしておいてOK）</param>
        /// <remarks>モジュールIDがAppIDをキーとして紐づいているので、モジュールとの関連だけ触ればOK</remarks>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteAllTableRecords(string appId, string unitId)
        {
            // Deletes an application's rows table by table in a fixed order and always returns 0.
            // Pairs that appear elsewhere in this class keep the same order here: lock targets
            // before lock programs, script blocks before scripts, and the app-unit map before the
            // app system row. Some calls pass null for unitId so that only AppId filters.
            DeleteTableRecords(new Common_Unit_ExclusiveProcessGateway().TableName, appId, unitId);
            new Common_App_CacheGateway().Delete(appId);
            new Common_App_UserProfileGateway().Delete(appId);
            DeleteTableRecords(new Common_App_DataAreaUserCacheGateway().TableName, appId, null);
            new Common_App_OutputDesignCatalogGateway().Delete(appId);
            new Common_App_OutputDesignGateway().Delete(appId);
            new Common_App_ProgramPermSchemaGateway().Delete(appId);
            new Common_App_ProgramHierarchyGateway().Delete(appId);
            new Common_App_ProgramPermTypeGateway().Delete(appId);
            DeleteTableRecords(new Common_Unit_LockProgramTargetGateway().TableName, appId, unitId);
            DeleteTableRecords(new Common_Unit_LockProgramGateway().TableName, appId, unitId);
            new Common_App_MenuGateway().Delete(appId);
            DeleteTableRecords(new Common_App_ProgramGateway().TableName, appId, unitId);
            // With a unitId, op logs, exclusive records, sync locks and MaxId rows for that unit
            // are removed. The MaxId delete passes a null appId, so it filters by UnitId alone.
            if (false == string.IsNullOrEmpty(unitId))
            {
                DeleteOpLogRecords(appId, unitId);
                DeleteTableRecords(new Common_Unit_ExclusiveRecordGateway().TableName, appId, unitId);
                new Common_Unit_SyncLockGateway().Delete(unitId);
                DeleteTableRecords("Common_Unit_MaxId", null, unitId);
            }
            else
            {
                // Without a unitId, the unit is looked up from the app-unit map, which has to
                // happen before the map row is deleted further down. If no mapping exists, an
                // empty string is passed, and the detail and log deletes then match only rows
                // whose UnitId is empty.
                DeleteOpLogRecords(appId, SelectUnitIdByAppId(appId) ?? string.Empty);
            }
            // Removes the app's op-log rows in every unit after the unit-scoped delete has removed
            // the detail rows for this app's unit.
            DeleteTableRecords(new Common_Unit_OpLogGateway().TableName, appId, null);
            DeleteTableRecords(new Common_App_LogOnCookieGateway().TableName, appId, null);
            DeleteTableRecords(new Common_App_LogOnInfoGateway().TableName, appId, unitId);
            DeleteTableRecords(new Common_App_DataAreaAddinGateway().TableName, appId, null);
            if (false == string.IsNullOrEmpty(unitId))
            {
                // The unit's data-area rows are deleted by UnitId alone, and only when a unitId
                // was given.
                DeleteTableRecords(new Common_Unit_DataAreaInfoGateway().TableName, null, unitId);
            }
            // System-user rows are cleared while the map and app system rows still exist.
            DeleteSystemUserRecords(appId);
            new Common_App_ApiActivationGateway().Delete(appId);
            new Common_App_AddinConfigGateway().Delete(appId);
            new Common_App_AddinScriptPackageGateway().Delete(appId);
            new Common_App_AddinScriptGateway().Delete(appId);
            new Common_App_AddinInfoGateway().Delete(appId);
            new Common_App_ConfigurationGateway().Delete(appId);
            new Common_App_BCPluginGateway().Delete(appId);
            new Common_App_ModuleInfoGateway().Delete(appId);
            new Common_App_EditionInfoGateway().Delete(appId);
            new Common_Global_AppUnitMapGateway().Delete(appId);
            new Common_App_SystemInfoGateway().Delete(appId);
            if (false == string.IsNullOrEmpty(unitId))
            {
                // The unit system row is removed only for an explicit unitId, after the map row
                // that pointed to it.
                new Common_Unit_SystemInfoGateway().Delete(unitId);
            }
            new Common_App_ClientEnvironmentGateway().Delete(appId);

            return 0;
        }

        /// <summary>
        /// 操作ログ（明細）情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">ユニットID</param>
        /// <returns>実行件数</returns>
        private int DeleteOpLogRecords(string appId, string unitId)
        {
            // Runs two statements in one command. The first deletes detail rows whose OpLogId
            // belongs to this app's logs in the unit, restricted to that unit; the second deletes
            // those log rows. Details therefore go before the logs they refer to. Both statements
            // share the @AppId and @UnitId parameters, and the count is whatever ExecuteCommand
            // reports for the batch.
            Common_Unit_OpLogGateway opLogGw = new Common_Unit_OpLogGateway();
            Common_Unit_OpLogDetailGateway opLogDetailGw = new Common_Unit_OpLogDetailGateway();

            var param = new List<IDbDataParameter>();
            string commandText = string.Join(Environment.NewLine,
                string.Format("DELETE FROM {1} WHERE (OpLogId IN (SELECT Id FROM {0} {2})) AND (UnitId = @UnitId);", opLogGw.TableName, opLogDetailGw.TableName, "WHERE (AppId = @AppId) AND (UnitId = @UnitId)"),
                string.Format("DELETE FROM {0} {1};", opLogGw.TableName, "WHERE (AppId = @AppId) AND (UnitId = @UnitId)"));
            param.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
            param.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, unitId));

            Database db = new Database();
            return db.ExecuteCommand(commandText, param.ToArray());
        }

        /// <summary>
        /// システムユーザ系の情報をデータベースから削除します。
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>削除件数</returns>
        private int DeleteSystemUserRecords(string appId)
        {
            // First deletes the app's system-user rows, then every global system user whose UserId
            // no longer appears in the app system-user table for any application; the sum of both
            // counts is returned. Example: user A is linked to this app and another, user B only
            // to this app. After the first delete only A's other link remains, so B is removed
            // from the global table and A stays.
            Common_Global_SystemUserGateway systemUserGw = new Common_Global_SystemUserGateway();
            Common_App_SystemUserGateway appSystemUserGw = new Common_App_SystemUserGateway();

            return DeleteTableRecords(appSystemUserGw.TableName, appId, null) +
                   new Database().ExecuteCommand(string.Format("DELETE FROM {0} WHERE UserId NOT IN (SELECT DISTINCT UserId FROM {1})", systemUserGw.TableName, appSystemUserGw.TableName));
        }

        /// <summary>
        /// テーブルを削除する
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="unitId">ユニットID</param>
        /// <returns>処理件数</returns>
        private int DeleteTableRecords(string tableName, string appId, string unitId)
        {
            // Builds a DELETE for the named table and adds AppId and UnitId conditions only for
            // non-empty values. When both are null or empty, this code adds neither condition.
            // Callers pass null on purpose to drop one key, such as the null appId for the MaxId
            // table.
            WhereQueryBuilder qb = new WhereQueryBuilder(string.Format("DELETE FROM {0}", tableName));

            if (false == string.IsNullOrEmpty(appId))
            {
                qb.AppendString("AppId", appId, 10);
            }

            if (false == string.IsNullOrEmpty(unitId))
            {
                qb.AppendString("UnitId", unitId, 10);
            }

            // Each call opens its own Database object rather than sharing one across the table
            // deletes.
            return new Database().ExecuteCommand(qb.ToString(), qb.GetParameterArray());
        }
        #endregion

        #region ユーザーOS調査

        /// <summary>
        /// 指定したデータベースのGUIDを取得します。
        /// </summary>
        /// <param name="areaName">エリア名</param>
        /// <returns>データベースのGUID</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual Guid GetUuid(string areaName)
        {
            // Queries SQL Server catalog views for the database_guid of the database whose name
            // equals areaName. The name parameter has size -1. The scalar is unboxed directly to
            // Guid, so a null result makes the cast throw.
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT drs.database_guid ");
            builder.Append("FROM sys.databases d ");
            builder.Append("JOIN sys.database_recovery_status drs ");
            builder.Append("ON d.database_id = drs.database_id ");
            builder.Append("WHERE d.name = @Name");

            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String ,-1 ,areaName));
            return (Guid)(new Database().ExecuteScalar(builder.ToString(), parameters.ToArray()));
        }
        #endregion
    }
}
