/*
 * Shows the deposit detail report in a virtual table built from the view document's ReportResult
 * rows. InitializeView derives each column name from its cell name. ViewCompleted sets the table's
 * row count and a "no data" status message, and UpdateRowCount puts a record count in the status
 * bar. Both counts include only DataKubun.Default rows, so heading and total rows are left out.
 * ViewMain_DemandCellData builds an OutputEntity for each cell request to get captions, the
 * account name and the deposit type. The Amount helper blanks the zero amounts of deposit types
 * that have no deposits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 入金明細表のメイン画面です。印刷条件画面で選んだ条件で計算した行（入金伝票・得意先の計・期間合計・種別毎合計）を表に表示します。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>表の列（セル名、見出し、金額なら true）</summary>
        private static readonly object[][] s_Columns =
        {
            new object[] { CellNames.TokuisakiMei1, "得意先", false },
            new object[] { CellNames.Nyukinbi, "入金日", false },
            new object[] { CellNames.DenpyoNo, "伝票No", false },
            new object[] { CellNames.Kamoku, "科目", false },
            new object[] { CellNames.Syubetsu, "種別", false },
            new object[] { CellNames.NyukinGaku, "入金額", true },
            new object[] { CellNames.Tesuryo, "手数料", true },
            new object[] { CellNames.Genkin, "現金", true },
            new object[] { CellNames.Kogite, "小切手", true },
            new object[] { CellNames.Furikomi, "振込", true },
            new object[] { CellNames.Tegata, "手形", true },
            new object[] { CellNames.Sosai, "相殺", true },
            new object[] { CellNames.Nebiki, "値引", true },
            new object[] { CellNames.Sonota, "その他", true },
            new object[] { CellNames.Densai, "電債", true },
            new object[] { CellNames.Sentakugai, "選択外", true },
            new object[] { CellNames.Gokei, "合計", true },
        };

        /// <summary>コントローラーが持つ部品の入れ物</summary>
        private IContainer components = new Container();

        /// <summary>表示用ドキュメント</summary>
        internal new ViewDocument ViewDocument
        {
            // new hides the base property with one typed as this report's document.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>入金明細表コントローラー</summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 入金明細表のメイン画面を作ります。
        /// </summary>
        public MainForm()
        {
            this.Text = "入金明細表";
            // The components field initializer runs before the constructor body, so the container
            // exists when the controller receives it.
            this.ReportController = new ReportController(this, this.components);
        }

        /// <summary>表の見出しと明細の列を作ります（列名はセル名の「Cell」を「Col」にしたもの）。</summary>
        protected override void InitializeView()
        {
            base.InitializeView();
            foreach (object[] column in s_Columns)
            {
                string cellName = (string)column[0];
                // Substring drops the first four characters, so a cell name of the form CellX
                // gives the column name ColX.
                string columnName = "Col" + cellName.Substring("Cell".Length);
                TormetoColumn head = new TormetoColumn(columnName);
                head.Cells.Add(this.CreateCellFixText(cellName + "Head", (string)column[1]));
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(head);
                TormetoColumn body = new TormetoColumn(columnName);
                // The third entry of each s_Columns item picks either a number cell aligned Far or
                // a text cell aligned Near.
                body.Cells.Add((bool)column[2] ? this.CreateCellNumber(cellName, StringAlignment.Far) : this.CreateCellText(cellName, StringAlignment.Near));
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body);
            }
            // User resizing is attached to the body columns here.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>件数を状態バーに表示します。</summary>
        protected override void UpdateRowCount()
        {
            // Only detail rows are counted, so three slips plus two total rows give "3件".
            // ViewDocument is not checked for null here.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.ReportResult.Count(r => r.DataKubun == BEH6300.DataKubunType.Default));
        }

        /// <summary>計算が終わったら、表示する行の数を表に入れて描き直します。</summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Only an uncancelled completion for the current document updates the table; the base
            // call runs in every case.
            if (!cancel && viewDocument == base.ViewDocument)
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.ReportResult.Count;
                // The message appears whenever there are no detail rows, even if total or heading
                // rows exist.
                this.StatusMessage.Text = this.ViewDocument.ReportResult.Count(r => r.DataKubun == BEH6300.DataKubunType.Default) == 0 ? "対象データがありません。" : string.Empty;
                this.UpdateRowCount();
            }
            base.ViewCompleted(cancel, viewDocument);
        }

        /// <summary>計算がエラー（集計できない分類項目など）になったら、その内容を表示します。</summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);
            // Only a BusinessResult gets the business error display; any other object gets the
            // base handling alone.
            BusinessResult result = obj as BusinessResult;
            if (result != null)
            {
                this.ShowBusinessError(result);
            }
        }

        /// <summary>
        /// 表のセルの値です。明細は得意先・入金日・伝票No・科目・種別と金額を、計の行は得意先の欄に計の見出し（印刷と同じ）を出します。
        /// 種別の金額は、その種別の入金があるときだけ出します。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            List<BEH6300> rows = this.ViewDocument.ReportResult;
            // Negative and out-of-range indexes leave the cell unset.
            if (args.RowIndex < 0 || args.RowIndex >= rows.Count)
            {
                return;
            }
            BEH6300 row = rows[args.RowIndex];
            // A new OutputEntity is built on every cell request from the row and the current
            // condition.
            OutputEntity entity = new OutputEntity(row, this.ReportController.CurrentCondition);
            bool meisai = row.DataKubun == BEH6300.DataKubunType.Default;
            // Header2 rows put Key2Title in the customer cell and an explicit empty string in
            // every other cell, then return before the switch.
            if (row.DataKubun == BEH6300.DataKubunType.Header2)
            {
                args.NewValue = args.Name == CellNames.TokuisakiMei1 ? entity.Key2Title : string.Empty;
                return;
            }
            switch (args.Name)
            {
                case CellNames.TokuisakiMei1:
                    // Detail rows show the edited customer code and name. Rows whose DataKubun is
                    // in OutputEntity.SyubetsuTotals show the type total caption. All other rows
                    // show the Key2, Key1 and period total captions joined together.
                    args.NewValue = meisai ? KomokuEdit.EditCode(KomokuID.Tokuisaki, this.ReportController.SysInfo, row.TokuisakiCode, row.TokuisakiMei1)
                        : OutputEntity.SyubetsuTotals.Contains(row.DataKubun) ? entity.SyubetsuTotalCaption
                        : entity.Key2TotalCaption + entity.Key1TotalCaption + entity.KikanTotalCaption;
                    break;
                case CellNames.Nyukinbi:
                    args.NewValue = meisai ? ((System.DateTime)row.Nyukinbi).ToString("yyyy/MM/dd") : string.Empty;
                    break;
                case CellNames.DenpyoNo:
                    // For non-detail rows the slip number, account and type cells are empty.
                    args.NewValue = meisai ? row.DenpyoNo.ToString() : string.Empty;
                    break;
                case CellNames.Kamoku:
                    args.NewValue = meisai ? entity.KamokuName : string.Empty;
                    break;
                case CellNames.Syubetsu:
                    args.NewValue = meisai ? entity.NyukinSyubetsu : string.Empty;
                    break;
                // The deposit amount and the Gokei column are always formatted, even when they are
                // zero.
                case CellNames.NyukinGaku: args.NewValue = row.Nyukingaku.ToString("#,0"); break;
                // The fee has no existence flag, so it is shown only when it is nonzero.
                case CellNames.Tesuryo: args.NewValue = Amount(row.Tesuryo, row.Tesuryo != 0); break;
                case CellNames.Genkin: args.NewValue = Amount(row.Genkin, row.ExistDataGenkin); break;
                case CellNames.Kogite: args.NewValue = Amount(row.Kogite, row.ExistDataKogite); break;
                case CellNames.Furikomi: args.NewValue = Amount(row.Furikomi, row.ExistDataFurikomi); break;
                case CellNames.Tegata: args.NewValue = Amount(row.Tegata, row.ExistDataTegata); break;
                case CellNames.Sosai: args.NewValue = Amount(row.Sosai, row.ExistDataSosai); break;
                case CellNames.Nebiki: args.NewValue = Amount(row.Nebiki, row.ExistDataNebiki); break;
                case CellNames.Sonota: args.NewValue = Amount(row.Sonota, row.ExistDataSonota); break;
                case CellNames.Densai: args.NewValue = Amount(row.Densai, row.ExistDataDensai); break;
                case CellNames.Sentakugai: args.NewValue = Amount(row.Sentakugai, row.ExistDataSentakugai); break;
                case CellNames.Gokei: args.NewValue = row.Gokei.ToString("#,0"); break;
            }
        }

        /// <summary>
        /// Returns the "#,0" text when the value is nonzero or the flag is set, and an empty string
        /// otherwise. For example, (0, true) gives "0", (0, false) gives "", and (-1500, false)
        /// gives "-1,500".
        /// </summary>
        private static string Amount(decimal value, bool exists)
        {
            return value != 0 || exists ? value.ToString("#,0") : string.Empty;
        }

        /// <summary>画面を閉じたら、コントローラーの部品も片付けます。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // Releases the container that the controller was built with.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
