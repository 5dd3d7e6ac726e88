/*
 * Maps the update-distribution table to parameterised statements. Each method builds a list of
 * typed parameters named after the columns, prefixed with @, and hands it to ExecuteReader or
 * ExecuteCommand together with a statement taken from TableGateway. The overridden Table, Columns
 * and Keys properties give the base class this table's name, column names and key names.
 * DACommonUpdateDistribution repeats the string widths used here (AppId 10, AppAlias 16, Module
 * 16, InstallMode 10) in its own filters, so a width change must be made in both places.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 共通テーブルの更新プログラム配布テーブルのゲートウェイクラスです。
    /// </summary>
    internal class Common_App_UpdateDistributionGateway : TableGateway
    {

        #region プロパティ/フィールド

        /// <summary>
        /// テーブル名を返します。
        /// </summary>
        protected override string Table
        {
            get { return s_Table; }
        }

        /// <summary>
        /// 列名を表す文字列の一次元配列を返します。
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        /// <summary>
        /// キーを表す文字列の一次元配列を返します。
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        private static string s_Table = "Common_App_UpdateDistribution";
        /// <summary>
        /// The sixteen names are in the same order in which DACommonUpdateDistribution.Select reads
        /// fields by position. For example, PackageSize is read at position 12 as Int64 and
        /// UpdateProgramType at position 14 as Int16, so reordering this array needs a matching
        /// change there.
        /// </summary>
        private static string[] s_Columns = new string[] { "AppId", "AppAlias", "Module", "InstallMode", "AppName", "ProgramVersion", "PublicVersion", "PublicRevision", "SerialNo", "Tel", "ProductNo", "UpdateEntry", "PackageSize", "PackageHash", "UpdateProgramType", "UpdatePatch" };
        /// <summary>
        /// These five columns identify one distribution. The key-based Select and Delete bind
        /// exactly these five, in this order. The package table uses the same five columns plus
        /// BlockIndex.
        /// </summary>
        private static string[] s_Keys = new string[] { "AppId", "AppAlias", "Module", "InstallMode", "UpdateProgramType" };

        #endregion

        #region SELECT

        /// <summary>
        /// キーを指定して行を検索します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="AppAlias"></param>
        /// <param name="Module"></param>
        /// <param name="InstallMode"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>結果セットを返すリーダー・オブジェクト。</returns>
        public virtual IDataReader Select(string AppId, string AppAlias, string Module, string InstallMode, UpdateProgramType UpdateProgramType)
        {
            // Binds only the five key values, so at most the single row with that key combination
            // can match.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

            // The returned reader is disposable and stays open until the caller disposes it.
            // DACommonUpdateDistribution wraps readers from this gateway in using blocks.
            return ExecuteReader(SelectByKeysQuery, paramList);
        }

        #endregion

        #region INSERT

        /// <summary>
        /// 行を挿入します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="AppAlias"></param>
        /// <param name="Module"></param>
        /// <param name="InstallMode"></param>
        /// <param name="AppName"></param>
        /// <param name="ProgramVersion"></param>
        /// <param name="PublicVersion"></param>
        /// <param name="PublicRevision"></param>
        /// <param name="SerialNo"></param>
        /// <param name="Tel"></param>
        /// <param name="ProductNo"></param>
        /// <param name="UpdateEntry"></param>
        /// <param name="PackageSize"></param>
        /// <param name="PackageHash"></param>
        /// <param name="UpdateProgramType"></param>
        /// <param name="UpdatePatch"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Insert(string AppId, string AppAlias, string Module, string InstallMode, string AppName, string ProgramVersion, string PublicVersion, string PublicRevision, object SerialNo, object Tel, object ProductNo, object UpdateEntry, object PackageSize, object PackageHash, UpdateProgramType UpdateProgramType, string UpdatePatch)
        {
            // Binds one parameter for each of the sixteen columns, in s_Columns order, with the
            // same names, types and widths as Update.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@AppName", DbType.String, 128, AppName));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
            paramList.Add(DatabaseFactory.CreateParameter("@PublicVersion", DbType.String, 10, PublicVersion));
            paramList.Add(DatabaseFactory.CreateParameter("@PublicRevision", DbType.String, 10, PublicRevision));
            // SerialNo, Tel and ProductNo are taken as object, although the parameters are
            // declared as strings of width 20. The value is handed to the parameter as given.
            paramList.Add(DatabaseFactory.CreateParameter("@SerialNo", DbType.String, 20, SerialNo));
            paramList.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 20, Tel));
            paramList.Add(DatabaseFactory.CreateParameter("@ProductNo", DbType.String, 20, ProductNo));
            // UpdateEntry is given a size of -1 instead of a fixed width like the other string
            // columns. Update uses the same size.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateEntry", DbType.String, -1, UpdateEntry));
            // No size is given for this Int64 parameter. DACommonUpdateDistribution.Select reads
            // this column back with GetInt64.
            paramList.Add(DatabaseFactory.CreateParameter("@PackageSize", DbType.Int64, PackageSize));
            // PackageHash is limited to 40 characters, both here and in Update.
            paramList.Add(DatabaseFactory.CreateParameter("@PackageHash", DbType.String, 40, PackageHash));
            // The enum is cast to short so that the value matches the Int16 parameter type.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, (short)UpdateProgramType));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdatePatch", DbType.String, 10, UpdatePatch));

            // The affected-row count from ExecuteCommand is returned unchanged.
            return ExecuteCommand(InsertCommand, paramList);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// キーを指定して行を更新します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="AppAlias"></param>
        /// <param name="Module"></param>
        /// <param name="InstallMode"></param>
        /// <param name="AppName"></param>
        /// <param name="ProgramVersion"></param>
        /// <param name="PublicVersion"></param>
        /// <param name="PublicRevision"></param>
        /// <param name="SerialNo"></param>
        /// <param name="Tel"></param>
        /// <param name="ProductNo"></param>
        /// <param name="UpdateEntry"></param>
        /// <param name="PackageSize"></param>
        /// <param name="PackageHash"></param>
        /// <param name="UpdateProgramType"></param>
        /// <param name="UpdatePatch"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Update(string AppId, string AppAlias, string Module, string InstallMode, string AppName, string ProgramVersion, string PublicVersion, string PublicRevision, object SerialNo, object Tel, object ProductNo, object UpdateEntry, object PackageSize, object PackageHash, UpdateProgramType UpdateProgramType, string UpdatePatch)
        {
            // This is the same set of sixteen parameters as Insert. A change to any column's type
            // or width has to be made in both methods.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@AppName", DbType.String, 128, AppName));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
            paramList.Add(DatabaseFactory.CreateParameter("@PublicVersion", DbType.String, 10, PublicVersion));
            paramList.Add(DatabaseFactory.CreateParameter("@PublicRevision", DbType.String, 10, PublicRevision));
            paramList.Add(DatabaseFactory.CreateParameter("@SerialNo", DbType.String, 20, SerialNo));
            paramList.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 20, Tel));
            paramList.Add(DatabaseFactory.CreateParameter("@ProductNo", DbType.String, 20, ProductNo));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateEntry", DbType.String, -1, UpdateEntry));
            paramList.Add(DatabaseFactory.CreateParameter("@PackageSize", DbType.Int64, PackageSize));
            paramList.Add(DatabaseFactory.CreateParameter("@PackageHash", DbType.String, 40, PackageHash));
            // The enum is passed as it is for the Int16 parameter, as in Select and Delete.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdatePatch", DbType.String, 10, UpdatePatch));

            // The affected-row count from ExecuteCommand is returned unchanged to the caller.
            return ExecuteCommand(UpdateCommand, paramList);
        }

        #endregion

        #region DELETE

        /// <summary>
        /// キーを指定して行を削除します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="AppAlias"></param>
        /// <param name="Module"></param>
        /// <param name="InstallMode"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete(string AppId, string AppAlias, string Module, string InstallMode, UpdateProgramType UpdateProgramType)
        {
            // Binds the same five key values as Select, so only the row with that exact key
            // combination is targeted.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

            return ExecuteCommand(DeleteCommand, paramList);
        }

        /// <summary>
        /// アプリケーションIDを指定して同一グループの行を削除します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete(string AppId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Only @AppId is bound. AppId is the first entry of s_Keys, so the other four key
            // columns are left unconstrained by this call.
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));

            return ExecuteCommand(DeleteByFirstKeyCommand, paramList);
        }

        /// <summary>
        /// テーブルの全行を削除します。
        /// </summary>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete()
        {
            // No parameters are bound, because the statement is run without any key values.
            return ExecuteCommand(DeleteAllCommand);
        }

        #endregion

    }

}
