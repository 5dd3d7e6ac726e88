/*
 * Holds the shared column-name tables, the business-list slicing rule and the journal-existence
 * check of DATotalLedger, plus the row reader used by the used-account query. ExistsJournalData
 * asks IsBuIdOver whether the condition targets a list of businesses. If so, the business ids are
 * split into slices of at most MaxBuCount and ExistsJournalDataCore runs once per slice; otherwise
 * it runs once with the whole list. ExistsJournalDataCore builds a parameterised SELECT TOP(1)
 * over JournalData left-joined to JournalShikin, and picks its filter columns from the
 * constructor's arrays by the integer value of FindKmkType.
 * SetGeneralLedgeOutputCandidateIdFromReader turns one nine-column row into de-duplicated
 * BEOutputCandidate entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.DataAccess {
    /// <summary>日計残高ファイルテーブルアクセスクラス</summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal partial class DATotalLedger : ContextBoundObject {
        /// <summary>
        /// 科目(科目補助/消費フィールド名)一覧
        /// </summary>
        protected string[] m_ColumnNameArray;

        /// <summary>
        /// 科目フィールド名一覧
        /// </summary>
        protected string[] m_KmkColumnNameArray;

        /// <summary>
        /// 仮受・仮払科目フィールド名一覧
        /// </summary>
        protected string[] m_TaxKmkColumnNameArray;

        /// <summary>
        /// 補助科目フィールド名一覧
        /// </summary>
        protected string[] m_HojoColumnNameArray;

        /// <summary>
        /// 消費科目フィールド名一覧
        /// </summary>
        protected string[] m_ShoColumnNameArray;

        /// <summary>
        /// 1回の検索で渡す事業IDの最大数
        /// </summary>
        protected const int MaxBuCount = 2000;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DATotalLedger()
        {
            // m_ColumnNameArray is indexed 0, 1, 2 by search depth in the DateZan queries: KmkId
            // alone, then HojoId, then ShoId.
            m_ColumnNameArray = new string[] { "KmkId", "HojoId", "ShoId" };
            // The other four arrays are indexed by (int)kmkType in ExistsJournalDataCore. The enum
            // value passed there must therefore be a valid index into whichever array is read: 0
            // to 4 for this one, but only 0 or 1 for the tax, Hojo and Sho arrays.
            m_KmkColumnNameArray = new string[] { "JD.KmkId", "JS.ShikinKmkId", "JS.ShomiId", "JS.KikinId", "JS.SubKikinId" };
            m_TaxKmkColumnNameArray = new string[] { "JD.TaxKmkId", "JS.TaxShikinKmkId" };
            m_HojoColumnNameArray = new string[] { "JD.HojoId", "JS.ShikinCyuId" };
            m_ShoColumnNameArray = new string[] { "JD.ShoId", "JS.ShikinShoId" };
        }

        /// <summary>
        /// 多事業を対象にしているのか?（それとも単一事業なのか?）
        /// </summary>
        /// <remarks>DBのIN句の最大値に引掛る時だけ、特別処理をする</remarks>
        protected virtual bool IsBuIdOver(BEAccCondition beCondition, List<int> buIdList)
        {
            // The decision uses only beCondition. It is true when a MgrBu condition exists and its
            // Type is neither Mgr nor Bu, so a business list is targeted. A null condition or a
            // null MgrBu gives false and takes the single-query path.
            if ((beCondition != null) && (beCondition.MgrBu != null)
                && (beCondition.MgrBu.Type != MgrBuConditionType.Mgr && beCondition.MgrBu.Type != MgrBuConditionType.Bu))
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 日計残高ファイルテーブルアクセスクラス(伝票存在判定)
    /// </summary>
    internal partial class DATotalLedger {
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual bool ExistsJournalData(BEAccCondition beCondition, List<int> buIdList, List<int> childKmkIdList, FindKmkType kmkType) {

            // Both paths give true as soon as any registered journal line matches the condition.
            if (IsBuIdOver(beCondition, buIdList)) {
                return ExistsJournalDataCoreOverBuId(beCondition, buIdList, childKmkIdList, kmkType);
            } else { 
                return ExistsJournalDataCore(beCondition, buIdList, childKmkIdList, kmkType);
            }
        }

        /// <summary>
        /// 伝票存在判定 事業多テーブル(IN句の最大値越え対応)
        /// </summary>
        /// <remarks>DBのIN句の最大値に引掛る時だけ、特別処理をする</remarks>
        protected virtual bool ExistsJournalDataCoreOverBuId(BEAccCondition beCondition, List<int> buIdList, List<int> childKmkIdList, FindKmkType kmkType)
        {
            List<int> beforeBuIdList = new List<int>(buIdList);

            // Slice i starts at i * MaxBuCount. For 4500 ids the queries cover 0–1999, then
            // 2000–3999, then 4000–4499, where count is cut to 4500 − 4000 = 500.
            for (int i = 0, s = beforeBuIdList.Count; i * DATotalLedger.MaxBuCount < s; ++i)
            {
                int index = i * DATotalLedger.MaxBuCount;
                int count = DATotalLedger.MaxBuCount;
                if (index + count > s)
                {
                    count = s - index;
                }
                List<int> update = buIdList.GetRange(index, count);

                // The method returns on the first slice that finds a row, so later slices are
                // never queried. An empty list runs no query and gives false.
                if (ExistsJournalDataCore(beCondition, update, childKmkIdList, kmkType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 伝票存在判定 事業多テーブル
        /// </summary>
        protected virtual bool ExistsJournalDataCore(BEAccCondition beCondition, List<int> buIdList, List<int> childKmkIdList, FindKmkType kmkType)
        {
            Database db = new Database();

            StringBuilder commandTextSB = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandTextSB);

            // TOP(1) is enough because only the presence of a row is read. The LEFT join matches
            // header, line number and debit/credit side, so lines with no JournalShikin row can
            // still match filters that use only JD columns.
            commandTextSB.Append("SELECT TOP(1) JD.Id FROM JournalData AS JD");
            commandTextSB.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            // Each date-class bound comes from BEJournalTool.GetDateClass, which combines the
            // calculation date with the journal class at that end. Only lines in the Registered
            // state are considered.
            BERangeCondition<int> journalClassRange = new BERangeCondition<int>(BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom)
                                                                                , BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo));
            whereQueryBuilder.AppendRange("JD.DateClass", journalClassRange);
            whereQueryBuilder.Append("JD.State", JournalState.Registered);


            // For Mgr, an Id of 0 adds no manager filter, so lines of every manager qualify. Bu
            // filters on one business. Any other type uses the caller's buIdList, which on the
            // over-limit path is one slice.
            if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                if (beCondition.MgrBu.Id != 0)
                {
                    whereQueryBuilder.Append("JD.MgrId", beCondition.MgrBu.Id);
                }
            }
            else if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                whereQueryBuilder.Append("JD.BuId", beCondition.MgrBu.Id);
            }
            else
            {
                //事業多への対応
                whereQueryBuilder.AppendCollection("JD.BuId", buIdList);
            }


            // The requested account always comes first, followed by any child accounts. A null or
            // empty child list leaves a single-id condition.
            List<int> kmkCondition = new List<int>();
            kmkCondition.Add(beCondition.Kmk);
            if (childKmkIdList != null && childKmkIdList.Count > 0)
            {
                kmkCondition.AddRange(childKmkIdList);
            }

            if (!beCondition.OtherCondition.IsInTax)
            {
                // When tax is kept separate, a Shikin or Normal search also matches lines whose
                // tax-account column holds one of the ids.
                if (kmkType == FindKmkType.Shikin || kmkType == FindKmkType.Normal)
                {
                    StringBuilder valueBuilder = new StringBuilder();
                    int paramIndex = 0;
                    foreach (int kmkId in kmkCondition)
                    {
                        if (paramIndex != 0)
                        {
                            valueBuilder.Append(", ");
                        }
                        // There is one parameter per id, named from the column with '.' replaced
                        // by '_'. For column JD.KmkId and ids [10, 11] the list reads @JD_KmkId0,
                        // @JD_KmkId1.
                        valueBuilder.AppendFormat("@{0}{1}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_'), paramIndex.ToString());
                        whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_')) + paramIndex.ToString(), DbType.Int32, kmkId));
                        paramIndex++;
                    }

                    // Placeholder {2} appears twice, so the same parameters serve both the main
                    // column and the tax column in (A IN (...)) OR (B IN (...)).
                    whereQueryBuilder.AppendQueryFormat(" AND (({0} IN ({2})) OR ({1} IN ({2})))", m_KmkColumnNameArray[(int)kmkType], m_TaxKmkColumnNameArray[(int)kmkType], valueBuilder);
                }
                else
                {
                    whereQueryBuilder.AppendCollection(m_KmkColumnNameArray[(int)kmkType], kmkCondition);
                }
            }
            else
            {
                whereQueryBuilder.AppendCollection(m_KmkColumnNameArray[(int)kmkType], kmkCondition);
            }

            // A Shikin search also requires JS.ShikinReplaceClass to be true.
            if (kmkType == FindKmkType.Shikin)     
            {
                whereQueryBuilder.Append("JS.ShikinReplaceClass", true);
            }

            // Zero means no Hojo filter. For a Shikin search with tax separate, @HojoId is matched
            // against both ShikinCyuId and TaxShikinCyuId. Otherwise the Hojo column is chosen by
            // (int)kmkType.
            if (beCondition.Hojo != 0)
            {
                if (!beCondition.OtherCondition.IsInTax && kmkType == FindKmkType.Shikin){
                    whereQueryBuilder.AppendQuery("AND (JS.ShikinCyuId = @HojoId OR JS.TaxShikinCyuId  = @HojoId)");
                    whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", beCondition.Hojo));
                }
                else{
                    whereQueryBuilder.Append(m_HojoColumnNameArray[(int)kmkType], beCondition.Hojo);
                }
            }

            // The Sho filter follows the same rule as Hojo, using ShikinShoId and TaxShikinShoId
            // through @ShoId.
            if (beCondition.Sho != 0)
            {
                if(!beCondition.OtherCondition.IsInTax && kmkType == FindKmkType.Shikin){
                    whereQueryBuilder.AppendQuery("AND (JS.ShikinShoId = @ShoId OR JS.TaxShikinShoId  = @ShoId)");
                    whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", beCondition.Sho)); 
                }
                else{
                    whereQueryBuilder.Append(m_ShoColumnNameArray[(int)kmkType], beCondition.Sho);
                }
            }

            bool rtn = false;
            using (IDataReader reader = db.ExecuteReader(commandTextSB.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                // Read() is true only when the query returned its single row.
                rtn = reader.Read();
            }

            return rtn;
        }

        /// <summary>
        /// 出力候補情報セット
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="collection"></param>
        private void SetGeneralLedgeOutputCandidateIdFromReader(IDataReader reader, List<BEOutputCandidate> collection)
        {
            // The action adds a candidate only when no entry in collection has the same Kmk, Hojo
            // and Sho, so duplicates across rows are skipped. Each add does a linear scan of
            // collection.
            Action<BEOutputCandidate> action = delegate(BEOutputCandidate beOutputCandidate)
            {
                if (!collection.Exists(delegate(BEOutputCandidate target)
                {
                    return ((target.Kmk == beOutputCandidate.Kmk) && (target.Hojo == beOutputCandidate.Hojo) && (target.Sho == beOutputCandidate.Sho));
                }))
                {
                    collection.Add(beOutputCandidate);
                }
            };

            //科目
            BEOutputCandidate candidate = new BEOutputCandidate();
            // Ordinals 0 to 8 follow the column order of the SELECT in SelectUsedKmkIdCore: KmkId,
            // HojoId, ShoId, ShikinKmkId, ShikinCyuId, ShikinSyoId, ShomiId, kikinId, SubKikinId.
            int index = 0;
            candidate.Kmk = TableGateway.FromDBInt(reader, index++);
            candidate.Hojo = TableGateway.FromDBInt(reader, index++);
            candidate.Sho = TableGateway.FromDBInt(reader, index++);
            // A zero account id adds no candidate.
            if (candidate.Kmk != 0) action(candidate);

            //資金科目
            int taxKmk = TableGateway.FromDBInt(reader, index++);
            int taxHojo = TableGateway.FromDBInt(reader, index++);
            int taxSho = TableGateway.FromDBInt(reader, index++);
            // Ordinals 3 to 5 form a second Kmk/Hojo/Sho triple, added only when its Kmk is
            // nonzero. In the UNION ALL tax row these positions carry TaxShikinKmkId,
            // TaxShikinCyuId and TaxShikinShoId.
            if (taxKmk != 0)
            {
                BEOutputCandidate taxKmkCandidate = new BEOutputCandidate();
                taxKmkCandidate.Kmk = taxKmk;
                taxKmkCandidate.Hojo = taxHojo;
                taxKmkCandidate.Sho = taxSho;
                action(taxKmkCandidate);
            }
      
            // Ordinals 6 to 8 are each added as a candidate with only Kmk assigned. Equal ids here
            // therefore collapse into one entry through the action's duplicate check.
            int shikinKmk = TableGateway.FromDBInt(reader, index++);
            if (shikinKmk != 0)
            {
                BEOutputCandidate shikinKmkCandidate = new BEOutputCandidate();
                shikinKmkCandidate.Kmk = shikinKmk;
                action(shikinKmkCandidate);
            }

            int shikinCyuKmk = TableGateway.FromDBInt(reader, index++);
            if (shikinCyuKmk != 0)
            {
                BEOutputCandidate shikinKmkCandidate = new BEOutputCandidate();
                shikinKmkCandidate.Kmk = shikinCyuKmk;
                action(shikinKmkCandidate);
            }

            int shikinSyoKmk = TableGateway.FromDBInt(reader, index++);
            if (shikinSyoKmk != 0)
            {
                BEOutputCandidate shikinKmkCandidate = new BEOutputCandidate();
                shikinKmkCandidate.Kmk = shikinSyoKmk;
                action(shikinKmkCandidate);
            }
        }
    }
}
