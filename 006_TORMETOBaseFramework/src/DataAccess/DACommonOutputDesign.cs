/*
 * Reads and writes two tables for one application id: a catalog of output designs keyed by name
 * and program id, and the designs themselves, whose binary layout is keyed by name. Each statement
 * filters on or writes AppId. Catalog searches get their WHERE clause from CatalogWhere and pass
 * the builder's collected parameters with the query, while the other statements pass fixed
 * parameter arrays. Insert and update methods stamp DateTime.Now into the object passed in before
 * writing it, and DeleteAll clears both tables for one application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 出力デザイン（Common_App_OutputDesign）と、その目録（Common_App_OutputDesignCatalog）のデータアクセスです。
    /// </summary>
    [ExceptionContext(DACommonOutputDesign.Subject, "DAODS000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonOutputDesign : ContextBoundObject
    {
        /// <summary>
        /// Used as the subject argument of the ExceptionContext attribute above, so it has to stay
        /// a compile-time constant.
        /// </summary>
        internal const string Subject = "出力デザイン";
        private const string DesignTable = "Common_App_OutputDesign";
        private const string CatalogTable = "Common_App_OutputDesignCatalog";

        /// <summary>
        /// Binds the application id as a string of length 10, the same length CatalogWhere uses, so
        /// every statement in this class passes AppId the same way.
        /// </summary>
        private static IDbDataParameter AppIdParameter(string appId)
        {
            return DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId);
        }

        /// <summary>
        /// Adds the AppId filter every time, but adds the Name and ProgramId filters only when a
        /// condition object is given. The builder writes into the same StringBuilder as the caller,
        /// so it must run before ORDER BY or lock text is appended. Its collected parameters are
        /// read back with GetParameterArray.
        /// </summary>
        private static WhereQueryBuilder CatalogWhere(StringBuilder query, string appId, BECommonOutputDesignCondition condition)
        {
            var where = new WhereQueryBuilder(query);
            where.AppendString("AppId", appId, 10);
            if (condition != null)
            {
                where.AppendString("Name", condition.Name, 64);
                where.AppendString("ProgramId", condition.ProgramId, 10);
            }
            return where;
        }

        /// <summary>目録を検索します。<paramref name="forUpdate"/> なら行ロックを取ります。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonOutputDesignCatalog> SelectCatalog(string appId, BECommonOutputDesignCondition condition, bool forUpdate)
        {
            var query = new StringBuilder("SELECT Name, ProgramId, DesignType, UpdateTime FROM " + CatalogTable);
            WhereQueryBuilder where = CatalogWhere(query, appId, condition);
            // The sort comes after the WHERE text written by CatalogWhere. With no condition, all
            // catalog rows of the application are listed by name, then by program id.
            query.Append(" ORDER BY Name, ProgramId");
            // The lock hint is appended last, after ORDER BY. When forUpdate is false, no lock
            // text is added at all.
            if (forUpdate)
            {
                query.Append(" ").Append(DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            var catalogs = new List<BECommonOutputDesignCatalog>();
            using (IDataReader reader = new Database().ExecuteReader(query.ToString(), where.GetParameterArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // The columns are read by position, so this order must match the SELECT list:
                    // 0 Name, 1 ProgramId, 2 DesignType, 3 UpdateTime.
                    catalogs.Add(new BECommonOutputDesignCatalog
                    {
                        Name = TableGateway.FromDBString(reader, 0),
                        ProgramId = TableGateway.FromDBString(reader, 1),
                        DesignType = (OutputDesignType)reader.GetInt16(2),
                        UpdateTime = TableGateway.FromDBDateTime(reader, 3),
                    });
                }
            }
            return catalogs;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCatalogCount(string appId, BECommonOutputDesignCondition condition)
        {
            // Uses the same CatalogWhere filter as SelectCatalog, so for the same arguments and
            // unchanged data the count equals the number of rows SelectCatalog returns.
            var query = new StringBuilder("SELECT COUNT(*) FROM " + CatalogTable);
            WhereQueryBuilder where = CatalogWhere(query, appId, condition);
            return Convert.ToInt32(new Database().ExecuteScalar(query.ToString(), where.GetParameterArray()));
        }

        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertCatalog(string appId, BECommonOutputDesignCatalog catalog)
        {
            // The timestamp is written into the caller's object before the insert, so after the
            // call catalog.UpdateTime holds the value that was stored.
            catalog.UpdateTime = DateTime.Now;
            return new Database().ExecuteCommand(
                "INSERT INTO " + CatalogTable + " (AppId, Name, ProgramId, DesignType, UpdateTime) VALUES (@AppId, @Name, @ProgramId, @DesignType, @UpdateTime)",
                new[]
                {
                    AppIdParameter(appId),
                    DatabaseFactory.CreateParameter("@Name", DbType.String, 64, catalog.Name),
                    DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, catalog.ProgramId),
                    DatabaseFactory.CreateParameter("@DesignType", DbType.Int16, (short)catalog.DesignType),
                    DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, catalog.UpdateTime),
                });
        }

        /// <summary>
        /// The DesignType enum is bound as Int16 through a (short) cast, which mirrors the GetInt16
        /// read in SelectCatalog.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateCatalog(string appId, BECommonOutputDesignCatalog catalog)
        {
            // Only DesignType and UpdateTime change. AppId, Name and ProgramId pick the row, so a
            // key that matches nothing updates no row and returns 0.
            catalog.UpdateTime = DateTime.Now;
            return new Database().ExecuteCommand(
                "UPDATE " + CatalogTable + " SET DesignType = @DesignType, UpdateTime = @UpdateTime WHERE AppId = @AppId AND Name = @Name AND ProgramId = @ProgramId",
                new[]
                {
                    AppIdParameter(appId),
                    DatabaseFactory.CreateParameter("@Name", DbType.String, 64, catalog.Name),
                    DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, catalog.ProgramId),
                    DatabaseFactory.CreateParameter("@DesignType", DbType.Int16, (short)catalog.DesignType),
                    DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, catalog.UpdateTime),
                });
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteCatalog(string appId, string name, string programId)
        {
            // Returns the number of rows deleted, which is 0 when no catalog entry has this key.
            return new Database().ExecuteCommand(
                "DELETE FROM " + CatalogTable + " WHERE AppId = @AppId AND Name = @Name AND ProgramId = @ProgramId",
                new[]
                {
                    AppIdParameter(appId),
                    DatabaseFactory.CreateParameter("@Name", DbType.String, 64, name),
                    DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, programId),
                });
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BECommonOutputDesign SelectDesign(string appId, string name)
        {
            using (IDataReader reader = new Database().ExecuteReader(
                "SELECT Name, Layout, UpdateTime FROM " + DesignTable + " WHERE AppId = @AppId AND Name = @Name",
                new[] { AppIdParameter(appId), DatabaseFactory.CreateParameter("@Name", DbType.String, 64, name) }, CommandBehavior.Default))
            {
                // A missing design gives null rather than an exception. Only the first row is
                // read.
                if (!reader.Read())
                {
                    return null;
                }
                return new BECommonOutputDesign
                {
                    Name = TableGateway.FromDBString(reader, 0),
                    Layout = TableGateway.FromDBBytes(reader, 1),
                    UpdateTime = TableGateway.FromDBDateTime(reader, 2),
                };
            }
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectDesignCount(string appId, string name)
        {
            // The count is taken on the same AppId and Name key as SelectDesign, so 0 means
            // SelectDesign would return null.
            return Convert.ToInt32(new Database().ExecuteScalar(
                "SELECT COUNT(*) FROM " + DesignTable + " WHERE AppId = @AppId AND Name = @Name",
                new[] { AppIdParameter(appId), DatabaseFactory.CreateParameter("@Name", DbType.String, 64, name) }));
        }

        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertDesign(string appId, BECommonOutputDesign design)
        {
            // The stamped time goes back into the caller's object. The Layout bytes pass through
            // TableGateway.ToDBBytes and are bound as Binary.
            design.UpdateTime = DateTime.Now;
            return new Database().ExecuteCommand(
                "INSERT INTO " + DesignTable + " (AppId, Name, Layout, UpdateTime) VALUES (@AppId, @Name, @Layout, @UpdateTime)",
                new[]
                {
                    AppIdParameter(appId),
                    DatabaseFactory.CreateParameter("@Name", DbType.String, 64, design.Name),
                    DatabaseFactory.CreateParameter("@Layout", DbType.Binary, TableGateway.ToDBBytes(design.Layout)),
                    DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, design.UpdateTime),
                });
        }

        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateDesign(string appId, BECommonOutputDesign design)
        {
            design.UpdateTime = DateTime.Now;
            // Replaces the Layout and the timestamp for an existing name. If no row has this name,
            // the statement updates nothing and returns 0.
            return new Database().ExecuteCommand(
                "UPDATE " + DesignTable + " SET Layout = @Layout, UpdateTime = @UpdateTime WHERE AppId = @AppId AND Name = @Name",
                new[]
                {
                    AppIdParameter(appId),
                    DatabaseFactory.CreateParameter("@Name", DbType.String, 64, design.Name),
                    DatabaseFactory.CreateParameter("@Layout", DbType.Binary, TableGateway.ToDBBytes(design.Layout)),
                    DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, design.UpdateTime),
                });
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteDesign(string appId, string name)
        {
            // Removes only the design row. Any catalog rows with the same name are left in place.
            return new Database().ExecuteCommand(
                "DELETE FROM " + DesignTable + " WHERE AppId = @AppId AND Name = @Name",
                new[] { AppIdParameter(appId), DatabaseFactory.CreateParameter("@Name", DbType.String, 64, name) });
        }

        /// <summary>アプリケーションの目録とデザインをすべて削除し、削除した行数を返します。</summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAll(string appId)
        {
            // Catalog rows are deleted first, then designs, both on one Database instance. The
            // result is the sum: for example, 3 catalog rows and 2 design rows give 5.
            var db = new Database();
            return db.ExecuteCommand("DELETE FROM " + CatalogTable + " WHERE AppId = @AppId", new[] { AppIdParameter(appId) })
                + db.ExecuteCommand("DELETE FROM " + DesignTable + " WHERE AppId = @AppId", new[] { AppIdParameter(appId) });
        }
    }
}
