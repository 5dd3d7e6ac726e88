/*
 * Chooses printed row layouts and extra rows for each record of the S4A00 report. SetMeisaiRowType
 * sets the main RowType from MasterKubun and queues name, Kikaku and related sub-rows in
 * AnyRowTypes, based on the condition flags and on whether Key3Mei2 and DenpyoNo2 are filled.
 * OnBeforeRecordOutput checks that a detail and its sub-rows fit, and inserts Key1Key2 or period
 * heading lines ahead of summary records. OnAfterRecordOutput inserts the queued sub-rows and
 * blank spacers. Every hook uses only the first header condition and returns at once for
 * ButtonSetCsvType output.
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
    internal class ReportOutputDocumentSyohin : S4A00OutputDocumentBase
    {
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            if (context.OutputType == OutputType.ButtonSetCsvType)
            {
                return;
            }
            List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;

            BES4A00Condition defCondition = condition[0];
            bool isSyohinMei2 = HasSyohinMei2Row(defCondition, dataRow.SyohinMei2);
            bool isKikaku = HasKikakuRow(defCondition, dataRow);
            // hasKey3Mei2 and isShireNo decide between layouts led by a Mei2 row and the
            // standalone "_2" or "2" variants, which are used only in branches where no Mei2 row
            // is queued.
            bool hasKey3Mei2 = !PelrinixStringTool.IsNullOrEmpty(dataRow.Key3Mei2);
            // isShireNo needs both the IsShireNo2 option and a non-empty DenpyoNo2.
            bool isShireNo = defCondition.IsShireNo2 && !PelrinixStringTool.IsNullOrEmpty(dataRow.DenpyoNo2);

            if (dataRow.MasterKubun == MasterType.Commodity)
            {
                dataRow.RowType = "RowDefault_GeneralCommodity";
                if (isKikaku)
                {
                    // With Key3Mei2 set, the queue order is Mei2, then SyohinMei2 if present, then
                    // Kikaku.
                    if (hasKey3Mei2)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                        if (isSyohinMei2)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                    else
                    {
                        // Without Key3Mei2, the record gets SyohinMei2_2 followed by Kikaku, or
                        // Kikaku2 alone when there is no SyohinMei2.
                        if (isSyohinMei2)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                        }
                        else
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_Kikaku2");
                        }
                    }
                }
                else
                {
                    // A non-Kikaku commodity gets sub-rows only when InjiTypeSyohin or isShireNo
                    // holds. Example: with isShireNo true, SyohinMei2 present and Key3Mei2 empty,
                    // only SyohinMei2_2 is queued. Without SyohinMei2, the same record gets
                    // RowDefault_Mei2.
                    if (((BEPelrinixConditionBase)defCondition).InjiTypeSyohin || isShireNo)
                    {
                        if (isSyohinMei2)
                        {
                            if (hasKey3Mei2)
                            {
                                dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                            }
                            else
                            {
                                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            }
                        }
                        else
                        {
                            if (isShireNo || hasKey3Mei2)
                            {
                                dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                            }
                        }
                    }
                }
            }
            else
            {
                // Any kind not listed here, such as Article, keeps its existing RowType but still
                // goes through the sub-row rules below.
                if (dataRow.MasterKubun == MasterType.RoughCommerce)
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
                // These are the same sub-row rules as for non-Kikaku commodities, and no Kikaku
                // row is ever queued for these kinds.
                if (((BEPelrinixConditionBase)defCondition).InjiTypeSyohin || isShireNo)
                {
                    if (isSyohinMei2)
                    {
                        if (hasKey3Mei2)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        else
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    }
                    else
                    {
                        if (isShireNo || hasKey3Mei2)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                        }
                    }
                }
            }
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.ButtonSetCsvType)
            {
                return;
            }
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            S4A00OutputEntity prev = context.PeekPreviousRecord() as S4A00OutputEntity;

            // The fit check covers the main row type together with every queued sub-row type. If
            // they do not fit, a page break is requested and no heading line is inserted.
            if (dataRow.DataKubun == DataKubunType.Meisai)
            {
                // 出力可能行のチェック
                List<string> rowTypes = new List<string>(dataRow.AnyRowTypes);
                rowTypes.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(rowTypes))
                {
                    // 改ページ
                    context.NextPage = true;
                    return;
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Shohizei ||
                dataRow.DataKubun == DataKubunType.Syukei ||
                (dataRow.DataKubun == DataKubunType.Syukei3mei && (
                    prev == null || (prev.DataKubun != DataKubunType.Syukei3mei && prev.DataKubun != DataKubunType.Syukei3mei2))) ||
                (dataRow.DataKubun == DataKubunType.Syukei2mei && (
                     prev == null || (prev.DataKubun != DataKubunType.Syukei2mei && prev.DataKubun != DataKubunType.Syukei2mei2))))
            {
                S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                temp.RowType = "RowKey1Key2Line";
                base.InsertRow(temp);
            }
            else if (dataRow.DataKubun == DataKubunType.Calc ||
                (dataRow.DataKubun == DataKubunType.Calcmei && (prev == null || (prev.DataKubun != DataKubunType.Calcmei && prev.DataKubun != DataKubunType.Calcmei2))))
            {
                S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                temp.RowType = "RowKikanLine";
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

            if (dataRow.DataKubun == DataKubunType.Meisai)
            {
                // Queued sub-rows are inserted in the order SetMeisaiRowType added them.
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                    temp.RowType = type;
                    base.InsertRow(temp);
                });
                // When neither tax-rate breakdown nor totals are on, the last detail before a
                // non-detail record gets a blank spacer. At the end of data (next is null), none
                // is added.
                if (!condition.IsZeiRitsuBetsuUchiwake && !condition.IsGokei && next != null && next.DataKubun != DataKubunType.Meisai)
                {
                    S4A00OutputEntity temp = new S4A00OutputEntity(dataRow);
                    temp.RowType = "RowBlank";
                    base.InsertRow(temp);
                }
            }
            else
            {
                // Only these summary kinds get a spacer, and only when the next record is a
                // tax-rate subtotal or a detail.
                if (dataRow.DataKubun == DataKubunType.ZeiRitsuKei ||
                    dataRow.DataKubun == DataKubunType.Syukei ||
                    dataRow.DataKubun == DataKubunType.SyukeiZei ||
                    dataRow.DataKubun == DataKubunType.Syukei2mei ||
                    dataRow.DataKubun == DataKubunType.Syukei2mei2)
                {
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
                }
            }
        }
    }
}
