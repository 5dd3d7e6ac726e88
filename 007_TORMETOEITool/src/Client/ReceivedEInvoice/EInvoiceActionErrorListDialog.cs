/*
 * Shows the received e-invoice results that failed after a modify or delete run in a modal dialog,
 * and lets the user save them as a comma-separated text file. The constructor keeps only the
 * non-Success results. OnLoad sets the message from the dialog state and builds matching header
 * and body columns. OnShown then sizes the form to the fixed column widths. The view pulls each
 * cell through DemandCellData, which formats the value from that row's result and may widen the
 * error-detail column, and the OK button opens a save dialog and writes one line per failed
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;
using TORMETO.ClientTemplates.Common;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ReceivedEInvoice
  {
  /// <summary>
  /// エラー一覧ダイアログのクラスです。<br/>
  /// </summary>
  public class EInvoiceActionErrorListDialog : TormetoDialog
    {
    #region private クラス定数
    /// <summary>
    /// GetCellData and ExpandColumnWidth look up body cells and columns by these names, and the
    /// Create methods build columns with the same names, so one constant drives both construction
    /// and lookup.
    /// </summary>
    private class TableNames
      {
      /// <summary>送信元事業者番号一覧項目カラム名</summary>
      public const string HeaderColumnBusinessRegistrationNumber = "HeaderColumnBusinessRegistrationNumber";
      /// <summary>請求日戦目カラム名</summary>
      public const string HeaderColumnClaimDate = "HeaderColumnClaimDate";
      /// <summary>負担金額戦目カラム名</summary>
      public const string HeaderColumnAmount = "HeaderColumnAmount";
      /// <summary>エラー詳細戦目カラム名</summary>
      public const string HeaderColumnErrorDetail = "HeaderColumnErrorDetail";

      /// <summary>送信元事業者番号一覧項目セル名</summary>
      public const string HeaderCellBusinessRegistrationNumber = "HeaderCellBusinessRegistrationNumber";
      /// <summary>請求日一覧項目セル名</summary>
      public const string HeaderCellClaimDate = "HeaderCellClaimDate";
      /// <summary>負担金額一覧項目セル名</summary>
      public const string HeaderCellAmount = "HeaderCellAmount";
      /// <summary>エラー詳細一覧項目セル名</summary>
      public const string HeaderCellErrorDetail = "HeaderCellErrorDetail";

      /// <summary>一覧カラム名(明細:送信元事業者番号)</summary>
      public const string BodyColumnBusinessRegistrationNumber = "BodyColumnBusinessRegistrationNumber";
      /// <summary>一覧カラム名(明細:請求日)</summary>
      public const string BodyColumnClaimDate = "BodyColumnClaimDate";
      /// <summary>一覧カラム名(明細:負担金額)</summary>
      public const string BodyColumnAmount = "BodyColumnAmount";
      /// <summary>一覧カラム名(明細:エラー詳細)</summary>
      public const string BodyColumnErrorDetail = "BodyColumnErrorDetail";

      /// <summary>一覧セル名(明細:送信元事業者番号)</summary>
      public const string BodyCellBusinessRegistrationNumber = "BodyCellBusinessRegistrationNumber";
      /// <summary>一覧セル名(明細:請求日)</summary>
      public const string BodyCellClaimDate = "BodyCellClaimDate";
      /// <summary>一覧セル名(明細:負担金額)</summary>
      public const string BodyCellAmount = "BodyCellAmount";
      /// <summary>一覧セル名(明細:エラー詳細)</summary>
      public const string BodyCellErrorDetail = "BodyCellErrorDetail";

      /// <summary>
      /// 一覧の項目カラム名を一覧の明細カラム名に変換する。
      /// </summary>
      /// <param name="targetName">一覧の項目カラム名</param>
      /// <returns>一覧の明細カラム名</returns>
      internal static string GetPartnerBodyColumnName(string targetName)
        {
        // Maps each header column name to the body column at the same position; for example,
        // HeaderColumnAmount gives BodyColumnAmount. Any other name, including null, falls to
        // default and raises EInvoiceException.
        switch (targetName)
          {
          case HeaderColumnBusinessRegistrationNumber:
            return BodyColumnBusinessRegistrationNumber;
          case HeaderColumnClaimDate:
            return BodyColumnClaimDate;
          case HeaderColumnAmount:
            return BodyColumnAmount;
          case HeaderColumnErrorDetail:
            return BodyColumnErrorDetail;
          default:
            throw new EInvoiceException("想定外の名称です。");
          }
        }
      }

    /// <summary>
    /// エラー一覧ダイアログの列範囲を表します。
    /// </summary>
    private class TableWidths
      {
      /// <summary>
      /// 各カラムのpoint数の合計値
      /// </summary>
      public const Int32 TotalWidth = 124;               /*一覧の幅のpoint数*/
      /// <summary>送信元事業者番号の幅</summary>
      public const Int32 BusinessRegistrationNumber = 17;/*送信元事業者番号      17*7   */
      /// <summary>請求日の幅</summary>
      public const Int32 ClaimDate = 10;                 /*請求日              5*1+5*1*/
      /// <summary>負担金額の幅</summary>
      public const Int32 Amount = 17;                    /*負担金額            10*1+7*1*/
      /// <summary>エラー詳細の幅</summary>
      public const Int32 ErrorDetail = 80;               /*エラー詳細          10*7+10*1*/
      }
    #endregion

    /// <summary>
    /// ダイアログの表示状態を表します。
    /// </summary>
    public enum DialogState
      {
      /// <summary>更新可否判定</summary>
      Modify,
      /// <summary>削除可否判定</summary>
      Delete,
      }

    private TormetoView View;
    private TormetoLabel LabelMessage;
    private ClientProcessInfo m_ClientInfo;
    private DialogState m_DialogState;
    /// <summary>
    /// Holds only the failed results. Row i of the view shows element i, and the same list is
    /// written to the log file in the same order.
    /// </summary>
    private List<BusinessEntityResult<BEReceivedEInvoice>> m_Targets;
    /// <summary>
    /// Calendar mode passed to the date formatter when the claim date is shown in the list.
    /// </summary>
    private KoyomiMode m_KoyomiMode;
    /// <summary>
    /// Picks which amount is shown and written: WithTax uses AmountWithTax, and any other value
    /// uses AmountWithoutTax.
    /// </summary>
    private BEReceivedEInvoiceCondition.TaxType m_TaxType;
    private System.ComponentModel.IContainer components;

    #region 初期化

    /// <summary>
    /// エラー一覧ダイアログを初期化します。
    /// </summary>
    /// <param name="clientInfo">アプリケーションクライアント情報</param>
    /// <param name="state">ダイアログの表示状態</param>
    /// <param name="result">OPされた戻り値</param>
    /// <param name="koyomi">他システム和暦情報</param>
    /// <param name="taxType">金額区分</param>
    public EInvoiceActionErrorListDialog(ClientProcessInfo clientInfo, DialogState state, EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result, KoyomiMode koyomi, BEReceivedEInvoiceCondition.TaxType taxType)
      {
      // The result list is filtered once, here. Results with status Success never reach the view
      // or the log, and if every result succeeded the list is empty and the view gets zero rows.
      m_ClientInfo = clientInfo;
      // クライアント情報を保持
      m_DialogState = state;
      // ダイアログの表示状態
      m_Targets = result.Target.Where(item => item.Status != BusinessResultStatus.Success).ToList();
      // テーブルから取得した情報の列
      m_KoyomiMode = koyomi;
      // 他システム和暦情報
      m_TaxType = taxType;
      // 金額区分
      this.InitializeComponent();
      }

    /// <summary>
    /// LOAD時処理
    /// </summary>
    /// <param name="e">EventArg</param>
    protected override void OnLoad(EventArgs e)
      {
      // The base load runs first, then the message, then the columns. InitializeView takes its row
      // count from m_Targets.
      base.OnLoad(e);
      InitializeText();
      InitializeView();
      }

    /// <summary>
    /// ダイアログのメッセージを設定する。
    /// </summary>
    private void InitializeText()
      {
      // Replaces the designer's fixed text. For example, the Delete state yields the second line
      // "一部のデジタルインボイスの削除ができませんでした。".
      this.LabelMessage.Text = "処理が終了しました。" + Environment.NewLine + "一部のデジタルインボイスの" + GetStateText(this.m_DialogState) + "ができませんでした。";
      }


    /// <summary>
    /// ダイアログの状態に応じたメッセージを返す。
    /// </summary>
    /// <param name="dialogState">ダイアログの状態</param>
    /// <returns>ダイアログの状態に応じたメッセージ</returns>
    static private string GetStateText(DialogState dialogState)
      {
      switch (dialogState)
        {
        case DialogState.Modify:
          return "状態変更";
        case DialogState.Delete:
          return "削除";
        // Reached only if a value outside the two enum members is cast to DialogState, and the
        // exception then surfaces during load.
        default:
          throw new EInvoiceException("エラー一覧ダイアログの状態が不正です。");
        }
      }

    /// <summary>
    /// エラー一覧の表示を初期化する。
    /// </summary>
    private void InitializeView()
      {
      /* ヘッド列の作成 */
      this.View.HeadColumns.Clear();
      // Header colours are set as the collection defaults before the columns are added. Each
      // header cell also carries its own title style from CreateHeaderCell.
      this.View.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
      this.View.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
      foreach (TormetoColumn item in this.CreateHeadColumns())
        {
        this.View.HeadColumns.Add(item);
        }

      /* 明細列の作成 */
      this.View.BodyColumns.Clear();
      // Body defaults use the report row colours. The cells made by CreateBodyColumns also carry
      // their own style, with an Info background.
      this.View.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
      this.View.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
      foreach (TormetoColumn item in this.CreateBodyColumns())
        {
        this.View.BodyColumns.Add(item);
        }

      /* ビューを更新 */
      this.View.DataRowCount = this.m_Targets.Count;
      // The view holds no data itself: it asks for each cell through View_DemandCellData, which
      // indexes m_Targets by row.
      this.View.UpdateView();
      }

    /// <summary>
    /// 一覧ヘッド部分の列を作成する。
    /// </summary>
    /// <returns>一覧ヘッド部分の列</returns>
    private IEnumerable<TormetoColumn> CreateHeadColumns()
      {
      // Keep this order the same as CreateBodyColumns so each header stays paired with its body
      // column. A new column needs an entry in both lists and in TableWidths, and its width must
      // be added to TotalWidth.
      yield return this.CreateHeaderColumnBusinessRegistrationNumber();
      yield return this.CreateHeaderColumnClaimDate();
      yield return this.CreateHeaderColumnAmount();
      yield return this.CreateHeaderColumnErrorDetail();
      }

    /// <summary>
    /// ヘッド部の「送信元事業者番号」列を取得する。
    /// </summary>
    /// <returns>「送信元事業者番号」列</returns>
    private TormetoColumn CreateHeaderColumnBusinessRegistrationNumber()
      {
      // The column and its single cell both take their width from TableWidths, with the cell at
      // the origin and one unit high.
      TormetoColumn column = new TormetoColumn(TableNames.HeaderColumnBusinessRegistrationNumber, TableWidths.BusinessRegistrationNumber);
      column.Cells.Add(CreateHeaderCell(TableNames.HeaderCellBusinessRegistrationNumber, "送信元事業者番号", 0f, 0f, 1f, TableWidths.BusinessRegistrationNumber));
      return column;
      }

    /// <summary>
    /// ヘッド部の「請求日」列を取得する。
    /// </summary>
    /// <returns>「請求日」列</returns>
    private TormetoColumn CreateHeaderColumnClaimDate()
      {
      TormetoColumn column = new TormetoColumn(TableNames.HeaderColumnClaimDate, TableWidths.ClaimDate);
      column.Cells.Add(CreateHeaderCell(TableNames.HeaderCellClaimDate, "請求日", 0f, 0f, 1f, TableWidths.ClaimDate));
      return column;
      }

    /// <summary>
    /// ヘッド部の「請求金額」列を取得する。
    /// </summary>
    /// <returns>「請求金額」列</returns>
    private TormetoColumn CreateHeaderColumnAmount()
      {
      TormetoColumn column = new TormetoColumn(TableNames.HeaderColumnAmount, TableWidths.Amount);
      column.Cells.Add(CreateHeaderCell(TableNames.HeaderCellAmount, "請求金額", 0f, 0f, 1f, TableWidths.Amount));
      return column;
      }

    /// <summary>
    /// ヘッド部の「エラー詳細」列を取得する。
    /// </summary>
    /// <returns>「エラー詳細」列</returns>
    private TormetoColumn CreateHeaderColumnErrorDetail()
      {
      TormetoColumn column = new TormetoColumn(TableNames.HeaderColumnErrorDetail, TableWidths.ErrorDetail);
      column.Cells.Add(CreateHeaderCell(TableNames.HeaderCellErrorDetail, "エラー詳細", 0f, 0f, 1f, TableWidths.ErrorDetail));
      return column;
      }

    /// <summary>
    /// Builds a centred label cell with a 3D border and the caption as fixed text. AllowUserResize
    /// and CanResize both take canResize, which no caller here passes, so header cells stay
    /// non-resizable.
    /// </summary>
    private static TormetoCell CreateHeaderCell(string cellName, string caption, float pointX, float pointY, float height, float width, bool canResize = false)
      {
      TormetoCell cell = new TormetoCell(cellName, CellType.Label, pointX, pointY)
        {
        AllowUserResize = canResize,
        };
      cell.CanResize = canResize;
      cell.CellStyle.Alignment = StringAlignment.Center;
      cell.CellStyle.LineAlignment = StringAlignment.Center;
      cell.CellStyle.Border = BorderStyle.Fixed3D;
      cell.TextHeight = height;
      cell.TextWidth = width;
      cell.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
      cell.CellStyle.FixText = caption;
      return cell;
      }

    /// <summary>
    /// 一覧明細部分の列を作成する。
    /// </summary>
    /// <returns>一覧明細部分の列</returns>
    private IEnumerable<TormetoColumn> CreateBodyColumns()
      {
      // Same order as the header list. GetCellData recognises only the four body cell names
      // created by these methods.
      yield return this.CreateBodyColumnBusinessRegistrationNumber();
      yield return this.CreateBodyColumnClaimDate();
      yield return this.CreateBodyColumnAmount();
      yield return this.CreateBodyColumnErrorDetail();
      }

    /// <summary>
    /// 明細部の「送信元事業者番号」列を取得する。
    /// </summary>
    /// <returns>「送信元事業者番号」列</returns>
    private TormetoColumn CreateBodyColumnBusinessRegistrationNumber()
      {
      TormetoColumn column = new TormetoColumn(TableNames.BodyColumnBusinessRegistrationNumber, TableWidths.BusinessRegistrationNumber);
      // The registration number and error detail are left-aligned (Near), while the claim date and
      // amount below are right-aligned (Far).
      column.Cells.Add(
        CreateTextBodyCell(TableNames.BodyCellBusinessRegistrationNumber, 0f, 0f, 1f, TableWidths.BusinessRegistrationNumber, StringAlignment.Near));
      return column;
      }

    /// <summary>
    /// 明細部の「請求日」列を取得する。
    /// </summary>
    /// <returns>「請求日」列</returns>
    private TormetoColumn CreateBodyColumnClaimDate()
      {
      TormetoColumn column = new TormetoColumn(TableNames.BodyColumnClaimDate, TableWidths.ClaimDate);
      column.Cells.Add(
        CreateTextBodyCell(TableNames.BodyCellClaimDate, 0f, 0f, 1f, TableWidths.ClaimDate, StringAlignment.Far));
      return column;
      }

    /// <summary>
    /// 明細部の「負担金額」列を取得する。
    /// </summary>
    /// <returns>「負担金額」列</returns>
    private TormetoColumn CreateBodyColumnAmount()
      {
      TormetoColumn column = new TormetoColumn(TableNames.BodyColumnAmount, TableWidths.Amount);
      column.Cells.Add(
        CreateTextBodyCell(TableNames.BodyCellAmount, 0f, 0f, 1f, TableWidths.Amount, StringAlignment.Far));
      return column;
      }

    /// <summary>
    /// 明細部の「エラー詳細」列を取得する。
    /// </summary>
    /// <returns>「エラー詳細」列</returns>
    private TormetoColumn CreateBodyColumnErrorDetail()
      {
      TormetoColumn column = new TormetoColumn(TableNames.BodyColumnErrorDetail, TableWidths.ErrorDetail);
      column.Cells.Add(
        CreateTextBodyCell(TableNames.BodyCellErrorDetail, 0f, 0f, 1f, TableWidths.ErrorDetail, StringAlignment.Near));
      return column;
      }

    /// <summary>
    /// Fixes the cell type to Text; all four body cells go through this wrapper.
    /// </summary>
    private static TormetoCell CreateTextBodyCell(string cellName, float pointX, float pointY, float height, float width, StringAlignment alignment = StringAlignment.Near, bool canResize = false)
      {
      return CreateBodyCell(cellName, CellType.Text, pointX, pointY, height, width, alignment, canResize);
      }

    /// <summary>
    /// Body cells are display-only: not editable, disabled and skipped by Tab. They are anchored
    /// left and right, with a single border on the left and bottom sides only.
    /// </summary>
    private static TormetoCell CreateBodyCell(string cellName, CellType cellType, float pointX, float pointY, float height, float width, StringAlignment alignment, bool canResize = false)
      {
      TormetoCell cell = new TormetoCell(cellName, cellType, pointX, pointY)
        {
        AllowUserResize = canResize,
        };
      cell.CanResize = canResize;
      cell.CellStyle.Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right;
      cell.CellStyle.Alignment = alignment;
      cell.CellStyle.LineAlignment = StringAlignment.Center;
      cell.TextHeight = height;
      cell.TextWidth = width;
      cell.EditMode = false;
      cell.Enabled = false;
      cell.TabStop = false;
      cell.CellStyle.Border = BorderStyle.FixedSingle;
      cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom;
      // Style and AltStyle are identical, so alternating rows share the same Info background.
      cell.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportRowForeColor, SystemColors.Info);
      cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.ReportRowForeColor, SystemColors.Info);
      return cell;
      }

    #endregion

    #region Form イベント

    /// <summary>
    /// ディスプレイが表示された時に発生するイベントです。
    /// </summary>
    /// <param name="e">イベント引数</param>
    protected override void OnShown(EventArgs e)
      {
      // Sizing happens after the form is shown, by which time OnLoad has already built the
      // columns.
      base.OnShown(e);
      this.ResizeForm();
      }
    #endregion

    private void ResizeForm()
      {
      // The list width is the unit width times 125, which is TotalWidth 124 (17 + 10 + 17 + 80)
      // plus one. For example, a unit width of 7 gives 875, to which the padding, view margins and
      // a vertical scroll bar width are added.
      var one = ControlSizeUnit.CalculateSize(this);
      this.Width = this.Padding.Left + this.View.Margin.Left + (one.Width * (TableWidths.TotalWidth + 1))
                 + this.Padding.Right + this.View.Margin.Right + SystemInformation.VerticalScrollBarWidth;
      // The height stacks the caption bar, padding, the message label and the OK button with their
      // margins, 13 units of list height, and a horizontal scroll bar.
      this.Height = SystemInformation.CaptionHeight
                  + this.Padding.Top + this.LabelMessage.Margin.Top + this.LabelMessage.Height + this.LabelMessage.Margin.Bottom + this.View.Margin.Top + (one.Height * 13) + this.View.Margin.Bottom + this.ButtonOK.Margin.Top + this.ButtonOK.Height + this.ButtonOK.Margin.Bottom + this.Padding.Bottom + SystemInformation.HorizontalScrollBarHeight;
      // The computed size becomes the minimum, so the user can enlarge the dialog but not shrink
      // it below this fit.
      this.MinimumSize = new Size(this.Width, this.Height);
      // The view is refitted to the new client width minus its own margins. The designer anchors
      // it top, bottom and left only, so it keeps this width if the form is widened later.
      this.View.Width = this.ClientSize.Width - this.View.Margin.Right - this.View.Margin.Left;
      }

    #region View処理

    /// <summary>
    /// セルデータ要求時処理
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベント引数</param>
    private void View_DemandCellData(object sender, DemandCellEventArgs e)
      {
      // Requests beyond the end of m_Targets are left without a value.
      if (m_Targets.Count <= e.RowIndex)
        {
        return;
        }

      // After GetCellData formats the value, its string form feeds ExpandColumnWidth, so a long
      // error message widens the column as rows are requested.
      e.NewValue = this.GetCellData(m_Targets[e.RowIndex], e.Name);
      this.ExpandColumnWidth((e.NewValue)?.ToString(), e.Name);
      }

    /// <summary>
    /// 指定されたセルの表示対象のデータを指定された行のオブジェクトから取得して返します。
    /// </summary>
    /// <param name="target">対象オブジェクト</param>
    /// <param name="name">セル名</param>
    /// <returns>セルに表示するデータ</returns>
    private object GetCellData(BusinessEntityResult<BEReceivedEInvoice> target, string name)
      {
      // Any name other than the four body cell names throws TormetoArgumentException.
      switch (name)
        {
        case TableNames.BodyCellBusinessRegistrationNumber:
          return target.Target.SenderBusinessRegistrationNumber;
        case TableNames.BodyCellClaimDate:
          // The date text comes from OutputTextTool, using the calendar mode given to the
          // constructor.
          return OutputTextTool.GetDateText(target.Target.ClaimDate, true, m_KoyomiMode);
        case TableNames.BodyCellAmount:
          // Shown with no decimals and the current culture's group separators; for example,
          // 1234567.4 becomes "1,234,567".
          decimal amount = m_TaxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.Target.AmountWithTax : target.Target.AmountWithoutTax;
          return amount.ToString("N0");
        case TableNames.BodyCellErrorDetail:
          // Line breaks are removed from the error message for the one-line cell, and the log
          // output uses the same helper.
          return CommonStringFormatter.RemoveNewLine(target.ErrorMessage);
        default:
          throw new TormetoArgumentException("引数cellNameにサポートされていない値が指定されました。");
        }
      }

    /// <summary>
    /// 指定されたセルの入力値が、一覧の列幅より長い場合、列幅を拡張する
    /// </summary>
    /// <param name="value">入力値()</param>
    /// <param name="cellName">明細列名</param>
    private void ExpandColumnWidth(string value, string cellName)
      {
      // Null or empty values never widen a column.
      if (string.IsNullOrEmpty(value))
        {
        return;
        }
      // 一番幅の大きい列(エラー詳細)だけ、動的に拡張する
      if (cellName != TableNames.BodyCellErrorDetail)
        {
        return;
        }

      // The measured width plus 2 becomes the candidate, and the column only ever grows. For
      // example, a message measuring 90 gives 92, which exceeds the initial 80, so both
      // error-detail columns become 92 and the layout refreshes; a later, shorter message leaves
      // them at 92.
      int stringWidth = StringTool.GetStringWidth(value) + 2;
      if (View.HeadColumns[TableNames.HeaderColumnErrorDetail].TextWidth < stringWidth)
        {
        View.HeadColumns[TableNames.HeaderColumnErrorDetail].TextWidth = stringWidth;
        View.BodyColumns[TableNames.BodyColumnErrorDetail].TextWidth = stringWidth;
        View.UpdateLayout();
        }
      }
    #endregion

    #region 出力ボタンのクリック

    protected override void ClickOkButton()
      {
      // Setting DialogResult back to None after the base handling keeps the modal dialog from
      // closing on that result, so the user stays in the list after saving.
      base.ClickOkButton();
      this.DialogResult = DialogResult.None;
      WriteErrorLog();
      }

    private void WriteErrorLog()
      {
      // The save dialog suggests a .txt file named 受信処理. Cancelling it writes nothing.
      using (SaveFileDialog dialog = new SaveFileDialog())
        {
        dialog.DefaultExt = "txt";
        dialog.FileName = "受信処理";
        dialog.Filter = "ﾃｷｽﾄﾌｧｲﾙ|*.txt";
        dialog.RestoreDirectory = true;
        if (dialog.ShowDialog(this) != DialogResult.OK)
          {
          return;
          }
        using (LogFileWriter logFileWriter = new LogFileWriter(dialog.FileName, this.Owner, this.m_ClientInfo))
          {
          // The encoding comes from the client settings and is set before Open. If Open returns
          // false, nothing is written.
          logFileWriter.Encoding = StringUtility.GetEncoding(this.m_ClientInfo.GetTextFileEncoding());
          if (!logFileWriter.Open())
            {
            return;
            }
          // All records are written in a single call.
          logFileWriter.WriteLine(CreateErrorLogText(m_Targets));
          }
        }
      }

    /// <summary>
    /// エラーログの出力内容を作成します。
    /// </summary>
    /// <param name="m_Targets">エラー対象データ</param>
    private string CreateErrorLogText(List<BusinessEntityResult<BEReceivedEInvoice>> m_Targets)
      {
      // Builds one comma-joined record per failed result, each ending with AppendLine's newline,
      // in list order. The parameter hides the field, but WriteErrorLog passes the same list.
      return m_Targets.Aggregate
        (new StringBuilder(), (logtext, target) => logtext.AppendLine(string.Join(",", ConvertString(target, m_TaxType)))).ToString();
      }

    private static IEnumerable<string> ConvertString(BusinessEntityResult<BEReceivedEInvoice> target, BEReceivedEInvoiceCondition.TaxType taxType)
      {
      // The fields are the registration number, the claim date as its integer value (empty when
      // the date is empty), the amount, and the quoted error detail, and only the last field is
      // quoted. The amount uses the "0" format with no group separators, unlike the list, so
      // 1234567 is written as 1234567.
      yield return target.Target.SenderBusinessRegistrationNumber;
      // 請求日
      yield return target.Target.ClaimDate.IsEmpty() ? string.Empty : ((int)target.Target.ClaimDate).ToString();
      // 負担金額
      yield return (taxType == BEReceivedEInvoiceCondition.TaxType.WithTax ? target.Target.AmountWithTax : target.Target.AmountWithoutTax).ToString("0");
      // エラー詳細
      yield return ConvertToCSVFormat(CommonStringFormatter.RemoveNewLine(target.ErrorMessage));
      }

    /// <summary>
    /// 引数の内容をCSV形式（「"」で囲む形式）にして、返却します。
    /// </summary>
    /// <param name="item">変換対象の文字列</param>
    /// <returns>引数の内容をCSV形式（「"」で囲む形式）にした文字列</returns>
    private static string ConvertToCSVFormat(string item)
      {
      // Wraps the text in double quotes and doubles any inner quote; for example, say "x" becomes
      // "say ""x""". A null item gives "" because concatenation treats null as empty.
      return "\"" + item?.Replace("\"", "\"\"") + "\"";
      }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
      {
      // Disposes the designer container only on explicit disposal, then lets the base form release
      // its controls.
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.View = new TormetoView();
      this.LabelMessage = new TormetoLabel();
      this.SuspendLayout();
      // 
      // ButtonOK
      // 
      this.ButtonOK.Location = new Point(412, 403);
      this.ButtonOK.Text = "出力(F5)";
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.Location = new Point(490, 403);
      // 
      // ButtonHelp
      // 
      this.ButtonHelp.Location = new Point(568, 403);
      // 
      // View
      // 
      this.View.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)));
      this.View.ContextMenu = null;
      this.View.HeadContextMenu = null;
      this.View.ImeMode = ImeMode.Disable;
      this.View.Location = new Point(12, 53);
      this.View.Margin = new Padding(12);
      this.View.Name = "View";
      this.View.SelectedMultiArea = new Rectangle[0];
      this.View.Size = new Size(596, 335);
      this.View.TabIndex = 110;
      this.View.TabStop = false;
      this.View.DemandCellData += new DemandCellDataEventHandler(this.View_DemandCellData);
      // 
      // LabelMessage
      // 
      this.LabelMessage.Location = new Point(5, 6);
      this.LabelMessage.MaxLine = 3;
      this.LabelMessage.MaxTextLength = 70;
      this.LabelMessage.Name = "LabelMessage";
      this.LabelMessage.Size = new Size(420, 44);
      this.LabelMessage.TabIndex = 109;
      this.LabelMessage.Text = "処理が終了しました。\r\n一部のデジタルインボイスの状態変更ができませんでした。";
      // 
      // EInvoiceActionErrorListDialog
      // 
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(652, 459);
      this.Controls.Add(this.View);
      this.Controls.Add(this.LabelMessage);
      this.Margin = new Padding(2);
      this.Name = "EInvoiceActionErrorListDialog";
      this.OkText = "出力";
      this.Text = "エラー詳細";
      this.Controls.SetChildIndex(this.ButtonOK, 0);
      this.Controls.SetChildIndex(this.ButtonCancel, 0);
      this.Controls.SetChildIndex(this.ButtonHelp, 0);
      this.Controls.SetChildIndex(this.LabelMessage, 0);
      this.Controls.SetChildIndex(this.View, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
      }
    }
  }
