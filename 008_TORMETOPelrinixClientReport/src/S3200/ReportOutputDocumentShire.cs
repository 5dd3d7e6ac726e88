/*
 * Customizes the supplier-grouped layout of the S3200 report. SetMeisaiRowType picks each detail
 * record's main RowType from its MasterKubun. It also queues extra layouts (second product name,
 * spec, blank) in the record's AnyRowTypes list. For non-Excel output, OnBeforeRecordOutput forces
 * a page break when a plan record's rows will not fit. It also inserts slip-total or total lines
 * ahead of the first record of a run of total records. OnAfterRecordOutput emits the queued extra
 * rows behind plan records and inserts blank separators before the next detail. The record's
 * AnyRowTypes is the state the hooks share.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    ///仕入先別の帳票ドキュメントのカスタマイズを行うクラスです。
    /// </summary>
    internal class ReportOutputDocumentShire : S3200OutputDocumentBase
    {
        #region 明細レコードの行種別を定義する
        /// <summary>
        /// 明細レコードの行種別を定義します。
        /// </summary>
        /// <param name="context">帳票ドキュメントのコンテキスト情報を参照する場合はこちらのインスタンスを使用します。</param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // The header is cast with as, so it must be a non-empty List<BES3200Condition>;
            // otherwise indexing [0] throws. Only the first condition drives the layout.
            var headerList = context.Header as List<BES3200Condition>;
            var condition = headerList[0];
            var reccord = context.Record as S3200OutputEntity;
            var hasKikakuRow = HasKikakuRow(condition, reccord); // 001
            // 商品名２が印字可能な行数であれば商品名２出力有（重複チェックは行わない）
            if (HasSyohinMei2Row(condition, reccord.SyohinMei2))
            {
                // These extra rows are queued before the master type is checked, so every master
                // type can receive the second-name and spec rows in addition to its main row.
                reccord.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }
            // 規格出力有
            if (hasKikakuRow)
            {
                reccord.AnyRowTypes.Add("RowDefault_Kikaku");
            }

            //商品区分
            if (reccord.MasterKubun == MasterType.General)
            // 一般商品
            {
                // A MasterKubun matching none of the five branches leaves RowType as it was.
                reccord.RowType = "RowDefault_GeneralCommodity";
            }
            else if (reccord.MasterKubun == MasterType.CoarseCommerce)
            // 粗利商品
            {
                reccord.RowType = "RowDefault_CoarseCommerce";
            }
            else if (reccord.MasterKubun == MasterType.PettyCharge)
            // 諸掛商品
            {
                reccord.RowType = "RowDefault_PettyCharge";
            }
            else if (reccord.MasterKubun == MasterType.Discount)
            // 値引商品
            {
                reccord.RowType = "RowDefault_Discount";
            }
            else if (reccord.MasterKubun == MasterType.Article)
            // 品物商品
            {
                // PeekNextRecord returns null on the last record; the null check below guards that
                // case.
                var nextReccord = context.PeekNextRecord() as S3200OutputEntity;
                reccord.RowType = "RowDefault_Article";
                // A nonzero Hachusu turns an article into a set row and skips the blank-row check
                // entirely, because the blank row is only considered in the else branch.
                if (reccord.Hachusu != 0)
                {
                    reccord.RowType = "RowDefault_Set";
                }
                //次レコードが別伝票の計画行ならば、空白行を出力する。
                else if ((nextReccord != null) &&
                    (nextReccord.DataKubun == BES3200.DataKubunType.UriageKeikaku) &&
                    (reccord.HeaderId != nextReccord.HeaderId) &&
                    (condition.IsZeiRitsu) &&
                    (condition.IsZeiRitsuBetsuUchiwake) &&
                    (!condition.IsGokei) &&
                    (IsDisplayDenkei(condition)))
                {
                    // The blank row is queued only when several conditions all hold. The next
                    // record must be a plan row of a different HeaderId. Both tax-rate flags must
                    // be on, IsGokei must be off, and IsDisplayDenkei must report at least one
                    // total column. For example, with IsHacKingaku on, a change of HeaderId
                    // qualifies.
                    reccord.AnyRowTypes.Add("RowBlank");
                }
            }
        }
        /// <summary>
        /// 伝区明細行を表示するか判断します。
        /// </summary>
        /// <param name="condition">条件情報。</param>
        /// <returns>印字判定（印字する場合True）</returns>
        private bool IsDisplayDenkei(BES3200Condition condition)
        {
            // Returns true if any amount, tax or balance column is printed. Each of the six item
            // columns counts only when its system total setting is On and its condition flag is
            // set. Example: SyohinKomoku2Gokei On with IsSKomoku2 false does not count.
            if (condition.IsHacKingaku || condition.IsZei ||
                condition.IsHacZandaka || (((condition.SysInfo.SyohinKomoku1Gokei == OnOffType.On) &&
                condition.IsSKomoku1) || ((condition.SysInfo.SyohinKomoku2Gokei == OnOffType.On) &&
                condition.IsSKomoku2) || ((condition.SysInfo.SyohinKomoku3Gokei == OnOffType.On) &&
                condition.IsSKomoku3) || ((condition.SysInfo.ShireKomoku1Gokei == OnOffType.On) &&
                condition.IsRKomoku1) || ((condition.SysInfo.ShireKomoku2Gokei == OnOffType.On) &&
                condition.IsRKomoku2) || ((condition.SysInfo.ShireKomoku3Gokei == OnOffType.On) &&
                condition.IsRKomoku3)))
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 明細行出力前に呼び出されるイベント
        /// <summary>
        /// 明細行出力前に呼び出されるイベントです。必要に応じて独自で追加したフィールドを出力する場合はこちらで出力に関する処理を記述します。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Excel output skips all of this hook, so it gets no page breaks and no inserted total
            // lines.
            if (context.OutputType == OutputType.Excel)
            // EXCEL出力は改ページ等は呼び出してはならない
            {
                return;
            }
            var dataRow = context.Record as S3200OutputEntity;
            var prevRow = context.PeekPreviousRecord() as S3200OutputEntity;
            var headerList = context.Header as List<BES3200Condition>;
            var condition = headerList[0];

            // 売上計画
            if (dataRow.DataKubun == BES3200.DataKubunType.UriageKeikaku)
            {
                // The copy keeps the record's own AnyRowTypes unchanged while the main RowType is
                // added. The main row and all its extra rows are measured together, so a plan
                // record and its follow-up rows are not split across pages.
                var allRowTypes = new List<string>(dataRow.AnyRowTypes);
                allRowTypes.Add(dataRow.RowType);
                // 印字可能な空行数を判断して印字不可な場合は改ページを行います。
                if (context.IsPrintAbleRow(allRowTypes) == false)
                {
                    // After a page break is requested, the method returns at once, so no total
                    // line is inserted for this record in this call.
                    context.NextPage = true;
                    return;
                }

            }
            // その伝票分の合計データ
            else if ((dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiHacSurplus) ||
                (condition.IsGokei && (dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiHac)))
            {
                // ヘッダだけだったら印字しない
                // (ヘッダだけの場合は前レコードの伝票合計行は1件しかないため印字しない。
                if ((prevRow == null) ||
                   ((prevRow.DataKubun != BES3200.DataKubunType.DenpyoGokeiHac) &&
                    (prevRow.DataKubun != BES3200.DataKubunType.DenpyoGokeiHacSurplus) &&
                    (prevRow.DataKubun != BES3200.DataKubunType.GokeiShubet)))
                {
                    // 伝票合計を印字します。
                    if (dataRow.IsDispDenpyoTotal)
                    {
                        // This branch always covers DenpyoGokeiHacSurplus, and covers
                        // DenpyoGokeiHac only when IsGokei is set. Only the first record of a run
                        // of slip-total records gets the line. For example, in the sequence
                        // detail, Hac, HacSurplus, only Hac inserts it. IsDispDenpyoTotal can
                        // still suppress it.
                        var outputEntity = new S3200OutputEntity(dataRow) { RowType = "RowDenpyoTotalLine" };
                        this.InsertRow(outputEntity);
                    }
                }
            }

            // 伝票合計行を印字する
            else if ((condition.IsGokei ||
                      condition.IsZeiRitsuBetsuUchiwake) &&
                      dataRow.IsDispDenpyoTotal &&
                      (dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiTesuho))
            {
                // The line is inserted only when the previous record is none of the five total
                // kinds. A run of consecutive total records therefore gets one line, ahead of its
                // first member.
                if ((prevRow == null) ||
                    ((prevRow.DataKubun != BES3200.DataKubunType.DenpyoGokeiHac) &&
                     (prevRow.DataKubun != BES3200.DataKubunType.DenpyoGokeiHacSurplus) &&
                     (prevRow.DataKubun != BES3200.DataKubunType.GokeiShubet) &&
                     (prevRow.DataKubun != BES3200.DataKubunType.GokeiTesuho) &&
                     (prevRow.DataKubun != BES3200.DataKubunType.DenpyoGokeiTesuho)))
                {
                    var outputEntity = new S3200OutputEntity(dataRow) { RowType = "RowDenpyoTotalLine" };
                    this.InsertRow(outputEntity);
                }

            }
            // 合計行
            else if ((dataRow.DataKubun == BES3200.DataKubunType.Loss) ||
                 (dataRow.DataKubun == BES3200.DataKubunType.Syohin) ||
                 (dataRow.DataKubun == BES3200.DataKubunType.Inure) ||
                 (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryo) && ((prevRow == null) ||
                  ((prevRow.DataKubun != BES3200.DataKubunType.UriageKikanSyuryo) &&
                   (prevRow.DataKubun != BES3200.DataKubunType.UriageKikanSyuryoPupup))) ||
                 (dataRow.DataKubun == BES3200.DataKubunType.LossKikanSyuryo) && ((prevRow == null) ||
                  ((prevRow.DataKubun != BES3200.DataKubunType.LossKikanSyuryo) &&
                   (prevRow.DataKubun != BES3200.DataKubunType.LossKikanSyuryoPupup))) ||
                 (dataRow.DataKubun == BES3200.DataKubunType.InureKikanSyuryo) && ((prevRow == null) ||
                  ((prevRow.DataKubun != BES3200.DataKubunType.InureKikanSyuryo) &&
                   (prevRow.DataKubun != BES3200.DataKubunType.InureKikanSyuryoPupup))))
            {
                // Because && binds tighter than ||, Loss, Syohin and Inure records always get this
                // line. The three KikanSyuryo kinds get it only when the previous record is
                // neither the same kind nor its Pupup variant, so once per run.
                var outputEntity = new S3200OutputEntity(dataRow) { RowType = "RowTotalLine" };
                this.InsertRow(outputEntity);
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
            // Excel output also skips the after-output rows and blank separators.
            if (context.OutputType == OutputType.Excel)
            // EXCEL出力は改ページ等は呼び出してはならない
            {
                return;
            }
            var dataRow = context.Record as S3200OutputEntity;
            var nextRow = context.PeekNextRecord() as S3200OutputEntity;
            var headerList = context.Header as List<BES3200Condition>;
            var condition = headerList[0];

            if (dataRow.DataKubun == BES3200.DataKubunType.UriageKeikaku)
            {
                // The extra rows queued in SetMeisaiRowType are emitted here as copies of the plan
                // record, in the order they were added, each with its own RowType.
                dataRow.AnyRowTypes.ForEach((type) =>
                    this.InsertRow(new S3200OutputEntity(dataRow) { RowType = type })
                );
                // 次が予定以外なら空行を挿入する（予定行の前でのみ空行挿入处理を行う）
                if ((nextRow != null) && (nextRow.DataKubun == BES3200.DataKubunType.Uriage))
                {
                    // The blank goes after the extra rows and only when the next record is an
                    // ordinary Uriage detail. A following plan row or a total gets none here.
                    this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            }
            // 明細行・合計行なら、次行が明細行の場合に空行を印字する
            else if ((dataRow.DataKubun == BES3200.DataKubunType.Uriage) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiHac && dataRow.IsDispDenpyoTotal) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.GokeiTesuho) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiHacSurplus && dataRow.IsDispDenpyoTotal) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.GokeiShubet) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.DenpyoGokeiTesuho) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.Syohin) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.SyohinBumon) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryo) ||
                     (dataRow.DataKubun == BES3200.DataKubunType.UriageKikanSyuryoPupup))
            {
                // The two slip-total kinds in this branch qualify only when IsDispDenpyoTotal is
                // set. A hidden slip total therefore adds no separator either.
                if (nextRow != null)
                {
                    if ((nextRow.DataKubun == BES3200.DataKubunType.Uriage) ||
                        (nextRow.DataKubun == BES3200.DataKubunType.UriageKeikaku))
                    {
                        // A blank separates this group from a following Uriage or UriageKeikaku
                        // record. The last record of the report (nextRow null) gets none.
                        this.InsertRow(new S3200OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
        #endregion
    }
}
