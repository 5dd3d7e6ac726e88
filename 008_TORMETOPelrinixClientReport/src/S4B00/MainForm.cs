/*
 * Builds and drives an on-screen purchase summary grid for a report form whose data is shared with
 * print and CSV output. After the controller fills ViewDocument.S4B00Result, UpdateRowCount calls
 * SetViewData to narrow that list by the account and entry-type radio buttons into
 * S4B00ViewResult, then rebuilds the left tree from the main-key subtotal entries. UpdateViewData
 * copies the rows for the selected tree node into m_DisplayEntity, which the virtual grid reads
 * cell by cell in ViewMain_DemandCellData, while subtotal and grand-total entries go to a one- or
 * two-row footer through SetFooterTitle. The condition's tax flag, print type and column flags
 * decide which values are picked and which columns get width 0. SetViewData detaches both radio
 * handlers while it changes selections, so its own changes do not call it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

using TORMETO.ClientProxy;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド定義

        /// <summary>印刷・画面・CSV共用データクラスのインスタンスを取得</summary>
        internal new ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }

        /// <summary>レポートコントローラを取得</summary>
        internal new ReportController ReportController
        {
            // The base class holds the controller under its general type; this getter casts it to
            // this form's ReportController so CurrentCondition, SysInfo and the other members used
            // below are typed, and the cast fails if a different controller type was stored.
            get { return (ReportController)base.ReportController; }
            // The setter writes straight into the base slot, so the object the constructor assigns
            // is the one every later getter call casts back.
            set { base.ReportController = value; }
        }

        //画面表示データ格納
        private List<BES4B00> m_DisplayEntity = new List<BES4B00>();

        #endregion
        #region MainFormメソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            //  通常の初期化処理
            InitializeComponent();
            // InitializeComponent in the designer part never creates a container, so one is made
            // here before it is handed to the ReportController; Dispose in the designer part then
            // releases it together with the form.
            if (this.components == null) this.components = new Container();

            //  アウトプットコントローラの初期化
            this.ReportController = new ReportController(this, this.components);

            // Both ends of the date range go to the same handler, so a change to either the From
            // or the To date takes the same recalculation path.
            this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
        }


        #endregion

        #region Viewメソッド
        /// <summary>
        /// 期間合計行の値を設定します。
        /// </summary>
        private void SetFooterTitle()
        {
            // i counts the footer rows filled so far: it stays 0 with no main key and becomes 1
            // once the key-group subtotal has gone into row 0, so the grand total lands in row i
            // and i + 1 is the footer height.
            int i = 0;
            // The subtotal is searched in m_DisplayEntity, which UpdateViewData has already
            // narrowed to the selected tree node, so this method must run after UpdateViewData has
            // refilled that list.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                //主科目の場合
                BES4B00 entitys = m_DisplayEntity.Find(delegate(BES4B00 entity)
                {
                    // Find returns the first MainSyukeiZenko entry or null; on null
                    // UpdateFootCellValue returns at once and row 0 keeps its earlier values.
                    return (entity.DataKubun == BES4B00.DataKubunType.MainSyukeiZenko);
                });
                this.UpdateFootCellValue(entitys, 0);
                i = 1;
            }
            // 全体の場合
            BES4B00 ent = this.ViewDocument.S4B00ViewResult.Find(delegate(BES4B00 entity)
            {
                // The grand total is looked up in S4B00ViewResult, not m_DisplayEntity, because
                // UpdateViewData leaves every Goukei entry out of the display list.
                return entity.DataKubun == BES4B00.DataKubunType.Goukei;
            });

            // Example: with Key1 set, the subtotal fills row 0, the total fills row 1 and i ends
            // at 2, giving FootTextHeight 2; with Key1 None, the total fills row 0 and the height
            // is 1.
            if (i == 0)
            {
                this.UpdateFootCellValue(ent, 0);
            }
            else if (i == 1)
            {
                this.UpdateFootCellValue(ent, 1);
            }
            i++;
            // Parsing the text form of i only converts the count into the float type the property
            // takes; the value is always 1 or 2 here.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = float.Parse(i.ToString());
        }

        /// <summary>
        /// 一覧表の列をセットアップする
        /// </summary>
        protected override void InitializeView()
        {
            //  親クラスのメソッドをコールする
            base.InitializeView();

            //ヘッダをセットアップ
            TormetoColumn col;
            TormetoCell cel;

            //名称
            col = new TormetoColumn("Colkey3");
            // Colkey3 must stay the first head column added and keep a single cell, because
            // SetKeyHeadName writes to HeadColumns[0].Cells[0] and renames exactly this cell.
            cel = new TormetoCell("名称", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
            // The placeholder caption is replaced at once by the display name of the third key;
            // ShowCondition repeats this call when the condition changes.
            this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

            // Every header column below follows the same pattern: a TormetoColumn named for its
            // slot gets one fixed, centred caption cell and is added to HeadColumns. The same
            // names are later created in BodyColumns and FootColumns, which SetColWidths relies on
            // when it indexes all three by one name.
            col = new TormetoColumn("ColNyukasu");
            cel = new TormetoCell("入荷数", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColHenpinsu");
            cel = new TormetoCell("返品数", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColJunShiresu");
            cel = new TormetoCell("純仕入数", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShiredaka");
            cel = new TormetoCell("仕入", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColHenpindaka");
            cel = new TormetoCell("返品", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColNebikidaka");
            cel = new TormetoCell("訂正・値引", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColZatsuShiredaka");
            cel = new TormetoCell("雑仕入", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColJunShiredaka");
            cel = new TormetoCell("純仕入高", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSyozapi");
            cel = new TormetoCell("諸雑費", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColTorihikiGokei");
            cel = new TormetoCell("取引合計", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSyohizei");
            cel = new TormetoCell("消費税", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColHeikinTanka");
            cel = new TormetoCell("平均単価", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku1");
            // The six item headers take their captions from the names in the system settings
            // instead of fixed text; their cell names SKomoku1–3 and UKomoku1–3 match the body and
            // copy cell names used later.
            cel = this.CreateCellFixText("SKomoku1", this.ReportController.SysInfo.SyohinKomoku1Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku2");
            cel = this.CreateCellFixText("SKomoku2", this.ReportController.SysInfo.SyohinKomoku2Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku3");
            cel = this.CreateCellFixText("SKomoku3", this.ReportController.SysInfo.SyohinKomoku3Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku1");
            cel = this.CreateCellFixText("UKomoku1", this.ReportController.SysInfo.ShireKomoku1Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku2");
            cel = this.CreateCellFixText("UKomoku2", this.ReportController.SysInfo.ShireKomoku2Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku3");
            cel = this.CreateCellFixText("UKomoku3", this.ReportController.SysInfo.ShireKomoku3Mei);
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // SetUserResize is applied to the head collection only after all its columns exist,
            // and the body and foot collections get the same call once they are complete.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // Bodyセットアップ

            col = new TormetoColumn("Colkey3");
            // Body cells are named after the values ViewMain_DemandCellData supplies; it matches
            // args.Name against these names, so renaming a cell here needs the same change there
            // and in GetRowCopyData.
            cel = new TormetoCell("Key3", CellType.Text, new PointF(0, 0));
            // Only the key cell is left-aligned; every numeric body cell that follows is
            // right-aligned (Far) and vertically centred.
            cel.CellStyle.Alignment = StringAlignment.Near;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColNyukasu");
            cel = new TormetoCell("Suryo1", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColHenpinsu");
            cel = new TormetoCell("Suryo2", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColJunShiresu");
            cel = new TormetoCell("Jynsu", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShiredaka");
            cel = new TormetoCell("Shire", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            // "{0:n0}" is the standard numeric format with group separators and no decimals, so
            // 1234567 would read 1,234,567.
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColHenpindaka");
            cel = new TormetoCell("Kingaku2", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColNebikidaka");
            cel = new TormetoCell("Kingaku3", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColZatsuShiredaka");
            cel = new TormetoCell("Kingaku4", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColJunShiredaka");
            cel = new TormetoCell("JynKin", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSyozapi");
            cel = new TormetoCell("Kingaku5", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColTorihikiGokei");
            cel = new TormetoCell("ToriKei", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSyohizei");
            cel = new TormetoCell("Zei", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColHeikinTanka");
            cel = new TormetoCell("HTanka", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n0}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku1");
            cel = new TormetoCell("SKomoku1", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            // The decimal places come from the system setting for each item: with
            // SyohinKomoku1SyosuKeta 2 the string becomes "{0:n2}", and 1234.5 would read
            // 1,234.50.
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.SyohinKomoku1SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku2");
            cel = new TormetoCell("SKomoku2", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.SyohinKomoku2SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku3");
            cel = new TormetoCell("SKomoku3", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.SyohinKomoku3SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku1");
            cel = new TormetoCell("UKomoku1", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.ShireKomoku1SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku2");
            cel = new TormetoCell("UKomoku2", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.ShireKomoku2SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku3");
            cel = new TormetoCell("UKomoku3", CellType.Text);
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.CellStyle.FormatStyle = "{0:n" + (this.ReportController.SysInfo.ShireKomoku3SyosuKeta) + "}";
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // Resizing for the body is set once all its columns exist, mirroring the head.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            //フッタ
            col = new TormetoColumn("Colkey3");
            // The footer key column gets the report-title colours so the captions stand apart from
            // the totals.
            col.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            // The initial footer height follows the main key of the condition at TitleNo: one row
            // for the period total alone, two when a key subtotal row sits above it.
            // InitializeFormItemValues, SetColWidths and SetFooterTitle set this height again
            // later.
            if (this.ReportController.ConditionCollection[(int)this.ReportController.TitleNo].Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            }
            // Row-one caption cell; its text is set as FixText by InitializeFormItemValues and as
            // a value by UpdateFootCellValue for row 0.
            cel = new TormetoCell("KeyRow1Caption", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = new TormetoCell("KeyRow2Caption", CellType.Fixed);
            cel.CellStyle.Alignment = StringAlignment.Center;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            // TextLocation (0,1) places the second caption one line down; each foot column holds a
            // KeyRow1 and a KeyRow2 cell so the same column shows both the key subtotal and the
            // period total.
            cel.TextLocation = new PointF(0, 1);
            // The second caption cell gets a 3D border in the window colour on all four sides.
            cel.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom | CellBorderSide.Left;
            cel.CellStyle.BorderColor = SystemColors.Window;
            cel.CellStyle.Border = BorderStyle.Fixed3D;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);


            col = new TormetoColumn("ColNyukasu");
            // CreateCellNumber builds the numeric footer cells; each gets a height of one line,
            // and the KeyRow2 twin below is shifted one line down.
            cel = CreateCellNumber("KeyRow1Suryo1");
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Suryo1");
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColHenpinsu");
            cel = CreateCellNumber("KeyRow1Suryo2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Suryo2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColJunShiresu");
            cel = CreateCellNumber("KeyRow1Jynsu");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Jynsu");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColShiredaka");
            cel = CreateCellNumber("KeyRow1Shire");
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Shire");
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColHenpindaka");
            cel = CreateCellNumber("KeyRow1Kingaku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Kingaku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColNebikidaka");
            cel = CreateCellNumber("KeyRow1Kingaku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Kingaku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColZatsuShiredaka");
            cel = CreateCellNumber("KeyRow1Kingaku4");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Kingaku4");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColJunShiredaka");
            cel = CreateCellNumber("KeyRow1JynKin");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2JynKin");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColSyozapi");
            cel = CreateCellNumber("KeyRow1Kingaku5");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Kingaku5");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColTorihikiGokei");
            cel = CreateCellNumber("KeyRow1ToriKei");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2ToriKei");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColSyohizei");
            cel = CreateCellNumber("KeyRow1Zei");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellNumber("KeyRow2Zei");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColHeikinTanka");
            // The average-price and item-total footers use CreateCellText; UpdateFootCellValue may
            // write an empty string into the average price when quantities and counts sum to zero.
            cel = CreateCellText("KeyRow1HTanka");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2HTanka");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku1");
            cel = CreateCellText("KeyRow1SKomoku1");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2SKomoku1");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku2");
            cel = CreateCellText("KeyRow1SKomoku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2SKomoku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColSyohinKomoku3");
            cel = CreateCellText("KeyRow1SKomoku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2SKomoku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku1");
            cel = CreateCellText("KeyRow1UKomoku1");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2UKomoku1");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku2");
            cel = CreateCellText("KeyRow1UKomoku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2UKomoku2");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            col = new TormetoColumn("ColShireKomoku3");
            cel = CreateCellText("KeyRow1UKomoku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            // 主科目選択時
            cel = CreateCellText("KeyRow2UKomoku3");
            cel.CellStyle.Alignment = StringAlignment.Far;
            cel.CellStyle.LineAlignment = StringAlignment.Center;
            cel.TextLocation = new PointF(0, 1);
            cel.TextHeight = 1;
            col.Cells.Add(cel);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 金額の税込・税抜表示をラベルに設定
        /// </summary>
        private void SetKomiFlgText()
        {
            //消費税金額設定
            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
            {
                // The label tells whether the shown amounts include tax; every amount getter in
                // this form reads the same InKomiFlg, so OnOutputSettings calls this whenever that
                // flag changes to keep label and numbers in step.
                this.tormetoLabelKingaku.Text = "【金額：税込】";
            }
            else
            {
                this.tormetoLabelKingaku.Text = "【金額：税抜】";
            }
        }

        /// <summary>
        /// 期間合計行の内容を更新します。
        /// </summary>
        /// <param name="target">対象のエンティティ</param>
        /// <param name="row">行</param>
        private void UpdateFootCellValue(BES4B00 target, short row)
        {
            // The print-type flag decides two things below: true selects the ShireSyohin purchase
            // amount and fills the three quantity cells, false selects ShireShiresaki and fills
            // the Kingaku4, JynKin and Kingaku5 cells instead.
            bool ShohinPrint = this.ReportController.CurrentCondition.InjiTypeSyohin;
            // A missing subtotal or total entry leaves the footer row untouched; nothing is
            // cleared.
            if (target == null) { return; }
            decimal shiresaki = 0M;
            decimal henpin = 0M;
            decimal teisei = 0M;
            decimal zatsu = 0M;
            decimal jun = 0M;
            decimal syozapi = 0M;
            decimal torihiki = 0M;
            decimal heikin = 0M;
            string name = string.Empty;
            // The caption exists only for the two footer kinds: the main key's name plus "計" for
            // the subtotal, a fixed text for the grand total; any other DataKubun gives an empty
            // caption.
            if (target.DataKubun == BES4B00.DataKubunType.MainSyukeiZenko)
            {
                name = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            }
            else if (target.DataKubun == BES4B00.DataKubunType.Goukei)
            {
                name = "期 間  合 計";
            }

            // One branch picks the whole set of tax-included or tax-excluded amounts, so every
            // cell of the row follows the same flag; consumption tax has a single field,
            // SyohizeiTo, used in both cases.
            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
            {
                shiresaki = (ShohinPrint ? target.ShireSyohinZeikomi : target.ShireShiresakiZeikomi);
                henpin = target.HenpinZeikomi;
                teisei = target.TeiseiNebikiZeikomi;
                zatsu = target.ZatsuShireZeikomi;
                jun = target.JunShiredakaZeikomi;
                syozapi = target.SyozapiZeikomi;
                torihiki = target.TorihikiGokeiZeikomi;
                heikin = target.HeikinTankaZeikomi;
            }
            else
            {
                shiresaki = (ShohinPrint ? target.ShireSyohinZeinuki : target.ShireShiresakiZeinuki);
                henpin = target.HenpinZeinuki;
                teisei = target.TeiseiNebikiZeinuki;
                zatsu = target.ZatsuShireZeinuki;
                jun = target.JunShiredakaZeinuki;
                syozapi = target.SyozapiZeinuki;
                torihiki = target.TorihikiGokeiZeinuki;
                heikin = target.HeikinTankaZeinuki;
            }


            // Footer quantities use the entity's SuryoKeta decimals, whereas body rows in
            // ViewMain_DemandCellData use MaxSuryoKeta.
            string nyukasu = ClTool.GetDisplayString(target.Nyukasu, target.SuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);

            string henpinsu = ClTool.GetDisplayString(target.Henpinsu, target.SuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);

            string junShiresu = ClTool.GetDisplayString(target.JunShiresu, target.SuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);

            // Every amount is formatted with no decimals (Mantissa0) under the tax-amount edit
            // rule, the same as the body cells.
            string stgShiresaki = ClTool.GetDisplayString(shiresaki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string henpinKingaku = ClTool.GetDisplayString(henpin, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string kingaku3 = ClTool.GetDisplayString(teisei, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string kingaku4 = ClTool.GetDisplayString(zatsu, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string jynKin = ClTool.GetDisplayString(jun, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string kingaku5 = ClTool.GetDisplayString(syozapi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string torihikiGokei = ClTool.GetDisplayString(torihiki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            string zei = ClTool.GetDisplayString(target.SyohizeiTo, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);

            // The average price stays empty when Nyukasu + Henpinsu + TorihikisakiKaisu is 0; for
            // example 0 + 0 + 0 leaves it blank, while 3 + 0 + 0 formats HeikinTanka with
            // MaxTankaKeta decimals. The body uses the same test.
            string heikinTanka = string.Empty;
            if (target.Nyukasu + target.Henpinsu + target.TorihikisakiKaisu != 0)
            {
                heikinTanka = ClTool.GetDisplayString(heikin, target.MaxTankaKeta,
                            NumericEditType.Tanka, false, false);
            }
            // The six item totals use the decimals set per item in SysInfo, matching the body
            // format strings built in InitializeView.
            string buf = ClTool.GetDisplayString(target.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta,
                            NumericEditType.Komoku, false, false);

            string col = ClTool.GetDisplayString(target.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta,
                            NumericEditType.Komoku, false, false);

            string dan = ClTool.GetDisplayString(target.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta,
                            NumericEditType.Komoku, false, false);

            string eda = ClTool.GetDisplayString(target.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta,
                            NumericEditType.Komoku, false, false);
            string ems = ClTool.GetDisplayString(target.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta,
                            NumericEditType.Komoku, false, false);

            string err = ClTool.GetDisplayString(target.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta,
                            NumericEditType.Komoku, false, false);



            // row picks the cell-name prefix: 0 writes the KeyRow1 cells, 1 writes the KeyRow2
            // cells, and any other value writes nothing. SetFooterTitle passes only 0 or 1.
            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Caption", name);
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        // In product print mode only the three quantity cells of this group are
                        // written; SetColWidths gives whichever group is not written in the
                        // current mode a width of 0, so it is not seen.
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Suryo1", nyukasu);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Suryo2", henpinsu);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Jynsu", junShiresu);
                    }
                    else
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Kingaku4", kingaku4);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1JynKin", jynKin);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Kingaku5", kingaku5);
                    }
                    // These amount, tax, average-price and item cells are written in both print
                    // modes.
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Shire", stgShiresaki);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Kingaku2", henpinKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Kingaku3", kingaku3);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1ToriKei", torihikiGokei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1Zei", zei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1HTanka", heikinTanka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1SKomoku1", buf);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1SKomoku2", col);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1SKomoku3", dan);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1UKomoku1", eda);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1UKomoku2", ems);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow1UKomoku3", err);
                    break;
                // Row two has no caption write; its text is the FixText that
                // InitializeFormItemValues sets on KeyRow2Caption.
                case 1:
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Suryo1", nyukasu);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Suryo2", henpinsu);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Jynsu", junShiresu);
                    }
                    else
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Kingaku4", kingaku4);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2JynKin", jynKin);
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Kingaku5", kingaku5);
                    }
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Shire", stgShiresaki);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Kingaku2", henpinKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Kingaku3", kingaku3);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2ToriKei", torihikiGokei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2Zei", zei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2HTanka", heikinTanka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2SKomoku1", buf);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2SKomoku2", col);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2SKomoku3", dan);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2UKomoku1", eda);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2UKomoku2", ems);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeyRow2UKomoku3", err);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 該当件数表示を更新します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Only Shukei and Kanrigai entries count, so headings, product-name-2, spec and
            // subtotal lines are left out: 4 Shukei, 2 ShukeiSyohinmei2 and 1 Kanrigai entries
            // give "5件". This replaces the count UpdateRowCount wrote from AddedRecordCount.
            this.RecordCount.Text = string.Format("{0}件", this.m_DisplayEntity.Count(entity => 
            (entity.DataKubun == BES4B00.DataKubunType.Shukei) || (entity.DataKubun == BES4B00.DataKubunType.Kanrigai)));
            // Update repaints the status bar at once, so the new count appears before the grid
            // redraw that follows.
            this.StatusBar.Update();
        }

        /// <summary>
        /// 一覧表の項目名行を設定します。
        /// </summary>
        /// <param name="komokuID"></param>
        private void SetKeyHeadName(KomokuID komokuID)
        {
            string buf = "";
            // 項目名取得
            buf = this.ReportController.SysInfo.GetName(komokuID, false);
            // Writes the key name into the first cell of the first head column, which
            // InitializeView creates as Colkey3 with a single cell.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].CellStyle.FixText = buf;
        }

        /// <summary>
        /// 表示データを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            //未設定データをクリアする。
            m_DisplayEntity.Clear();
            // Rows are cleared and DataRowCount reset to 0 before refilling, so during the refill
            // the grid has no row count pointing past the new list.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear(); 
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // The tree's current node is remembered; its Tag, set to Key1Code in UpdateRowCount,
            // chooses the rows below.
            this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;

            // Without a main key the tree is hidden and every entry except the grand total becomes
            // a body row; the total is shown only in the footer.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                m_DisplayEntity.AddRange(this.ViewDocument.S4B00ViewResult
                    .Where(be => be.DataKubun != BES4B00.DataKubunType.Goukei).ToList());
                // Every entry of the list is a body row here, so DataRowCount equals the list
                // count.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count(); 
            }
            else
            {
                // With a main key only entries whose Key1Code equals the selected node's Tag are
                // kept, again without the grand total.
                m_DisplayEntity.AddRange(this.ViewDocument.S4B00ViewResult
                    .Where(be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag 
                        && be.DataKubun != BES4B00.DataKubunType.Goukei).ToList());
                if (m_DisplayEntity.Count > 0)
                {
                    // The body gets one row fewer than the list, so ViewMain_DemandCellData is
                    // never asked for the list's last entry; the node's MainSyukeiZenko subtotal
                    // reaches the footer through SetFooterTitle. An empty list keeps the count of
                    // 0 set above.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count() - 1;
                }
            }

            //件数
            this.UpdateMeisaisu();

            // The grid is scrolled and redrawn with the new row count first, and only then is the
            // footer refilled, since SetFooterTitle reads the m_DisplayEntity list filled above.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Visible);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            //一覧表フッタの項目行を更新します
            this.SetFooterTitle();
        }

        /// <summary>
        /// 印刷用データ・画面表示用データ・CSV出力用データの取得
        /// </summary>
        private void SetViewData()
        {
            // Both handlers are detached first because this method sets SelectedIndex on the radio
            // controls; with the handlers attached each change would call UpdateRowCount and so
            // this method again.
            this.MultiRadioButton.SelectedValueChanged -= new EventHandler(this.MultiRadioButton_SelectedValueChanged);
            this.MultiRadioButtonDenku.SelectedValueChanged -= new EventHandler(MultiRadioButtonDenku_SelectedValueChanged);

            // S4B00ViewResult is rebuilt from S4B00Result from scratch on every call, so nothing
            // from the previous selection carries over.
            this.ViewDocument.S4B00ViewResult.Clear();

            // With no results only the account selection is reset: index 1 when KmkFlg is Kamoku2,
            // index 0 otherwise; S4B00ViewResult stays empty.
            if (this.ViewDocument.S4B00Result.Count == 0)
            {
                if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Kamoku2)
                {
                    this.MultiRadioButton.SelectedIndex = 1;
                }
                else
                {
                    this.MultiRadioButton.SelectedIndex = 0;
                }
            }
            else
            {
                List<BES4B00> tmp = new List<BES4B00>();
                // 科目選択可の場合
                if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Kamoku)
                {
                    // With KmkFlg Kamoku the results are split by ShireKamoku into a Shiresaki set
                    // and a Bumon set, and the account radio decides which set is shown.
                    List<BES4B00> kamoku1 = this.ViewDocument.S4B00Result
                        .Where(be => be.ShireKamoku == FlId.Shiresaki).ToList();
                    List<BES4B00> kamoku2 = this.ViewDocument.S4B00Result
                        .Where(be => be.ShireKamoku == FlId.Bumon).ToList();

                    //選択科目そのものがなければそちらに表示切替
                    if (kamoku1.Count == 0 || kamoku2.Count == 0)
                    {
                        // When one set is empty there is nothing to choose between, so all results
                        // are shown and SetMultiRadioButtonState enables only the button whose set
                        // has rows; the entry-type buttons are not updated on this path.
                        tmp.AddRange(this.ViewDocument.S4B00Result);
                        this.SetMultiRadioButtonState(this.ViewDocument.S4B00Result);
                    }
                    else
                    {
                        // Index 0 or no selection (-1) shows the Shiresaki set; any other index
                        // shows the Bumon set.
                        if (this.MultiRadioButton.SelectedIndex == 0 || this.MultiRadioButton.SelectedIndex == -1)
                        {
                            tmp.AddRange(kamoku1);
                        }
                        else
                        {
                            tmp.AddRange(kamoku2);
                        }
                        // Account buttons are judged on the full result but entry-type buttons
                        // only on the chosen set, so an entry type is enabled only if it occurs
                        // under the chosen account.
                        this.SetMultiRadioButtonState(this.ViewDocument.S4B00Result);
                        this.SetMultiRadioButtonDenkuState(tmp);
                    }
                }
                else
                {
                    // Without an account choice every result is shown, and the account buttons are
                    // set from the same full list.
                    tmp.AddRange(this.ViewDocument.S4B00Result);
                    this.SetMultiRadioButtonState(tmp);
                    // Focus is only restored here, in the path without account choice (the form has no active control until it is activated).
                    this.ActiveControl?.Focus();
                }

                //電区互チェックがついている場合のみ電区互ごとに行を作成します。
                if (ReportController.CurrentCondition.IsDenkuGoto)
                {
                    // With per-entry-type output on, only rows of the chosen entry type pass to
                    // CreateSyohinMei2Kikaku and its result is appended. tmp is never empty here:
                    // S4B00Result had entries and every branch above fills tmp from a non-empty
                    // list.
                    this.ViewDocument.S4B00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(GetNarrowedResultByDenku(tmp)));
                }
                else
                {
                    // Otherwise the whole chosen set passes to CreateSyohinMei2Kikaku unchanged.
                    this.ViewDocument.S4B00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(tmp));
                }
            }

            // Handlers are reattached only after all selections are settled; both are reattached
            // on the empty-result path as well.
            this.MultiRadioButton.SelectedValueChanged += new EventHandler(this.MultiRadioButton_SelectedValueChanged);
            this.MultiRadioButtonDenku.SelectedValueChanged += new EventHandler(MultiRadioButtonDenku_SelectedValueChanged);
        }

        /// <summary>
        /// Keeps only entries whose Key0Denku equals the chosen entry type; for example selected
        /// index 2 maps to Denku.Card and every KakeKau or Genkin entry is dropped.
        /// </summary>
        private List<BES4B00> GetNarrowedResultByDenku(List<BES4B00> result)
        {
            Denku selectedDenku = default(Denku);
            if (this.MultiRadioButtonDenku.SelectedIndex == -1)
            {
                // With nothing selected the first entry's type is used, which needs at least one
                // entry; SetViewData only calls this with a non-empty list.
                selectedDenku = result[0].Key0Denku;
            }
            else
            {
                selectedDenku = this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
            }

            return result.Where(be => be.Key0Denku == selectedDenku).ToList();
        }

        /// <summary>
        /// 科目出力対象ラジオボタンの出力対象設定
        /// </summary>
        private void SetMultiRadioButtonState(List<BES4B00> result)
        {
            // Only Shukei entries count, so an account that has only heading or total entries
            // keeps its button disabled.
            List<BES4B00> target = result.Where(be => be.DataKubun == BES4B00.DataKubunType.Shukei).ToList();

            // Button 0 stands for FlId.Shiresaki and button 1 for FlId.Bumon, the same order
            // SetViewData and ViewCompleted use when they read SelectedIndex.
            MultiRadioButton.RadioButtons[0].Enabled = target.Exists(be => be.ShireKamoku == FlId.Shiresaki);
            MultiRadioButton.RadioButtons[1].Enabled = target.Exists(be => be.ShireKamoku == FlId.Bumon);
            // The selection is kept only when some Shukei entry has a ShireKamoku whose integer
            // value equals the selected index; otherwise, or when nothing is selected, the first
            // enabled button is chosen, and FindIndex yields -1 when no button is enabled.
            if (this.MultiRadioButton.SelectedIndex == -1 || !target.Exists(be => (int)be.ShireKamoku == this.MultiRadioButton.SelectedIndex))
            {
                this.MultiRadioButton.SelectedIndex = this.MultiRadioButton.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// 出力対象(電区互)ラジオボタンの出力対象設定
        /// </summary>
        private void SetMultiRadioButtonDenkuState(List<BES4B00> result)
        {
            // As for the account buttons, only Shukei entries decide which entry-type buttons are
            // enabled.
            List<BES4B00> target = result.Where(be => be.DataKubun == BES4B00.DataKubunType.Shukei).ToList();

            // The six buttons map to Denku values in the order GetSelectedDenku uses, which is
            // also the order of the items added in the designer; all three lists must change
            // together.
            MultiRadioButtonDenku.RadioButtons[0].Enabled = target.Exists(be => be.Key0Denku == Denku.KakeKau);
            MultiRadioButtonDenku.RadioButtons[1].Enabled = target.Exists(be => be.Key0Denku == Denku.Genkin);
            MultiRadioButtonDenku.RadioButtons[2].Enabled = target.Exists(be => be.Key0Denku == Denku.Card);
            MultiRadioButtonDenku.RadioButtons[3].Enabled = target.Exists(be => be.Key0Denku == Denku.Sonota);
            MultiRadioButtonDenku.RadioButtons[4].Enabled = target.Exists(be => be.Key0Denku == Denku.Naisei);
            MultiRadioButtonDenku.RadioButtons[5].Enabled = target.Exists(be => be.Key0Denku == Denku.Keiyaku);
            // The -1 test comes first so GetSelectedDenku, which throws for any index outside 0–5,
            // is never asked for -1; a selection whose type has no Shukei entry moves to the first
            // enabled button.
            if (this.MultiRadioButtonDenku.SelectedIndex == -1 
                || !target.Exists(be => be.Key0Denku == GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex)))
            {
                this.MultiRadioButtonDenku.SelectedIndex = this.MultiRadioButtonDenku.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// Maps a MultiRadioButtonDenku index to its Denku value in the designer's item order;
        /// GetNarrowedResultByDenku and SetMultiRadioButtonDenkuState both rely on this single
        /// mapping.
        /// </summary>
        private Denku GetSelectedDenku(int index)
        {
            switch (index)
            {
                case 0:
                    return Denku.KakeKau;
                case 1:
                    return Denku.Genkin;
                case 2:
                    return Denku.Card;
                case 3:
                    return Denku.Sonota;
                case 4:
                    return Denku.Naisei;
                case 5:
                    return Denku.Keiyaku;
                default:
                    // Any other index, -1 included, throws TormetoArgumentException, so callers
                    // must test for -1 before calling.
                    throw new TormetoArgumentException();
            }
        }

        #endregion
        #region Overrideメソッド
        /// <summary>
        /// モードレスフォームの初期化処理
        /// </summary>
        protected override void InitializeControls()
        {
            //  親クラスのメソッドを呼び出す。
            base.InitializeControls();

            //Rangeの初期化//
            this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// フォームのアイテムにコンディションを反映させる。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The tree caption is the display name of the main key; when there is no main key
            // SetColWidths hides the tree.
            this.PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            // Dates and the era style of the calendar come from the condition and the system
            // settings; RetrieveFormItemValues writes the dates back the other way.
            this.RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
       
            // タブストップ無視
            this.PelrinixInquiryTable.ViewMain.TabStop = false;
            // Until results arrive, the grid and both radio groups are out of the tab order and
            // every radio button is disabled; ViewCompleted restores the tab stops and the State
            // methods enable buttons that have data.
            this.MultiRadioButton.TabStop = false;
            this.MultiRadioButton.RadioButtons[0].Enabled = false;
            this.MultiRadioButton.RadioButtons[1].Enabled = false;
            // The entry-type group is shown only when the condition asks for per-entry-type
            // output, the same IsDenkuGoto test that makes SetViewData narrow rows by entry type.
            this.MultiRadioButtonDenku.Visible = ReportController.CurrentCondition.IsDenkuGoto;
            this.MultiRadioButtonDenku.TabStop = false;
            this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);

            this.SetKomiFlgText();
            // Footer captions are fixed text: with no main key a single row for the period total;
            // with a main key row one names the key's subtotal (key name plus "計") and row two
            // holds the period total, matching the rows SetFooterTitle fills.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeyRow1Caption"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                string name = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeyRow1Caption"].CellStyle.FixText = name;
                this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeyRow2Caption"].CellStyle.FixText = "期 間  合 計";
            }
        }

        /// <summary>
        /// フォームのアイテムの値をコンディションに反映させる。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //表示日付
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // Only the two dates are copied back into the condition; everything else in it is
            // changed through the output settings.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// フォームの入力値を検証する。
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            // The range control finishes its pending input and runs Exchange before the base
            // validation, so the base check sees the range as the control leaves it.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            return base.ValidateFormItemValues();
        }

        /// <summary>
        ///  表示件数の更新＋一覧表表示の更新
        /// </summary>
        protected override void UpdateRowCount()
        {
            //  一覧表の出力データを取得する。
            this.SetViewData();
            //  ステータスバーの更新
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);

            // The count written just above comes from AddedRecordCount; UpdateMeisaisu replaces it
            // later with the number of Shukei and Kanrigai entries for the current node.
            this.StatusBar.Update();
            //主科目が選択されていた場合、左ツリーの表示を行う。
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // The tree is rebuilt from scratch each time, because the chosen account or entry
                // type changes which groups are present in S4B00ViewResult.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();    //左ツリーのクリア

                string key1 = string.Empty;
                // One node per Key1Code among the MainSyukeiZenko entries, so a group without such
                // a subtotal entry gets no node.
                foreach (var groupByEntity in this.ViewDocument.S4B00ViewResult
                .Where(be => be.DataKubun == BES4B00.DataKubunType.MainSyukeiZenko)
                .GroupBy(be => be.Key1Code))
                {
                    // A key already in the tree is skipped, so each Key1Code yields one node only.
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(groupByEntity.Key))
                    {
                        continue;
                    }
                    // The first entry of each group supplies the names used in the node caption.
                    string key1Mei1 = groupByEntity.First().Key1Mei1;
                    string key1Mei2 = groupByEntity.First().Key1Mei2;
                    // The caption format depends on the main key type: a group code for Bunrui, a
                    // lot caption for Bumon and Bumon2, and code plus names for every other key.
                    switch (this.ReportController.CurrentCondition.Key1)
                    {
                        case KomokuID.Bunrui:
                            key1 = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, groupByEntity.Key, key1Mei1);
                            break;
                        case KomokuID.Bumon:
                        case KomokuID.Bumon2:
                            key1 = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, groupByEntity.Key, key1Mei1);
                            break;
                        default:
                            key1 = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, groupByEntity.Key, key1Mei1, key1Mei2);
                            break;
                    }
                    // Node key and Tag both hold Key1Code; UpdateViewData casts Tag back to string
                    // to pick the rows of the selected node.
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(groupByEntity.Key, key1).Tag = groupByEntity.Key;
                }
                //ツリーの先頭ノードを選択
                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    // The first node is selected whenever the tree has nodes; with none,
                    // TreeViewSelectedNode keeps its earlier value.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// DBから返ってきた業務エラー内容ごとに画面の表示を行います。
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // Status text, count and progress bar are cleared first so no figures from an
            // unfinished run stay on screen.
            this.StatusMessage.Text = string.Empty;
            this.RecordCount.Text = string.Empty;
            this.ProgressBarVisible = false;

            //業務エラーの発生していないプロジェクトでは以下の処理は不要。
            BusinessEntityResult<List<BES4B00>> entityResult = obj as BusinessEntityResult<List<BES4B00>>;
            // Only a BusinessEntityResult holding BES4B00 lists goes to ShowBusinessError; any
            // other object or null leaves only the cleared status bar.
            if (entityResult == null) return;
            base.ShowBusinessError(entityResult);
        }

        /// <summary>
        /// 列幅データを一覧表に関連ずけする。
        /// </summary>
        protected override void SetColWidths()
        {
            // Each saved column item is matched in turn: first by grid column name, then by the
            // third key's item name onto Colkey3, then the TreeView item sets the splitter; items
            // matching none of these are skipped.
            foreach (KomokuItem komtables in this.ReportController.KomokuColumnList)
            {
                // 一覧表

                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komtables.ColumnName] != null)
                {
                    // The chained assignment gives head, body and foot the saved width in one
                    // statement; it needs every named column to exist in all three collections,
                    // which InitializeView provides.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komtables.ColumnName].TextWidth
                        = this.PelrinixInquiryTable.ViewMain.BodyColumns[komtables.ColumnName].TextWidth
                        = this.PelrinixInquiryTable.ViewMain.FootColumns[komtables.ColumnName].TextWidth
                        = komtables.ColumnWidth;
                }
                else if (komtables.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    // The key column has no fixed item name, so its width is stored under
                    // whichever name GetKeyName gives for the current third key.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth
                        = this.PelrinixInquiryTable.ViewMain.BodyColumns["Colkey3"].TextWidth
                        = this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].TextWidth
                        = komtables.ColumnWidth;
                }
                else if (komtables.Name == "TreeView")
                {
                    // 分割バーの位置
                    this.PelrinixInquiryTable.SplitterDistance = (int)komtables.ColumnWidth;
                }
            }

            // 主科目選択有無によりツリー表示とフッタ行数を設定
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // Tree visibility and footer height follow the main key, the same rule
                // InitializeFormItemValues applies.
                this.PelrinixInquiryTable.TreeViewVisible = false;
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            }
            //印字区分による列の表示切替
            if (this.ReportController.CurrentCondition.InjiTypeSyohin)
            {
                // A width of 0 is how columns are hidden. In product print mode the quantity and
                // average-price columns follow their flags, while the ColZatsuShiredaka,
                // ColJunShiredaka and ColSyozapi columns are always hidden; in the other mode it
                // is the other way round.
                if (!this.ReportController.CurrentCondition.IsNyukaSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsHenpinSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpinsu"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsJunShireSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunShiresu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunShiresu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunShiresu"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsHeikinTanka)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHeikinTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHeikinTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHeikinTanka"].TextWidth = 0;
                }
                // These three are hidden in product mode regardless of flags, matching
                // UpdateFootCellValue, which does not fill their footer cells in that mode.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZatsuShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZatsuShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZatsuShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyozapi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyozapi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyozapi"].TextWidth = 0;
            }
            else
            {
                // Outside product mode the quantity and average-price columns are always hidden,
                // whatever their flags say.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunShiresu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunShiresu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunShiresu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHeikinTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHeikinTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHeikinTanka"].TextWidth = 0;
                if (!this.ReportController.CurrentCondition.IsZatsuShire)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZatsuShiredaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZatsuShiredaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColZatsuShiredaka"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsJunShire)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunShiredaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunShiredaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunShiredaka"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsSyozapi)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyozapi"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyozapi"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyozapi"].TextWidth = 0;
                }
            }
            // The remaining amount and tax columns follow their own flags in both print modes.
            if (!this.ReportController.CurrentCondition.IsShire)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiredaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiredaka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsHenpin)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpindaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpindaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpindaka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsTeiseiNebiki)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNebikidaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNebikidaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColNebikidaka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsTorihikiGokei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTorihikiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTorihikiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTorihikiGokei"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSyohizei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
            }
            // An item column shows only when the system setting keeps its total on and the
            // condition includes it; either one off gives width 0.
            if (this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsSyohinKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsSyohinKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsSyohinKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.ShireKomoku1Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsShireKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku1"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.ShireKomoku2Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsShireKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku2"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.ShireKomoku3Gokei == OnOffType.Off
                || !this.ReportController.CurrentCondition.IsShireKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku3"].TextWidth = 0;
            }
        }

        /// <summary>
        /// 列幅データを更新する。
        /// </summary>		
        protected override void PutColWidths()
        {
            // The reverse of SetColWidths: widths are read from the head columns back into the
            // saved items, using the same three matching rules.
            foreach (KomokuItem komtables in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komtables.ColumnName] != null)
                {
                    // Width 0 means SetColWidths hid the column, so it is not saved and the width
                    // stored before remains for when the column is shown again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komtables.ColumnName].TextWidth != 0)
                    {
                        //一覧表
                        komtables.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komtables.ColumnName].TextWidth;
                    }
                }
                else if (komtables.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    // The key column and the splitter position are saved unconditionally, with no
                    // width-0 check.
                    komtables.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth;
                }
                else if (komtables.Name == "TreeView")
                {
                    //左ペイン
                    komtables.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }
        
        /// <summary>
        /// 設定画面での内容を元に出力内容を変更する。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // 設定を行う前に現在の条件を保存しておく
            BES4B00Condition oldCondition = this.ReportController.CurrentCondition.Clone();
            
            // 設定変更
            base.OnOutputSettings();

            // 商品コード、消費税に変更があった場合はビューを更新する
            BES4B00Condition newCondition = this.ReportController.CurrentCondition;
            // A change to code display or to the tax flag only changes how existing rows are
            // formatted, so a redraw is enough and the row list is kept.
            if (oldCondition.IsScd != newCondition.IsScd ||
                    oldCondition.InKomiFlg != newCondition.InKomiFlg)
            {
                // The tax label is rewritten only when the tax flag itself changed.
                if (oldCondition.InKomiFlg != newCondition.InKomiFlg)
                {
                    //消費税切替
                    SetKomiFlgText();
                }

                // The grid is scrolled as in UpdateViewData before any redraw.
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Visible);
                // Redraw and footer refresh are skipped when the grid has no body rows.
                if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    PelrinixInquiryTable.ViewMain.UpdateView();
                    this.SetFooterTitle();
                }
            }

            // 商品名２、規格、色、サイズに変更があった場合はビューを再作成する
            if (oldCondition.IsSyohinMei2 != newCondition.IsSyohinMei2 ||
                oldCondition.IsKikaku != newCondition.IsKikaku ||
                oldCondition.IsColor != newCondition.IsColor ||
                oldCondition.IsSize != newCondition.IsSize)
            {
                // Changes to product name 2, spec, colour or size rebuild the row list from
                // S4B00Result through SetViewData and UpdateViewData instead of only redrawing;
                // the tree is not rebuilt here.
                if (this.ViewDocument != null)
                {
                    this.SetViewData();
                    this.UpdateViewData();
                }
            }
        }

        /// <summary>
        /// 現在の出力条件をフォームに反映させる。
        /// </summary>
        public override void ShowCondition()
        {
            // Order matters: the form items are set first, the key header is renamed for the new
            // third key, and only then does SetColWidths match the key column by that key's name
            // and set the final footer height.
            this.TitleString = this.ReportController.CurrentCondition.Title;
            this.InitializeFormItemValues();
            this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);
            this.SetColWidths();
        }

        /// <summary>
        /// 一覧表示終了時の処理
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument">印刷・画面・CSV共用データクラス</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completion of any document other than the one this form currently holds is ignored.
            if (viewDocument != this.ViewDocument) return;
            ViewDocument vi = viewDocument as ViewDocument;

            //進捗バーの停止
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = ViewDocument.Canceled ? "" : "";

            // A cancelled run stops right after the progress bar is hidden, leaving the grid as it
            // was.
            if (vi.Canceled) { return; }
            //検索件数が 0 件の場合にメッセージを表示し、一覧を初期化して処理を抜ける
            if (vi.S4B00Result.Count == 0)
            {
                // With no results the user is told, both radio groups are disabled and set back to
                // their first button, and the count is cleared.
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                //表示用分類フラグ
                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                MultiRadioButtonDenku.SelectedIndex = 0;
                // 表示用科目フラグ
                this.MultiRadioButton.RadioButtons.ForEach(button => button.Enabled = false);
                MultiRadioButton.SelectedIndex = 0;
                this.RecordCount.Text = string.Empty;
                return;
            }
            // Results exist, so the grid and both radio groups rejoin the tab order that
            // InitializeFormItemValues removed them from.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.MultiRadioButton.TabStop = true;
            this.MultiRadioButtonDenku.TabStop = true;



            #region 表示用分類フラグ
            // The entry-type buttons are set from the rows of the account picked by the radio:
            // index 0 means Shiresaki, any other index, -1 included, means Bumon.
            FlId kamoku = (this.MultiRadioButton.SelectedIndex == 0) ? FlId.Shiresaki : FlId.Bumon;
            List<BES4B00> target = vi.S4B00Result.Where(s4B00 => s4B00.ShireKamoku == kamoku).ToList();
            this.SetMultiRadioButtonDenkuState(target);
            #endregion
            // Without a main key the grid is filled now; with one only the count is refreshed, and
            // the body is filled when a tree node selection runs MainForm_TreeViewAfterSelect.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.UpdateViewData();
            }
            else
            {
                UpdateMeisaisu();
            }
        }

        /// <summary>
        /// 選択が変わるたびにフォームのデータを表示しなおす
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // 一覧データを更新
            this.UpdateViewData();
        }

        /// <summary>
        /// 一覧表の内容を更新する。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            //見出し行データ取得
            //印刷結果数量エンティティ
            BES4B00 s4B00 = new BES4B00();
            // The grid asks for one cell at a time; RowIndex points into m_DisplayEntity, whose
            // size UpdateViewData keeps in step with DataRowCount.
            s4B00 = this.m_DisplayEntity[(int)args.RowIndex];
            // Subtotal and grand-total entries supply no body values, since their figures appear
            // in the footer.
            if (s4B00.DataKubun == BES4B00.DataKubunType.MainSyukeiZenko
                || s4B00.DataKubun == BES4B00.DataKubunType.Goukei)
            {
                return;
            }
            // For the key cell a new row cell is created and its text chosen by the entry's
            // DataKubun.
            if (args.Name == "Key3")
            {
                args.RowCell = new TormetoRowCell(args.Name);
                string space = string.Empty;

                switch (s4B00.DataKubun)
                {
                    // These two kinds leave the key cell without text.
                    case BES4B00.DataKubunType.KakuteiSakidashi:
                    case BES4B00.DataKubunType.KarikakeSakiPlus:
                        break;
                    // A heading line for a second-key group: "■" plus the Key2 caption, formatted
                    // as a group code for Bunrui, as a lot caption when only the second key
                    // carries a lot key and the main key is not Syohin, and as code and names
                    // otherwise.
                    case BES4B00.DataKubunType.MitorokuFukuMei:
                        //明細行管理用_見出行管理用
                        //１で始まるデータ仕入品目前側情報
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.Bunrui)
                        {
                            args.NewValue = ("■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, s4B00.Key2Code, s4B00.Key2Mei1));
                        }
                        else if (this.ReportController.CurrentCondition.Key1 != KomokuID.Syohin
                            && !this.ReportController.CurrentCondition.Key1ContainsLotKey
                            && this.ReportController.CurrentCondition.Key2ContainsLotKey)
                        {
                            args.NewValue = ("■" + KomokuEdit.EditLotCaption(
                                this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, s4B00.Key2Code, s4B00.Key2Mei1));
                        }
                        else
                        {
                            args.NewValue = ("■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo,
                                s4B00.Key2Code, s4B00.Key2Mei1, s4B00.Key2Mei2));
                        }
                        break;
                    case BES4B00.DataKubunType.Shukei:
                        //明細行管理用_品目行管理用
                        //１０で始まるデータ商品行情報
                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                        {
                            // Product rows show code and name only in product print mode with
                            // IsScd on; otherwise just the first name.
                            if (this.ReportController.CurrentCondition.InjiTypeSyohin && this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin && this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(
                                    this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, s4B00.Key3Code, s4B00.Key3Mei1);
                            }
                            else
                            {
                                args.NewValue = s4B00.Key3Mei1;
                            }
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.DenpyoHizuke)
                        {
                            // DenpyoHizuke rows carry the date as digits in Key3Code; text that
                            // does not parse as an int gives an empty cell, otherwise it is
                            // formatted through IntDate in the system's era style.
                            int i = 0;
                            if (!int.TryParse(s4B00.Key3Code, out i))
                            {
                                args.NewValue = "";
                                break;
                            }
                            args.NewValue = TORMETO.OutputTools.StringConverter.ToDateString("yy年MM月dd日|yy年MM月dd日", this.ReportController.CurrentCondition.SysInfo.Nengo, (IntDate)i);
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.Bunrui)
                        {
                            // A Bunrui third key shows a group code with the department digits
                            // from SysInfo.
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, s4B00.Key3Code, s4B00.Key3Mei1);
                        }
                        else if (this.ReportController.CurrentCondition.Key1 != KomokuID.Syohin
                            && this.ReportController.CurrentCondition.Key2 != KomokuID.Syohin
                            && !this.ReportController.CurrentCondition.Key1ContainsLotKey
                            && !this.ReportController.CurrentCondition.Key2ContainsLotKey
                            && this.ReportController.CurrentCondition.Key3ContainsLotKey)
                        {
                            // A lot caption is used only when neither higher key is Syohin or
                            // holds a lot key and the third key does.
                            args.NewValue = KomokuEdit.EditLotCaption(
                                this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, s4B00.Key3Code, s4B00.Key3Mei1);
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo,
                                s4B00.Key3Code, s4B00.Key3Mei1, s4B00.Key3Mei2);
                        }
                        break;
                    case BES4B00.DataKubunType.ShukeiSyohinmei2:
                        //明細行管理用_品目行管理用
                        //１１で始まるデータ商品名２行情報
                        space = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 1) : string.Empty.PadLeft(4);
                        // The product-name-2 line is indented: with IsScd, SyohinKeta + 1 spaces
                        // (6 digits give 7 spaces), otherwise 4 spaces.
                        args.NewValue = space + s4B00.SyohinMei2;
                        break;
                    case BES4B00.DataKubunType.ShukeiKikakuColorSize:
                        //明細行管理用_品目行管理用
                        //１２で始まるデータ規格CLRSIZE行情報
                        space = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 1) : string.Empty.PadLeft(4);
                        // The spec, colour and size line uses the same indent, with text built
                        // from the condition's display flags.
                        args.NewValue = space + KomokuEdit.GetDisplayStringKikakuColorSize(
                            s4B00.KikakuKataban, s4B00.Color, s4B00.Size, this.ReportController.CurrentCondition);
                        break;
                    case BES4B00.DataKubunType.Kanrigai:
                        //明細行管理用_品目行管理用
                        //１５で始まるデータ仕入品目行情報
                        string kanrigai = "";
                        // Kanrigai rows for product or ShireBumon keys show a padded label;
                        // padding is code digits plus 2, so SyohinKeta 6 gives 8 spaces before "管
                        // 理  外", and without IsScd the label has no padding.
                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                        {
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = kanrigai.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "管  理  外";
                            }
                            else
                            {
                                args.NewValue = "管  理  外";
                            }
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.ShireBumon)
                        {
                            args.NewValue = kanrigai.PadLeft(this.ReportController.SysInfo.ShireKeta + 2) + "管  理  外";
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.Bunrui)
                        {
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, s4B00.Key3Code, s4B00.Key3Mei1);
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(
                                this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, s4B00.Key3Code, s4B00.Key3Mei1);
                        }
                        break;
                    case BES4B00.DataKubunType.ShukeiKei:
                        // A second-key subtotal line is centred and framed as "【…計】" with the Key2
                        // name.
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = ("【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Heading, product-name-2 and spec lines carry no figures, so every numeric cell
                // stays empty for them.
                if (s4B00.DataKubun == BES4B00.DataKubunType.MitorokuFukuMei
                    || s4B00.DataKubun == BES4B00.DataKubunType.ShukeiSyohinmei2
                    || s4B00.DataKubun == BES4B00.DataKubunType.ShukeiKikakuColorSize)
                {
                    return;
                }

                // Key3Mei1 and Key3Mei2 requests always get empty text.
                if (args.Name == "Key3Mei1")
                {
                    args.NewValue = string.Empty;
                }
                else if (args.Name == "Key3Mei2")
                {
                    args.NewValue = string.Empty;
                }
                else if (args.Name == "Suryo1")
                {
                    // Quantities show only when MaxSuryoKeta is not -1 and the entry is a master
                    // item, has MasterKubun -1, or has KanrigaiFlag 1; otherwise the cell stays
                    // empty. Decimals come from MaxSuryoKeta.
                    if ((int)s4B00.MaxSuryoKeta != -1 && (s4B00.MasterKubun == MasterType.Master || (int)s4B00.MasterKubun == -1 || s4B00.KanrigaiFlag == 1))
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.Nyukasu, s4B00.MaxSuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);
                    }
                }
                else if (args.Name == "Suryo2")
                {
                    if ((int)s4B00.MaxSuryoKeta != -1 && (s4B00.MasterKubun == MasterType.Master || (int)s4B00.MasterKubun == -1 || s4B00.KanrigaiFlag == 1))
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.Henpinsu, s4B00.MaxSuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);
                    }
                }
                else if (args.Name == "Jynsu")
                {
                    if ((int)s4B00.MaxSuryoKeta != -1 && (s4B00.MasterKubun == MasterType.Master || (int)s4B00.MasterKubun == -1 || s4B00.KanrigaiFlag == 1))
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.JunShiresu, s4B00.MaxSuryoKeta,
                            NumericEditType.UsePointOneSetting, false, false);
                    }
                }
                else if (args.Name == "Shire")
                {
                    // The purchase amount uses ShireSyohin in product print mode and
                    // ShireShiresaki otherwise, each in tax-in or tax-out form;
                    // UpdateFootCellValue and GetRowCopyData make the same choice, so all three
                    // must change together.
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                        {
                            args.NewValue = ClTool.GetDisplayString(s4B00.ShireSyohinZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                        }
                        else
                        {
                            args.NewValue = ClTool.GetDisplayString(s4B00.ShireSyohinZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                        }
                    }
                    else
                    {
                        if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                        {
                            args.NewValue = ClTool.GetDisplayString(s4B00.ShireShiresakiZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                        }
                        else
                        {
                            args.NewValue = ClTool.GetDisplayString(s4B00.ShireShiresakiZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                        }
                    }
                }
                else if (args.Name == "Kingaku2")
                {
                    // Each remaining amount picks its Zeikomi or Zeinuki field by InKomiFlg and
                    // shows no decimals.
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.HenpinZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.HenpinZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "Kingaku3")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.TeiseiNebikiZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.TeiseiNebikiZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "Kingaku4")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.ZatsuShireZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.ZatsuShireZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "JynKin")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.JunShiredakaZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.JunShiredakaZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "Kingaku5")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.SyozapiZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.SyozapiZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "ToriKei")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.TorihikiGokeiZeikomi, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.TorihikiGokeiZeinuki, Digit.Mantissa0,
                            NumericEditType.SyohizeiKingaku, false, false);
                    }
                }
                else if (args.Name == "Zei")
                {
                    // Consumption tax has a single field, shown the same way whatever the tax
                    // flag.
                    args.NewValue = ClTool.GetDisplayString(s4B00.SyohizeiTo, Digit.Mantissa0,
                        NumericEditType.SyohizeiKingaku, false, false);
                }
                else if (args.Name == "HTanka")
                {
                    // The average price stays empty when Nyukasu + Henpinsu + TorihikisakiKaisu is
                    // 0, the same test the footer uses.
                    if ((s4B00.Nyukasu + s4B00.Henpinsu + s4B00.TorihikisakiKaisu) == 0)
                    {
                        return;
                    }
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.HeikinTankaZeikomi, s4B00.MaxTankaKeta,
                            NumericEditType.Tanka, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(s4B00.HeikinTankaZeinuki, s4B00.MaxTankaKeta,
                            NumericEditType.Tanka, false, false);
                    }
                }
                else if (args.Name == "SKomoku1")
                {
                    // Item totals use the decimals set per item in SysInfo.
                    args.NewValue = ClTool.GetDisplayString(s4B00.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
                else if (args.Name == "SKomoku2")
                {
                    args.NewValue = ClTool.GetDisplayString(s4B00.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
                else if (args.Name == "SKomoku3")
                {
                    args.NewValue = ClTool.GetDisplayString(s4B00.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
                else if (args.Name == "UKomoku1")
                {
                    args.NewValue = ClTool.GetDisplayString(s4B00.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
                else if (args.Name == "UKomoku2")
                {
                    args.NewValue = ClTool.GetDisplayString(s4B00.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
                else if (args.Name == "UKomoku3")
                {
                    args.NewValue = ClTool.GetDisplayString(s4B00.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta,
                        NumericEditType.Komoku, false, false);
                }
            }
        }

        /// <summary>
        /// コンディションの開始日または終了日が変更されたとき
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // When results are on screen, a date change clears the view and returns both radio
            // groups to the disabled, untabbed state set by InitializeFormItemValues, until a new
            // run completes.
            if (this.IsDisplayData())
            {
                this.ClearView(false);
                #region 表示用科目フラグ
                // Both account buttons are disabled directly; SetMultiRadioButtonState enables
                // them again from the next results.
                this.MultiRadioButton.RadioButtons[0].Enabled = false;
                this.MultiRadioButton.RadioButtons[1].Enabled = false;
                #endregion   
                #region 表示用分類フラグ
                this.MultiRadioButton.TabStop = false;
                this.MultiRadioButtonDenku.TabStop = false;
                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                #endregion
            }
            // The base override runs last, after the local reset, whether or not data was shown.
            base.OnReCalcValueChanged();
        }


        /// <summary>
        ///  一覧表で選択している行を一行分取得する
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns the displayed text of each requested cell in targetCellNames order;
            // the loop below swaps numeric cells for raw copy values.
            List<string> buf = base.GetRowCopyData(rowIndex, targetCellNames);

            //データを抽出
            BES4B00 m = new BES4B00();
            // The row index points into m_DisplayEntity, as in ViewMain_DemandCellData.
            m = this.m_DisplayEntity[rowIndex];

            // i walks buf in step with targetCellNames, so buf must hold one entry per name.
            int i = 0;
            foreach (string targetCellName in targetCellNames)
            {
                // Only cells that showed text are replaced, so a blank average price or quantity
                // stays blank in the copy.
                if (!string.IsNullOrEmpty(buf[i].Trim()))
                {
                    switch (targetCellName)
                    {
                        // The purchase amount follows the same print-type and tax choice as the
                        // grid and the footer.
                        case "Shire":
                            if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                            {
                                if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                                {
                                    buf[i] = ClTool.GetCopyValueString(m.ShireSyohinZeikomi, Digit.Mantissa0);
                                }
                                else
                                {
                                    buf[i] = ClTool.GetCopyValueString(m.ShireSyohinZeinuki, Digit.Mantissa0);
                                }
                            }
                            else
                            {
                                if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                                {
                                    buf[i] = ClTool.GetCopyValueString(m.ShireShiresakiZeikomi, Digit.Mantissa0);
                                }
                                else
                                {
                                    buf[i] = ClTool.GetCopyValueString(m.ShireShiresakiZeinuki, Digit.Mantissa0);
                                }
                            }
                            break;
                        case "Kingaku2":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.HenpinZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.HenpinZeinuki, Digit.Mantissa0);
                            }
                            break;
                        case "Kingaku3":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.TeiseiNebikiZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.TeiseiNebikiZeinuki, Digit.Mantissa0);
                            }
                            break;
                        case "Kingaku4":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.ZatsuShireZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.ZatsuShireZeinuki, Digit.Mantissa0);
                            }
                            break;
                        case "JynKin":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.JunShiredakaZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.JunShiredakaZeinuki, Digit.Mantissa0);
                            }
                            break;
                        case "Kingaku5":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.SyozapiZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.SyozapiZeinuki, Digit.Mantissa0);
                            }
                            break;
                        // Tax has one field and is copied with no decimals.
                        case "Zei":
                            buf[i] = ClTool.GetCopyValueString(m.SyohizeiTo, Digit.Mantissa0);
                            break;
                        // Quantities are copied with MaxSuryoKeta decimals, as the body shows
                        // them.
                        case "Suryo1":
                            buf[i] = ClTool.GetCopyValueString(m.Nyukasu, m.MaxSuryoKeta);
                            break;
                        case "Suryo2":
                            buf[i] = ClTool.GetCopyValueString(m.Henpinsu, m.MaxSuryoKeta);
                            break;
                        case "Jynsu":
                            buf[i] = ClTool.GetCopyValueString(m.JunShiresu, m.MaxSuryoKeta);
                            break;
                        case "ToriKei":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.TorihikiGokeiZeikomi, Digit.Mantissa0);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.TorihikiGokeiZeinuki, Digit.Mantissa0);
                            }
                            break;
                        // The average price is copied with MaxTankaKeta decimals in the chosen tax
                        // form.
                        case "HTanka":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                            {
                                buf[i] = ClTool.GetCopyValueString(m.HeikinTankaZeikomi, m.MaxTankaKeta);
                            }
                            else
                            {
                                buf[i] = ClTool.GetCopyValueString(m.HeikinTankaZeinuki, m.MaxTankaKeta);
                            }
                            break;
                        // Item totals are copied with the per-item decimals from SysInfo.
                        case "SKomoku1":
                            buf[i] = ClTool.GetCopyValueString(m.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                            break;
                        case "SKomoku2":
                            buf[i] = ClTool.GetCopyValueString(m.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                            break;
                        case "SKomoku3":
                            buf[i] = ClTool.GetCopyValueString(m.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                            break;
                        case "UKomoku1":
                            buf[i] = ClTool.GetCopyValueString(m.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta);
                            break;
                        case "UKomoku2":
                            buf[i] = ClTool.GetCopyValueString(m.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta);
                            break;
                        case "UKomoku3":
                            buf[i] = ClTool.GetCopyValueString(m.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta);
                            break;
                    }
                }
                i++;
            }
            // Names not handled above, such as Key3, keep the base's displayed text.
            return buf;
        }
        #endregion
        #region ビジネスロジック
        /// <summary>
        /// 表示しなおす。
        /// </summary>
        private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            //表示件数
            this.UpdateRowCount();
            //表示データを更新
            this.UpdateViewData();
            // After UpdateRowCount reruns SetViewData for the new account and rebuilds the tree,
            // and UpdateViewData refills body and footer, the grid is scrolled, redrawn and its
            // footer filled once more; the entry-type handler below stops after the first two
            // steps.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Visible);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            //一覧表フッタの項目行を更新します
            this.SetFooterTitle();
        }

        /// <summary>
        /// 表示しなおす。
        /// </summary>
        private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
        {
            //表示件数
            this.UpdateRowCount();
            //表示データを更新
            this.UpdateViewData();
        }
        #endregion
    }
}
