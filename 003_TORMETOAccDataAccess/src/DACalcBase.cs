/*
 * Runs balance queries and turns each row into per-account total entities at the kmk, hojo and sho
 * levels. Derived classes supply the SQL through Query, QueryExist and the QueryExists* properties
 * and read each row in SetMoneyInner. The shared AddCalcEntity* helpers route a row to the right
 * entities, creating each one only when a DrCrMode is known for its key. The constructor first
 * builds the lookup tables those helpers read. When the condition targets a Mgr or Bu group,
 * MethodWrapper runs the query once for each chunk of expanded ids it sets in BuIds, so WHERE
 * clauses must be built inside that call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 残高クラスのクラスの基底クラスです。
    /// </summary>
    internal class DACalcBase : ContextBoundObject
    {
        public DACalcBase()
        {
        }

        /// <summary>
        /// Each closed generic type gets its own copy of the static column list below, as the
        /// language does for statics in generic classes. Instances are stateful: the constructor
        /// fills the lookup tables and every query method rewrites Params and BuIds.
        /// </summary>
        protected abstract class DACalcInnerClassBase<TEntity, TCondition>
            where TEntity : TORMETO.Acc.BusinessEntity.BECalcBase, new()
            where TCondition : TORMETO.Acc.BusinessEntity.BECalcConditionBase
        {
            /// <summary>
            /// Largest number of ids handed to DATool.SplitParameters per chunk when MethodWrapper
            /// expands a MgrGroup or BuGroup condition into BuIds batches.
            /// </summary>
            protected const int MAX_COUNT = 1000;

            #region Field

            /// <summary>
            /// Maps a kmk id to its group ancestors: the direct group id first, then the group's
            /// own group id if that is also in the kmk list. At most two levels are recorded.
            /// </summary>
            private readonly Dictionary<int, List<int>> m_KmkGroupIdDict = new Dictionary<int, List<int>>();
            /// <summary>
            /// Kmk ids taken from the condition's KmkConditionList. When that list is empty, every
            /// filter check in this class lets all ids through instead of consulting this set.
            /// </summary>
            private readonly HashSet<int> m_KmkConditionIdHashSet = new HashSet<int>();
            /// <summary>
            /// Keyed by (kmkId, 0, 0) for kmk rows, (kmkId, hojoId, 0) for hojo and cyu rows, and
            /// (kmkId, cyuId, shoId) for sho rows.
            /// </summary>
            private readonly Dictionary<PTuple<int, int, int>, DrCrMode> m_DrCrModeDict = new Dictionary<PTuple<int, int, int>, DrCrMode>();
            /// <summary>
            /// One parameter list shared by every query. Each query method clears it before
            /// building its SQL.
            /// </summary>
            private readonly List<IDbDataParameter> m_Params = new List<IDbDataParameter>();

            /// <summary>
            /// Set once in the constructor and read by every flag property and WHERE builder.
            /// </summary>
            private readonly TCondition m_Condition;

            #endregion

            #region Property

            /// <summary>
            /// Built when the type is initialized, so a row that breaks the KmkColumnName
            /// constructor rules throws at first use of the type. Of the eight rows, the last three
            /// name only a kmk id column, with no hojo or sho column.
            /// </summary>
            static readonly ReadOnlyCollection<KmkColumnName> s_KmkColumnNameList = new List<KmkColumnName>() 
            { 
                new KmkColumnName(KmkColumnType.None, "ShikinReplaceClass", "ShikinKmkId", "ShikinCyuId", "ShikinShoId", MatchKmkColumnType.JournalShikin),
                new KmkColumnName(KmkColumnType.Tax, "ShikinReplaceClass", "TaxShikinKmkId", "TaxShikinCyuId", "TaxShikinShoId", MatchKmkColumnType.JournalShikin),
                new KmkColumnName(KmkColumnType.CashFlow, "CfReplaceClass", "CfDirectKmkId", "CfDirectCyuId", "CfDirectShoId", MatchKmkColumnType.JournalData),
                new KmkColumnName(KmkColumnType.CashFlow, "CfReplaceClass", "CfIndirectKmkId", "CfIndirectCyuId", "CfIndirectShoId", MatchKmkColumnType.JournalData),
                new KmkColumnName(KmkColumnType.CashFlow, "CfReplaceClass", "CfAdjustmentKmkId", "CfAdjustmentCyuId", "CfAdjustmentShoId", MatchKmkColumnType.JournalData),
                new KmkColumnName(KmkColumnType.None, "", "ShomiId", "", "", MatchKmkColumnType.JournalData),
                new KmkColumnName(KmkColumnType.None, "", "KikinId", "", "", MatchKmkColumnType.JournalData),
                new KmkColumnName(KmkColumnType.None, "", "SubKikinId", "", "", MatchKmkColumnType.JournalDataSubKikin)
            }.AsReadOnly();
            /// <summary>
            /// 科目ID列の情報のリストを取得します。
            /// </summary>
            protected static ReadOnlyCollection<KmkColumnName> KmkColumnNameList
            {
                get
                {
                    return s_KmkColumnNameList;
                }
            }

            /// <summary>
            /// 残高抽出条件を取得します。
            /// </summary>
            protected TCondition Condition
            {
                get
                {
                    return this.m_Condition;
                }
            }

            /// <summary>
            /// 科目残高・補助残高・諸口残高のいずれかが指定され、更に科目残高を算出する場合はtrue,
            /// それ以外は false を返します。
            /// </summary>
            protected virtual bool CalculatesKmk
            {
                get
                {
                    // CalcKmkWay is a flag set, so kmk, hojo and sho totals can be asked for
                    // together. The same mask test is used by the next two properties.
                    return (this.Condition.CalcKmkWay & CalcKmkWayFlags.Kmk) == CalcKmkWayFlags.Kmk;
                }
            }

            /// <summary>
            /// 科目残高・補助残高・諸口残高のいずれかが指定され、更に補助残高を算出する場合はtrue,
            /// それ以外は false を返します。
            /// </summary>
            protected virtual bool CalculatesHojo
            {
                get
                {
                    return (this.Condition.CalcKmkWay & CalcKmkWayFlags.Hojo) == CalcKmkWayFlags.Hojo;
                }
            }

            /// <summary>
            /// 科目残高・補助残高・諸口残高のいずれかが指定され、更に諸口残高を算出する場合はtrue,
            /// それ以外は false を返します。
            /// </summary>
            protected virtual bool CalculatesSho
            {
                get
                {
                    return (this.Condition.CalcKmkWay & CalcKmkWayFlags.Sho) == CalcKmkWayFlags.Sho;
                }
            }

            /// <summary>
            /// 繰越繰戻・起票のいずれかが指定され、更に繰越繰戻を取得する場合はtrue,
            /// それ以外は false を返します。
            /// </summary>
            protected bool CalculatesZenZan
            {
                get
                {
                    return (Condition.CalcTypes & CalcTypeForZanCalcFlags.ZenZan) == CalcTypeForZanCalcFlags.ZenZan;
                }
            }

            /// <summary>
            /// 繰越繰戻・起票のいずれかが指定され、更に起票を取得する場合はtrue,
            /// それ以外は false を返します。
            /// </summary>
            protected bool CalculatesOccur
            {
                get
                {
                    return (Condition.CalcTypes & CalcTypeForZanCalcFlags.Occur) == CalcTypeForZanCalcFlags.Occur;
                }
            }

            protected Dictionary<int, List<int>> KmkGroupIdDict
            {
                get
                {
                    return m_KmkGroupIdDict;
                }
            }

            protected HashSet<int> KmkConditionIdHashSet
            {
                get
                {
                    return m_KmkConditionIdHashSet;
                }
            }

            protected Dictionary<PTuple<int, int, int>, DrCrMode> DrCrModeDict
            {
                get
                {
                    return m_DrCrModeDict;
                }
            }

            /// <summary>
            /// The current chunk of expanded Bu ids, set by MethodWrapper just before each
            /// callback. WhereMgrBuPart reads it for group conditions, so it is only valid inside
            /// that callback.
            /// </summary>
            protected List<int> BuIds
            {
                get;
                set;
            }

            /// <summary>
            /// Returns null here. ExistsKmkHojoZan passes these three properties as the SQL text
            /// for the matching rank.
            /// </summary>
            protected virtual string QueryExistsKmkZan
            {
                get { return null; }
            }

            protected virtual string QueryExistsHojoZan
            {
                get { return null; }
            }

            protected virtual string QueryExistsShoZan
            {
                get { return null; }
            }

            protected List<IDbDataParameter> Params
            {
                get
                {
                    return m_Params;
                }
            }

            /// <summary>
            /// Read inside the query methods after Params has been cleared. Arguments are evaluated
            /// left to right, so this getter runs before Params.ToArray() and can add its own
            /// parameters.
            /// </summary>
            protected abstract string Query { get; }

            protected abstract string QueryExist { get; }

            #endregion

            #region Constructor

            /// <summary>
            /// The condition must be stored before Initialize runs, because the flag properties and
            /// later queries read it through Condition.
            /// </summary>
            public DACalcInnerClassBase(TCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
            {
                this.m_Condition = beCondition;

                this.Initialize(beCondition, kmkList, hojoList);
            }

            /// <summary>
            /// Builds the three lookup tables. ToDictionary and Dictionary.Add throw on a duplicate
            /// kmk id or a duplicate DrCrMode key. A hojo whose type isn't Hojo, Cyu or Sho stops
            /// construction.
            /// </summary>
            private void Initialize(TCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
            {
                this.m_KmkConditionIdHashSet.UnionWith(beCondition.KmkConditionList.Select(target => target.KmkId));

                if (kmkList != null)
                {
                    // Used to check that a group id refers to a kmk actually present in the list.
                    // A group id that points outside the list is ignored.
                    var kmkDict = kmkList.ToDictionary(target => target.Id);

                    // Only kmks whose parent group is in the list get an entry. For example, with
                    // kmk 10 in group 5, 5 in group 1 and 1 in group 0, this gives 10 → [5, 1] and
                    // 5 → [1], and no entry for 1.
                    foreach (var kmk in kmkList.Where(target => target.KmkGroupId != 0 && kmkDict.ContainsKey(target.KmkGroupId)))
                    {
                        var groupId = new List<int>();
                        groupId.Add(kmk.KmkGroupId);

                        BEKmk topKmk;
                        // Adds the grandparent only when the parent itself has a group that is
                        // present. Anything above two levels is never walked.
                        if (kmkDict.TryGetValue(kmk.KmkGroupId, out topKmk) && topKmk.KmkGroupId != 0 && kmkDict.ContainsKey(topKmk.KmkGroupId))
                        {
                            groupId.Add(topKmk.KmkGroupId);
                        }

                        this.m_KmkGroupIdDict.Add(kmk.Id, groupId);
                    }
                }

                if (kmkList != null)
                {
                    foreach (var kmk in kmkList)
                    {
                        // Every kmk gets a balance-side entry, whatever its group, keyed with zero
                        // hojo and sho parts.
                        this.m_DrCrModeDict.Add(PTuple.Create(kmk.Id, 0, 0), kmk.DrCrMode);
                    }
                }

                if (hojoList != null)
                {
                    foreach (var hojo in hojoList)
                    {
                        switch (hojo.HojoType)
                        {
                            // Hojo and Cyu share the middle key slot, so a hojo-level lookup with
                            // (kmkId, id, 0) finds either kind.
                            case HojoType.Hojo:
                            case HojoType.Cyu:
                                this.m_DrCrModeDict.Add(PTuple.Create(hojo.KmkId, hojo.Id, 0), hojo.DrCrMode);
                                break;
                            case HojoType.Sho:
                                // Sho rows are keyed by their cyu id in the middle slot. A
                                // sho-level lookup must therefore pass the cyu id as hojoId to
                                // find them.
                                this.m_DrCrModeDict.Add(PTuple.Create(hojo.KmkId, hojo.CyuId, hojo.Id), hojo.DrCrMode);
                                break;
                            default:
                                // Any other HojoType aborts construction with an exception.
                                throw new InvalidOperationException("不正な補助種類です。");
                        }
                    }
                }
            }

            #endregion

            #region Public Method

            /// <summary>
            /// 指定した条件を基に残高計算を行い、結果リストを返します。
            /// </summary>
            public List<TEntity> Calc()
            {
                // The hook runs before any query, so a derived class can prepare state that Query
                // or SetMoneyInner needs.
                this.PreCalc();

                // Shared across every BuIds chunk, so rows from several batches add into the same
                // entity per key.
                var calcEntityDict = new Dictionary<PTupleBase, TEntity>();

                MethodWrapper(() =>
                {
                    SetMoeny(calcEntityDict);

                    // Returning false makes MethodWrapper carry on through every chunk instead of
                    // stopping after the first.
                    return false;
                });

                // Entities are listed by the virtual ToList, which subclasses can override to
                // reshape or filter the final result.
                return ToList(calcEntityDict);
            }

            protected virtual void PreCalc()
            {
            }

            private void SetMoeny(Dictionary<PTupleBase, TEntity> calcEntityDict)
            {
                // Cleared on each call because MethodWrapper may run this once per chunk, and the
                // previous chunk's parameters must not carry over.
                this.Params.Clear();
                using (var reader = new Database().ExecuteReader(this.Query, this.Params.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        this.SetMoneyInner(reader, calcEntityDict, string.Empty);
                    }
                }
            }

            /// <summary>
            /// Reads the current row and adds its amounts to entities in calcEntityDict. The month
            /// argument is an empty string for Calc and the 1-based interval position as text for
            /// CalcMonthly.
            /// </summary>
            protected abstract void SetMoneyInner(IDataReader reader, Dictionary<PTupleBase, TEntity> calcEntityDict, string month);

            /// <summary>
            /// 月単位の抽出条件が設定された残高計算クラスのインスタンスに対し、
            /// 抽出条件（期間）を基に残高計算を行い、結果リストを返します。
            /// </summary>
            public virtual Dictionary<IntDate, List<TEntity>> CalcMonthly()
            {
                // Same flow as Calc, but the results are split by interval.
                this.PreCalc();

                // One entity dictionary per interval, keyed by DateFrom. Two intervals with the
                // same DateFrom make ToDictionary throw.
                var result = this.Condition.IntervalList.ToDictionary(target => target.DateFrom, target => new Dictionary<PTupleBase, TEntity>());

                MethodWrapper(() =>
                {
                    SetMoneyMonthly(result);

                    return false;
                });

                // Each interval's dictionary is converted separately through ToList, so overrides
                // apply per interval.
                return result.ToDictionary(pair => pair.Key, pair => ToList(pair.Value));
            }

            private void SetMoneyMonthly(Dictionary<IntDate, Dictionary<PTupleBase, TEntity>> calcEntityDict)
            {
                this.Params.Clear();
                using (var reader = new Database().ExecuteReader(this.Query, this.Params.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        // Resets to 1 for each row. The first interval gets "1", the second "2",
                        // and so on, matching the order of IntervalList.
                        var index = 1;
                        this.Condition.IntervalList.ForEach(interval =>
                        {
                            // The same row is handed to SetMoneyInner once per interval, each time
                            // with a different month string and that interval's dictionary.
                            this.SetMoneyInner(reader, calcEntityDict[interval.DateFrom], index.ToString());
                            index++;
                        });
                    }
                }
            }

            public virtual bool IsExist()
            {
                this.PreCalc();

                // The callback's result is passed up, so with group conditions the search stops at
                // the first chunk that returns a row.
                return MethodWrapper(() =>
                {
                    return IsExistCore();
                });
            }

            private bool IsExistCore()
            {
                this.Params.Clear();
                using (var reader = new Database().ExecuteReader(this.QueryExist, this.Params.ToArray(), CommandBehavior.Default))
                {
                    // True as soon as the query yields at least one row. The row's contents are
                    // not read.
                    return reader.Read();
                }
            }

            /// <summary>
            /// Returns the distinct ids at the requested rank that have balance data. Ranks outside
            /// the five listed throw TormetoArgumentException.
            /// </summary>
            public virtual List<int> ExistsKmkHojoZan(KmkRank kmkRank)
            {
                this.PreCalc();

                var idHashSet = new HashSet<int>();

                MethodWrapper(() =>
                {
                    // KmkGroup and Kmk share one query, and group ids come from KmkGroupIdDict
                    // rather than from the SQL.
                    switch (kmkRank)
                    {
                        case KmkRank.KmkGroup:
                        case KmkRank.Kmk:
                            // UnionWith removes the duplicates that arise when several chunks or
                            // child kmks produce the same id.
                            idHashSet.UnionWith(ExistsKmkZanCore());
                            break;
                        case KmkRank.Hojo:
                        case KmkRank.Cyu:
                            idHashSet.UnionWith(ExistsHojoZanCore());
                            break;
                        case KmkRank.Sho:
                            idHashSet.UnionWith(ExistsShoZanCore());
                            break;
                        default:
                            throw new TormetoArgumentException("不正な科目階層です。");
                    }

                    return false;
                });

                return idHashSet.ToList();
            }

            /// <summary>
            /// Reads kmk ids from column 0 and also adds each one's recorded group ancestors. Both
            /// the kmk and its ancestors pass only if the condition list is empty or names them.
            /// For example, kmk 10 with ancestors [5, 1] and a condition listing only 5 yields {5}.
            /// </summary>
            private HashSet<int> ExistsKmkZanCore()
            {
                this.Params.Clear();
                var resultIdHashSet = new HashSet<int>();
                using (var reader = new Database().ExecuteReader(this.QueryExistsKmkZan, this.Params.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        var kmkId = reader.GetInt32(0);

                        List<int> ids;
                        if (KmkGroupIdDict.TryGetValue(kmkId, out ids))
                        {
                            foreach (var id in ids)
                            {
                                if (Condition.KmkConditionList.Count == 0
                                    || KmkConditionIdHashSet.Contains(id))
                                {
                                    resultIdHashSet.Add(id);
                                }
                            }
                        }

                        if (Condition.KmkConditionList.Count == 0
                            || KmkConditionIdHashSet.Contains(kmkId))
                        {

                            resultIdHashSet.Add(kmkId);
                        }

                    }
                }

                return resultIdHashSet;
            }

            /// <summary>
            /// Hojo and sho ids are returned exactly as read from column 0, with no kmk-condition
            /// filtering or group expansion. Duplicates are removed by the caller's HashSet.
            /// </summary>
            private List<int> ExistsHojoZanCore()
            {
                this.Params.Clear();
                var resultIdList = new List<int>();
                using (var reader = new Database().ExecuteReader(this.QueryExistsHojoZan, this.Params.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        resultIdList.Add(reader.GetInt32(0));
                    }
                }

                return resultIdList;
            }

            private List<int> ExistsShoZanCore()
            {
                this.Params.Clear();
                var resultIdList = new List<int>();
                using (var reader = new Database().ExecuteReader(this.QueryExistsShoZan, this.Params.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        resultIdList.Add(reader.GetInt32(0));
                    }
                }

                return resultIdList;
            }
            #endregion

            #region Protected Method

            /// <summary>
            /// Runs func once for a single Mgr or Bu, or when no MgrBu id is set. Otherwise it
            /// expands the group into Bu ids and runs func once per chunk, returning true at the
            /// first chunk for which func does.
            /// </summary>
            protected bool MethodWrapper(Func<bool> func)
            {
                // A zero id or a single Mgr or Bu needs no chunking, because WhereMgrBuPart then
                // emits one equality condition and does not read BuIds.
                if (this.Condition.MgrBuCondition.Id == 0
                    || this.Condition.MgrBuCondition.Type == MgrBuConditionType.Mgr
                    || this.Condition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    return func.Invoke();
                }

                // Any type that is not Mgr or Bu reaches here and is treated as a group. Only
                // MgrGroup selects MgrGroup. Every other value uses BuGroup.
                var ids = (this.Condition.MgrBuCondition.Type == MgrBuConditionType.MgrGroup
                           ? this.Condition.MgrBuCondition.MgrGroup.ExpandIdList
                           : this.Condition.MgrBuCondition.BuGroup.ExpandIdList);

                // Chunking keeps the number of ids per query within MAX_COUNT, so one large group
                // becomes several queries whose results the callers merge.
                foreach (var dividedIds in DATool.SplitParameters(ids, MAX_COUNT))
                {
                    // Must be set before func runs, because the query text built inside func reads
                    // BuIds through WhereMgrBuPart.
                    this.BuIds = dividedIds;
                    if (func.Invoke())
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Dictionary value order is not guaranteed, so overrides that need a fixed order must
            /// sort.
            /// </summary>
            protected virtual List<TEntity> ToList(Dictionary<PTupleBase, TEntity> calcEntityDict)
            {
                return calcEntityDict.Values.ToList();
            }

            /// <summary>
            /// Appends kmk, hojo and sho filters. hojoColumn lets callers name the hojo-level
            /// column, while the sho column is always ShoId.
            /// </summary>
            protected void WhereKmkPart(WhereQueryBuilder builder, string hojoColumn)
            {
                if (this.Condition.KmkConditionList.Count > 0)
                {
                    // A group condition is replaced by its child kmk ids and a plain condition by
                    // its own id. Distinct then merges overlaps, so a child listed both alone and
                    // through its group appears once.
                    builder.AppendCollection("KmkId", this.Condition.KmkConditionList.SelectMany(target => (target.IsGroup ? (IEnumerable<int>)target.ChildKmkIdList : new int[] { target.KmkId })).Distinct().ToList());
                }

                if (this.Condition.HojoIdList.Count > 0)
                {
                    builder.AppendCollection(hojoColumn, this.Condition.HojoIdList);
                }
                else if (!this.CalculatesKmk && this.CalculatesHojo)
                {
                    // Only when hojo totals are wanted without kmk totals and no hojo ids were
                    // given is the hojo column restricted through AppendNull.
                    builder.AppendNull(hojoColumn, false);
                }

                // Explicit sho ids take priority. The AppendNull fallback below applies only when
                // sho is the sole level requested.
                if (this.Condition.ShoIdList.Count > 0)
                {
                    builder.AppendCollection("ShoId", this.Condition.ShoIdList);
                }
                else if (!this.CalculatesKmk && !this.CalculatesHojo && this.CalculatesSho)
                {
                    builder.AppendNull("ShoId", false);
                }
            }

            /// <summary>
            /// Adds nothing when the MgrBu id is zero, so every Mgr and Bu is included. Group types
            /// filter on the current BuIds chunk, so this must be called inside MethodWrapper's
            /// callback.
            /// </summary>
            protected void WhereMgrBuPart(WhereQueryBuilder builder)
            {
                if (this.Condition.MgrBuCondition.Id != 0)
                {
                    switch (this.Condition.MgrBuCondition.Type)
                    {
                        case MgrBuConditionType.MgrGroup:
                        case MgrBuConditionType.BuGroup:
                            builder.AppendCollection("BuId", this.BuIds);
                            break;
                        case MgrBuConditionType.Mgr:
                            builder.Append("MgrId", this.Condition.MgrBuCondition.Id);
                            break;
                        case MgrBuConditionType.Bu:
                            builder.Append("BuId", this.Condition.MgrBuCondition.Id);
                            break;
                        default:
                            throw new InvalidOperationException("不正な会計区分・事業指定の種類です。");
                    }
                }
            }

            /// <summary>
            /// Rolls one row up into every requested level. With all flags on, an empty kmk
            /// condition, kmk 10 under groups [5, 1], hojo 20 and sho 30, the row reaches (5,0,0),
            /// (1,0,0), (10,0,0), (10,20,0) and (10,20,30).
            /// </summary>
            protected void AddCalcEntityForBuildUp(int kmkId, int hojoId, int shoId, List<TEntity> calcEntityList,
                                                   Dictionary<PTupleBase, TEntity> calcEntityDict, IDataReader reader)
            {
                // Kmk-level entities, including group ancestors, are filtered by
                // KmkConditionIdHashSet unless the condition list is empty. Hojo and sho entities
                // below are not filtered this way.
                if (this.CalculatesKmk)
                {
                    List<int> ids;
                    if (this.KmkGroupIdDict.TryGetValue(kmkId, out ids))
                    {
                        foreach (var id in ids)
                        {
                            if (Condition.KmkConditionList.Count == 0
                                || KmkConditionIdHashSet.Contains(id))
                            {
                                this.AddCalcEntityCore(id, 0, 0, calcEntityList, calcEntityDict, reader);
                            }
                        }
                    }

                    if (Condition.KmkConditionList.Count == 0
                        || KmkConditionIdHashSet.Contains(kmkId))
                    {
                        this.AddCalcEntityCore(kmkId, 0, 0, calcEntityList, calcEntityDict, reader);
                    }

                }

                // A sho-level entity needs a non-zero hojoId as well as shoId. A row with hojo 0
                // contributes to kmk totals only.
                if (hojoId != 0)
                {
                    if (this.CalculatesHojo)
                    {
                        this.AddCalcEntityCore(kmkId, hojoId, 0, calcEntityList, calcEntityDict, reader);
                    }

                    if (shoId != 0 && this.CalculatesSho)
                    {
                        this.AddCalcEntityCore(kmkId, hojoId, shoId, calcEntityList, calcEntityDict, reader);
                    }
                }
            }

            /// <summary>
            /// Sends a row to exactly one level chosen by which ids are non-zero. Kmk needs hojo
            /// and sho both 0, hojo needs hojo set and sho 0, and sho needs both set. A row with
            /// hojo 0 and sho set, or whose level isn't requested, adds nothing.
            /// </summary>
            protected void AddCalcEntityForNonBuildUp(int kmkId, int hojoId, int shoId, List<TEntity> calcEntityList,
                                                      Dictionary<PTupleBase, TEntity> calcEntityDict, IDataReader reader)
            {
                // Group ancestors are credited only from pure kmk-level rows here, unlike the
                // build-up variant, where every row with kmk flags on credits them.
                if (CalculatesKmk && hojoId == 0 && shoId == 0)
                {
                    List<int> ids;
                    if (this.KmkGroupIdDict.TryGetValue(kmkId, out ids))
                    {
                        foreach (var id in ids)
                        {
                            if (Condition.KmkConditionList.Count == 0
                                || KmkConditionIdHashSet.Contains(id))
                            {
                                this.AddCalcEntityCore(id, 0, 0, calcEntityList, calcEntityDict, reader);
                            }
                        }
                    }

                    if (Condition.KmkConditionList.Count == 0
                        || KmkConditionIdHashSet.Contains(kmkId))
                    {
                        this.AddCalcEntityCore(kmkId, 0, 0, calcEntityList, calcEntityDict, reader);
                    }

                    return;
                }

                if (CalculatesHojo && hojoId != 0 && shoId == 0)
                {
                    this.AddCalcEntityCore(kmkId, hojoId, 0, calcEntityList, calcEntityDict, reader);
                    return;
                }

                if (CalculatesSho && hojoId != 0 && shoId != 0)
                {
                    this.AddCalcEntityCore(kmkId, hojoId, shoId, calcEntityList, calcEntityDict, reader);
                }
            }

            /// <summary>
            /// Gets or creates the entity for the (kmk, hojo, sho) key and appends it to
            /// calcEntityList for the caller to update. The same entity can be appended several
            /// times across rows.
            /// </summary>
            protected virtual void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TEntity> calcEntityList,
                                                     Dictionary<PTupleBase, TEntity> calcEntityDict, IDataReader reader)
            {
                TEntity entity;
                var tuple = PTuple.Create(kmkId, hojoId, shoId);
                // Only a new key needs a DrCrMode, and later rows reuse the stored entity without
                // looking it up again.
                if (!calcEntityDict.TryGetValue(tuple, out entity))
                {
                    var drCrMode = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    // When no usable DrCrMode exists, the row is skipped for this key: no entity
                    // is stored and nothing is appended to the list.
                    if (!drCrMode.HasValue)
                    {
                        return;
                    }

                    entity = new TEntity()
                    {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        DrCrMode = drCrMode.Value,
                    };

                    calcEntityDict.Add(tuple, entity);
                }

                // The entity is appended whether it was just created or already present in
                // calcEntityDict.
                calcEntityList.Add(entity);
            }

            /// <summary>
            /// Returns null when the key is absent or mapped to DrCrMode.None, so both cases stop
            /// AddCalcEntityCore from creating an entity.
            /// </summary>
            protected virtual DrCrMode? GetKmkDrCrMode(int kmkId, int hojoId, int shoId)
            {
                DrCrMode drCrMode;
                if (this.DrCrModeDict.TryGetValue(PTuple.Create(kmkId, hojoId, shoId), out drCrMode))
                {
                    if (drCrMode != DrCrMode.None)
                    {
                        return drCrMode;
                    }
                }

                return null;
            }

            #endregion

            #region Nested Type

            /// <summary>
            /// Kind of kmk id column: None for the plain columns, plus Tax and CashFlow.
            /// </summary>
            protected enum KmkColumnType
            {
                None,
                Tax,
                CashFlow
            }

            /// <summary>
            /// Which counterpart id column kind a KmkColumnName row is matched against:
            /// JournalData, JournalShikin or JournalDataSubKikin.
            /// </summary>
            protected enum MatchKmkColumnType
            {
                JournalData,
                JournalShikin,
                JournalDataSubKikin
            }

            /// <summary>
            /// An immutable set of column names for one kmk id column group, checked once in its
            /// constructor.
            /// </summary>
            protected class KmkColumnName
            {
                /// <summary>
                /// カラムの種類を取得します。
                /// </summary>
                public KmkColumnType Type
                {
                    get;
                    private set;
                }

                /// <summary>
                /// 入替科目クラスカラム名を取得します。
                /// </summary>
                public string ReplaceClass
                {
                    get;
                    private set;
                }

                /// <summary>
                /// 科目IDが格納されているカラム名を取得します。
                /// </summary>
                public string KmkId
                {
                    get;
                    private set;
                }

                /// <summary>
                /// 補助IDが格納されているカラム名を取得します。
                /// </summary>
                public string HojoId
                {
                    get;
                    private set;
                }

                /// <summary>
                /// 諸口IDが格納されているカラム名を取得します。
                /// </summary>
                public string ShoId
                {
                    get;
                    private set;
                }

                /// <summary>
                /// 相手科目IDカラムの種類を取得します。
                /// </summary>
                public MatchKmkColumnType MatchKmkColumnType
                {
                    get;
                    private set;
                }

                /// <summary>
                /// コンストラクタ
                /// </summary>
                public KmkColumnName(KmkColumnType kmkColumnType, string replaceClass, string kmkId, string hojoId, string shoId,
                                     MatchKmkColumnType matchKmkColumnType)
                {
                    // Both enums go through EntityValidator.CheckEnum before any property is
                    // assigned.
                    EntityValidator.CheckEnum(kmkColumnType, typeof(KmkColumnType), "科目IDカラムの種類", kmkColumnType);

                    // The kmk id column is the only required name. ReplaceClass may be empty, as
                    // in the last three rows of the static list.
                    if (string.IsNullOrEmpty(kmkId))
                    {
                        throw new TormetoArgumentException("主科目IDカラムは必須です。");
                    }

                    // A hojo column without a sho column is rejected. Both empty is allowed, and
                    // so is a sho column without a hojo column.
                    if (!string.IsNullOrEmpty(hojoId) && string.IsNullOrEmpty(shoId))
                    {
                        throw new TormetoArgumentException("小科目IDカラムを指定する場合、補助・中科目IDカラムは必須です。");
                    }

                    EntityValidator.CheckEnum(matchKmkColumnType, typeof(MatchKmkColumnType), "相手科目IDカラムの種類", matchKmkColumnType);

                    this.Type = kmkColumnType;
                    this.ReplaceClass = replaceClass;
                    this.KmkId = kmkId;
                    this.HojoId = hojoId;
                    this.ShoId = shoId;
                    this.MatchKmkColumnType = matchKmkColumnType;
                }
            }
            #endregion
        }
    }
}
