/*
 * Lists the account combinations used by registered journal lines within the condition's
 * date-class range, as BEOutputCandidate entries. SelectUsedKmkId slices buIdList by MaxBuCount
 * when IsBuIdOver reports a business-list condition and calls SelectUsedKmkIdCore per slice;
 * otherwise it calls it once. The core query reads JournalData with its JournalRem and
 * JournalShikin rows through a derived table of nine id columns. Unless tax is included or the
 * search is by Hojo, a UNION ALL branch adds the tax-side accounts. Each row goes to
 * SetGeneralLedgeOutputCandidateIdFromReader, which splits it by column position into
 * de-duplicated candidates.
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
    /// <summary>
    /// 仕訳ファイルテーブルアクセスクラス
    /// </summary>
    internal partial class DATotalLedger {
        /// <summary>
        /// 仕訳テーブル使用科目判定
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="type"></param>
        /// <param name="buIdList"></param>
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOutputCandidate> SelectUsedKmkId(BEAccCondition beCondition, SearchType type, List<int> buIdList)
        {
            if (IsBuIdOver(beCondition, buIdList))
            {
                return SelectUsedKmkIdCoreOverBuId(beCondition, type, buIdList);
            }
            else
            {
                return SelectUsedKmkIdCore(beCondition, type, buIdList);
            }
        }

        /// <summary>
        /// 使用科目判定 事業多テーブル(IN句の最大値越え対応)
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="type"></param>
        /// <param name="buIdList"></param>
        protected virtual List<BEOutputCandidate> SelectUsedKmkIdCoreOverBuId(BEAccCondition beCondition, SearchType type , List<int> buIdList)
        {
            List<BEOutputCandidate> beCandidateList = new List<BEOutputCandidate>();

            List<int> beforeBuIdList = new List<int>(buIdList);

            // Slices hold at most 2000 ids and their candidates are concatenated.
            // SetGeneralLedgeOutputCandidateIdFromReader removes duplicates only within one
            // slice's list.
            for (int i = 0, s = beforeBuIdList.Count; i * DATotalLedger.MaxBuCount < s; ++i)
            {
                int index = i * DATotalLedger.MaxBuCount;
                int count = DATotalLedger.MaxBuCount;
                if (index + count > s)
                {
                    count = s - index;
                }
                List<int> update = buIdList.GetRange(index, count);

                beCandidateList.AddRange(SelectUsedKmkIdCore(beCondition, type, update));
            }

            return beCandidateList;
        }

        /// <summary>
        /// 使用科目判定 事業多テーブル
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="type"></param>
        /// <param name="buIdList"></param>
        protected virtual List<BEOutputCandidate> SelectUsedKmkIdCore(BEAccCondition beCondition, SearchType type, List<int> buIdList)
        {
            List<BEOutputCandidate> collection = new List<BEOutputCandidate>();
            Database db = new Database();
            StringBuilder commandTextSB = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(commandTextSB);

            // The reader helper relies on these nine outer columns by position. Both branches of
            // the UNION ALL must supply nine columns in this order.
            commandTextSB.Append("SELECT DISTINCT KmkId, HojoId, ShoId, ShikinKmkId, ShikinCyuId, ShikinSyoId, ShomiId, kikinId, SubKikinId");
            commandTextSB.Append(" FROM (");
            commandTextSB.AppendLine();
            
            commandTextSB.Append("SELECT JD.KmkId AS KmkId");
            
            // Columns a search does not need are returned as literal 0, which the reader treats as
            // absent. Kmk keeps account-level ids only. Hojo adds HojoId and ShikinCyuId. Any
            // other type, such as Shikin or Sho, also adds ShoId and ShikinShoId.
            if (type == SearchType.Kmk)
            {
                commandTextSB.Append(", 0 AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, JS.ShomiId AS ShomiId, JS.KikinId AS kikinId, JS.SubKikinId AS SubKikinId");
            }
            else if (type == SearchType.Hojo)
            {
                commandTextSB.Append(", JD.HojoId AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId");
            }
            else
            {
                commandTextSB.Append(", JD.HojoId AS HojoId, JD.ShoId AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, JS.ShikinShoId AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId");
            }

            commandTextSB.Append(" FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            commandTextSB.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            BERangeCondition<int> journalClassRange = new BERangeCondition<int>(BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom)
                                                                                , BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo));
            // whereQueryBuilder writes its conditions straight into commandTextSB. They must
            // therefore be added before the tax branch is appended.
            whereQueryBuilder.AppendRange("JD.DateClass", journalClassRange);

            // Mgr with Id 0 adds no manager filter; Bu filters one business; other types filter on
            // the slice in buIdList.
            if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                if(beCondition.MgrBu.Id != 0)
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

            whereQueryBuilder.AppendNull("KmkId",false);
            whereQueryBuilder.Append("JD.State", JournalState.Registered);

            // Tax-side accounts are unioned in only when tax is kept separate and the search is
            // not by Hojo.
            if (!(beCondition.OtherCondition.IsInTax) && type != SearchType.Hojo)
            { 
                StringBuilder taxBuilder = new StringBuilder();
                WhereQueryBuilder whereQueryBuilder2 = new WhereQueryBuilder(taxBuilder);

                if (type == SearchType.Kmk)
                {
                    // For a Kmk search, a tax row holding TaxKmkId 50 and TaxShikinKmkId 60
                    // becomes the candidates (50, 0, 0) and (60, 0, 0) in the reader helper.
                    taxBuilder.Append("UNION ALL SELECT DISTINCT JD.TaxKmkId, 0, 0, JS.TaxShikinKmkId, 0, 0, 0, 0, 0 FROM JournalData AS JD ");
                }
                else if (type == SearchType.Shikin)
                {
                    taxBuilder.Append("UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, 0, 0, 0, 0 FROM JournalData AS JD ");
                }else if(type == SearchType.Sho)
                {
                    taxBuilder.Append("UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, JS.TaxShikinShoId, 0, 0, 0 FROM JournalData AS JD ");
                }

                taxBuilder.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                taxBuilder.Append("LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                // The tax branch repeats the date-class, manager/business and Registered filters
                // of the first SELECT through its own builder and StringBuilder.
                BERangeCondition<int> journalClassRange2 = new BERangeCondition<int>(BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom)
                    ,BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo));
                whereQueryBuilder2.AppendRange("JD.DateClass", journalClassRange2);

                if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
                {
                    if (beCondition.MgrBu.Id != 0)
                    {
                        whereQueryBuilder2.Append("JD.MgrId", beCondition.MgrBu.Id);
                    }
                }
                else if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    whereQueryBuilder2.Append("JD.BuId", beCondition.MgrBu.Id);
                }
                else
                {
                    //事業多への対応
                    whereQueryBuilder2.AppendCollection("JD.BuId", buIdList);
                }

                whereQueryBuilder2.Append("JD.State", JournalState.Registered);
                
                // Kmk requires TaxKmkId or TaxShikinKmkId to be non-NULL. Shikin and Sho pass
                // their level's tax column to AppendNull.
                if (type == SearchType.Kmk)
                {
                    whereQueryBuilder2.AppendQuery("AND (JD.TaxKmkId IS NOT NULL OR JS.TaxShikinKmkId IS NOT NULL)");
                }
                else if (type == SearchType.Shikin)
                {
                    whereQueryBuilder2.AppendNull("JS.TaxShikinCyuId",false);
                }
                else if (type == SearchType.Sho)
                {
                    whereQueryBuilder2.AppendNull("JS.TaxShikinShoId",false);
                }

                // The branch is placed on a new line after the first SELECT's conditions, inside
                // the derived table that is closed below as JournalTemp.
                commandTextSB.AppendLine();
                commandTextSB.Append(taxBuilder);
            }
            
            commandTextSB.AppendLine();
            commandTextSB.Append(") AS JournalTemp");

            using (IDataReader reader = db.ExecuteReader(commandTextSB.ToString(), whereQueryBuilder.Parameters.ToArray() , CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Each row can yield up to five candidates: the main triple, the second triple
                    // and three account-only ids. Combinations already collected are skipped.
                    SetGeneralLedgeOutputCandidateIdFromReader(reader, collection);
                }
            }

            return collection;
        }
    }
}
