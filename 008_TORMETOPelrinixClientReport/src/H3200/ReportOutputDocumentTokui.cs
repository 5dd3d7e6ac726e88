/*
 * Customer-grouped variant of the same report's row decisions: it sets row types per record and
 * inserts separator and blank rows around records, all skipped for CSV output. SetMeisaiRowType
 * picks RowType by master kind, appends product name 2 and spec rows to AnyRowTypes, and handles
 * set-item masters by quantity and the next record. OnBeforeRecordOutput checks whether paging
 * records fit and inserts slip-total lines before slip and head-office total rows, plus
 * RowTotalLine before key and key-total rows. OnAfterRecordOutput inserts the queued extra rows
 * for paging records and then blank rows depending on the next record. The first search condition
 * in context.Header drives these choices.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    internal class ReportOutputDocumentTokui
        : H3200OutputDocumentBase
    {
        /// <summary>
        /// Product name 2 is queued before any spec row for every master kind, so the order is
        /// SyohinMei2 then Kikaku.
        /// </summary>
        protected override void SetMeisaiRowType(TORMETO.OutputTools.DocumentContext context)
        {
            // 検索条件の取得
            var condition = (context.Header as List<BEH3200Condition>)[0];

            // KEY3型
            H3200OutputEntity dataRow = context.Record as H3200OutputEntity;
            // 商品名(2)が出力されるか
            bool hasSyohinMei2Row = HasSyohinMei2Row(condition, dataRow.SyohinMei2);
            // 規格行が出力されるか
            bool hasKikakuRow = HasKikakuRow(condition, dataRow);

            if (hasSyohinMei2Row)
            {
                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }

            if (dataRow.MasterKubun == MasterType.SyohinKubun)
            {
                dataRow.RowType = "RowDefault_GeneralCommodity";

                if (hasKikakuRow)
                {
                    dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                }
            }
            else if (dataRow.MasterKubun == MasterType.ZatsuKubun)
            {
                dataRow.RowType = "RowDefault_CoarseCommerce";
            }
            else if (dataRow.MasterKubun == MasterType.KoguchiKubun)
            {
                dataRow.RowType = "RowDefault_PettyCharge";
            }
            else if (dataRow.MasterKubun == MasterType.WaribikiKubun)
            {
                dataRow.RowType = "RowDefault_Discount";
            }
            else if (dataRow.MasterKubun == MasterType.SethinKubun)
            {
                // The next record is read only for set-item masters, where it decides the trailing
                // blank row.
                H3200OutputEntity nextDataRow = context.PeekNextRecord() as H3200OutputEntity;
                dataRow.RowType = "RowDefault_Article";

                // A nonzero quantity marks the set header, which becomes "RowDefault_Set" with an
                // optional spec row. A zero quantity stays "RowDefault_Article".
                if (dataRow.Juchusu != 0)
                {
                    dataRow.RowType = "RowDefault_Set";

                    if (hasKikakuRow)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                }
                else if (nextDataRow != null
                    && nextDataRow.DataKubun == BEH3200.DataKubunType.Paging
                    && dataRow.HeaderId != nextDataRow.HeaderId
                    && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake
                    && !condition.IsGokei
                    && IsDisplayDenkei(condition))
                {
                    // For a zero-quantity article a blank row is queued when all of the following
                    // hold: the next record is a paging row of a different header, tax-rate
                    // breakdown is on, totals are off, and IsDisplayDenkei finds a slip-total
                    // column to show.
                    dataRow.AnyRowTypes.Add("RowBlank");
                }
            }
        }

        /// <summary>
        /// 伝票計を表示するか
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <returns>表示するか</returns>
        private bool IsDisplayDenkei(BEH3200Condition condition)
        {
            // Because && binds tighter than ||, each SysInfo flag gates only its own column. For
            // example, IsGenka true with IsArariekiUser false contributes nothing, while IsZei
            // alone makes the result true.
            return (condition.IsJucKingaku
                || condition.IsZei
                || condition.SysInfo.IsArariekiUser && (condition.IsGenka || condition.IsArari || condition.IsRitu)
                || condition.IsJucZandaka
                || condition.IsBaika
                || condition.SysInfo.SyohinKomoku1Gokei == OnOffType.On && condition.IsSKomoku1
                || condition.SysInfo.SyohinKomoku2Gokei == OnOffType.On && condition.IsSKomoku2
                || condition.SysInfo.SyohinKomoku3Gokei == OnOffType.On && condition.IsSKomoku3
                || condition.SysInfo.UriageKomoku1Gokei == OnOffType.On && condition.IsUKomoku1
                || condition.SysInfo.UriageKomoku2Gokei == OnOffType.On && condition.IsUKomoku2
                || condition.SysInfo.UriageKomoku3Gokei == OnOffType.On && condition.IsUKomoku3);
        }

        /// <summary>
        /// Runs before each record is written and is skipped for CSV output.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //*****************************************************************//
            //印刷プレビュー、印刷、PDF帳票作成の場合のみ
            //*****************************************************************//
            if (context.OutputType != TORMETO.BaseFramework.OutputType.csv)
            {
                H3200OutputEntity dataRow = context.Record as H3200OutputEntity;
                H3200OutputEntity preDataRow = context.PeekPreviousRecord() as H3200OutputEntity;

                //検索条件の取得
                BEH3200Condition condition = (context.Header as List<BEH3200Condition>)[0];

                if (dataRow.DataKubun == BEH3200.DataKubunType.Paging)
                {
                    //ページ番号一時退避変数の設定
                    List<string> anyRowTypes = new List<string>(dataRow.AnyRowTypes);
                    // The copy keeps the entity's AnyRowTypes unchanged for OnAfterRecordOutput
                    // while RowType is added only for the fit check.
                    anyRowTypes.Add(dataRow.RowType);

                    //印刷行かどうか
                    if (!context.IsPrintAbleRow(anyRowTypes) == true)
                    {
                        //次ページフラグON
                        context.NextPage = true;
                    }
                }
                else
                {
                    // 合計サブ行の前
                    //　条件　「伝票ごとに消費税内訳を表示」or「伝票ごとに合計行を表示する」ON
                    if (condition.IsGokei 
                        && dataRow.IsDispDenpyoTotal 
                        && dataRow.DataKubun == BEH3200.DataKubunType.MeisaiGokei
                        && (preDataRow == null || (preDataRow.DataKubun
                        != BEH3200.DataKubunType.Goukei1
                        && preDataRow.DataKubun
                        != BEH3200.DataKubunType.Goukei2
                        && preDataRow.DataKubun != BEH3200.DataKubunType.MeisaiGokei)))
                    {
                        // A slip-total line precedes a MeisaiGokei row when totals and slip totals
                        // are on, unless the previous record was already a Goukei1, Goukei2 or
                        // MeisaiGokei row.
                        InsertRow(
                            new H3200OutputEntity(dataRow)
                            {
                                RowType = "RowDenpyoTotalLine"
                            });
                    }
                    else if (dataRow.IsDispDenpyoTotal  // 条件　「伝票ごとに合計行を表示する」ON
                        && dataRow.DataKubun == BEH3200.DataKubunType.Goukei1
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Goukei1
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Goukei2)))
                    {
                        // A Goukei1 row gets the line without needing IsGokei, again only at the
                        // start of a run of Goukei1 or Goukei2 rows.
                        InsertRow(
                            new H3200OutputEntity(dataRow)
                            {
                                RowType = "RowDenpyoTotalLine"
                            });
                    }
                    else if ((!condition.IsGokei
                        && !condition.IsZeiRitsuBetsuUchiwake)
                        || (!dataRow.IsDispDenpyoTotal))
                    {
                        // This branch applies only when totals and tax breakdown are both off, or
                        // slip totals are hidden. A Honbu row then gets a line unless it follows a
                        // total-type row or another Honbu row.
                        if (
                            dataRow.DataKubun == BEH3200.DataKubunType.Honbu
                            && (preDataRow == null
                            || (preDataRow.DataKubun != BEH3200.DataKubunType.Goukei1
                            && preDataRow.DataKubun != BEH3200.DataKubunType.Goukei2
                            && preDataRow.DataKubun != BEH3200.DataKubunType.MeisaiGokei
                            && preDataRow.DataKubun
                            != BEH3200.DataKubunType.MasterGokeiKingaku
                            && preDataRow.DataKubun != BEH3200.DataKubunType.Honbu)))
                        {
                            InsertRow(
                                new H3200OutputEntity(dataRow)
                                {
                                    RowType = "RowDenpyoTotalLine"
                                });
                        }

                    }

                    // This check runs separately from the slip-total chain above. Headers of all
                    // three key levels always get RowTotalLine. Key totals get one only when they
                    // do not follow a total of the same level, or its "Nothing" variant.
                    if (dataRow.DataKubun == BEH3200.DataKubunType.Key2
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key3
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key1Goukei
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Key1Goukei
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Key1NothingGoukei)))
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key2Goukei
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Key2Goukei
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Key2NothingGoukei)))
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key3Goukei
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Key3Goukei
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Key3NothingGoukei))))
                    {

                        InsertRow(
                           new H3200OutputEntity(dataRow)
                           {
                               RowType = "RowTotalLine"
                           });
                    }
                }
            }
        }

        /// <summary>
        /// Runs after each record is written and is skipped for CSV output.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //*****************************************************************//
            //印刷プレビュー、印刷、PDF帳票作成の場合のみ
            //*****************************************************************//
            if (context.OutputType != TORMETO.BaseFramework.OutputType.csv)
            {
                H3200OutputEntity dataRow = context.Record as H3200OutputEntity;
                H3200OutputEntity nextDataRow = context.PeekNextRecord() as H3200OutputEntity;

                // 検索条件の取得
                BEH3200Condition condition = (context.Header as List<BEH3200Condition>)[0];

                // Queued extra rows are inserted in list order. A blank row then follows only when
                // a detail record comes next, with no condition checks.
                if (dataRow.DataKubun == BEH3200.DataKubunType.Paging)
                {
                    // 区切り行がページ番号を超えて当たる場合は、区切り行を先に表示する
                    dataRow.AnyRowTypes.ForEach((type) =>
                    {
                        InsertRow(new H3200OutputEntity(dataRow)
                        {
                            RowType = type
                        });
                    });

                    if (nextDataRow != null
                        && nextDataRow.DataKubun == BEH3200.DataKubunType.Meisai)
                    {
                        InsertRow(
                          new H3200OutputEntity(dataRow)
                          {
                              RowType = "RowBlank"
                          });
                    }
                    
                }
                else if(dataRow.DataKubun == BEH3200.DataKubunType.Meisai
                        || (dataRow.DataKubun == BEH3200.DataKubunType.MeisaiGokei 
                            && dataRow.IsDispDenpyoTotal)
                        || dataRow.DataKubun == BEH3200.DataKubunType.MasterGokeiKingaku
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Goukei1
                            && dataRow.IsDispDenpyoTotal)
                        || dataRow.DataKubun == BEH3200.DataKubunType.Goukei2
                        || dataRow.DataKubun == BEH3200.DataKubunType.Honbu
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1Nothing
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1Goukei
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1NothingGoukei)
                {
                        // MeisaiGokei and Goukei1 rows take part here only when slip totals are
                        // shown. The blank row is added only before a detail or paging record, so
                        // the last record gets none.
                        if (nextDataRow != null)
                        {
                            if (nextDataRow.DataKubun == BEH3200.DataKubunType.Meisai
                                || nextDataRow.DataKubun == BEH3200.DataKubunType.Paging)
                            {
                                InsertRow(
                                    new H3200OutputEntity(dataRow)
                                    {
                                        RowType = "RowBlank"
                                    });
                            }
                        }

                }
            }
        }
    }
}
