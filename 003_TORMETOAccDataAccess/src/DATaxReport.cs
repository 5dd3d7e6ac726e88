/*
 * Reads registered journal lines for a set of tax classes and returns their amounts summed per
 * header, tax class and debit/credit side. The public method splits a non-empty BU id list with
 * DACommonTool.SplitCollection, runs the core query once per chunk on a cloned condition, and
 * joins the results. The core writes SQL into a StringBuilder that a WhereQueryBuilder also wraps,
 * then maps each reader row by column position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {

    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContextAttribute()]
    [SessionContext(SessionMode.FullAuto)]
    class DATaxReport : ContextBoundObject {

        /// <summary>
        /// 経過措置税区分別仕訳データを取得する。
        /// </summary>
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.RequiresNew)]
        public virtual List<BEJournalData> SelectJournalDataForTransitionalTaxClass(BETaxReportCondition beCondition, BuManageMode buManageMode) {
            List<BEJournalData> jdList = new List<BEJournalData>();

            if (beCondition.BuIdList.Count > 0) {
                foreach (IEnumerable<int> buList in DACommonTool.SplitCollection(beCondition.BuIdList)) {
                    // Each chunk gets its own clone, so the caller's condition keeps its full BU
                    // list.
                    BETaxReportCondition newBeCondition = beCondition.Clone();
                    newBeCondition.BuIdList = buList.ToList<int>();
                    jdList.AddRange(this.SelectJournalDataForTransitionalTaxClassCore(newBeCondition, buManageMode));
                }
            } else {
                // With an empty BU list the query runs once, with no BU filter.
                jdList = this.SelectJournalDataForTransitionalTaxClassCore(beCondition, buManageMode);
            }

            // Sums are grouped within each chunk, so the same HeaderId, TaxClassId and DrCrMode
            // can appear in more than one row when that header's lines fall into several chunks.
            return jdList;
        }

        private List<BEJournalData> SelectJournalDataForTransitionalTaxClassCore(BETaxReportCondition beCondition, BuManageMode buManageMode) {
            List<BEJournalData> jdList = new List<BEJournalData>();

            Database db = new Database();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder wqb = new WhereQueryBuilder(sb);

            // The date and journal class are combined into one value so that a single inclusive
            // range on JH.DateClass can bound the period.
            int FromDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            int ToDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);

            // *SELECT句
            sb.Append(" SELECT HeaderId,TaxClassId,JD.DrCrMode, ");
            sb.Append(" SUM(Money) AS Money, ");
            sb.Append(" SUM(TaxMoney) AS TaxMoney ");
            
            // *FROM句
            sb.AppendFormat(" FROM {0} AS JD", SqlName.Table.JournalData);
            sb.AppendFormat(" INNER JOIN {0} AS JH ON JD.HeaderId = JH.Id ", SqlName.Table.JournalHeader); 

            // *ヘッダ条件
            if (buManageMode == BuManageMode.AllKmk && beCondition.BuIdList.Count > 0) {
                if (beCondition.MgrBu.Type == MgrBuConditionType.Bu
                    || beCondition.MgrBu.Type == MgrBuConditionType.BuGroup) {
                    // The join is added to sb before any condition goes through wqb, which keeps
                    // the join ahead of the conditions in the built text.
                    sb.AppendFormat(" INNER JOIN {0} AS Kmk ON JD.KmkId = Kmk.Id ", SqlName.Table.Kmk);
                    wqb.AppendQuery(" AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO");
                    wqb.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                    wqb.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
            }

            wqb.Append<JournalState>(WhereQueryOperator.EqualAnd, "JH.State", JournalState.Registered);

            // A manager id of 0 applies no manager filter.
            if(beCondition.MgrBu.Type == MgrBuConditionType.Mgr && beCondition.MgrBu.Id != 0){
                wqb.Append<int>("JH.MgrId", beCondition.MgrBu.Id);
            }

            wqb.AppendRange<int>("JH.DateClass", new BERangeCondition<int>(FromDateClass, true, ToDateClass, true));

            // *明細条件
            //対象経過措置税区分条件
            wqb.Append<int>(WhereQueryOperator.In, "JD.TaxClassId", default(int), beCondition.TaxList);

            // **部門条件
            if (beCondition.BuIdList.Count > 0) {
                wqb.Append<int>(WhereQueryOperator.In, "JD.BuId", default(int), beCondition.BuIdList);
            }

            // *グループ化
            sb.Append(" GROUP BY HeaderId,TaxClassId,JD.DrCrMode ");
    
            using (IDataReader idr = db.ExecuteReader(sb.ToString(), wqb.Parameters.ToArray())) {
                while (idr.Read()) {
                    // Ordinals follow the SELECT order: header, tax class, side, Money, TaxMoney.
                    int i = 0;
                    BEJournalData beJournalData = new BEJournalData();
                    beJournalData.HeaderId = idr.GetInt32(i++);
                    beJournalData.TaxClassId = idr.GetInt32(i++);
                    // DrCrMode is read as Int16, so that column has to come back as a 16-bit
                    // integer.
                    beJournalData.DrCrMode = (DrCrMode)idr.GetInt16(i++);
                    beJournalData.Money = idr.GetDecimal(i++);
                    beJournalData.TaxMoney = idr.GetDecimal(i++);
                    jdList.Add(beJournalData);
                }
            }

            return jdList;
       }
    }
}
