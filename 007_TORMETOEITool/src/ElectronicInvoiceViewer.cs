/*
 * Shows one electronic invoice in read-only boxes and three tables, and turns the OK button into
 * PDF output. The source-taking constructor wraps the invoice in a display entity. OnLoad fills
 * the boxes and tables from that entity and loads the output controller, and after base.OnLoad it
 * builds the two dictionaries that map the row-copy and select-all commands to actions. OnShown
 * then fits the window to its content. Table selection changes and mouse moves refresh both
 * commands, which act on the first table able to, checked in the order VariousInfoTable,
 * LineTable, TaxBreakdownTable. OnClosed releases the output controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.EITool
{
    /// <summary>
    /// 請求書ビューア。
    /// </summary>
    /// <remarks>
    /// <para>請求書情報を表示する機能を提供します。</para>
    /// <para>帳票を出力する機能を提供します。</para>
    /// </remarks>
    public sealed partial class ElectronicInvoiceViewer : TormetoDialog
    {
        /// <summary>
        /// 請求書情報を保持するビジネスエンティティを表示用に変形したクラスを取得します。
        /// </summary>
        private DisplayEntity Target { get; }

        /// <summary>
        /// クライアントプロセス情報を取得します。
        /// </summary>
        private ClientProcessInfo ClientInfo { get; }

        /// <summary>
        /// 請求書情報を保持したビジネスエンティティを取得します。
        /// </summary>
        private BEElectronicInvoice Source { get; }

        /// <summary>
        /// 請求書印刷の機能提供者を取得します。
        /// </summary>
        private EIOutputController OutputController { get; } = new EIOutputController();

        /// <summary>
        /// 印刷の権限があるかどうか示す値。
        /// </summary>
        private bool m_HasAuthorityOutput;

        /// <summary>
        /// 実行可能なコマンドを保持する辞書。
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> m_Commands;

        /// <summary>
        /// UI更新が実行可能なコマンドを保持する辞書。
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> m_UpdateUICommands;

        /// <summary>
        /// 初期化処理。
        /// </summary>
        public ElectronicInvoiceViewer()
        {
            // Only builds the controls; Target stays null and OnLoad reads it, so a form meant to
            // be shown must come from the constructor that takes a source.
            InitializeComponent();
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        /// <param name="source">表示する請求書情報。</param>
        /// <param name="clientInfo">クライアント情報。</param>
        /// <param name="hasAuthorityOutput">
        /// 印刷の権限があるかどうか示す値。
        /// <para>省略した場合には、権限が存在するものとして処理するよ。</para>
        /// </param>
        /// <exception cref="TormetoArgumentException"><paramref name="source"/>にnullが設定されている場合に発生。</exception>
        public ElectronicInvoiceViewer(BEElectronicInvoice source, ClientProcessInfo clientInfo, bool hasAuthorityOutput = true)
            : this()
        {
            if (source == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            ClientInfo = clientInfo;
            Source = source;
            // Both the display entity and the raw source are kept: the controls and tables read
            // Target, while PDF output is given Source.
            Target = new DisplayEntity(source);
            m_HasAuthorityOutput = hasAuthorityOutput;
        }

        /// <summary>
        /// フォームを初期化するときに発生するイベント。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnLoad(EventArgs e)
        {
            // Visibility of the currency and payee boxes is settled here, before values are set
            // and before OnShown measures the layout.
            InitializeControls();

            // All three tables get the same two handlers, so a selection change or mouse move in
            // any of them refreshes both commands; VariousInfoTable also receives the context menu
            // here, the other two get it from the designer.
            LineTable.Initialize(this, ClientInfo, Table_SelectedAreaChanged, Table_MouseMove);
            VariousInfoTable.Initialize(Table_SelectedAreaChanged, Table_MouseMove, ContextMenuStripTable);
            TaxBreakdownTable.Initialize(Table_SelectedAreaChanged, Table_MouseMove);

            SetValues();

            LineTable.SetValues(Target.CreateLines());
            VariousInfoTable.SetValues(Target.CreateVariousInfos());
            TaxBreakdownTable.SetValues(Target.CreateTaxBreakdowns());

            // The controller must be loaded before ClickOkButton can call Output; OnClosed calls
            // the matching Close with the same ClientInfo.
            OutputController.Load(ClientInfo);

            //現状のコマンドライン機能では、
            //ダイアログでコマンド機能を利用するためには、基底クラスの初期化メソッド以降に呼び出す必要があります。
            base.OnLoad(e);
            // Until this runs both dictionaries are null, and the command handlers and
            // UpdateCommandUIs return without doing anything.
            InitializeCommand();
            if (!DesignMode)
            {
                // Sets the initial enabled state of the menu items so they reflect the tables
                // before any mouse move or selection change.
                UpdateCommandUIs();
            }

            // Initial focus goes to the close button rather than the PDF output button.
            ButtonCancel.Select();
        }

        /// <summary>
        /// フォームの表示が完了した時に発生するイベント。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after base.OnShown, once the child panels have their laid-out heights, so the
            // computed size fits the actual content.
            ClientSize = CalculateNewClientSize();

            // The fitted size becomes the minimum, so the user can enlarge the window but never
            // shrink it below the content.
            MinimumSize = Size;
            // Anchors change only after sizing: enlarging the window now stretches LineTable
            // downward and keeps the tax breakdown pinned to the bottom.
            TaxBreakdownPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LineTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            // With AutoSize off, MainPanel follows its four-side anchor from the designer instead
            // of fitting its children.
            MainPanel.AutoSize = false;
        }

        /// <summary>
        /// 新しいウィンドウサイズを計算。
        /// </summary>
        private Size CalculateNewClientSize()
        {
            // Width is MainPanel's left edge plus its width plus its right margin; with the
            // designer values 9 + 770 + 12 gives 791. Height adds the OK button row and the status
            // bar below the panel.
            AdjustMainPanelHeight();

            int newClientHeight =
                MainPanel.Location.Y + MainPanel.Size.Height + MainPanel.Margin.Bottom +
                ButtonOK.Height + ButtonOK.Margin.Bottom +
                StatusBar.Height;
            return new Size(
                MainPanel.Location.X + MainPanel.Size.Width + MainPanel.Margin.Right,
                newClientHeight);
        }

        /// <summary>
        /// メインパネルの高さを調整をします。
        /// </summary>
        private void AdjustMainPanelHeight()
        {
            // AutoSize is off while the sections move, so MainPanel does not resize after each
            // single move.
            MainPanel.AutoSize = false;

            // One control-height unit for MainPanel, used as the vertical gap between stacked
            // sections.
            int padding = new ControlSizeUnit(MainPanel).ControlHeight;

            // Each section starts one gap below the previous one's bottom, so a taller section
            // pushes everything below it down; e.g. TopPanel at 0 with height 58 and a gap of 18
            // puts PartnerPanel at 76.
            PartnerPanel.Location = new Point(PartnerPanel.Location.X, TopPanel.Location.Y + TopPanel.Height + padding);
            MiddlePanel.Location = new Point(MiddlePanel.Location.X, PartnerPanel.Location.Y + PartnerPanel.Height + padding);
            LineTable.Location = new Point(LineTable.Location.X, MiddlePanel.Location.Y + MiddlePanel.Height + padding);
            TaxBreakdownPanel.Location = new Point(TaxBreakdownPanel.Location.X, LineTable.Location.Y + LineTable.Height + padding);

            //AutoSize定義を行った最上部のコントロールにAutoSize設定を行うことによって、
            //呼び出し元になる一番最初のAutoSize処理の実行時に親コントロールまで
            //同じAutoSizeの影響が来ないようにしています。
            MainPanel.AutoSize = true;
        }

        /// <summary>
        /// コントロールの値を初期化。
        /// </summary>
        private void InitializeControls()
        {
            // The base dialog's OK and Cancel buttons are relabelled as PDF output and close.
            ButtonOK.Text = "PDF出力(&O)";
            ButtonCancel.Text = "閉じる(&X)";

            // Hidden boxes still receive their values in SetValues; only their display is
            // suppressed.
            if (!Target.DisplayInvoiceCurrency)
            {
                CurrencyLabeledTextBox.Visible = false;
            }

            if (!Target.DisplayPayee)
            {
                PayeeLabeledTextBox.Visible = false;
            }
        }

        /// <summary>
        /// 各コントロールに表示する値を表示用エンティティの値で上書き。
        /// </summary>
        private void SetValues()
        {
            // The display entity's title replaces the designer's caption on both the window and
            // the title label.
            Text = Target.Title;
            TitleLabel.Text = Target.Title;

            NumberLabeledTextBox.SetText(Target.InvoiceNumber);
            IssueDateLabeledTextBox.SetText(Target.InvoiceIssueDate);
            CurrencyLabeledTextBox.SetText(Target.InvoiceCurrency);

            // Buyer and seller use the multi-line setter to match their MultiLine boxes; the three
            // amounts go through SetDisplayValue, and the other fields are plain text.
            BuyerLabeledTextBox.SetMultiLineText(Target.Buyer);
            PayeeLabeledTextBox.SetText(Target.Payee);
            SellerLabeledTextBox.SetMultiLineText(Target.Seller);

            TotalAmountWithTaxLabeledTextBox.SetDisplayValue(Target.InvoiceTotalAmountWithTAX);
            PaidAmountLabeledTextBox.SetDisplayValue(Target.PaidAmount);
            AmountDueForPaymentLabeledTextBox.SetDisplayValue(Target.AmountDueForPayment);
            PaymentDueDateLabeledTextBox.SetText(Target.PaymentDueDate);
            InvoiceNoteLabeledTextBox.SetText(Target.InvoiceNote);
        }

        /// <summary>
        /// 実行可能なコマンドを初期化します。
        /// </summary>
        private void InitializeCommand()
        {
            // Both dictionaries are keyed by the same two command items; a new command needs an
            // entry in each and must be registered in CommandManager.CommandItems.
            m_Commands = CreateExecuteCommands();
            m_UpdateUICommands = CreateUpdateUICommands();
        }

        /// <summary>
        /// 実行可能なコマンドの辞書を作成して返します。
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> CreateExecuteCommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { CommandRowCopy, ExecuteRowCopy },
                { CommandSelectAll, ExecuteSelectAll },
            };
        }

        /// <summary>
        /// UI更新が実行可能なコマンドの辞書を作成して返します。
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> CreateUpdateUICommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { CommandRowCopy, UpdateUIRowCopy },
                { CommandSelectAll, UpdateUISelectAll },
            };
        }

        /// <summary>
        /// PDF出力を行う。
        /// </summary>
        protected override void ClickOkButton()
        {
            // Without output authority only a warning is shown. The flag defaults to true when the
            // constructor argument is omitted.
            base.ClickOkButton();

            if (m_HasAuthorityOutput)
            {
                OutputPdf();
            }
            else
            {
                TormetoMessageBox.ShowExclamation(this, "権限がないため実行できません。", ClientInfo.Caption);
            }

            //OKボタンを押してもフォームを閉じないようにします。
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// PDFを出力します。
        /// </summary>
        private void OutputPdf()
        {
            // Output is given the raw business entity, not the display entity. A non-success
            // status shows the error box; success shows nothing here.
            BusinessResult output = OutputController.Output(this, Source, ClientInfo);

            if (output.Status != BusinessStatus.Success)
            {
                ShowErrorMessage(output);
            }

            return;
        }

        /// <summary>
        /// エラーメッセージを表示する。
        /// </summary>
        /// <param name="target">エラーメッセージの情報。</param>
        private void ShowErrorMessage(BusinessResult target)
        {
            TormetoBusinessErrorBox.Show(this, target, ClientInfo.Caption);
        }

        /// <summary>
        /// フォームを閉じたときに発生するイベント。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnClosed(EventArgs e)
        {
            // Releases what OnLoad set up with Load, before the base close handling runs.
            OutputController.Close(ClientInfo);

            base.OnClosed(e);
        }

        /// <summary>
        /// コマンドを実行します。
        /// </summary>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Items without an action, or commands raised before InitializeCommand, are ignored.
            if (m_Commands == null || !m_Commands.ContainsKey(e.CommandItem))
            {
                return;
            }

            m_Commands[e.CommandItem](); //辞書に登録されているコマンドを実行
        }

        /// <summary>
        /// コマンドのUI更新を行います。
        /// </summary>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            if (m_UpdateUICommands == null || !m_UpdateUICommands.ContainsKey(e.CommandItem))
            {
                return;
            }

            m_UpdateUICommands[e.CommandItem](); //辞書に登録されているコマンドを実行
        }

        /// <summary>
        /// コマンドのUIを更新します。
        /// </summary>
        private void UpdateCommandUIs()
        {
            // Walks every item registered with CommandManager, not the dictionary, so registered
            // items without an update action are skipped.
            CommandManager.CommandItems.ForEach(target =>
            {
                if (m_UpdateUICommands == null || !m_UpdateUICommands.ContainsKey(target))
                {
                    return;
                }

                m_UpdateUICommands[target](); //辞書に登録されているコマンドを実行
            });
        }

        /// <summary>
        /// 各テーブルの行コピーが実行可能ならtrue。
        /// </summary>
        private bool RowCopyEnabled
        {
            get
            {
                // The command is enabled when at least one of the three tables can copy a row.
                return VariousInfoTable.RowCopyEnabled ||
                    LineTable.RowCopyEnabled ||
                    TaxBreakdownTable.RowCopyEnabled;
            }
        }

        /// <summary>
        /// 行コピーコマンドのUI更新を行います。
        /// </summary>
        private void UpdateUIRowCopy()
        {
            CommandRowCopy.Enabled = RowCopyEnabled;
        }

        /// <summary>
        /// 各テーブルの全選択が実行可能ならtrue。
        /// </summary>
        private bool SelectAllEnabled
        {
            get
            {
                return VariousInfoTable.SelectAllEnabled ||
                       LineTable.SelectAllEnabled ||
                       TaxBreakdownTable.SelectAllEnabled;
            }
        }

        /// <summary>
        /// すべて選択コマンドのUI更新を行います。
        /// </summary>
        private void UpdateUISelectAll()
        {
            CommandSelectAll.Enabled = SelectAllEnabled;
        }

        /// <summary>
        /// 行をコピー。
        /// </summary>
        private void ExecuteRowCopy()
        {
            // Checks again because the command can run after table state has changed since the
            // last UI refresh.
            if (!RowCopyEnabled)
            {
                return;
            }

            ClipboardHelper.SetDataObject(GetRowCopyData(), this, ClientInfo);
        }

        /// <summary>
        /// 行コピー対象の文字列を取得。
        /// </summary>
        private string GetRowCopyData()
        {
            // Fixed priority: if more than one table can copy, only the first one in this order is
            // copied. Returns an empty string when none can.
            if (VariousInfoTable.RowCopyEnabled)
            {
                return VariousInfoTable.GetRowCopyData();
            }

            if (LineTable.RowCopyEnabled)
            {
                return LineTable.GetRowCopyData();
            }

            if (TaxBreakdownTable.RowCopyEnabled)
            {
                return TaxBreakdownTable.GetRowCopyData();
            }

            return string.Empty;
        }

        /// <summary>
        /// すべて選択。
        /// </summary>
        private void ExecuteSelectAll()
        {
            if (!SelectAllEnabled)
            {
                return;
            }

            // Same priority order as row copy; only the first eligible table is selected in full.
            if (VariousInfoTable.SelectAllEnabled)
            {
                VariousInfoTable.SelectAll();
                return;
            }

            if (LineTable.SelectAllEnabled)
            {
                LineTable.SelectAll();
                return;
            }

            if (TaxBreakdownTable.SelectAllEnabled)
            {
                TaxBreakdownTable.SelectAll();
            }
        }

        /// <summary>
        /// テーブル上でマウスが動いたときに最新の値でコマンドの状態を更新。
        /// </summary>
        private void Table_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every mouse move over a table, so the enabled state matches the table state
            // whenever the context menu opens.
            UpdateCommandUIs();
        }

        /// <summary>
        /// テーブル上で選択範囲が変わったときに最新の値でコマンドの状態を更新。
        /// </summary>
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            // Keeps the commands current after keyboard or mouse selection in any of the three
            // tables.
            UpdateCommandUIs();
        }
    }
}
