/*
 * Gives parameterised select, insert, update and delete access to the package table. Each row
 * holds one block of an update package's bytes, keyed by the owning distribution's five key values
 * and a BlockIndex. Every method builds @-prefixed typed parameters named after the columns and
 * passes them, with a statement from TableGateway, to ExecuteReader or ExecuteCommand.
 * DACommonUpdateDistribution fills this table with blocks numbered from 0 and reads them back in
 * BlockIndex order to rebuild a file, so the column layout here has to stay in step with that
 * code.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 共通テーブルの更新プログラム配布パッケージテーブルのゲートウェイクラスです。
    /// </summary>
    internal class Common_App_UpdateDistributionPackageGateway : TableGateway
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

        private static string s_Table = "Common_App_UpdateDistributionPackage";
        /// <summary>
        /// Positions 4 and 5 hold BlockIndex and PackageBlock. Deploy selects the package gateway's
        /// ColumnList entries at those positions. InsertPackages also fills its seven values in
        /// this same column order.
        /// </summary>
        private static string[] s_Columns = new string[] { "AppId", "AppAlias", "Module", "InstallMode", "BlockIndex", "PackageBlock", "UpdateProgramType" };
        /// <summary>
        /// BlockIndex is added to the five distribution keys, so one distribution can own many
        /// rows, one per block.
        /// </summary>
        private static string[] s_Keys = new string[] { "AppId", "AppAlias", "Module", "InstallMode", "BlockIndex", "UpdateProgramType" };

        #endregion

        #region SELECT

        /// <summary>
        /// キーを指定して行を検索します。
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="AppAlias"></param>
        /// <param name="Module"></param>
        /// <param name="InstallMode"></param>
        /// <param name="BlockIndex"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>結果セットを返すリーダー・オブジェクト。</returns>
        public virtual IDataReader Select(string AppId, string AppAlias, string Module, string InstallMode, int BlockIndex, UpdateProgramType UpdateProgramType)
        {
            // Binds all six key values, which addresses exactly one block of one distribution.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            // BlockIndex is bound as Int32 with no size, which is how InsertPackages numbers
            // blocks: 0, 1, 2 and so on.
            paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex", DbType.Int32, BlockIndex));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

            // The returned reader stays open until the caller disposes it.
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
        /// <param name="BlockIndex"></param>
        /// <param name="PackageBlock"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Insert(string AppId, string AppAlias, string Module, string InstallMode, int BlockIndex, byte[] PackageBlock, UpdateProgramType UpdateProgramType)
        {
            // Inserts a single block. Splitting a file into blocks and numbering them is left to
            // the caller, as InsertPackages does.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex", DbType.Int32, BlockIndex));
            // The block's bytes use a size of -1 rather than a fixed width, and Update does the
            // same.
            paramList.Add(DatabaseFactory.CreateParameter("@PackageBlock", DbType.Binary, -1, PackageBlock));
            // The enum is passed without a cast for this Int16 parameter.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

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
        /// <param name="BlockIndex"></param>
        /// <param name="PackageBlock"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Update(string AppId, string AppAlias, string Module, string InstallMode, int BlockIndex, byte[] PackageBlock, UpdateProgramType UpdateProgramType)
        {
            // Binds the same seven parameters as Insert. A type or width change must be made in
            // both methods.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex", DbType.Int32, BlockIndex));
            paramList.Add(DatabaseFactory.CreateParameter("@PackageBlock", DbType.Binary, -1, PackageBlock));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

            // The affected-row count from ExecuteCommand is returned unchanged.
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
        /// <param name="BlockIndex"></param>
        /// <param name="UpdateProgramType"></param>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete(string AppId, string AppAlias, string Module, string InstallMode, int BlockIndex, UpdateProgramType UpdateProgramType)
        {
            // Binds all six keys, so only the one block at BlockIndex is targeted. DeleteCore in
            // DACommonUpdateDistribution removes every block instead, because it leaves BlockIndex
            // out.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            paramList.Add(DatabaseFactory.CreateParameter("@AppAlias", DbType.String, 16, AppAlias));
            paramList.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            paramList.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex", DbType.Int32, BlockIndex));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateProgramType", DbType.Int16, UpdateProgramType));

            return ExecuteCommand(DeleteCommand, paramList);
        }

        /// <summary>
        /// アプリケーションIDを指定して同一グループの行を削除します。
        /// </summary>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete(string AppId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Only @AppId is bound, so the other key columns, including BlockIndex, are left
            // unconstrained by this call.
            paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));

            return ExecuteCommand(DeleteByFirstKeyCommand, paramList);
        }

        /// <summary>
        /// テーブルの全行を削除します。
        /// </summary>
        /// <returns>操作に影響を受けた行数。</returns>
        public virtual int Delete()
        {
            // No parameters are bound for this statement.
            return ExecuteCommand(DeleteAllCommand);
        }

        #endregion

    }

}
