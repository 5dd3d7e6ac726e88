/*
 * Decides which template row types each record of the product-grouped sales detail report prints,
 * and adds separator and blank rows around records, but only when the output is not CSV.
 * SetMeisaiRowType sets RowType from MasterKubun and appends extra row types to AnyRowTypes, using
 * the first search condition in context.Header and the record's name, spec and slip-number fields.
 * OnBeforeRecordOutput checks whether a paging record fits, using its AnyRowTypes plus RowType,
 * and sets NextPage if it does not; it also inserts line rows before key and key-total records.
 * OnAfterRecordOutput inserts one row per AnyRowTypes entry for paging records, then adds blank
 * rows depending on the next record. Both hooks look at neighbouring records through
 * PeekPreviousRecord and PeekNextRecord.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// (仮) H3200売上明細表商品別出力規定
    /// </summary>
    internal class ReportOutputDocumentSyohin
        : H3200OutputDocumentBase
    {
        /// <summary>
        /// Assumes context.Header is a List&lt;BEH3200Condition&gt; with at least one entry and
        /// context.Record is an H3200OutputEntity; otherwise the `as` casts yield null and the
        /// dereference throws.
        /// </summary>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // 検索条件の取得
            var condition = (context.Header as List<BEH3200Condition>)[0];

            // KEY3型
            H3200OutputEntity dataRow = context.Record as H3200OutputEntity;
            // 商品名(2)が出力されるか
            bool hasSyohinMei2Row = HasSyohinMei2Row(condition, dataRow.SyohinMei2);
            // 規格行が出力されるか
            bool hasKikakuRow = HasKikakuRow(condition, dataRow);

            // DenpyoNo2 counts only when the IsJucNo2 condition is on, so a filled DenpyoNo2 is
            // ignored when that option is off.
            var hasKey3Mei2 = !PelrinixStringTool.IsNullOrEmpty(dataRow.Key3Mei2);
            var hasDenpyoNo2 = condition.IsJucNo2
                && !PelrinixStringTool.IsNullOrEmpty(dataRow.DenpyoNo2);

            // For product-master rows the extra types are appended in print order below the main
            // row.
            if (dataRow.MasterKubun == MasterType.SyohinKubun)
            {
                dataRow.RowType = "RowDefault_GeneralCommodity";

                // With a spec row, the cases trace as follows. Key3Mei2 and product name 2 both
                // present gives Mei2, SyohinMei2, Kikaku. Only product name 2 gives SyohinMei2_2,
                // Kikaku. Neither gives Kikaku2 alone.
                if (hasKikakuRow)
                {
                    if (hasKey3Mei2)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                        if (hasSyohinMei2Row)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                    else
                    {
                        // Without Key3Mei2 there is no Mei2 row, so the "_2" variants are chosen
                        // in its place.
                        if (hasSyohinMei2Row)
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
                    // Without a spec row, extra rows depend on product print type or a slip number
                    // 2 being present. If neither holds, only a SyohinMei2 row can be added, and
                    // Key3Mei2 is not considered.
                    if (condition.InjiTypeSyohin
                        || hasDenpyoNo2)
                    {
                        // 商品名2２行を出力しない場合
                        // ＠商品印刷ON
                        // ＠２合字番号出力ON時、伝票No2がセットされている場合
                        if (hasSyohinMei2Row)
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
                            // Mei2 is added when either a slip number 2 or Key3Mei2 is present,
                            // even without product name 2.
                            if (hasDenpyoNo2
                                || hasKey3Mei2)
                            {
                                dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                            }
                        }
                    }
                    else if (hasSyohinMei2Row)
                    {
                        dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                    }
                }
            }
            else
            {
                // For other master kinds RowType is chosen by kind; if MasterKubun matches none of
                // these three, RowType is left as it was. No spec rows are ever added in this
                // branch.
                if (dataRow.MasterKubun == MasterType.ZatsuKubun)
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

                // Same extra-row rules as the product branch without a spec row.
                if (condition.InjiTypeSyohin
                    || hasDenpyoNo2)
                {
                    // 商品名2２行を出力しない場合
                    if (hasSyohinMei2Row)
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
                        if (hasDenpyoNo2
                                || hasKey3Mei2)
                        {
                            dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                            
                        }
                    }
                }
                else if (hasSyohinMei2Row)
                {
                    dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                }
            }
        }

        /// <summary>
        /// Runs before each record is written and is skipped entirely for CSV output.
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

                // AnyRowTypes is copied so that adding RowType for the fit check does not alter
                // the entity's list. OnAfterRecordOutput later iterates that list to insert the
                // extra rows.
                if (dataRow.DataKubun == BEH3200.DataKubunType.Paging)
                {
                    //ページ番号一時退避変数の設定
                    List<string> anyRowTypes = new List<string>(dataRow.AnyRowTypes);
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
                    // Key1 and Key2 header records always get a line. A Key1 or Key2 total gets
                    // one only when the previous record is not a total, or a "Nothing" total, of
                    // the same level, so consecutive totals share one line. For example, a
                    // Key2Goukei after a Key2NothingGoukei gets no line, while one after a Meisai
                    // or as the first record does.
                    if (dataRow.DataKubun == BEH3200.DataKubunType.Key2
                        || dataRow.DataKubun == BEH3200.DataKubunType.Key1
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key2Goukei
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Key2Goukei
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Key2NothingGoukei)))
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key1Goukei
                        && (preDataRow == null
                        || (preDataRow.DataKubun != BEH3200.DataKubunType.Key1Goukei
                        && preDataRow.DataKubun != BEH3200.DataKubunType.Key1NothingGoukei))))
                    {
                        // The inserted row is a copy of the current record with only RowType
                        // replaced.
                        InsertRow(
                            new H3200OutputEntity(dataRow)
                            {
                                RowType = "RowKey1Key2Line"
                            });
                    }
                    else if(dataRow.DataKubun == BEH3200.DataKubunType.Key3
                        || (dataRow.DataKubun == BEH3200.DataKubunType.Key3Goukei
                            && (preDataRow == null
                            || (preDataRow.DataKubun != BEH3200.DataKubunType.Key3Goukei
                            && preDataRow.DataKubun != BEH3200.DataKubunType.Key3NothingGoukei))))
                    {
                        InsertRow(
                            new H3200OutputEntity(dataRow)
                            {
                                RowType = "RowKikanLine"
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

                // For paging records each queued extra type becomes its own copied row, in list
                // order. A blank row follows only when tax-rate breakdown and totals are both off
                // and another non-paging record comes next.
                if (dataRow.DataKubun == BEH3200.DataKubunType.Paging)
                {
                    //区切り行がページ番号を超えて当たる場合は、区切り行を先に表示する
                    dataRow.AnyRowTypes.ForEach(delegate (string type)
                    {
                        InsertRow(new H3200OutputEntity(dataRow)
                        {
                            RowType = type
                        });
                    });

                    if (!condition.IsZeiRitsuBetsuUchiwake && !condition.IsGokei
                        && nextDataRow != null
                        && nextDataRow.DataKubun
                        != BEH3200.DataKubunType.Paging)
                    {
                        InsertRow(
                          new H3200OutputEntity(dataRow)
                          {
                              RowType = "RowBlank"
                          }
                          );
                    }
                }
                else if (dataRow.DataKubun == BEH3200.DataKubunType.Meisai
                     || dataRow.DataKubun == BEH3200.DataKubunType.Key1
                     || dataRow.DataKubun == BEH3200.DataKubunType.Key1Nothing
                     || dataRow.DataKubun == BEH3200.DataKubunType.Key1Goukei
                     || dataRow.DataKubun == BEH3200.DataKubunType.Key1NothingGoukei)
                {
                    //空行挿入条件
                    if (nextDataRow != null)
                    {
                        if (nextDataRow.DataKubun == BEH3200.DataKubunType.Meisai
                            || nextDataRow.DataKubun == BEH3200.DataKubunType.Paging)
                        {
                            InsertRow(
                                new H3200OutputEntity(dataRow)
                                {
                                    RowType = "RowBlank"
                                }
                                );
                        }
                    }
                }
            }
        }
    }
}
