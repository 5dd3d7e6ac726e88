/*
 * Splits each detail record of the order summary into several printed rows. OnBeforeRecordOutput
 * checks that the main row and its extra row types still fit on the page and requests a page break
 * if they do not. OnAfterRecordOutput inserts one copy of the record for each extra row type, and
 * adds a blank row after a key-2 total. The extra types come from the record's AnyRowTypes list,
 * which the inherited SetMeisaiRowType fills. Excel output skips both hooks, so each record stays
 * a single row there.
 */
namespace TORMETO.Pelrinix.Client.Report.S3300
{
    using System.Collections.Generic;

    using TORMETO.BaseFramework;
    using TORMETO.OutputTools;
    using TORMETO.Pelrinix.BusinessEntity;
    
    /// <summary>
    /// 発注集計表用の印刷ドキュメントを提供します。
    /// </summary>
    /// <remarks>
    /// 印刷データが１行=１レコードのパターンが対象です。
    /// １行を複数出力するのではなく、１行を複数レコードに分割して出力するイメージです。
    /// <see cref="OnBeforeRecordOutput"/>で、レコードの分割数の調整をします。
    /// <see cref="OnAfterRecordOutput"/>で、レコードの分割を行います。
    /// <see cref="SetRowType"/>で、行に紐付けられたデータに基づき、行タイプの設定を行います。
    /// 項目編集も行います。
    /// </remarks>
    internal class ReportOutputDocument : S3300OutputDocumentBase
    {

        #region オーバーライド

        /// <summary>
        /// レポートフォームの前行分分の空きレコード確保
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //Excel時はスルー
            if (context.OutputType == OutputType.Excel)
                return;

            S3300OutputEntity dataRow = context.Record as S3300OutputEntity;

            //キャプション代わりの明細及び明細の時は、 形式毎による印刷行数分の空きを確認し、無いときは次頁へ送る
            if (dataRow.DataKubun == BES3300.DataKubunType.Meisai ||
                dataRow.DataKubun == BES3300.DataKubunType.MeisaiSyoGo)
            {
                //１レコードあたりの明細行数
                List<string> rowTypes = new List<string>(dataRow.AnyRowTypes);
                // Builds a separate list so that adding the main RowType leaves the record's own
                // AnyRowTypes unchanged. For example, RowDefault_Syohin with [RowSyohinMei2,
                // RowKikakuKataban] asks IsPrintAbleRow for room for three rows.
                rowTypes.Add(dataRow.RowType);

                //１レコードあたりの明細行数分の空きが無いとき改頁
                if (!context.IsPrintAbleRow(rowTypes))
                {
                    // Requests a page break before this record so its main row and extra rows are
                    // printed together.
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// 改ページを跨ぐ行や集計行の後に次行分の空きを確保したら、
        /// 明細行分だけレコードを挿入する。※グループフッタの次行が明細じゃないと厳しい。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //Excel時はスルー
            if (context.OutputType == OutputType.Excel)
                return;

            S3300OutputEntity dataRow = context.Record as S3300OutputEntity;

            //０行目にブランク行を入れる
            if (dataRow.DataKubun == BES3300.DataKubunType.KeyGoukei)
            {
                // Looks at the next record without consuming it; the last record has no next
                // record and so gets no blank row.
                S3300OutputEntity next = context.PeekNextRecord() as S3300OutputEntity;
                if (next != null)
                {
                    // A blank copy with RowType RowBlank is inserted only when a key-2 total is
                    // followed by a key caption or a detail row.
                    if (next.DataKubun == BES3300.DataKubunType.KeyCaption ||
                        //明細行の時
                        next.DataKubun == BES3300.DataKubunType.Meisai ||
                        next.DataKubun == BES3300.DataKubunType.MeisaiSyoGo)
                    {
                        //ブランクレコードを挿入
                        base.InsertRow(new S3300OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
            //明細行の場合
            else if (dataRow.DataKubun == BES3300.DataKubunType.Meisai ||
                     dataRow.DataKubun == BES3300.DataKubunType.MeisaiSyoGo)
            {
                // Inserts one copy per AnyRowTypes entry, in list order. Each copy keeps the
                // record's data but takes the entry as its RowType, so a record holding only
                // [RowBlank] gets a single blank row.
                dataRow.AnyRowTypes.ForEach((type) =>
                {
                    //明細行分のレコードを挿入する
                    base.InsertRow(new S3300OutputEntity(dataRow)
                    {
                        RowType = type
                    });
                });

                return;
            }
        }

        #endregion オーバーライド
    }
}
