/*
 * Shows the order list in a table. The controller computes rows into the view document's
 * ReportResult, ViewCompleted sets the table's row count from that list, and the table then asks
 * for each cell through ViewMain_DemandCellData. The text of a cell depends on the row's
 * DataKubun, so heading, detail and total rows fill different columns. The condition is read from
 * ReportController.CurrentCondition each time a cell is requested. The status bar counts only
 * detail rows, while the table holds every row kind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 発注一覧表のメイン画面です。印刷条件画面で選んだ条件で計算した行（伝票の見出し・明細・計）を表に表示します。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>コントローラーが持つ部品の入れ物</summary>
        private IContainer components = new Container();

        /// <summary>表示用ドキュメント</summary>
        internal new ViewDocument ViewDocument
        {
            // Casts the base document, so the base must hold this report's ViewDocument or the
            // cast throws.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>発注一覧表コントローラー</summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 発注一覧表のメイン画面を作ります。
        /// </summary>
        public MainForm()
        {
            this.Text = "発注一覧表";
            this.ClientSize = new System.Drawing.Size(634, 370);
            // The controller is created with components, so Dispose releases it together with this
            // form.
            this.ReportController = new ReportController(this, this.components);
        }

        /// <summary>
        /// 表の列（発注日・注文番号・名称・発注数・単価・発注金額・税率・消費税）を作ります。
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();
            // Each call adds one column, and the call order is the column order. The cell names
            // are the keys that ViewMain_DemandCellData switches on.
            this.AddColumn("ColHachubi", "Hachubi", "発注日", this.CreateCellText("Hachubi", StringAlignment.Center));
            this.AddColumn("ColChumonNo", "ChumonNo", "注文番号", this.CreateCellText("ChumonNo", StringAlignment.Far));
            this.AddColumn("ColKey3", "Key3", "名　称", this.CreateCellText("Key3", StringAlignment.Near));
            this.AddColumn("ColHachusu", "Hachusu", "発注数", this.CreateCellNumber("Hachusu", StringAlignment.Far));
            this.AddColumn("ColTanka", "Tanka", "単価", this.CreateCellNumber("Tanka", StringAlignment.Far));
            this.AddColumn("ColHachuKingaku", "HachuKingaku", "発注金額", this.CreateCellNumber("HachuKingaku", StringAlignment.Far));
            this.AddColumn("ColZeiRitsu", "ZeiRitsu", "税率", this.CreateCellText("ZeiRitsu", StringAlignment.Far));
            this.AddColumn("ColSyohizei", "Syohizei", "消費税", this.CreateCellText("Syohizei", StringAlignment.Far));
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// Adds a head column with a fixed caption cell and a body column with the given cell, both
        /// under the same name so that head and body stay paired.
        /// </summary>
        private void AddColumn(string columnName, string cellName, string caption, TormetoCell bodyCell)
        {
            TormetoColumn head = new TormetoColumn(columnName);
            head.Cells.Add(this.CreateCellFixText(cellName, caption));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(head);
            TormetoColumn body = new TormetoColumn(columnName);
            body.Cells.Add(bodyCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body);
        }

        /// <summary>件数を状態バーに表示します。</summary>
        protected override void UpdateRowCount()
        {
            // 計算の結果は ReportResult に入ります（ConvertView を通らないので AddedRecordCount は数えません）。
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.ReportResult.FindAll(row => row.DataKubun == BES3200.DataKubunType.MeisaiRow).Count);
        }

        /// <summary>計算が終わったら、表示する行の数を表に入れて描き直します。</summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Only this form's own uncancelled document updates the table. Cancelled runs and
            // other documents leave the table as it was, and the base handling still runs in every
            // case.
            if (!cancel && viewDocument == base.ViewDocument)
            {
                // The count covers every row kind; e.g. one heading, three details and one total
                // give 5 table rows, while the status bar shows 3件.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.ReportResult.Count;
                this.StatusMessage.Text = this.ViewDocument.ReportResult.Count == 0 ? "対象データがありません。" : string.Empty;
            }
            base.ViewCompleted(cancel, viewDocument);
        }

        /// <summary>
        /// 表のセルの値です。見出しの行はキー２（仕入先・商品）、明細は商品（キー２が商品なら発注先）、計の行は電計備考か計の名前を名称に出します。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            List<BES3200> rows = this.ViewDocument.ReportResult;
            // Indexes outside the current result leave NewValue untouched.
            if (args.RowIndex < 0 || args.RowIndex >= rows.Count)
            {
                return;
            }
            BES3200 row = rows[args.RowIndex];
            // Read for each cell, so the condition is the controller's current one at the time the
            // cell is drawn.
            BES3200Condition condition = this.ReportController.CurrentCondition;
            bool meisai = row.DataKubun == BES3200.DataKubunType.MeisaiRow;
            switch (args.Name)
            {
                case "Hachubi":
                    // Date and order number appear only on Kubun1 rows, and the cast needs Hachubi
                    // to hold a date on those rows.
                    args.NewValue = row.DataKubun == BES3200.DataKubunType.Kubun1 ? ((System.DateTime)row.Hachubi).ToString("yyyy/MM/dd") : string.Empty;
                    break;
                case "ChumonNo":
                    args.NewValue = row.DataKubun == BES3200.DataKubunType.Kubun1 ? row.ChumonNo.ToString() : string.Empty;
                    break;
                case "Key3":
                    args.NewValue = this.GetKey3Text(row, condition);
                    break;
                case "Hachusu":
                    // Quantity and unit price appear only on detail rows; e.g. 1234 gives 1,234,
                    // and a price of 1200.5 gives 1,200.5 (up to two decimals, none when the value
                    // is whole).
                    args.NewValue = meisai ? row.Hachusu.ToString("#,0") : string.Empty;
                    break;
                case "Tanka":
                    args.NewValue = meisai ? row.Tanka.ToString("#,0.##") : string.Empty;
                    break;
                case "HachuKingaku":
                    // The amount is blank on Kubun1 and DenpyoDenkei rows and is shown on detail
                    // rows and on every other total row.
                    args.NewValue = row.DataKubun == BES3200.DataKubunType.Kubun1 || row.DataKubun == BES3200.DataKubunType.DenpyoDenkei
                        ? string.Empty : row.HachuKingaku.ToString("#,0");
                    break;
                case "ZeiRitsu":
                    args.NewValue = this.ReportController.GetZeiRitsuDisplayText(row);
                    break;
                case "Syohizei":
                    // Tax follows the same blank rule as the amount; the other rows take their
                    // text from the controller, which is given the row's kind.
                    args.NewValue = row.DataKubun == BES3200.DataKubunType.Kubun1 || row.DataKubun == BES3200.DataKubunType.DenpyoDenkei
                        ? string.Empty : this.ReportController.GetShohizeiDisplayText(row, row.DataKubun, false);
                    break;
            }
        }

        /// <summary>
        /// Builds the name cell from the row's kind, using the condition's key settings and the
        /// controller's system info to format codes.
        /// </summary>
        private string GetKey3Text(BES3200 row, BES3200Condition condition)
        {
            switch (row.DataKubun)
            {
                case BES3200.DataKubunType.Kubun1:
                    // Heading rows show ■ followed by the key-2 code and both key-2 names.
                    return "■" + KomokuEdit.EditCode(condition.Key2, this.ReportController.SysInfo, row.Key2Code, row.Key2Mei1, row.Key2Mei2);
                case BES3200.DataKubunType.MeisaiRow:
                    // When key 2 is the product, the product is already on the heading row, so
                    // detail rows show the order destination. Otherwise they show the product,
                    // with its code only if IsScd is set.
                    return condition.Key2 == KomokuID.Shohin
                        ? KomokuEdit.EditCode(KomokuID.Shiiresaki, this.ReportController.SysInfo, row.HachusakiCode, row.HachusakiMei1)
                        : (condition.IsScd ? KomokuEdit.EditCode(KomokuID.Shohin, this.ReportController.SysInfo, row.SyohinCode, row.SyohinMei) : row.SyohinMei);
                case BES3200.DataKubunType.Key2Kei:
                case BES3200.DataKubunType.Key2ZeiritsuUchiwake:
                    // Key-2 totals and their tax-rate breakdown rows share one caption, the key-2
                    // item name inside 【…計】; the key-1 rows follow the same pattern.
                    return "【" + KomokuEdit.EditBunruiId(condition.Key2, this.ReportController.SysInfo, true) + "計】";
                case BES3200.DataKubunType.Key1Kei:
                case BES3200.DataKubunType.Key1ZeiritsuUchiwake:
                    return "【" + KomokuEdit.EditBunruiId(condition.Key1, this.ReportController.SysInfo, true) + "計】";
                case BES3200.DataKubunType.KikanKei:
                case BES3200.DataKubunType.KikanKeiZeiritsuUchiwake:
                    return "【期間合計】";
                default:
                    // 伝票計の行は、コントローラーが表示用の行を作るときに電計備考を商品名に入れます。
                    return row.SyohinMei;
            }
        }

        /// <summary>画面を閉じたら、コントローラーの部品も片付けます。</summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
