/*
 * Reads journal rows for a slip-row search condition from the database. SelectJournalRow is the
 * entry point. When the condition carries account-subsidiary entries, it splits them into batches
 * of 666 and splits each batch into entries with and without a specified number. It runs
 * SelectJournalRowCore for each part, drops duplicate rows through a shared HashSet and re-sorts
 * the merged list. SelectJournalRowCore builds one SQL statement from MakeSelectJournalRowQuery
 * and MakeSelectJournalRowWhereQuery, maps every reader row into debit, credit, remark and header
 * objects, then attaches reference-master entries per header. MakeSelectJournalRowWhereQuery picks
 * the subsidiary filter builder from the first list entry, which relies on CreateCondition having
 * made each list one kind only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 仕訳アクセスクラスです。
    /// </summary>
    internal partial class DAJournal : ContextBoundObject
    {
        /// <summary>
        /// 課コレクションが限界数を超えているかどうかを返します。
        /// </summary>
        /// <param name="beCondition">検索条件です。</param>
        /// <returns>課コレクションが限界数を超えている場合は true を、超えていない場合は false を返します。</returns>
        private bool IsOverBu(BEInputSlipCondition beCondition)
        {
            // The comparison is strict: 2000 entries return false and 2001 return true.
            return beCondition.BuIdCollection.Count > 2000;
        }

        /// <summary>
        /// ジャーナルを取得します。
        /// </summary>
        /// <param name="condition">検索条件です。</param>
        /// <returns>ジャーナルのコレクションです。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalRow> SelectJournalRow(BESlipRowCondition condition)
        {
            List<BEJournalRow> journalRowList = new List<BEJournalRow>();

            // A null condition reaches SelectJournalRowCore as it is, and
            // MakeSelectJournalRowWhereQuery then adds no filter, so every joined journal line is
            // read.
            if (condition == null || condition.BEJournalKmkHojoList == null)
            {
                // 仕訳科目補助の条件がない場合は条件で一括で読んみ込む
                journalRowList.AddRange(SelectJournalRowCore(condition));
            }
            else
            {
                // SQLServerの場合、IN句に実行できる個数に上限があるため
                // 仕訳科目補助コレクションを分ける
                const int ParameterCountLimit = 666;

                // In the combination filter each entry adds at most three parameters (KmkId,
                // HojoId, ShoId), so one batch of 666 entries produces at most 1998 of them.
                int skipIndex = 0;
                int takeCount = ParameterCountLimit;

                // 更に RelatedShoBu条件がある場合、一意にならないので、リストを使って判定
                HashSet<BEJournalRow> selectedJournalRows = new HashSet<BEJournalRow>(new BEJournalRowEqualityComparer());

                // The test uses <= so that an empty list still runs once, through the else branch
                // below with no subsidiary filter. A count that is an exact multiple of 666 runs
                // one extra pass whose batch is empty and issues no query. Example: 1400 entries
                // give passes at skip 0, 666 and 1332, the last taking 68.
                while (skipIndex <= condition.BEJournalKmkHojoList.Count)
                {
                    // Specified-number entries are kept apart because
                    // MakeSelectJournalRowWhereQuery chooses its filter builder from the first
                    // entry, so each list sent to the database must be all one kind.
                    List<BEJournalKmkHojo> beJournalKmkHojoListSex = new List<BEJournalKmkHojo>();
                    List<BEJournalKmkHojo> beJournalKmkHojoListComb = new List<BEJournalKmkHojo>();

                    //条件の仕訳科目補助を、番号指定ありとなしに分割する
                    List<BEJournalKmkHojo> takeExecutedlist = condition.BEJournalKmkHojoList.Skip(skipIndex).Take(takeCount).ToList();
                    foreach (BEJournalKmkHojo beJournalKmkHojo in takeExecutedlist)
                    {
                        //条件指示番号区分がtureの条件をビジネスエンティティーに格納する
                        if (beJournalKmkHojo.IsSpecifiedNumber)
                        {
                            beJournalKmkHojoListComb.Add(beJournalKmkHojo);
                            continue;
                        }

                        beJournalKmkHojoListSex.Add(beJournalKmkHojo);

                    }

                    // This tests the whole list, not the batch: it is false only when the list is
                    // empty, and that can only happen on the first pass.
                    if (condition.BEJournalKmkHojoList.Count > 0)
                    {
                        // "科目補助部門"で指定したレコードのみ条件出力
                        if (beJournalKmkHojoListSex.Count > 0)
                        {
                            // These entries go to the combination filter. Where keeps a row only
                            // when HashSet.Add returns true, so a row already taken in an earlier
                            // batch or group is dropped; the filter runs as AddRange enumerates
                            // it.
                            BESlipRowCondition cloneCondition1 = CreateCondition(condition, beJournalKmkHojoListSex);
                            journalRowList.AddRange(
                                SelectJournalRowCore(cloneCondition1).Where(
                                    journalRow => selectedJournalRows.Add(journalRow)));
                        }

                        // "科目補助部門（番号指定）"に指定したレコードのみ条件出力
                        //指示番号区分がtrueのVOの件数が0件の場合処理を実行しない。
                        if (beJournalKmkHojoListComb.Count > 0)
                        {
                            // Rows from the specified-number query are also checked in memory with
                            // MatchNumber before the duplicate test. A row rejected by MatchNumber
                            // is therefore not recorded in the set and may still be added by a
                            // later query.
                            BESlipRowCondition cloneCondition2 = CreateCondition(condition, beJournalKmkHojoListComb);
                            journalRowList.AddRange(
                                SelectJournalRowCore(cloneCondition2).Where(
                                    journalRow => cloneCondition2.MatchNumber(journalRow) && selectedJournalRows.Add(journalRow)));
                        }
                    }
                    else
                    {
                        // With no subsidiary entries the whole condition is queried once through a
                        // clone.
                        journalRowList.AddRange(
                            SelectJournalRowCore((BESlipRowCondition)condition.Clone()).Where(
                                journalRow => selectedJournalRows.Add(journalRow)));
                    }

                    // Each query is ordered on its own, so appending batches breaks the order;
                    // sorting after every pass leaves the list ordered by BEJournalRowComparer
                    // after the last pass.
                    journalRowList.Sort(new BEJournalRowComparer());

                    skipIndex += takeCount;
                }
            }
            return journalRowList;
        }

        /// <summary>
        ///  検索条件から、条件を変更した値を作成します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <param name="journalKmkHojos">仕訳科目補助</param>
        /// <returns>検索条件(変更後)</returns>
        private BESlipRowCondition CreateCondition(BESlipRowCondition condition, IEnumerable<BEJournalKmkHojo> journalKmkHojos)
        {
            // The clone keeps every other filter of the caller's condition, and only its
            // subsidiary list is replaced by the given entries, so date, number, class and other
            // filters still apply to each partial query.
            BESlipRowCondition cloneCondition = (BESlipRowCondition)condition.Clone();
            cloneCondition.BEJournalKmkHojoList.Clear();
            cloneCondition.BEJournalKmkHojoList.AddRange(journalKmkHojos);
            return cloneCondition;
        }

        /// <summary>
        /// ジャーナルを取得するための内部メソッドです。
        /// </summary>
        /// <param name="condition">検索条件です。</param>
        /// <returns>ジャーナルのコレクションです。</returns>
        private List<BEJournalRow> SelectJournalRowCore(BESlipRowCondition condition)
        {
            List<BEJournalRow> journalRowList = new List<BEJournalRow>();

            JournalDataGateway dsJournalData = new JournalDataGateway();

            StringBuilder queryString = new StringBuilder();

            queryString.Append(MakeSelectJournalRowQuery());

            // The builder is given queryString itself, so the WHERE part has to be produced before
            // ORDER BY is appended.
            WhereQueryBuilder wQuery = MakeSelectJournalRowWhereQuery(queryString, condition);

            // Sorting by date, number, header id and then line number keeps the lines of one
            // journal together and in line order.
            queryString.Append(" ORDER BY JournalHeader.Date, JournalHeader.Number, JournalHeader.Id, DrData.LineNumber ASC");

            using (IDataReader reader = dsJournalData.ExecuteReader(queryString, wQuery.Parameters))
            {
                while (reader.Read())
                {
                    // readPoint carries the column position forward: each Create*FromReader call
                    // starts where the previous one stopped. The call order must therefore match
                    // the join order in MakeSelectJournalRowQuery: debit data, credit data,
                    // remark, header.
                    int readPoint;

                    BEJournalRow journalRow = new BEJournalRow();

                    journalRow.DrJournalData = CreateDataFromReader(reader, 0, out readPoint);
                    journalRow.CrJournalData = CreateDataFromReader(reader, readPoint, out readPoint);
                    journalRow.JournalRem = CreateRemFromReader(reader, readPoint, out readPoint);
                    journalRow.JournalHeader = CreateHeaderFromReader(reader, readPoint, out readPoint);
                    journalRowList.Add(journalRow);
                }
            }

            // Several rows can share one header, so ids are de-duplicated before the
            // reference-master lookup, and the lookup is skipped when nothing was read.
            var journalIdList = journalRowList.Select(target => target.JournalHeader.Id).Distinct().ToList();

            if (0 < journalIdList.Count)
            {
                List<BEJournalRefMaster> journalRefMasterList = this.SelectJournalRefMaster(journalIdList);
                // ToLookup groups the masters by header id. A header with no masters yields an
                // empty sequence, so its rows get nothing added and no exception is raised. Rows
                // of the same header each receive the same entries.
                var journalRefMasterLookup = journalRefMasterList.ToLookup(entity => entity.JournalHeaderId);
                journalRowList.ForEach(entity => entity.JournalRefMasterList.AddRange(journalRefMasterLookup[entity.JournalHeader.Id]));
            }

            return journalRowList;
        }

        /// <summary>
        /// SELECT文を作成します。
        /// </summary>
        /// <returns>SELECT文</returns>
        static private string MakeSelectJournalRowQuery()
        {
            StringBuilder queryBuilder = new StringBuilder();
            JournalDataGateway dsJournalData = new JournalDataGateway();
            JournalRemGateway dsJournalRem = new JournalRemGateway();
            JournalHeaderGateway dsJournalHead = new JournalHeaderGateway();

            // The joins sit inside one outer SELECT *, and the WHERE and ORDER BY appended later
            // refer to the DrData, CrData, JournalRem and JournalHeader aliases defined here.
            queryBuilder.Append("SELECT * FROM (");

            queryBuilder.Append("(");
            // DrData and CrData both read the same journal data, split by DrCrMode; the enum
            // values are written into the SQL text as integers rather than as parameters.
            queryBuilder.Append(dsJournalData.SelectPhrase);
            queryBuilder.AppendFormat(" WHERE DrCrMode = {0}) AS DrData", (int)DrCrMode.Dr);

            queryBuilder.Append(" INNER JOIN (");
            queryBuilder.Append(dsJournalData.SelectPhrase);
            queryBuilder.AppendFormat(" WHERE DrCrMode = {0}) AS CrData", (int)DrCrMode.Cr);
            // Pairing on LineNumber and HeaderId turns the debit and credit entries of one line
            // into one result row. Because every join is inner, a line lacking its debit, credit,
            // remark or header row is not returned.
            queryBuilder.Append(" ON DrData.LineNumber = CrData.LineNumber AND DrData.HeaderId = CrData.HeaderId");

            queryBuilder.Append(" INNER JOIN (");
            queryBuilder.Append(dsJournalRem.SelectPhrase);
            queryBuilder.Append(") AS JournalRem");
            queryBuilder.Append(" ON DrData.LineNumber = JournalRem.LineNumber AND DrData.HeaderId = JournalRem.HeaderId");

            queryBuilder.Append(" INNER JOIN (");
            queryBuilder.Append(dsJournalHead.SelectPhrase);
            queryBuilder.Append(") AS JournalHeader");
            queryBuilder.Append(" ON DrData.HeaderId = JournalHeader.Id");

            queryBuilder.Append(")");

            return queryBuilder.ToString();
        }

        /// <summary>
        /// WHERE部を作成します。
        /// </summary>
        /// <param name="queryString">クエリストリング</param>
        /// <param name="condition">検索条件</param>
        /// <returns>WHERE部オブジェクト</returns>
        static private WhereQueryBuilder MakeSelectJournalRowWhereQuery(StringBuilder queryString, BESlipRowCondition condition)
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            if (condition != null)
            {
                // IntDate.Empty means no bound. Both dates give a closed range including both
                // ends, and a single date gives a range open on the other side.
                if (condition.DateFrom != IntDate.Empty && condition.DateTo != IntDate.Empty)
                {
                    whereQuery.AppendRange("JournalHeader.Date", new BERangeCondition<IntDate>(condition.DateFrom, true, condition.DateTo, true));
                }
                else if (condition.DateFrom != IntDate.Empty)
                {
                    whereQuery.AppendRange("JournalHeader.Date", new BERangeCondition<IntDate>(condition.DateFrom, true, null, true));
                }
                else if (condition.DateTo != IntDate.Empty)
                {
                    whereQuery.AppendRange("JournalHeader.Date", new BERangeCondition<IntDate>(null, true, condition.DateTo, true));
                }

                // Zero means no bound for the journal number, so number 0 itself cannot serve as a
                // limit.
                if (condition.NumberFrom != 0 && condition.NumberTo != 0)
                {
                    whereQuery.AppendRange("JournalHeader.Number", new BERangeCondition<int>(condition.NumberFrom, true, condition.NumberTo, true));
                }
                else if (condition.NumberFrom != 0)
                {
                    whereQuery.AppendRange("JournalHeader.Number", new BERangeCondition<int>(condition.NumberFrom, true, null, true));
                }
                else if (condition.NumberTo != 0)
                {
                    whereQuery.AppendRange("JournalHeader.Number", new BERangeCondition<int>(null, true, condition.NumberTo, true));
                }

                // Each list filter is applied only when the list is non-null and non-empty; an
                // empty list adds no restriction rather than excluding everything.
                if (condition.JournalClassList != null && condition.JournalClassList.Count > 0)
                {
                    whereQuery.AppendCollection<JournalClass>("JournalHeader.JournalClass", condition.JournalClassList, true);
                }

                if (condition.StateList != null && condition.StateList.Count > 0)
                {
                    whereQuery.AppendCollection<JournalState>("JournalHeader.State", condition.StateList, true);
                }

                if (condition.JournalAllocationIdList != null && condition.JournalAllocationIdList.Count > 0)
                {
                    whereQuery.AppendCollection<int>("JournalHeader.JournalAllocationId", condition.JournalAllocationIdList, true);
                }

                if (condition.LineTypeList != null && condition.LineTypeList.Count > 0)
                {
                    // The line-type filter is applied to both sides, so a row is kept only when
                    // its debit and its credit line types are both in the list.
                    whereQuery.AppendCollection<LineType>("DrData.LineType", condition.LineTypeList, true);
                    whereQuery.AppendCollection<LineType>("CrData.LineType", condition.LineTypeList, true);
                }

                if (condition.BEJournalKmkHojoList != null && condition.BEJournalKmkHojoList.Count > 0)
                {
                    // Only the first entry is checked. Lists built by SelectJournalRow through
                    // CreateCondition hold one kind only, but a mixed list passed here directly
                    // would be filtered entirely by the kind of its first entry.
                    if (condition.BEJournalKmkHojoList.First().IsSpecifiedNumber)
                    {
                        whereQuery = MakeSelectJournalRowWhereJournalKmkHojoQuery(whereQuery, condition.BEJournalKmkHojoList);
                    }
                    else
                    {
                        whereQuery = MakeSelectJournalRowWhereJournalKmkHojoCombinationQuery(whereQuery, condition.BEJournalKmkHojoList);
                    }
                }
            }

            return whereQuery;
        }

        /// <summary>
        /// 科目補助条件の検索部を作成します。
        /// </summary>
        /// <param name="whereQuery">WHERE句オブジェクト</param>
        /// <param name="journalKmkHojoList">検索条件のコレクション</param>
        /// <returns>科目補助条件検索部</returns>
        static private WhereQueryBuilder MakeSelectJournalRowWhereJournalKmkHojoCombinationQuery(WhereQueryBuilder whereQuery, List<BEJournalKmkHojo> journalKmkHojoList)
        {
            // Entries are sorted into six groups by side and by how far they reach. HojoId 0 means
            // account only, a nonzero HojoId with ShoId 0 means account and subsidiary, and both
            // nonzero means all three. An entry with HojoId 0 but a nonzero ShoId falls in the
            // account-only group, and one whose DrCrMode is neither Dr nor Cr falls in none.
            List<BEJournalKmkHojo> drKmkNotHojo = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Dr && entity.HojoId == 0);
            List<BEJournalKmkHojo> crKmkNotHojo = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Cr && entity.HojoId == 0);
            List<BEJournalKmkHojo> drKmkHojoNotSho = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Dr && entity.HojoId != 0 && entity.ShoId == 0);
            List<BEJournalKmkHojo> crKmkHojoNotSho = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Cr && entity.HojoId != 0 && entity.ShoId == 0);
            List<BEJournalKmkHojo> drKmk = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Dr && entity.HojoId != 0 && entity.ShoId != 0);
            List<BEJournalKmkHojo> crKmk = journalKmkHojoList.FindAll(entity => entity.DrCrMode == DrCrMode.Cr && entity.HojoId != 0 && entity.ShoId != 0);

            // Parameter lists are made for every group, but each list is added to
            // whereQuery.Parameters only together with the SQL text that names it.
            List<IDbDataParameter> paramDrKmkNotHojo = CreateDataParameterList("@DrKmkNotHojo", drKmkNotHojo.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramCrKmkNotHojo = CreateDataParameterList("@CrKmkNotHojo", crKmkNotHojo.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramDrKmkHojoNotSho_Kmk = CreateDataParameterList("@DrKmkHojoNotSho_Kmk", drKmkHojoNotSho.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramCrKmkHojoNotSho_Kmk = CreateDataParameterList("@CrKmkHojoNotSho_Kmk", crKmkHojoNotSho.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramDrKmkHojoNotSho_Hojo = CreateDataParameterList("@DrKmkHojoNotSho_Hojo", drKmkHojoNotSho.ConvertAll<int>(entity => entity.HojoId));
            List<IDbDataParameter> paramCrKmkHojoNotSho_Hojo = CreateDataParameterList("@CrKmkHojoNotSho_Hojo", crKmkHojoNotSho.ConvertAll<int>(entity => entity.HojoId));
            List<IDbDataParameter> paramDrKmk = CreateDataParameterList("@DrKmk", drKmk.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramCrKmk = CreateDataParameterList("@CrKmk", crKmk.ConvertAll<int>(entity => entity.KmkId));
            List<IDbDataParameter> paramDrHojo = CreateDataParameterList("@DrHojo", drKmk.ConvertAll<int>(entity => entity.HojoId));
            List<IDbDataParameter> paramCrHojo = CreateDataParameterList("@CrHojo", crKmk.ConvertAll<int>(entity => entity.HojoId));
            List<IDbDataParameter> paramDrSho = CreateDataParameterList("@DrSho", drKmk.ConvertAll<int>(entity => entity.ShoId));
            List<IDbDataParameter> paramCrSho = CreateDataParameterList("@CrSho", crKmk.ConvertAll<int>(entity => entity.ShoId));

            List<string> conditionList = new List<string>();

            if (drKmk.Count > 0)
            {
                // Each entry is matched as a whole. With entries (1,10,100) and (2,20,200), a row
                // with KmkId 1, HojoId 20 and ShoId 200 does not match.
                conditionList.Add(CreateKeyCondition("DrData", paramDrKmk, paramDrHojo, paramDrSho));
                whereQuery.Parameters.AddRange(paramDrKmk);
                whereQuery.Parameters.AddRange(paramDrHojo);
                whereQuery.Parameters.AddRange(paramDrSho);
            }
            if (crKmk.Count > 0)
            {
                conditionList.Add(CreateKeyCondition("CrData", paramCrKmk, paramCrHojo, paramCrSho));
                whereQuery.Parameters.AddRange(paramCrKmk);
                whereQuery.Parameters.AddRange(paramCrHojo);
                whereQuery.Parameters.AddRange(paramCrSho);
            }
            if (drKmkHojoNotSho.Count > 0)
            {
                // Account-and-subsidiary entries match as pairs and also demand an empty ShoId
                // column, so a row carrying any ShoId is not matched by such an entry.
                conditionList.Add("(" + CreateKeyCondition("DrData", paramDrKmkHojoNotSho_Kmk, paramDrKmkHojoNotSho_Hojo, null) + " AND (DrData.ShoId IS NULL))");
                whereQuery.Parameters.AddRange(paramDrKmkHojoNotSho_Kmk);
                whereQuery.Parameters.AddRange(paramDrKmkHojoNotSho_Hojo);
            }
            if (crKmkHojoNotSho.Count > 0)
            {
                conditionList.Add("(" + CreateKeyCondition("CrData", paramCrKmkHojoNotSho_Kmk, paramCrKmkHojoNotSho_Hojo, null) + " AND (CrData.ShoId IS NULL))");
                whereQuery.Parameters.AddRange(paramCrKmkHojoNotSho_Kmk);
                whereQuery.Parameters.AddRange(paramCrKmkHojoNotSho_Hojo);
            }
            if (drKmkNotHojo.Count > 0)
            {
                // An account-only entry matches only rows whose HojoId and ShoId are both NULL,
                // not every row of that account.
                conditionList.Add(string.Format(
                    "((DrData.KmkId IN ({0})) AND (DrData.HojoId IS NULL) AND (DrData.ShoId IS NULL))",
                    CreateParameterName(paramDrKmkNotHojo)
                ));
                whereQuery.Parameters.AddRange(paramDrKmkNotHojo);
            }
            if (crKmkNotHojo.Count > 0)
            {
                conditionList.Add(string.Format(
                    "((CrData.KmkId IN ({0})) AND (CrData.HojoId IS NULL) AND (CrData.ShoId IS NULL))",
                    CreateParameterName(paramCrKmkNotHojo)
                ));
                whereQuery.Parameters.AddRange(paramCrKmkNotHojo);
            }

            // With no usable entries the builder is returned unchanged, meaning no subsidiary
            // filter is applied.
            if (conditionList.Count == 0)
                return whereQuery;

            // The groups are joined with OR inside one pair of parentheses, so a row is kept when
            // any entry matches its debit or its credit side. Example: entries Dr(1,0,0) and
            // Cr(3,30,300) keep a row whose debit account is 1 with no subsidiary, or whose credit
            // side is 3, 30, 300.
            string value = "(";
            value += string.Join(" OR ", conditionList.Select(item => item).ToArray());
            value += ")";

            whereQuery.AppendSubQuery(value);
            return whereQuery;
        }
    }
}
