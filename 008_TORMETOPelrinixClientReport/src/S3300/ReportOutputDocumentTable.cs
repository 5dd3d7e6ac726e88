/*
 * Chooses row types for the table-style order summary, replacing the base SetRowType instead of
 * calling it. Each DataKubun maps to one row type. A three-line variant is used when Key3 is the
 * product, at least one of IsKikaku, IsColor or IsSize is set, IsSyohinMei2 is set, and the output
 * is not Excel. AnyRowTypes is cleared and never refilled, and both record-output hooks are empty,
 * so every record prints as exactly one row of its chosen type.
 */
namespace TORMETO.Pelrinix.Client.Report.S3300
{
    using System.Collections.Generic;

    using TORMETO.BaseFramework;
    using TORMETO.OutputTools;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;

    /// <summary>
    /// 表形式の発注集計表用の印刷ドキュメントを提供します。
    /// </summary>
    internal class ReportOutputDocumentTable : S3300OutputDocumentBase
    {
        /// <summary>
        /// 行タイプを決める処理を行います。
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            // Requires the record to be an S3300OutputEntity and the header to be a non-empty
            // condition list; the direct casts here and below throw otherwise.
            S3300OutputEntity actual = (S3300OutputEntity)context.Record;

            // 抽出条件の取得
            BES3300Condition condition = (BES3300Condition)((List<BES3300Condition>)context.Header)[0];

            //2813_商品2、3表示対応
            bool screenFormatSyohinEnabled =
                (condition.Key3 == KomokuID.Syohin)
                    && (condition.IsKikaku || condition.IsColor || condition.IsSize)
                    && (condition.IsSyohinMei2)
                    && (context.OutputType != OutputType.Excel);

            // リストのクリア
            actual.AnyRowTypes.Clear();

            // A DataKubun outside these five cases keeps its previous RowType.
            switch (actual.DataKubun)
            {
                case BES3300.DataKubunType.KeyCaption:
                    // キー２
                    if (screenFormatSyohinEnabled)
                    {
                        // キー２３行
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey2_3Line;
                    }
                    else
                    {
                        // キー２
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey2;
                    }
                    break;
                case BES3300.DataKubunType.Meisai:
                case BES3300.DataKubunType.MeisaiSyoGo:
                    // Excel returns before the layout checks, so detail rows in a sheet use
                    // RowDefault even when the product and IsKikaku, IsColor or IsSize conditions
                    // hold.
                    if (context.OutputType == OutputType.Excel)
                    {
                        // EXCEL出力は単票
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowDefault;
                        return;
                    }

                    // The checks run in priority order: the three-line layout first, then the
                    // kikaku/color/size row, then product name 2, and otherwise RowDefault.
                    // Example: Key3 is the product, IsColor is set and IsSyohinMei2 is not. The
                    // first test fails on IsSyohinMei2 and the second picks RowKikakuKataban. With
                    // IsSyohinMei2 also set, the first test wins for print output.
                    if (screenFormatSyohinEnabled)
                    {
                        // 明細３行
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowDefault_3Line;
                    }
                    else if ((condition.IsKikaku || condition.IsColor || condition.IsSize) &&
                             (condition.Key3 == KomokuID.Syohin))
                    {
                        // 商品
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKikakuKataban;
                    }
                    else if (condition.IsSyohinMei2 && condition.Key3 == KomokuID.Syohin)
                    {
                        // 商品
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowSyohinMei2;
                    }
                    else
                    {
                        // 商品以外
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowDefault;
                    }

                    break;
                // Key-2 totals, key-1 totals (Syugo) and period totals (Kingaku) all follow one
                // pattern: the _3Line variant when the three-line layout is on, and the plain
                // total row otherwise.
                case BES3300.DataKubunType.KeyGoukei:
                    if (screenFormatSyohinEnabled)
                    {
                        // キー２集計３行
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey2Total_3Line;
                    }
                    else
                    {
                        // キー２集計
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey2Total;
                    }

                    break;
                case BES3300.DataKubunType.Syugo:
                    if (screenFormatSyohinEnabled)
                    {
                        // キー１集計３行
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey1Total_3Line;
                    }
                    else
                    {
                        // キー１集計
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKey1Total;
                    }
                    break;
                case BES3300.DataKubunType.Kingaku:
                    if (screenFormatSyohinEnabled)
                    {
                        // 期間合計３行
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKikanTotal_3Line;
                    }
                    else
                    {
                        // 期間合計
                        actual.RowType = S3300OutputDocumentBase.S3300RowType.RowKikanTotal;
                    }

                    break;
            }
        }

        /// <summary>
        /// レコード印刷前処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// レコード印刷後処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }
    }
}
