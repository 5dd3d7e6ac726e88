/*
 * Shows the invoice list in a virtual table whose rows come from the view document's ReportResult.
 * InitializeView builds one head column and one body column per s_Columns entry. UpdateRowCount
 * sets how many rows the table has, and ViewMain_DemandCellData fills each cell on request from
 * the row at that index. What each cell shows depends on the row's DataKubun: detail rows, Key2
 * headings, Key1/Key2 totals or the period total. Zoom works only on detail rows and opens
 * H5200InvoiceDialog with that row and the controller's current condition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 請求一覧表の画面です。条件の請求を得意先・請求日の順に表に出します（得意先の２行目からは得意先を空けます）。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>表の列（列名、セル名、見出し、金額なら true）</summary>
        private static readonly string[][] s_Columns =
        {
            new[] { ColumnNames.Tokuisaki, CellNames.Tokuisaki, "得意先", "" },
            new[] { ColumnNames.Seikyubi, CellNames.Seikyubi, "請求日", "" },
            new[] { ColumnNames.ZenkaiSeikyugaku, CellNames.ZenkaiSeikyugaku, "前回請求額", "1" },
            new[] { ColumnNames.NyukinGaku, CellNames.NyukinGaku, "入金額", "1" },
            new[] { ColumnNames.KurikoshiKingaku, CellNames.KurikoshiKingaku, "繰越金額", "1" },
            new[] { ColumnNames.Uriagedaka, CellNames.Uriagedaka, "税抜売上高", "1" },
            new[] { ColumnNames.Syohizei, CellNames.Syohizei, "消費税等", "1" },
            new[] { ColumnNames.ZeikomiUriagedaka, CellNames.ZeikomiUriagedaka, "税込売上高", "1" },
            new[] { ColumnNames.SeikyuZandaka, CellNames.SeikyuZandaka, "今回請求額", "1" },
            new[] { ColumnNames.KaisyuYoteibi, CellNames.KaisyuYoteibi, "回収予定日", "" },
            new[] { ColumnNames.KaisyuHoho, CellNames.KaisyuHoho, "回収方法", "" },
        };

        /// <summary>データモデルを取得します。</summary>
        internal ViewDocument ViewDocument
        {
            // A null base document casts to null, so UpdateRowCount and ViewMain_DemandCellData
            // test for null before they read ReportResult.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>コントローラを取得・設定します。</summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>インスタンスを生成します。</summary>
        public MainForm()
        {
            // The container has to exist before the controller is built, because the controller
            // receives it; Dispose releases it afterwards.
            this.components = new System.ComponentModel.Container();
            this.Text = "請求一覧表";
            this.ReportController = new ReportController(this, this.components);
            this.ZoomVisible = true;
        }

        /// <summary>表の見出しと明細の列を作ります。</summary>
        protected override void InitializeView()
        {
            base.InitializeView();
            // The head and body columns of an entry share one column name, so each header sits
            // over its own body column.
            foreach (string[] column in s_Columns)
            {
                TormetoColumn head = new TormetoColumn(column[0]);
                // The header cell is named after the body cell plus "Head" and shows the fixed
                // text of the entry, for example 得意先 above the Tokuisaki cell.
                head.Cells.Add(this.CreateCellFixText(column[1] + "Head", column[2]));
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(head);
                TormetoColumn body = new TormetoColumn(column[0]);
                // Entries flagged "1" become number cells aligned Far, which is the right edge in
                // left-to-right text; all other entries become text cells aligned Near.
                TormetoCell cell = column[3] == "1" ? this.CreateCellNumber(column[1], StringAlignment.Far) : this.CreateCellText(column[1], StringAlignment.Near);
                // 金額は今回請求額と同じくカンマ区切りの整数で（小数部の 0 を出さない）
                cell.FormatComma = column[3] == "1";
                body.Cells.Add(cell);
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body);
            }
            // Only the header columns are given user resizing.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        /// <summary>表示する行の数を表に反映します。</summary>
        protected override void UpdateRowCount()
        {
            // With no document the table gets zero rows instead of failing on a null ReportResult.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument == null ? 0 : this.ViewDocument.ReportResult.Count;
        }

        /// <summary>計算が終わったら、対象がなければ知らせ、あれば表を描き直します。</summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for some other document, or a cancelled run, returns before the base
            // call, so the table is not redrawn.
            if (viewDocument != this.ViewDocument || cancel)
            {
                return;
            }
            // An empty result shows the message and returns without the base call, so the table is
            // not redrawn.
            if (this.ViewDocument.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                return;
            }
            base.ViewCompleted(cancel, viewDocument);
        }

        /// <summary>得意先の請求の行なら、その請求書を開けます。</summary>
        protected override bool GetZoomEnabled()
        {
            // The selected area's Y is used as the index into ReportResult. Because &&
            // short-circuits, the row is read only when the base check already allows zoom.
            return base.GetZoomEnabled()
                && this.ViewDocument.ReportResult[this.PelrinixInquiryTable.ViewMain.SelectedArea.Y].DataKubun == BEH5200.DataKubunType.MeisaiRow;
        }

        /// <summary>行の得意先・請求期間の請求書（H5200InvoiceDialog）を開きます。</summary>
        protected override void ExecuteZoom(int row)
        {
            // The dialog gets the row and the current condition, plus the caller, program and
            // client ids. The using block disposes it once the modal dialog closes.
            using (H5200InvoiceDialog dialog = new H5200InvoiceDialog(this.ViewDocument.ReportResult[row], this.ReportController.CurrentCondition)
            {
                CallerId = this.CallerId,
                ProgramId = this.ProgramId,
                ClientGuid = this.ClientGuid,
            })
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>計算がエラーになったら、その内容を表示します。</summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);
            // Only a BusinessEntityResult<List<BEH5200>> gets the business error display; any
            // other object is handled by the base call alone.
            BusinessEntityResult<List<BEH5200>> result = obj as BusinessEntityResult<List<BEH5200>>;
            if (result != null)
            {
                this.ShowBusinessError(result);
            }
        }

        /// <summary>表のセルの値を、表示用の行から求めます。</summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Requests past the end of the result leave NewValue unset, so the cell stays blank.
            if (this.ViewDocument == null || args.RowIndex >= this.ViewDocument.ReportResult.Count)
            {
                return;
            }
            BEH5200 row = this.ViewDocument.ReportResult[args.RowIndex];
            bool meisai = row.DataKubun == BEH5200.DataKubunType.MeisaiRow;
            // Key2 heading rows fill only the Tokuisaki cell; every other cell in those rows stays
            // unset.
            if (row.DataKubun == BEH5200.DataKubunType.Key2Row && args.Name != CellNames.Tokuisaki)
            {
                return;
            }
            switch (args.Name)
            {
                case CellNames.Tokuisaki:
                    if (row.DataKubun == BEH5200.DataKubunType.KikanGokeiRow)
                    {
                        args.NewValue = "【請求期間計】";
                    }
                    else if (row.DataKubun == BEH5200.DataKubunType.Key2Row)
                    {
                        // The Key2 heading is ■ followed by the code and name, edited for
                        // whichever item the condition holds in Key2.
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, row.Key2Code, row.Key2Mei1);
                    }
                    else if (row.DataKubun == BEH5200.DataKubunType.Key2GokeiRow || row.DataKubun == BEH5200.DataKubunType.Key1GokeiRow)
                    {
                        BEH5200Condition condition = this.ReportController.CurrentCondition;
                        // Key2 and Key1 totals share this branch. The flag picks the key item,
                        // code and name, and the edited text is trimmed and wrapped as 【… 計】.
                        bool key2 = row.DataKubun == BEH5200.DataKubunType.Key2GokeiRow;
                        args.NewValue = "【" + KomokuEdit.EditCode(key2 ? condition.Key2 : condition.Key1, this.ReportController.SysInfo,
                            key2 ? row.Key2Code : row.Key1Code, key2 ? row.Key2Mei1 : row.Key1Mei1).Trim() + " 計】";
                    }
                    else if (meisai && !string.IsNullOrEmpty(row.TokuisakiCode))
                    {
                        // Detail rows with a null or empty TokuisakiCode fall through all branches
                        // and leave this cell empty.
                        args.NewValue = KomokuEdit.EditCode(KomokuID.Tokuisaki, this.ReportController.SysInfo, row.TokuisakiCode, row.TokuisakiMei1, row.TokuisakiMei2);
                    }
                    break;
                case CellNames.Seikyubi:
                    // The billing date shown is the end of the billing period. Only detail rows
                    // show it; other rows get an empty string.
                    args.NewValue = meisai ? ((DateTime)row.SeikyuKikanSyuryo).ToString("yyyy/MM/dd") : string.Empty;
                    break;
                case CellNames.ZenkaiSeikyugaku:
                    args.NewValue = row.ZenkaiSeikyugaku;
                    break;
                case CellNames.NyukinGaku:
                    // When the condition's IsNyukinChoseigaku is set, the column shows Nyukingaku2
                    // instead of Nyukingaku.
                    args.NewValue = this.ReportController.CurrentCondition.IsNyukinChoseigaku ? row.Nyukingaku2 : row.Nyukingaku;
                    break;
                case CellNames.KurikoshiKingaku:
                    args.NewValue = row.KurikoshiKingaku;
                    break;
                case CellNames.Uriagedaka:
                    args.NewValue = row.Uriagedaka;
                    break;
                case CellNames.Syohizei:
                    args.NewValue = row.SyohizeiTo;
                    break;
                case CellNames.ZeikomiUriagedaka:
                    args.NewValue = row.ZeikomiUriagedaka;
                    break;
                case CellNames.SeikyuZandaka:
                    // This column is formatted here with "#,0" and has the controller's mark for
                    // the row appended. For example, 1234567 becomes "1,234,567" followed by the
                    // mark.
                    args.NewValue = row.SeikyuZandaka.ToString("#,0") + this.ReportController.GetInsatuMark(row);
                    break;
                case CellNames.KaisyuYoteibi:
                    // The due date appears only on detail rows that have a positive balance and a
                    // non-empty date.
                    args.NewValue = meisai && row.SeikyuZandaka > 0 && row.KaisyuYoteibi != IntDate.Empty ? ((DateTime)row.KaisyuYoteibi).ToString("yyyy/MM/dd") : string.Empty;
                    break;
                case CellNames.KaisyuHoho:
                    // The collection method is shown for any row with a positive balance, not only
                    // for detail rows.
                    args.NewValue = row.SeikyuZandaka > 0 ? this.ReportController.GetKaisyuHoho(row) : string.Empty;
                    break;
            }
        }

        /// <summary>必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用されているリソースに後処理を実行します。</summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the container that was handed to the controller in the constructor.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
