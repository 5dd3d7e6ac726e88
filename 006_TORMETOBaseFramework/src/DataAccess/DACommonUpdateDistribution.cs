/*
 * Stores update programs as one row in a main table plus their file content split into numbered
 * blocks in a package table, and writes that content back out as a file. Insert writes the main
 * row through the main gateway, then, if PackageFilePath is set, reads the file in chunks of up to
 * 512000 bytes and inserts each chunk through a prepared command on the package gateway's
 * database. Deploy joins the two tables on their five shared key columns, orders the result by
 * BlockIndex and appends each block to the output file. Delete removes the package rows and then
 * the main row using the same five filters. Select only reads the main table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 更新プログラム配布テーブルのデータアクセスオブジェクトクラスです。
    /// </summary>
    [ExceptionContext("更新プログラム配布", "DAUPD000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonUpdateDistribution : ContextBoundObject
    {
        /// <summary>
        /// 件名です。
        /// </summary>
        internal const string Subject = "更新プログラム配布";

        /// <summary>
        /// コードです。
        /// </summary>
        internal const string Code = "DAUPD";

        /// <summary>
        /// メインテーブルの主キーの識別文字列です。
        /// </summary>
        internal const string PK_Common_App_UpdateDistribution = "PK_Common_App_UpdateDistribution";

        /// <summary>
        /// パッケージテーブルの主キーの識別文字列です。
        /// </summary>
        internal const string PK_Common_App_UpdateDistributionPackage = "PK_Common_App_UpdateDistributionPackage";

        /// <summary>
        /// Both gateways are set once in the constructor and used by every operation in this class.
        /// </summary>
        private readonly Common_App_UpdateDistributionGateway m_UpdateDistributionGateway;
        private readonly Common_App_UpdateDistributionPackageGateway m_UpdateDistributionPackageGateway;

        /// <summary>
        /// DACommonUpdateDistribution のインスタンスを初期化します。
        /// </summary>
        public DACommonUpdateDistribution()
            : this(null, null)
        {
        }

        /// <summary>
        /// 指定したデータベース操作のインスタンスを使用して DACommonUpdateDistribution のインスタンスを初期化します。
        /// </summary>
        /// <param name="gateway">テーブルゲートウェイのインスタンス。</param>
        /// <param name="packageGateway">テーブルパッケージゲートウェイのインスタンス。</param>
        public DACommonUpdateDistribution(Common_App_UpdateDistributionGateway gateway, Common_App_UpdateDistributionPackageGateway packageGateway)
        {
            // Passing null for either gateway makes the constructor build a new default gateway of
            // that type, so the parameterless constructor always ends up with two working
            // gateways.
            m_UpdateDistributionGateway = gateway ?? new Common_App_UpdateDistributionGateway();
            m_UpdateDistributionPackageGateway = packageGateway ?? new Common_App_UpdateDistributionPackageGateway();
        }

        /// <summary>
        /// 指定したファイルパスのファイルを読み取りモードで開くストリームを作成します。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal virtual Stream CreateFileReadStream(string filePath)
        {
            // With FileMode.Open a missing file raises FileNotFoundException instead of creating a
            // new file. InsertPackages only reaches this call when PackageFilePath is non-empty.
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// 指定したファイルパスのファイルを上書き書き込みモードで開くストリームを作成します。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal virtual Stream CreateFileWriteStream(string filePath)
        {
            // FileMode.Create creates the file if it is missing. Otherwise the existing content
            // is discarded before Deploy writes.
            return new FileStream(filePath, FileMode.Create, FileAccess.Write);
        }

        /// <summary>
        /// SELECT WHERE句文字列を構成します。
        /// </summary>
        protected void AppendWherePhrase(BECommonUpdateDistributionCondition beCondition, WhereQueryBuilder builder)
        {
            // A missing builder is rejected before anything is appended to the query.
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }
            // A null condition adds no filters, so Select then returns every row of the main table
            // in its ORDER BY order.
            if (beCondition == null)
            {
                return;
            }

            // The widths 10, 16, 16 and 10 match the parameter sizes that the gateways use for the
            // same columns.
            builder.AppendString("AppId", beCondition.AppId, 10);
            builder.AppendString("AppAlias", beCondition.AppAlias, 16);
            builder.AppendStringCollection("Module", beCondition.Module, 16);
            builder.AppendString("InstallMode", beCondition.InstallMode, 10);
            builder.Append("UpdateProgramType", beCondition.UpdateProgramType);
        }

        #region SELECT

        /// <summary>
        /// 更新プログラム配布テーブルを検索します。
        /// </summary>
        /// <param name="beCondition">更新プログラム配布テーブルの検索条件のエンティティ。</param>
        /// <returns>更新プログラム配布テーブルのエンティティのジェネリック・リスト。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonUpdateDistribution> Select(BECommonUpdateDistributionCondition beCondition)
        {
            // SQLの生成
            StringBuilder sql = new StringBuilder();
            // The builder wraps the same StringBuilder as the query. The filters therefore land
            // after SelectPhrase and before the ORDER BY appended next, so the order of these
            // appends matters.
            WhereQueryBuilder condition = new WhereQueryBuilder(sql);
            sql.Append(m_UpdateDistributionGateway.SelectPhrase);
            this.AppendWherePhrase(beCondition, condition);
            sql.Append(" ORDER BY AppId, AppAlias, Module, InstallMode, UpdateProgramType");

            // SQLの実行
            List<BECommonUpdateDistribution> beCommonUpdateDistributions = new List<BECommonUpdateDistribution>();
            // The using block disposes the reader once every row has been copied into the list.
            using (IDataReader reader = m_UpdateDistributionGateway.ExecuteReader(sql, condition.Parameters))
            {
                // 検索結果の読み取り
                while (reader.Read())
                {
                    // The index restarts at 0 for each row, and fields are read by position. For
                    // example, PackageSize is position 12 and UpdateProgramType is position 14, so
                    // the select phrase must list the columns in s_Columns order.
                    int index = 0;
                    BECommonUpdateDistribution beCommonUpdateDistribution = new BECommonUpdateDistribution
                                                                            {
                                                                                AppId = TableGateway.FromDBString(reader, index++),
                                                                                AppAlias = TableGateway.FromDBString(reader, index++),
                                                                                Module = TableGateway.FromDBString(reader, index++),
                                                                                InstallMode = TableGateway.FromDBString(reader, index++),
                                                                                AppName = TableGateway.FromDBString(reader, index++),
                                                                                ProgramVersion = TableGateway.FromDBString(reader, index++),
                                                                                PublicVersion = TableGateway.FromDBString(reader, index++),
                                                                                PublicRevision = TableGateway.FromDBString(reader, index++),
                                                                                SerialNo = TableGateway.FromDBString(reader, index++),
                                                                                Tel = TableGateway.FromDBString(reader, index++),
                                                                                ProductNo = TableGateway.FromDBString(reader, index++),
                                                                                UpdateEntry = TableGateway.FromDBString(reader, index++),
                                                                                PackageSize = reader.GetInt64(index++),
                                                                                PackageHash = TableGateway.FromDBString(reader, index++),
                                                                                UpdateProgramType = (UpdateProgramType)reader.GetInt16(index++),
                                                                                UpdatePatch = TableGateway.FromDBString(reader, index++),
                                                                            };
                    beCommonUpdateDistributions.Add(beCommonUpdateDistribution);
                }
            }
            // When no row matches, an empty list is returned, not null.
            return beCommonUpdateDistributions;
        }

        /// <summary>
        /// 更新プログラムファイルを配布します。
        /// </summary>
        /// <param name="appId">アプリケーションID。</param>
        /// <param name="appAlias">アプリケーション別名。</param>
        /// <param name="module">モジュール。</param>
        /// <param name="installMode">インストールモード。</param>
        /// <param name="updateProgramType">更新プログラムの種類。</param>
        /// <param name="updateProgramFilePath">出力する更新プログラムファイルのパス。</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void Deploy(string appId, string appAlias, string module, string installMode, UpdateProgramType updateProgramType, string updateProgramFilePath)
        {
            // 引数のチェック
            if (string.IsNullOrEmpty(appId))
            {
                // An empty string is rejected the same way as null, and both raise
                // ArgumentNullException with the parameter's name.
                throw new ArgumentNullException("appId");
            }
            if (string.IsNullOrEmpty(appAlias))
            {
                throw new ArgumentNullException("appAlias");
            }
            if (string.IsNullOrEmpty(module))
            {
                throw new ArgumentNullException("module");
            }
            if (string.IsNullOrEmpty(installMode))
            {
                throw new ArgumentNullException("installMode");
            }
            if (string.IsNullOrEmpty(updateProgramFilePath))
            {
                throw new ArgumentNullException("updateProgramFilePath");
            }

            // SQLの生成
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder parameters = new WhereQueryBuilder(sql);

            string table1 = "T1";
            string table2 = "T2";
            sql.Append("SELECT ");
            // Every main-table column is listed first with the T1 alias, so those columns take
            // reader positions 0 to ColumnList.Count()-1.
            foreach (string columnName in m_UpdateDistributionGateway.ColumnList)
            {
                sql.Append(table1 + "." + columnName + ", ");
            }
            // The package columns at ColumnList positions 4 and 5 (BlockIndex and PackageBlock in
            // the package gateway's column array) follow directly after the main columns.
            sql.Append(table2 + "." + m_UpdateDistributionPackageGateway.ColumnList[4] + ", ");
            sql.Append(table2 + "." + m_UpdateDistributionPackageGateway.ColumnList[5] + " ");
            sql.Append("FROM ");
            // A LEFT OUTER JOIN still returns a matching main row that has no blocks, with both T2
            // columns empty.
            sql.Append(m_UpdateDistributionGateway.TableName + " " + table1 + " LEFT OUTER JOIN ");
            sql.Append(m_UpdateDistributionPackageGateway.TableName + " " + table2 + " ON (");
            // The join uses the five shared key columns but not BlockIndex, so one result row
            // comes back for each stored block of the distribution.
            sql.Append(table1 + ".AppId = " + table2 + ".AppId AND ");
            sql.Append(table1 + ".AppAlias = " + table2 + ".AppAlias AND ");
            sql.Append(table1 + ".Module = " + table2 + ".Module AND ");
            sql.Append(table1 + ".InstallMode = " + table2 + ".InstallMode AND ");
            sql.Append(table1 + ".UpdateProgramType = " + table2 + ".UpdateProgramType)");

            // These filters are written into the same StringBuilder after the FROM clause and
            // before the ORDER BY added below.
            parameters.AppendString(table1 + ".AppId", appId, 10);
            parameters.AppendString(table1 + ".AppAlias", appAlias, 16);
            parameters.AppendString(table1 + ".Module", module, 16);
            parameters.AppendString(table1 + ".InstallMode", installMode, 10);
            // The enum is cast to short? to suit Append and the Int16 column.
            parameters.Append(table1 + ".UpdateProgramType", (short?)updateProgramType);

            // All five filters are fixed, so BlockIndex is the only sort key that varies. Blocks
            // therefore arrive in the order InsertPackages numbered them.
            sql.Append(" ORDER BY " + table1 + ".AppId, " + table1 + ".AppAlias, " + table1 + ".Module, " + table1 + ".InstallMode, " + table1 + ".UpdateProgramType, " + table2 + ".BlockIndex");

            // SQLの実行
            using (IDataReader reader = m_UpdateDistributionGateway.ExecuteReader(sql, parameters.Parameters))
            {
                // パッケージデータが存在する場合はアップデートプログラムファイルを配布する。
                using (Stream stream = CreateFileWriteStream(updateProgramFilePath))
                {
                    // The output stream is opened before the first Read, so the file is created or
                    // emptied even when no row matches. Each row then appends its block after the
                    // previous one.
                    while (reader.Read())
                    {
                        // The count of main columns is the reader position of T2's first column.
                        // For example, with 16 main columns, BlockIndex sits at position 16, and
                        // the increment moves the index to 17, where the block is.
                        int index = m_UpdateDistributionGateway.ColumnList.Count();
                        index++;
                        byte[] currentBlock = TableGateway.FromDBBytes(reader, index++);
                        // The whole block array is written, so its length decides how many bytes
                        // this row adds to the file.
                        stream.Write(currentBlock, 0, currentBlock.Length);
                    }
                }
            }
        }

        #endregion

        #region INSERT

        /// <summary>
        /// 更新プログラム配布テーブルの行を追加します。
        /// </summary>
        /// <param name="beUpdateDistribution">更新プログラム配布テーブルのエンティティ。</param>
        /// <returns>操作に影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert(BECommonUpdateDistribution beUpdateDistribution)
        {
            if (beUpdateDistribution == null)
            {
                // A null entity is rejected before any table is touched.
                throw new ArgumentNullException("beUpdateDistribution");
            }

            // インサート
            int affectedRow = m_UpdateDistributionGateway.Insert(beUpdateDistribution.AppId, beUpdateDistribution.AppAlias, beUpdateDistribution.Module, beUpdateDistribution.InstallMode, beUpdateDistribution.AppName, beUpdateDistribution.ProgramVersion, beUpdateDistribution.PublicVersion, beUpdateDistribution.PublicRevision, beUpdateDistribution.SerialNo, beUpdateDistribution.Tel, beUpdateDistribution.ProductNo, beUpdateDistribution.UpdateEntry, beUpdateDistribution.PackageSize, beUpdateDistribution.PackageHash, beUpdateDistribution.UpdateProgramType, beUpdateDistribution.UpdatePatch);

            // アップデートプログラムのデータが存在する場合は、アップデートプログラムのパッケージテーブルに挿入。
            if (!string.IsNullOrEmpty(beUpdateDistribution.PackageFilePath))
            {
                // Blocks are inserted only when a package file path is given. The number of blocks
                // inserted is discarded, so the value returned counts only the main-table row.
                this.InsertPackages(beUpdateDistribution);
            }

            return affectedRow;
        }

        /// <summary>
        /// パッケージファイルのデータを分割して、更新プログラム配布パッケージテーブルに挿入します。
        /// </summary>
        /// <param name="beUpdateDistribution"></param>
        /// <returns></returns>
        protected virtual int InsertPackages(BECommonUpdateDistribution beUpdateDistribution)
        {
            // SQLの生成
            InsertCommandBuilder command = new InsertCommandBuilder(this.m_UpdateDistributionPackageGateway.TableName);
            // The seven columns are declared in the same order as the values array filled for each
            // block below, and with the same widths as the package gateway.
            command.Append("AppId", DbType.String, 10);
            command.Append("AppAlias", DbType.String, 16);
            command.Append("Module", DbType.String, 16);
            command.Append("InstallMode", DbType.String, 10);
            command.Append("BlockIndex", DbType.Int32);
            command.Append("PackageBlock", DbType.Binary, -1);
            command.Append("UpdateProgramType", DbType.Int16);

            IDatabase database = m_UpdateDistributionPackageGateway.Database;

            // The insert is prepared once and then executed once for each block, with only the
            // values changing between runs.
            database.CreatePreparedCommand(command.ToString(), command.GetParameterArray());

            // Blocks are numbered from 0, which is the order Deploy sorts them back into.
            int blockIndex = 0;
            int readCount;
            int insertCount = 0;

            try
            {
                using (Stream readStream = CreateFileReadStream(beUpdateDistribution.PackageFilePath))
                {
                    while (true)
                    {
                        // ファイルを読み込む
                        byte[] buffer = new byte[512000];
                        // Each Read fills at most 512000 bytes. For example, a 1,100,000-byte file
                        // read in full chunks gives blocks 0 and 1 of 512000 bytes and block 2 of
                        // 76000 bytes, and the method returns 3.
                        readCount = readStream.Read(buffer, 0, buffer.Length);
                        // A count of 0 marks the end of the stream. An empty file therefore
                        // inserts no rows and the method returns 0.
                        if (readCount == 0)
                        {
                            break;
                        }

                        // ファイルデータを更新プログラムパッケージテーブルに挿入する
                        object[] values = new object[7];
                        int index = 0;
                        values[index++] = TableGateway.ToDBString(beUpdateDistribution.AppId);
                        values[index++] = TableGateway.ToDBString(beUpdateDistribution.AppAlias);
                        values[index++] = TableGateway.ToDBString(beUpdateDistribution.Module);
                        values[index++] = TableGateway.ToDBString(beUpdateDistribution.InstallMode);
                        // Post-increment stores the current number and then advances it for the
                        // next block.
                        values[index++] = blockIndex++;
                        // Take(readCount) trims the buffer so that a short final chunk does not
                        // store trailing zero bytes.
                        values[index++] = TableGateway.ToDBBytes(buffer.Take(readCount).ToArray());
                        // The enum is cast to short to match the Int16 column declared above.
                        values[index++] = (short)beUpdateDistribution.UpdateProgramType;

                        database.ExecutePreparedCommand(values);
                        insertCount++;
                    }

                    // This is the number of blocks inserted, one for each non-empty Read.
                    return insertCount;
                }
            }
            finally
            {
                // The prepared command is cleared once the work ends, whether or not it succeeded.
                database.ClearPreparedCommand();
            }
        }

        #endregion

        #region DELETE

        /// <summary>
        /// 更新プログラム配布テーブルの行を削除します。
        /// </summary>
        /// <param name="beUpdateDistribution">更新プログラム配布テーブルのエンティティ。</param>
        /// <returns>操作に影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BECommonUpdateDistribution beUpdateDistribution)
        {
            if (beUpdateDistribution == null)
            {
                // A null entity is rejected. After this check, the package rows are deleted first
                // and then the main row, and only the main table's affected count is returned.
                throw new ArgumentNullException("beUpdateDistribution");
            }

            // アップデートプログラムの削除
            DeleteCore(m_UpdateDistributionPackageGateway, beUpdateDistribution);

            // 更新プログラム配布の削除
            return DeleteCore(m_UpdateDistributionGateway, beUpdateDistribution);
        }

        /// <summary>
        /// Builds a DELETE for whichever gateway's table is passed and filters on the five
        /// distribution keys only. On the package table every block of the distribution goes in one
        /// statement, and the statement runs directly on the gateway's Database.
        /// </summary>
        protected virtual int DeleteCore(TableGateway gateway, BECommonUpdateDistribution beUpdateDistribution)
        {
            // SQLの生成
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder parameters = new WhereQueryBuilder(sql);
            // The filters below are written into the same StringBuilder, after this DELETE FROM
            // clause.
            sql.AppendFormat("DELETE FROM {0}", gateway.TableName);

            parameters.AppendString("AppId", beUpdateDistribution.AppId, 10);
            parameters.AppendString("AppAlias", beUpdateDistribution.AppAlias, 16);
            parameters.AppendString("Module", beUpdateDistribution.Module, 16);
            parameters.AppendString("InstallMode", beUpdateDistribution.InstallMode, 10);
            // The enum is cast to short? to match the Int16 UpdateProgramType column, as in
            // Deploy.
            parameters.Append("UpdateProgramType", (short?)beUpdateDistribution.UpdateProgramType);

            // SQLの実行
            return gateway.Database.ExecuteCommand(sql.ToString(), parameters.Parameters.ToArray());
        }

        #endregion

    }

}
