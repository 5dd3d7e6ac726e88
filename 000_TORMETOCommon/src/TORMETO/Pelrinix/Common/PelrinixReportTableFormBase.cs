/*
 * Turns the inquiry view into an editable table form. It adds function keys for select all and
 * clear all (F3/F4), preview (F7), printer setting (F8), and the down or right input direction
 * (F11 and Shift+F11), plus a header menu that restores column widths. Widths are recorded in
 * InitializeTable once the base has built the table, and OnRestoreWidth puts them back. PDF output
 * is sent through OnFilePrint with a flag set, so a derived form's print preparation still runs
 * before the controller's output dialog opens with PDF as the method. Select all and clear all do
 * nothing here; the report that owns the row marks fills them in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 一覧表の画面（メイン画面）の基本クラスです。照会の表を入力できる表（MainTable）にして、
    /// 行ごとの「出力」の印を付け外し（全選択・全解除）し、印を付けた行を印刷・プレビューします。
    /// 入力の移動方向（下・右）を選べ、見出しの右クリックで列幅を元に戻せます。
    /// </summary>
    public class PelrinixReportTableFormBase : PelrinixReportViewFormBase
    {
        #region 画面部品

        /// <summary>見出しの右クリックメニュー（列幅を元に戻す）</summary>
        protected ContextMenuStrip ContextMenuStripHeader;

        private readonly TormetoFunctionCommand m_FunctionAllCheck = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F3, Text = "全選択" };
        private readonly TormetoFunctionCommand m_FunctionAllUncheck = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F4, Text = "全解除" };
        private readonly TormetoFunctionCommand m_FunctionPreview = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F7, Text = "プレビュー" };
        private readonly TormetoFunctionCommand m_FunctionPrintSetting = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F8, Text = "印刷設定" };
        private readonly TormetoFunctionCommand m_FunctionMoveV = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F11, Text = "下へ移動" };
        /// <summary>
        /// Both move commands use F11 and differ only by the Shift modifier, so FindCommand, which
        /// matches only unmodified keys, would return the down-move command for F11.
        /// </summary>
        private readonly TormetoFunctionCommand m_FunctionMoveH = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F11, ModifierKeys = FunctionModifierKeys.Shift, Text = "右へ移動" };
        /// <summary>
        /// Keyed by column name and filled from the header columns only; duplicate names keep the
        /// last width seen.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, float> m_InitialWidths = new System.Collections.Generic.Dictionary<string, float>();

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public PelrinixReportTableFormBase()
        {
            this.m_FunctionAllCheck.Click += (sender, e) => this.OnAllCheck();
            this.m_FunctionAllUncheck.Click += (sender, e) => this.OnAllUncheck();
            this.m_FunctionPreview.Click += (sender, e) => this.OnFilePreview();
            this.m_FunctionPrintSetting.Click += (sender, e) => this.OnFilePrintSetting();
            this.m_FunctionMoveV.Click += (sender, e) => this.OnCursorMoveStateV();
            this.m_FunctionMoveH.Click += (sender, e) => this.OnCursorMoveStateH();
            // All six commands are added here, and the constructor then hides the select and move
            // pairs below, so a derived form must set those properties to show them.
            this.FunctionBar.Commands.AddRange(new[] { this.m_FunctionAllCheck, this.m_FunctionAllUncheck, this.m_FunctionPreview, this.m_FunctionPrintSetting, this.m_FunctionMoveV, this.m_FunctionMoveH });

            this.ContextMenuStripHeader = new ContextMenuStrip();
            // "&R" makes R the access key of the menu item.
            this.ContextMenuStripHeader.Items.Add("列幅を元に戻す(&R)", null, (sender, e) => this.OnRestoreWidth());

            // These match the DefaultValue(false) attributes on the properties, so the designer
            // does not serialise the hidden state.
            this.AllCheckVisible = false;
            this.MoveDirectionVisible = false;
        }

        #endregion

        #region プロパティ

        /// <summary>一覧の表（入力できる表）</summary>
        [Browsable(false)]
        protected TormetoTable MainTable
        {
            // The cast throws InvalidCastException if ViewMain is not a TormetoTable.
            get { return (TormetoTable)this.PelrinixInquiryTable.ViewMain; }
        }

        /// <summary>表の行を編集（挿入・削除）できるなら true</summary>
        [DefaultValue(true)]
        public bool EditTableVisible { get; set; } = true;

        /// <summary>「再計算」のファンクションキーを表示するなら true</summary>
        [DefaultValue(true)]
        public bool RecalcVisible
        {
            // Needs an unmodified F5 command on the function bar; if there is none, Find returns
            // null and reading Visible throws.
            get { return this.FindCommand(FunctionKey.F5).Visible; }
            set { this.FindCommand(FunctionKey.F5).Visible = value; }
        }

        /// <summary>再計算ボタンを表示するなら true</summary>
        [DefaultValue(true)]
        public bool ButtonCalcVisible
        {
            get { return this.ButtonCalc.Visible; }
            set { this.ButtonCalc.Visible = value; }
        }

        /// <summary>「全選択」「全解除」を表示するなら true</summary>
        [DefaultValue(false)]
        public bool AllCheckVisible
        {
            get { return this.m_FunctionAllCheck.Visible; }
            // The setter keeps both commands in step, and the getter reads only the select-all
            // command.
            set { this.m_FunctionAllCheck.Visible = value; this.m_FunctionAllUncheck.Visible = value; }
        }

        /// <summary>入力の移動方向（下・右）を選べるなら true</summary>
        [DefaultValue(false)]
        public bool MoveDirectionVisible
        {
            get { return this.m_FunctionMoveV.Visible; }
            set { this.m_FunctionMoveV.Visible = value; this.m_FunctionMoveH.Visible = value; }
        }

        private TormetoFunctionCommand FindCommand(FunctionKey key)
        {
            // Returns the first match, or null when no command has this key without a modifier.
            return this.FunctionBar.Commands.Find(command => command.FunctionKey == key && command.ModifierKeys == FunctionModifierKeys.None);
        }

        #endregion

        #region 表

        /// <summary>表を作ったら、その列幅を「列幅を元に戻す」ときの幅として覚えます。</summary>
        protected override void InitializeTable()
        {
            // The base runs first so that the columns exist before their widths are read.
            base.InitializeTable();
            // Cleared so that a rebuilt table keeps no widths from columns that no longer exist.
            this.m_InitialWidths.Clear();
            foreach (TormetoColumn column in this.MainTable.HeadColumns)
            {
                this.m_InitialWidths[column.Name] = column.TextWidth;
            }
        }

        /// <summary>列幅を元に戻します（見出しの右クリックメニュー）。表を作ったときの列幅に戻します。</summary>
        protected override void OnRestoreWidth()
        {
            // Both head and body columns are restored from widths that were recorded from the head
            // columns only, so a body column is reset only if it shares a name with a head column.
            foreach (TormetoColumnCollection columns in new[] { this.MainTable.HeadColumns, this.MainTable.BodyColumns })
            {
                foreach (TormetoColumn column in columns)
                {
                    float width;
                    // Columns with a null name, or a name that was not recorded, keep their
                    // current width.
                    if (column.Name != null && this.m_InitialWidths.TryGetValue(column.Name, out width))
                    {
                        column.TextWidth = width;
                    }
                }
            }
            // Redrawn once, after every width has been set.
            this.MainTable.UpdateView();
        }

        #endregion

        #region 選択と出力

        /// <summary>すべての行に出力の印を付けます（帳票が行の印を持ちます）。</summary>
        protected virtual void OnAllCheck()
        {
        }

        /// <summary>すべての行の出力の印を外します（帳票が行の印を持ちます）。</summary>
        protected virtual void OnAllUncheck()
        {
        }

        /// <summary>PDF の出力を印刷（OnFilePrint）の用意を通して始めている間は true</summary>
        private bool m_FilePdf;

        /// <summary>印を付けた行を PDF に出力します。帳票が印刷の前にする用意（印刷する行を作るなど）を OnFilePrint で通します。</summary>
        protected override void OnFilePdf()
        {
            // The flag is set before OnFilePrint so that a derived override still does its
            // preparation; when it calls down to this class, the PDF branch runs. The finally
            // block clears the flag even if an exception is thrown, so a later plain print is not
            // sent to PDF.
            this.m_FilePdf = true;
            try
            {
                this.OnFilePrint();
            }
            finally
            {
                this.m_FilePdf = false;
            }
        }

        /// <summary>印を付けた行を印刷します（「PDF」から来たときは出力先を PDF にします）。</summary>
        protected override void OnFilePrint()
        {
            if (this.m_FilePdf)
            {
                // Opens the controller's output dialog with PDF as the method in place of normal
                // printing, and skips the base print.
                this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PdfFile);
                return;
            }
            base.OnFilePrint();
        }

        /// <summary>印を付けた行をプレビューします。</summary>
        protected virtual void OnFilePreview()
        {
            // Uses the same controller dialog as PDF output, with the preview dialog as the output
            // method.
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PreviewDialog);
        }

        /// <summary>印刷に使うプリンターを選ばせます。</summary>
        protected virtual void OnFilePrintSetting()
        {
            // The dialog result is not read here, and the using block disposes the dialog when it
            // closes.
            using (PrintDialog dialog = new PrintDialog() { UseEXDialog = true })
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>入力したら下へ移動します。</summary>
        protected virtual void OnCursorMoveStateV()
        {
            // This sets the direction on MainTable directly, the same table the base form's cursor
            // commands change through ViewMain.
            this.MainTable.InputDirection = InputDirection.Vertical;
        }

        /// <summary>入力したら右へ移動します。</summary>
        protected virtual void OnCursorMoveStateH()
        {
            this.MainTable.InputDirection = InputDirection.Horizontal;
        }

        #endregion
    }
}
