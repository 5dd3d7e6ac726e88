/*
 * Decides, for each record of the S4A00 report, which printed row layouts it uses and which extra
 * rows surround it. SetMeisaiRowType picks the main RowType from MasterKubun and queues sub-row
 * names in the record's AnyRowTypes. OnBeforeRecordOutput checks that a detail and its queued
 * sub-rows fit, and inserts total-line rows ahead of the first record of a run of summaries.
 * OnAfterRecordOutput inserts the queued sub-rows and blank spacer rows, depending on the next
 * record. Every hook reads only the first condition of the header list, does nothing for
 * ButtonSetCsvType output, and looks at neighbouring records through PeekPreviousRecord and
 * PeekNextRecord.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES4A00;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// The class holds no fields, so the three hooks share state only through the record entity's
    /// RowType and AnyRowTypes.
    /// </summary>
    internal class ReportOutputDocumentShire : S4A00OutputDocumentBase
    {
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // CSV output skips all row-type work, so RowType and AnyRowTypes keep whatever values
            // they already had.
            if (context.OutputType == OutputType.ButtonSetCsvType)
            {
                return;
            }
            List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            S4A00OutputEntity next = context.PeekNextRecord() as S4A00OutputEntity;
            S4A00OutputEntity prev = context.PeekPreviousRecord() as S4A00OutputEntity;

            // Only the first condition in the header list is consulted, and any further entries
            // are ignored.
            BES4A00Condition defCondition = condition[0];
            bool isSyohinMei2 = HasSyohinMei2Row(defCondition, dataRow.SyohinMei2);
            bool isKikaku = HasKikakuRow(defCondition, dataRow);

            // SyohinMei2 is queued first, so when Kikaku also applies, the SyohinMei2 sub-row is
            // inserted before it.
            if (isSyohinMei2)
            {
                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }

            // A MasterKubun that matches none of the branches below leaves RowType unchanged.
            if (dataRow.MasterKubun == MasterType.Commodity)
            {
                dataRow.RowType = "RowDefault_GeneralCommodity";
                if (isKikaku)
                {
                    dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                }
            }
            else if (dataRow.MasterKubun == MasterType.RoughCommerce)
            {
                dataRow.RowType = "RowDefault_CoarseCommerce";
            }
            else if (dataRow.MasterKubun == MasterType.PettyCharge)
            {
                dataRow.RowType = "RowDefault_PettyCharge";
            }
            else if (dataRow.MasterKubun == MasterType.Discount)
            {
                dataRow.RowType = "RowDefault_Discount";
            }
            else if (dataRow.MasterKubun == MasterType.Article)
            {
                // 記事行の場合
                dataRow.RowType = "RowDefault_Article";

                // 数量が入っていればセット行
                if (dataRow.Suryo != 0)
                {
                    // Example: an Article record with Suryo 3 ends with RowType RowDefault_Set and
                    // may gain a Kikaku sub-row, while Suryo 0 leaves it as RowDefault_Article
                    // with no sub-row from this branch.
                    dataRow.RowType = "RowDefault_Set";
                    if (isKikaku)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                }
            }

            // This is a fallback that applies only when no sub-row was queued and the record is
            // the only detail of its header, meaning each neighbour is absent, a ZeiRitsuKei row
            // or of another HeaderId. For example, a one-line slip with IsSeisanbi on and a set
            // Seisanbi gets a SyohinMei2 row, but the same record inside a three-line slip does
            // not.
            if (dataRow.AnyRowTypes.Count == 0)
            {
                if ((prev == null || prev.DataKubun == DataKubunType.ZeiRitsuKei || prev.HeaderId != dataRow.HeaderId) &&
                    (next == null || next.DataKubun == DataKubunType.ZeiRitsuKei || next.HeaderId != dataRow.HeaderId))
                {
                    // 清算日が指定されている時は副行を出力する
                    if (defCondition.IsSeisanbi && dataRow.Seisanbi != IntDate.Empty)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                    }
                }
            }

            // An Article record directly followed by a detail of another header gets a trailing
            // blank row when tax-rate breakdown is on and totals are off. It is queued last, so it
            // prints after any other sub-row.
            if (dataRow.MasterKubun == MasterType.Article &&
                next != null && next.DataKubun == DataKubunType.Meisai &&
                dataRow.HeaderId != next.HeaderId &&
                defCondition.IsZeiRitsu &&
                defCondition.IsZeiRitsuBetsuUchiwake && !defCondition.IsGokei)
            {
                dataRow.AnyRowTypes.Add("RowBlank");
            }
        }

        /// <summary>
        /// For detail records, the fit check reads AnyRowTypes, so it depends on SetMeisaiRowType
        /// having filled them first.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.ButtonSetCsvType)
            {
                return;
            }
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            S4A00OutputEntity prev = context.PeekPreviousRecord() as S4A00OutputEntity;
            BES4A00Condition condition = (context.Header as List<BES4A00Condition>)[0];

            if (dataRow.DataKubun == DataKubunType.Meisai)
            {
                // 出力可能行のチェック
                List<string> rowTypes = new List<string>(dataRow.AnyRowTypes);
                // The main row type and all queued sub-row types are checked as one list, so the
                // answer covers the detail together with its sub-rows.
                rowTypes.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(rowTypes))
                {
                    // 改ページ
                    context.NextPage = true;
                    // Returning here skips the total-line logic, so nothing is inserted for this
                    // record.
                    return;
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Syukei3 ||
                (condition.IsGokei && dataRow.DataKubun == DataKubunType.Syukei2))
            {
                // Only the first record of a run of summaries gets the line, because a preceding
                // Syukei2, Syukei3 or Gokei means it was already inserted. Example: Meisai then
                // Syukei3 inserts one line, while Syukei2 then Syukei3 inserts none.
                if (prev == null || (prev.DataKubun != DataKubunType.Syukei2
                    && prev.DataKubun != DataKubunType.Syukei3
                    && prev.DataKubun != DataKubunType.Gokei))
                {
                    // The inserted line is a new entity built from the current record, with
                    // RowDenpyoTotalLine as its row type.
                    S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                    temp.RowType = "RowDenpyoTotalLine";
                    base.InsertRow(temp);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.DenpyoShukei)
            {
                // This uses the same first-of-run rule with a wider set of preceding kinds.
                // Because DenpyoShukei itself is in the set, consecutive slip totals share one
                // line.
                if (prev == null || (prev.DataKubun != DataKubunType.Syukei2
                    && prev.DataKubun != DataKubunType.Syukei3
                    && prev.DataKubun != DataKubunType.Gokei
                    && prev.DataKubun != DataKubunType.Syukei2Zei
                    && prev.DataKubun != DataKubunType.DenpyoShukei))
                {
                    S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                    temp.RowType = "RowDenpyoTotalLine";
                    base.InsertRow(temp);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Shohizei ||
                dataRow.DataKubun == DataKubunType.Syukei ||
                dataRow.DataKubun == DataKubunType.Calc ||
                (dataRow.DataKubun == DataKubunType.Syukei3mei && (prev == null || (prev.DataKubun != DataKubunType.Syukei3mei && prev.DataKubun != DataKubunType.Syukei3mei2))) ||
                (dataRow.DataKubun == DataKubunType.Syukei2mei && (prev == null || (prev.DataKubun != DataKubunType.Syukei2mei && prev.DataKubun != DataKubunType.Syukei2mei2))) ||
                (dataRow.DataKubun == DataKubunType.Calcmei && (prev == null || (prev.DataKubun != DataKubunType.Calcmei && prev.DataKubun != DataKubunType.Calcmei2))))
            {
                S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                temp.RowType = "RowTotalLine";
                base.InsertRow(temp);
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.ButtonSetCsvType)
            {
                return;
            }
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            S4A00OutputEntity next = context.PeekNextRecord() as S4A00OutputEntity;
            BES4A00Condition condition = (context.Header as List<BES4A00Condition>)[0];

            switch (dataRow.DataKubun)
            {
                case DataKubunType.Meisai:
                    // Sub-rows are inserted in the order SetMeisaiRowType queued them, which puts
                    // any RowBlank from that method last.
                    dataRow.AnyRowTypes.ForEach(type =>
                    {
                        S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                        temp.RowType = type;
                        base.InsertRow(temp);
                    });
                    {
                        // A detail directly followed by a tax-rate subtotal gets a blank spacer
                        // row after its sub-rows.
                        if (next != null && next.DataKubun == DataKubunType.ZeiRitsuKei)
                        {
                            S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                            temp.RowType = "RowBlank";
                            base.InsertRow(temp);
                        }
                        break;
                    }

                case DataKubunType.ZeiRitsuKei:
                case DataKubunType.Syukei2:
                case DataKubunType.Syukei2Zei:
                case DataKubunType.DenpyoShukei:
                case DataKubunType.Syukei3:
                case DataKubunType.Gokei:
                case DataKubunType.Syukei:
                case DataKubunType.SyukeiZei:
                case DataKubunType.Syukei2mei:
                case DataKubunType.Syukei2mei2:

                    // A summary row gets a spacer only when the next record is a tax-rate subtotal
                    // or a detail. Nothing is added at the end of data (next is null) or between
                    // two summaries.
                    if (next != null)
                    {
                        if (next.DataKubun == DataKubunType.ZeiRitsuKei ||
                            next.DataKubun == DataKubunType.Meisai)
                        {
                            S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                            temp.RowType = "RowBlank";
                            base.InsertRow(temp);
                        }
                    }
                    break;

                default:
                    break;
            }
        }
    }
}
