/*
 * Shows targets as rows with a check box, a registration number and a name, backed by one
 * DisplayEntity per row. The grid pulls each cell through DemandCellData, check edits are written
 * back in CellValueChanged, and RetrieveDeleteTargets copies every check from the grid again.
 * Initialize must run first because it builds the columns and sets the row count. A backward key
 * press on the first row moves focus to the previous control in the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    public partial class ManageTargetTable : UserControl
    {
        /// <summary>
        /// The position in this list equals the grid row index.
        /// </summary>
        private List<DisplayEntity> m_DisplayEntities = new List<DisplayEntity>();

        // 一行以上のデータが存在するか
        private bool ExistData => m_DisplayEntities != null && m_DisplayEntities.Count > 0;

        // コンストラクタ
        public ManageTargetTable()
        {
            InitializeComponent();
        }

        public void Initialize(IEnumerable<BEReceivedEInvoiceTarget> targets)
        {
            // テーブル背景色設定
            MainTable.BackColor = SystemColors.Control;

            //テーブル設定
            MainTable.BackColor = SystemColors.Control;

            //カラー設定
            MainTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainTable.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            MainTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            MainTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            MainTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            //列初期化
            MainTable.HeadColumns.Clear();
            MainTable.BodyColumns.Clear();

            // Columns are rebuilt on each call, so calling Initialize twice does not duplicate
            // them.
            foreach (TormetoColumn column in ManageTargetTableDesigner.CreateHeaderColumns())
            {
                MainTable.HeadColumns.Add(column);
            }

            foreach (TormetoColumn column in ManageTargetTableDesigner.CreateBodyColumns())
            {
                MainTable.BodyColumns.Add(column);
            }

            // 値設定
            m_DisplayEntities.Clear();
            // Null targets give zero rows. A null element makes the DisplayEntity constructor
            // throw, which aborts Initialize.
            m_DisplayEntities.AddRange(targets?.Select(target => new DisplayEntity(target)) ?? new List<DisplayEntity>());

            // 表示行数を設定
            MainTable.DataRowCount = m_DisplayEntities.Count;

            // The grid then asks for each visible cell through DemandCellData.
            MainTable.UpdateView();
        }

        // セルの値を要求されたときの処理
        private void MainTable_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // A row index past the end gives null, so the cell shows an empty string.
            var target = m_DisplayEntities.ElementAtOrDefault(args.RowIndex);
            args.NewValue = target?.GetCellValue(args.Name) ?? string.Empty;
        }

        // セルをクリックしたときの処理
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // チェック列ならば入力モードに切り替える
            if (args.ElementType == ViewElementType.BodyCell && MainTable.BodyColumns[0].Cells.GetCell("CheckBodyCell").CanInput)
            {
                // Point.Y is the row index here, so the check cell of the clicked row becomes the
                // input cell.
                MainTable.SetCellFocus(args.Point.Y, "CheckBodyCell");
            }
        }

        #region チェック値操作処理

        // すべてのセルのチェックフラグを変更する
        public void ChangeAllChecked(bool newValue)
        {
            // Any pending edit in the input row is committed before the flags are overwritten.
            MainTable.ValidateInputRow();

            if (!ExistData)
            {
                return;
            }

            m_DisplayEntities.ForEach(target => target.Checked = newValue);
            // The grid re-requests its values, which now read the new Checked flags.
            MainTable.RefreshCellValues();
        }

        public List<BEReceivedEInvoiceTarget> RetrieveDeleteTargets()
        {
            // 入力している値をデータに反映する
            MainTable.ValidateInputRow();

            // データをセットし直す
            for (int rowIndex = 0; rowIndex < MainTable.DataRowCount; rowIndex++)
            {
                // The grid's stored check value overwrites each entity's flag, so the grid is
                // treated as the source of truth for the result.
                var cellValue = (bool)MainTable.GetCellValue(rowIndex, "CheckBodyCell");
                m_DisplayEntities[rowIndex].Checked = cellValue;
            }

            // With zero rows the loop above does not run, and a new empty list is returned.
            if (!ExistData)
            {
                return new List<BEReceivedEInvoiceTarget>();
            }

            return m_DisplayEntities.Where(target => target.Checked).Select(target => target.Source).ToList();
        }

        #region 入力したらチェックが入る仕様

        // 入力されている行が変更されたときの処理
        private void MainTable_InputRowChanged(object sender, EventArgs e)
        {
            //チェックボックスを有効にする
            MainTable.BodyColumns[0].Cells.GetCell("CheckBodyCell").Enabled = true;
        }

        // セルの入力された値が変更された時の処理
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // 入力中の値を確定する
            MainTable.ValidateInputCellValue();

            if (ExistData && args.CellName == "CheckBodyCell")
            {
                // Point.Y is the row index, which matches the entity list position.
                m_DisplayEntities[args.Point.Y].Checked = (bool)args.EditingValue;
            }
        }

        #endregion

        #endregion

        #region　ダイアログに入力フォーカスを移すための処理

        // 入力行を離れる直前にキー操作を識別する
        private void MainTable_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // 必要なキー入力でない場合は実行しない
            if ((args.KeyData & Keys.KeyCode) == Keys.None)
            {
                // KeyData with no key-code part, such as a modifier alone, is ignored.
                return;
            }

            // 先頭行で指定の方向への移動でないならば実行しない
            if (args.RowIndex != 0 || !IsReverseDirection(args.KeyData))
            {
                // Only row 0 counts, for example Shift+Tab or Up on the first row; Shift+Tab on
                // row 2 stays inside the grid.
                return;
            }

            // BeginInvoke delays the focus change until the grid has finished handling the key.
            // SelectNextControl with forward false, tab stops only, nested and wrap moves to the
            // previous tab stop, wrapping around if needed.
            this.BeginInvoke(new Action(() =>
            {
                this.ParentForm.SelectNextControl(this, false, true, true, true);
            }));
        }

        // Shift+Tab、Shift+Enter、後退方向の矢印キーであるかどうかを判定する
        private bool IsReverseDirection(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;

            // The modifiers must be exactly Shift. Shift+Tab returns true, while Ctrl+Shift+Tab
            // has Shift|Control and falls through to the Left/Up test, which gives false.
            if ((keyData & Keys.Modifiers) == Keys.Shift && (key == Keys.Tab || key == Keys.Return))
            {
                return true;
            }

            // Left and Up qualify whatever modifiers are held.
            return (key == Keys.Left || key == Keys.Up);
        }

        #endregion

        /// <summary>
        /// Wraps one target together with its row check state.
        /// </summary>
        private class DisplayEntity
        {
            public BEReceivedEInvoiceTarget Source { get; }

            public bool Checked { get; set; }
            public string Number => Source.BusinessRegistrationNumber;
            public string Name => Source.BusinessRegistrationName;

            public DisplayEntity(BEReceivedEInvoiceTarget source)
            {
                // Null is rejected, so Number and Name can read Source without a null check.
                if (source == null)
                {
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
                }

                Source = source;
            }

            /// <summary>
            /// The names must match the cell names of the columns made by
            /// ManageTargetTableDesigner. An unknown name throws out of DemandCellData.
            /// </summary>
            public object GetCellValue(string cellName)
            {
                switch (cellName)
                {
                    case "CheckBodyCell":
                        return Checked;
                    case "NumberBodyCell":
                        return Number;
                    case "NameBodyCell":
                        return Name;
                    default:
                        throw new TormetoArgumentException("想定外の引数が指定されています。");
                }
            }
        }
    }
}
