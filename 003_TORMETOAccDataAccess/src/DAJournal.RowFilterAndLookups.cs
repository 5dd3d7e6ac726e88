/*
 * Builds and runs SQL reads over journal data. The account-key helpers sort a list of debit or
 * credit keys (KmkId, HojoId, ShoId) into groups by how many of the three ids are set. They turn
 * each group into numbered Int32 parameters and one condition on the DrData or CrData alias, then
 * append all conditions as one OR chain to a caller's WhereQueryBuilder. The reference-master path
 * reads four columns from JournalData, in batches of header ids, and maps each row to an entity.
 * The public lookups each open a Database, run fixed SQL against JournalHeader (joined to
 * AccAreaUser for approval rights), and copy column 0 of each row into a list or entity.
 */
using TORMETO.BaseFramework;
using System;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <exclude/>
    internal partial class DAJournal : System.ContextBoundObject
    {
        #region 出力時にメリハリを出力するための仕訳科目科目補助情報を絞り込むのに使用するメソッド
        private static WhereQueryBuilder MakeSelectJournalRowWhereJournalKmkHojoQuery
            (WhereQueryBuilder whereQuery, List<BEJournalKmkHojo> journalKmkHojoList)
        {
            // An entry with HojoId 0 falls in this group whatever its ShoId is, so a nonzero ShoId
            // without a HojoId is ignored and only the KmkId is matched.
            List<BEJournalKmkHojo> drKmkNotHojo = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Dr && entity.HojoId == 0);
            });
            List<BEJournalKmkHojo> crKmkNotHojo = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Cr && entity.HojoId == 0);
            });
            // A zero ShoId means that key matches rows with the given KmkId and HojoId under any
            // ShoId, because the condition built for this group never mentions ShoId.
            List<BEJournalKmkHojo> drKmkHojoNotSho = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Dr && entity.HojoId != 0 && entity.ShoId == 0);
            });
            List<BEJournalKmkHojo> crKmkHojoNotSho = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Cr && entity.HojoId != 0 && entity.ShoId == 0);
            });
            List<BEJournalKmkHojo> drAllKey = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Dr && entity.HojoId != 0 && entity.ShoId != 0);
            });
            List<BEJournalKmkHojo> crAllKey = journalKmkHojoList.FindAll(delegate(BEJournalKmkHojo entity)
            {
                return (entity.DrCrMode == DrCrMode.Cr && entity.HojoId != 0 && entity.ShoId != 0);
            });

            // Each group gets its own name prefix, and every suffix is only digits, so no two
            // parameters in the finished clause share a name.
            List<IDbDataParameter> drKmkNotHojoParameters = CreateDataParameterList
                ("@DrKmkNotHojo", drKmkNotHojo.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            List<IDbDataParameter> crKmkNotHojoParameters = CreateDataParameterList
                ("@CrKmkNotHojo", crKmkNotHojo.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            List<IDbDataParameter> drKmkHojoNotShoKmkParameters = CreateDataParameterList
                ("@DrKmkHojoNotSho_Kmk", drKmkHojoNotSho.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            List<IDbDataParameter> crKmkHojoNotShoKmkParameters = CreateDataParameterList
                ("@CrKmkHojoNotSho_Kmk", crKmkHojoNotSho.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            // The Kmk and Hojo lists for one group are projected from the same filtered list, so
            // index i in both belongs to the same entry; CreateKeyCondition relies on that
            // pairing.
            List<IDbDataParameter> drKmkHojoNotShoHojoParameters = CreateDataParameterList
                ("@DrKmkHojoNotSho_Hojo", drKmkHojoNotSho.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.HojoId; }));
            List<IDbDataParameter> crKmkHojoNotShoHojoParameters = CreateDataParameterList
                ("@CrKmkHojoNotSho_Hojo", crKmkHojoNotSho.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.HojoId; }));

            List<IDbDataParameter> drKmkParameters = CreateDataParameterList
                ("@DrKmk", drAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            List<IDbDataParameter> crKmkParameters = CreateDataParameterList
                ("@CrKmk", crAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.KmkId; }));
            List<IDbDataParameter> drHojoParameters = CreateDataParameterList
                ("@DrHojo", drAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.HojoId; }));
            List<IDbDataParameter> crHojoParameters = CreateDataParameterList
                ("@CrHojo", crAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.HojoId; }));
            List<IDbDataParameter> drShoParameters = CreateDataParameterList
                ("@DrSho", drAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.ShoId; }));
            List<IDbDataParameter> crShoParameters = CreateDataParameterList
                ("@CrSho", crAllKey.ConvertAll<int>(delegate(BEJournalKmkHojo entity) { return entity.ShoId; }));

            List<string> conditionQueryList = new List<string>();

            // Each key is tested as a whole, all of its columns together. Keys (1,10,100) and
            // (2,20,200) therefore do not match a row holding (1,20,100). The three
            // lists come from the same drAllKey list, so they always have the same length.
            if (drAllKey.Count > 0)
            {
                // A parameter list is added to whereQuery only when its condition is emitted, so
                // the builder never carries parameters that the SQL does not reference.
                conditionQueryList.Add(CreateKeyCondition("DrData", drKmkParameters, drHojoParameters, drShoParameters));
                whereQuery.Parameters.AddRange(drKmkParameters);
                whereQuery.Parameters.AddRange(drHojoParameters);
                whereQuery.Parameters.AddRange(drShoParameters);
            }
            if (crAllKey.Count > 0)
            {
                conditionQueryList.Add(CreateKeyCondition("CrData", crKmkParameters, crHojoParameters, crShoParameters));
                whereQuery.Parameters.AddRange(crKmkParameters);
                whereQuery.Parameters.AddRange(crHojoParameters);
                whereQuery.Parameters.AddRange(crShoParameters);
            }
            // Testing the Kmk list count is enough, because the Hojo list for this group has the
            // same length.
            if (drKmkHojoNotShoKmkParameters.Count > 0)
            {
                conditionQueryList.Add(CreateKeyCondition("DrData", drKmkHojoNotShoKmkParameters, drKmkHojoNotShoHojoParameters, null));
                whereQuery.Parameters.AddRange(drKmkHojoNotShoKmkParameters);
                whereQuery.Parameters.AddRange(drKmkHojoNotShoHojoParameters);
            }
            if (crKmkHojoNotShoKmkParameters.Count > 0)
            {
                conditionQueryList.Add(CreateKeyCondition("CrData", crKmkHojoNotShoKmkParameters, crKmkHojoNotShoHojoParameters, null));
                whereQuery.Parameters.AddRange(crKmkHojoNotShoKmkParameters);
                whereQuery.Parameters.AddRange(crKmkHojoNotShoHojoParameters);
            }
            // When only the account is given, a plain IN list is enough; there are no other
            // columns that need to be matched together with it.
            if (drKmkNotHojoParameters.Count > 0)
            {
                conditionQueryList.Add(string.Format(
                    "((DrData.KmkId IN ({0})))",
                    CreateParameterName(drKmkNotHojoParameters)));
                whereQuery.Parameters.AddRange(drKmkNotHojoParameters);
            }
            if (crKmkNotHojoParameters.Count > 0)
            {
                conditionQueryList.Add(string.Format(
                    "((CrData.KmkId IN ({0})))",
                    CreateParameterName(crKmkNotHojoParameters)));
                whereQuery.Parameters.AddRange(crKmkNotHojoParameters);
            }
            // An empty input list, or an empty group set, leaves whereQuery unchanged, so the
            // query is not restricted by account at all.
            if (conditionQueryList.Count == 0)
            {
                return whereQuery;
            }
            // The outer parentheses keep the OR chain together as one unit in the SQL, so any
            // other conditions on whereQuery apply to all of its branches.
            string paramertersQuery = "(";
            paramertersQuery += string.Join(" OR ", conditionQueryList.Select(item => item).ToArray());
            paramertersQuery += ")";
            whereQuery.AppendSubQuery(paramertersQuery);
            return whereQuery;
        }

        private static string CreateParameterName(List<IDbDataParameter> parameterList)
        {
            return string.Join(",", parameterList.Select(item => item.ParameterName).ToArray());
        }

        private static string CreateKeyCondition(string tableName, List<IDbDataParameter> kmkParameters,
            List<IDbDataParameter> hojoParameters, List<IDbDataParameter> shoParameters)
        {
            List<string> terms = new List<string>();
            for (int i = 0; i < kmkParameters.Count; i++)
            {
                string term = string.Format("({0}.KmkId = {1} AND {0}.HojoId = {2}",
                    tableName, kmkParameters[i].ParameterName, hojoParameters[i].ParameterName);
                if (shoParameters != null)
                {
                    term += string.Format(" AND {0}.ShoId = {1}", tableName, shoParameters[i].ParameterName);
                }
                terms.Add(term + ")");
            }
            return "(" + string.Join(" OR ", terms.ToArray()) + ")";
        }

        private static List<IDbDataParameter> CreateDataParameterList(string parameterName, List<int> idList)
        {
            List<IDbDataParameter> dataParameterList = new List<IDbDataParameter>();
            int count = 1;
            idList.ForEach(delegate(int entity)
            {
                dataParameterList.Add(DatabaseFactory.CreateParameter(parameterName + count.ToString(), System.Data.DbType.Int32, entity));
                count++;
            });
            return dataParameterList;
        }

        #endregion 出力時にメリハリを出力するための仕訳科目科目補助情報を絞り込むのに使用するメソッド

        /// <summary>
        /// Returns the reference-master rows for the given header ids. A null or empty list runs
        /// one query with no HeaderId filter, which returns every JournalData row. Otherwise the
        /// ids are handed to DATool.SplitParameters with a limit of 2000, one query runs for each
        /// list it returns, and the results are appended in that order.
        /// </summary>
        private List<BEJournalRefMaster> SelectJournalRefMaster(List<int> headerIdList)
        {
            List<BEJournalRefMaster> journalRefMasterList = new List<BEJournalRefMaster>();

            if (headerIdList == null || headerIdList.Count == 0)
            {
                journalRefMasterList.AddRange(SelectJournalRefMasterCore(headerIdList));
            }
            else
            {
                foreach (List<int> idList in DATool.SplitParameters<int>(headerIdList, 2000))
                {
                    journalRefMasterList.AddRange(SelectJournalRefMasterCore(idList));
                }
            }
            return journalRefMasterList;
        }

        /// <summary>
        /// Runs a single query for one batch of header ids and maps every returned row.
        /// </summary>
        private List<BEJournalRefMaster> SelectJournalRefMasterCore(List<int> headerIdList)
        {
            List<BEJournalRefMaster> journalRefMasterList = new List<BEJournalRefMaster>();

            JournalDataGateway gateway = new JournalDataGateway();
            StringBuilder query = new StringBuilder();
            query.Append(MakeSelectJournalRefMasterQuery());

            // The same StringBuilder is handed to the where builder and then executed by the
            // gateway together with that builder's parameter list.
            WhereQueryBuilder whereQuery = MakeJournalRefMasterWhereQuery(query, headerIdList);

            // The using block disposes the reader even when the mapping throws partway through the
            // rows.
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BEJournalRefMaster journalRefMaster = CreateDataFromReaderRefMaster(reader);
                    journalRefMasterList.Add(journalRefMaster);
                }
            }
            return journalRefMasterList;
        }

        /// <summary>
        /// The column order here must match the positional reads in CreateDataFromReaderRefMaster.
        /// </summary>
        private static string MakeSelectJournalRefMasterQuery()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(@"SELECT
                         HeaderId,
                         MgrId,
                         KmkId,
                         BuId
                         FROM JournalData");
            return sql.ToString();
        }

        private static WhereQueryBuilder MakeJournalRefMasterWhereQuery(StringBuilder query, List<int> headerIdList)
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // With no ids the builder adds no condition, which is what lets SelectJournalRefMaster
            // fetch all rows when it gets a null or empty list.
            if (headerIdList != null && headerIdList.Count > 0)
            {
                whereQuery.AppendCollection<int>("HeaderId", headerIdList);
            }

            return whereQuery;
        }

        /// <summary>
        /// BEJournalRefMasterのインスタンスを作成します。
        /// </summary>
        protected static BEJournalRefMaster CreateDataFromReaderRefMaster(IDataReader reader)
        {
            BEJournalRefMaster entity = new BEJournalRefMaster();
            int index = 0;
            entity.JournalHeaderId = reader.GetInt32(index++);
            entity.MgrId = reader.GetInt32(index++);
            entity.KmkId = TableGateway.FromDBInt(reader, index++);
            entity.BuId = TableGateway.FromDBInt(reader, index++);
            return entity;
        }

        /// <summary>
        /// 最新の計上日を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual int GetLastJournalDate()
        {
            int lastJournalDate = 0;

            Database database = new Database();

            string sql = @"SELECT MAX(Date) FROM JournalHeader";

            using (IDataReader reader = database.ExecuteReader(sql, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    lastJournalDate = TableGateway.FromDBInt(reader, 0);
                }
            }

            return lastJournalDate;
        }

        /// <summary>
        /// 入力モジュール名リストを取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<string> GetInputModuleName()
        {
            Database database = new Database();

            string sql = @"SELECT DISTINCT InputModuleName FROM 
                            JournalHeader
                            WHERE InputModuleName IS NOT NULL   
                            ORDER BY InputModuleName";

            List<string> inputModuleNameList = new List<string>();

            using (IDataReader reader = database.ExecuteReader(sql, System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    inputModuleNameList.Add(TableGateway.FromDBString(reader, 0));
                }
            }

            return inputModuleNameList;
        }

        /// <summary>
        /// 各承認段階の最高承認権限を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual BEApprovalLevel GetHighestApprovalLevel()
        {
            Database database = new Database();

            string sql1 = @"SELECT MAX(ApprovalRight) FROM (
                            SELECT ApprovalRight FROM 
                            JournalHeader, 
                            AccAreaUser
                            WHERE 
                            ApprovalAreaUserId1 = AccAreaUser.Id )TARGET ";

            string sql2 = @"SELECT MAX(ApprovalRight) FROM (
                            SELECT ApprovalRight FROM 
                            JournalHeader, 
                            AccAreaUser
                            WHERE 
                            ApprovalAreaUserId2 = AccAreaUser.Id )TARGET ";
            string sql3 = @"SELECT MAX(ApprovalRight) FROM (
                            SELECT ApprovalRight FROM 
                            JournalHeader,  
                            AccAreaUser
                            WHERE 
                            ApprovalAreaUserId3 = AccAreaUser.Id )TARGET ";
            string sql4 = @"SELECT MAX(ApprovalRight) FROM (
                            SELECT ApprovalRight FROM 
                            JournalHeader, 
                            AccAreaUser
                            WHERE 
                            ApprovalAreaUserId4 = AccAreaUser.Id )TARGET ";
            string sql5 = @"SELECT MAX(ApprovalRight) FROM (
                            SELECT ApprovalRight FROM 
                            JournalHeader, 
                            AccAreaUser
                            WHERE 
                            ApprovalAreaUserId5 = AccAreaUser.Id )TARGET ";


            BEApprovalLevel beApprovalLevel = new BEApprovalLevel();

            using (IDataReader reader = database.ExecuteReader(sql1, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        // GetInt16 requires ApprovalRight to come back as a 16-bit integer; the
                        // value is then cast to the ApprovalLevel enum without any range check.
                        beApprovalLevel.ApprovalLevel1 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        beApprovalLevel.ApprovalLevel1 = 0;
                    }
                }
            }
            // The stages are queried one after another, and each reader is disposed before the
            // next query runs on the same Database.
            using (IDataReader reader = database.ExecuteReader(sql2, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        beApprovalLevel.ApprovalLevel2 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        beApprovalLevel.ApprovalLevel2 = 0;
                    }
                }
            }
            using (IDataReader reader = database.ExecuteReader(sql3, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        beApprovalLevel.ApprovalLevel3 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        beApprovalLevel.ApprovalLevel3 = 0;
                    }
                }
            }
            using (IDataReader reader = database.ExecuteReader(sql4, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        beApprovalLevel.ApprovalLevel4 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        beApprovalLevel.ApprovalLevel4 = 0;
                    }
                }
            }
            using (IDataReader reader = database.ExecuteReader(sql5, System.Data.CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        beApprovalLevel.ApprovalLevel5 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        beApprovalLevel.ApprovalLevel5 = 0;
                    }
                }
            }

            return beApprovalLevel;
        }

        /// <summary>
        /// 起票者リストを取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetInputUserList()
        {
            Database database = new Database();

            string sql = @"SELECT DISTINCT InputAreaUserId FROM 
                            JournalHeader 
                            ORDER BY InputAreaUserId";

            List<int> inputUserList = new List<int>();

            using (IDataReader reader = database.ExecuteReader(sql, System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    inputUserList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return inputUserList;
        }

        /// <summary>
        /// 承認者リストを取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetApprovalUserListList()
        {
            Database database = new Database();

            string sql = @"SELECT DISTINCT ApproveUser FROM 
                                         ( 
                                         SELECT ApprovalAreaUserId1 AS ApproveUser FROM JournalHeader WHERE ApprovalAreaUserId1 IS NOT NULL UNION ALL 
                                         SELECT ApprovalAreaUserId2 AS ApproveUser FROM JournalHeader WHERE ApprovalAreaUserId2 IS NOT NULL UNION ALL 
                                         SELECT ApprovalAreaUserId3 AS ApproveUser FROM JournalHeader WHERE ApprovalAreaUserId3 IS NOT NULL UNION ALL 
                                         SELECT ApprovalAreaUserId4 AS ApproveUser FROM JournalHeader WHERE ApprovalAreaUserId4 IS NOT NULL UNION ALL 
                                         SELECT ApprovalAreaUserId5 AS ApproveUser FROM JournalHeader WHERE ApprovalAreaUserId5 IS NOT NULL 
                                         )JH";

            List<int> inputUserList = new List<int>();

            using (IDataReader reader = database.ExecuteReader(sql, System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    inputUserList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return inputUserList;
        }

    }
}
