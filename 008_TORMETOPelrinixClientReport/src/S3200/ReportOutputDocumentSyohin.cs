/*
 * Customizes the product-grouped layout of the S3200 report. SetMeisaiRowType chooses each detail
 * record's main RowType from its MasterKubun. It then queues extra rows in AnyRowTypes according
 * to several flags. These are whether Key2 is akb20BuBu, whether the second order number is
 * printed and present, whether Key3Mei2 is non-empty, and whether the second product name and the
 * spec fit. For non-Excel output, OnBeforeRecordOutput forces page breaks for plan records and
 * inserts key-change or period lines at the start of runs. OnAfterRecordOutput emits the queued
 * rows and blank separators.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 商品別の帳票ドキュメントのカスタマイズを行うクラスです。
    /// </summary>
    internal class ReportOutputDocumentSyohin : S3200OutputDocumentBase
    {
        #region 明細レコードの行種別を定義する
        /// <summary>
        /// 明細レコードの行種別を定義します。
        /// </summary>
        /// <param name="context">帳票ドキュメントのコンテキスト情報を参照する場合はこちらのインスタンスを使用します。</param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // The header must be a non-empty List<BES3200Condition>; only its first condition is
            // read.
            var headerList = context.Header as List<BES3200Condition>;
            var condition = headerList[0];
            var record = context.Record as S3200OutputEntity;
            // 品物別得意先区分
            var isSyohinTokui = (headerList[0].Key2 == KomokuID.akb20BuBu);
            // 商品名２が印字可能な行数であれば商品名２出力有（重複チェックは行わない）
            var hasSyohinMei2 = HasSyohinMei2Row(condition, record.SyohinMei2);
            // The spec flag is consulted only in the General branch; the other master types ignore
            // it.
            var hasKikakuRow = HasKikakuRow(condition, record);
            // フリガナ出力有
            var hasKey1FuriganaMei1 = (!PelrinixStringTool.IsNullOrEmpty(record.Key3Mei2));
            // 注番２が出力対象でかつ、注番２データが入っている場合
            var isChuBan2IsHave = headerList[0].IsChumonNo2
                                && !PelrinixStringTool.IsNullOrEmpty(record.DenpyoNo2);

            //商品区分
            if (record.MasterKubun == MasterType.General)
            // 一般商品
            {
                // For general goods, the spec branch takes precedence over the Key2 and
                // order-number checks, which are not consulted at all when a spec row exists.
                record.RowType = "RowDefault_GeneralCommodity";
                // With a spec row, the extras depend on Key3Mei2 and the second name. With
                // Key3Mei2 they are Mei2, then SyohinMei2 if it fits, then Kikaku. Without
                // Key3Mei2 but with the second name, they are SyohinMei2_2 and Kikaku. Otherwise
                // the single combined layout Kikaku2 is used.
                if (hasKikakuRow)
                {
                    // 品物部門別条件or注番２出力
                    if (hasKey1FuriganaMei1)
                    {
                        // The queue order fixes the order in which OnAfterRecordOutput emits these
                        // rows.
                        record.AnyRowTypes.Add("RowDefault_Mei2"); // 010
                        if (hasSyohinMei2)
                        {
                            //印字行数分商品名２出力
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        record.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                    else if (hasSyohinMei2)
                    {
                        // Without Key3Mei2, the SyohinMei2_2 layout replaces the Mei2 and
                        // SyohinMei2 pair.
                        record.AnyRowTypes.Add("RowDefault_SyohinMei2_2"); // 003
                        record.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                    else
                    {
                        // Kikaku2 is the only extra when neither Key3Mei2 nor the second name
                        // applies.
                        record.AnyRowTypes.Add("RowDefault_Kikaku2"); // 002
                    }
                }
                // 品物部門別条件or注番２出力
                else if (isSyohinTokui || isChuBan2IsHave)
                {
                    // Example: general goods, no spec, Key2 equal to akb20BuBu, second name
                    // fitting, empty Key3Mei2. Only SyohinMei2_2 is queued.
                    if (hasSyohinMei2)
                    {
                        if (hasKey1FuriganaMei1)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2");  // 009
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2"); // 004
                        }
                        else
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2"); //005
                        }
                    }
                    else
                    {
                        // In this branch Mei2 is queued whenever the second name does not fit,
                        // whether or not Key3Mei2 is empty.
                        record.AnyRowTypes.Add("RowDefault_Mei2"); // 008
                    }
                }
                // 通常行
                else if (hasSyohinMei2)
                {
                    // With none of the grouping conditions, only the second name may be added;
                    // general goods with no extras print on their main row alone.
                    record.AnyRowTypes.Add("RowDefault_SyohinMei2"); // 006
                }

            }
            // 粗利商品
            else if (record.MasterKubun == MasterType.CoarseCommerce)
            {
                // Coarse, petty-charge and other goods repeat the same Key2 and order-number
                // decision tree as general goods without a spec row. They never add spec rows.
                record.RowType = "RowDefault_CoarseCommerce";
                // 品物部門別条件or注番２出力
                if (isSyohinTokui || isChuBan2IsHave)
                {
                    // Example: second name fits and Key3Mei2 non-empty, giving Mei2 then
                    // SyohinMei2. With Key3Mei2 empty, only SyohinMei2_2 is queued.
                    if (hasSyohinMei2)
                    {
                        if (hasKey1FuriganaMei1)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2"); // 012
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2"); // 007
                        }
                        else
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    }
                    else
                    {
                        // No second name gives a single Mei2 row, queued regardless of Key3Mei2.
                        record.AnyRowTypes.Add("RowDefault_Mei2");//011
                    }
                }
            }
            // 諸掛商品
            else if (record.MasterKubun == MasterType.PettyCharge)
            {
                // Petty-charge goods follow the same rules as coarse goods above.
                record.RowType = "RowDefault_PettyCharge";
                // 品物部門別条件or注番２出力
                if (isSyohinTokui || isChuBan2IsHave)
                {
                    if (hasSyohinMei2)
                    {
                        if (hasKey1FuriganaMei1)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2"); // 014
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2"); // 008
                        }
                        else
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    }
                    else
                    {
                        record.AnyRowTypes.Add("RowDefault_Mei2"); // 013
                    }
                }
            }
            // その他の商品
            else
            {
                // 値引商品
                if (record.MasterKubun == MasterType.Discount)
                {
                    // Only Discount gets a RowType here. Any other master type keeps its existing
                    // RowType but still goes through the extra-row tree below.
                    record.RowType = "RowDefault_Discount";
                }
                // 品物部門別条件or注番２出力
                if (isSyohinTokui || isChuBan2IsHave)
                {
                    // This is the same Mei2, SyohinMei2 or SyohinMei2_2 choice used for the other
                    // non-general master types.
                    if (hasSyohinMei2)
                    {
                        if (hasKey1FuriganaMei1)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2"); // 016
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2"); // 009
                        }
                        else
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    }
                    else
                    {
                        // No second name gives a single Mei2 row in this branch too.
                        record.AnyRowTypes.Add("RowDefault_Mei2"); // 015
                    }
                }
            }
        }
        #endregion
        #region 明細行出力前に呼び出されるイベント
        /// <summary>
        /// 明細行出力前に呼び出されるイベントです。必要に応じて独自で追加したフィールドを出力する場合はこちらで出力に関する処理を記述します。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Excel output receives no page breaks or inserted key and period lines.
            if (context.OutputType == OutputType.Excel)
            // EXCEL出力は改ページ等は呼び出してはならない
            {
                return;
            }
            var dataRow = context.Record as S3200OutputEntity;
            var prevRow = context.PeekPreviousRecord() as S3200OutputEntity;

            // 売上計画
            if (dataRow.DataKubun == BES3200.DataKubunType.UriageKeikaku)
            {
                // The main row and its queued extras are measured as one block so a plan record is
                // not split across pages.
                var allRowTypes = new List<string>(dataRow.AnyRowTypes);
                allRowTypes.Add(dataRow.RowType);
                if (context.IsPrintAbleRow(allRowTypes) == false)
                {
                    // The method returns after the break request, so no key line is inserted for
                    // this record in this call.
                    context.NextPage = true;
                    return;
                }
            }
            // キー変わり行
            else if ((dataRow.DataKubun == BES3200.DataKubunType.Loss) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.Syohin) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.LossKikanSyuryo) && ((prevRow == null) ||
                      ((prevRow.DataKubun != BES3200.DataKubunType.LossKikanSyuryo) &&
                       (prevRow.DataKubun != BES3200.DataKubunType.LossKikanSyuryoPupup))) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryo) && ((prevRow == null) ||
                      ((prevRow.DataKubun != BES3200.DataKubunType.UriageKikanSyuryo) &&
                       (prevRow.DataKubun != BES3200.DataKubunType.UriageKikanSyuryoPupup))))
            {
                // Because && binds tighter than ||, Loss and Syohin always get the key-change
                // line. LossKikanSyuryo and UriageKikanSyuryo get it only when the previous record
                // is neither the same kind nor its Pupup variant, once per run.
                this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowKey1Key2Line" });
            }
            else if ((dataRow.DataKubun == BES3200.DataKubunType.Inure) ||
                     ((dataRow.DataKubun == BES3200.DataKubunType.InureKikanSyuryo) &&
                      ((prevRow == null) || ((prevRow.DataKubun != BES3200.DataKubunType.InureKikanSyuryo) && (prevRow.DataKubun != BES3200.DataKubunType.InureKikanSyuryoPupup)))))
            {
                // Inure records always get the period line. InureKikanSyuryo gets it only at the
                // start of its run, judged against the same kind and its Pupup variant.
                this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowKikanLine" });
            }
        }
        #endregion
        #region 明細行出力後に呼び出されるイベント
        /// <summary>
        /// 明細行出力後に呼び出されるイベントです。必要に応じて独自で追加したフィールドを出力する場合はこちらで出力に関する処理を記述します。
        /// </summary>
        /// <param name="context">処理対象に応じて *Service クラスは適切な値が設定されています。</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Excel output receives no after-output rows or blank separators.
            if (context.OutputType == OutputType.Excel)
            // EXCEL出力は改ページ等は呼び出してはならない
            {
                return;
            }
            var dataRow = context.Record as S3200OutputEntity;
            var nextRow = context.PeekNextRecord() as S3200OutputEntity;
            var headerList = context.Header as List<BES3200Condition>;
            var condition = headerList[0];

            // The queued extra rows follow the plan record as copies of it, in queue order.
            if (dataRow.DataKubun == BES3200.DataKubunType.UriageKeikaku)
            {
                dataRow.AnyRowTypes.ForEach((type) =>
                    this.InsertRow(new S3200OutputEntity(dataRow) { RowType = type })
                );
                // Keyがかわり(複数得意先対応)、
                // 次が予定以外なら空行を挿入する（予定行の前でのみ空行挿入の処理を行う。
                if (!condition.IsZeiRitsuBetsuUchiwake && 
                    !condition.IsGokei && 
                    ((nextRow != null) && (nextRow.DataKubun != BES3200.DataKubunType.UriageKeikaku)))
                {
                    // The blank after a plan record appears only when the next record exists and
                    // is not another plan row. It is also skipped when either the tax-rate
                    // breakdown or the total option is on.
                    this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowBlank" });
                }

            }

                // 売上
                // キー変わり行
            else if ((dataRow.DataKubun == BES3200.DataKubunType.Uriage) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.Syohin) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.SyohinBumon) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryo) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryoPupup))
            {
                // The last record of the report (nextRow null) gets no separator.
                if (nextRow != null)
                {
                    if ((nextRow.DataKubun == BES3200.DataKubunType.Uriage) ||
                        (nextRow.DataKubun == BES3200.DataKubunType.UriageKeikaku))
                    {
                        // A blank separates detail or key-change records from a following Uriage
                        // or UriageKeikaku record.
                        this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
        #endregion
    }
}
