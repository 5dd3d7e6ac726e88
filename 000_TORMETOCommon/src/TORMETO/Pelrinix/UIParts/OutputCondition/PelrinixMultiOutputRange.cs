/*
 * Stacks five range rows in one scrolling column and passes their events outward. When a row's
 * refer button is pressed, the row and the side (start or end) are recorded before
 * RangeCodeSetClickReferButton is raised. A later SetCodeText call uses that record to write the
 * chosen code back into the same field. AddLabeledComboItems copies each row's label and code
 * limit from ControlProp into the row, and InitializeTaxComboBox gives every row the same tax code
 * list. The constructor links ControlProp back to this control, so its code properties read and
 * write the live row fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 出力範囲の指定欄です。各段は ControlProp の設定で「項目」と「範囲」を並べます。
    /// 段ごとに項目を選び、その項目のコードの範囲（開始 ～ 終了）を入れます。範囲の参照ボタンを押すと
    /// RangeCodeSetClickReferButton が起き、参照画面で選んだコードは SetCodeText で押した側の欄に入ります。
    /// </summary>
    public partial class PelrinixMultiOutputRange : UserControl, ISupportInitialize
    {
        /// <summary>段の数</summary>
        public const int RowCount = 5;

        /// <summary>
        /// Rows in display order: index i holds the row numbered i + 1. The constructor fills the
        /// list and nothing adds or removes rows afterwards, so indexes 0 to 4 are valid for GetRow
        /// and SelectID1 to SelectID5.
        /// </summary>
        private readonly List<PelrinixMultiOutputRangeRow> m_Rows = new List<PelrinixMultiOutputRangeRow>();
        /// <summary>
        /// Row whose refer button was pressed last. It stays null until the first click, and
        /// SetCodeText does nothing while it is null. It is not reset after use, so repeated
        /// SetCodeText calls keep writing to the same row.
        /// </summary>
        private PelrinixMultiOutputRangeRow m_ReferRow;
        /// <summary>
        /// True when the start-side button made the last click, false for the end side. It is set
        /// together with m_ReferRow.
        /// </summary>
        private bool m_ReferFrom;

        /// <summary>コンストラクタ</summary>
        public PelrinixMultiOutputRange()
        {
            // TopDown flow with WrapContents off keeps all five rows in a single column.
            // AutoScroll adds a scrollbar when the rows are taller than the control, which by
            // default is only 92 high.
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            for (int i = 0; i < RowCount; i++)
            {
                // Rows are numbered from 1, so they run 1 to 5 while their list indexes run 0 to
                // 4.
                PelrinixMultiOutputRangeRow row = new PelrinixMultiOutputRangeRow(i + 1);
                // Every row reports its clicks through this one handler, which works out the
                // clicked row from sender.
                row.ClickReferButton += this.Row_ClickReferButton;
                row.Enter += this.Row_Enter;
                this.m_Rows.Add(row);
                panel.Controls.Add(row);
            }
            this.Controls.Add(panel);
            // Owner is set after m_Rows is full. From then on ControlProp's code properties call
            // GetRow, which must have rows to return.
            this.ControlProp.Owner = this;
        }

        /// <summary>大きさを書かない画面（幅 570 の印刷条件画面に左右 12 の余白で置く）の大きさ</summary>
        protected override System.Drawing.Size DefaultSize
        {
            get { return new System.Drawing.Size(546, 92); }
        }

        /// <summary>各段の設定</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PelrinixMultiOutputRangeControlProp ControlProp { get; private set; } = new PelrinixMultiOutputRangeControlProp();

        /// <summary>範囲の参照ボタンが押されたときに起きます（e.KomokuID はその段の項目）。</summary>
        public event EventHandler<RefDataEventArgs> RangeCodeSetClickReferButton;

        /// <summary>段に入ったときに起きます（状態バーに出す説明を渡します）。</summary>
        public event GuideEventHandler FocusEnter;

        /// <summary>状態バーに出す、項目の一覧の説明</summary>
        public string StatusMsgCmb { get; set; }

        /// <summary>各段（1 段目から）</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<PelrinixMultiOutputRangeRow> Rows
        {
            // AsReadOnly lets callers read and change the rows themselves but not add, remove or
            // replace them in the list.
            get { return this.m_Rows.AsReadOnly(); }
        }

        /// <summary>1段目の項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectID1 { get { return this.m_Rows[0].SelectID; } set { this.m_Rows[0].SelectID = value; } }

        /// <summary>2段目の項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectID2 { get { return this.m_Rows[1].SelectID; } set { this.m_Rows[1].SelectID = value; } }

        /// <summary>3段目の項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectID3 { get { return this.m_Rows[2].SelectID; } set { this.m_Rows[2].SelectID = value; } }

        /// <summary>4段目の項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectID4 { get { return this.m_Rows[3].SelectID; } set { this.m_Rows[3].SelectID = value; } }

        /// <summary>5段目の項目</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KomokuID SelectID5 { get { return this.m_Rows[4].SelectID; } set { this.m_Rows[4].SelectID = value; } }

        /// <summary>
        /// 各段の項目の一覧を入れ、ControlProp の見出しと桁を各段に写します。項目の名称はシステム管理情報のものです。
        /// </summary>
        /// <param name="ids">選べる項目（先頭は「なし」）</param>
        /// <param name="sysInfo">システム管理情報</param>
        public void AddLabeledComboItems(List<KomokuID> ids, BESysInfo sysInfo)
        {
            // The two arrays line up the numbered properties so that index i belongs to row i + 1.
            // For example, RangeCodeLimitLength3 goes to m_Rows[2].
            PelrinixMultiOutputRangeControlProp prop = this.ControlProp;
            string[] labels = { prop.ComboBoxLabelText1, prop.ComboBoxLabelText2, prop.ComboBoxLabelText3, prop.ComboBoxLabelText4, prop.ComboBoxLabelText5 };
            // A limit of 0 tells the row to take the code length from the system information each
            // time its item changes.
            int[] limits = { prop.RangeCodeLimitLength1, prop.RangeCodeLimitLength2, prop.RangeCodeLimitLength3, prop.RangeCodeLimitLength4, prop.RangeCodeLimitLength5 };
            for (int i = 0; i < RowCount; i++)
            {
                // Every row receives the same ids list and sysInfo. Initialize resets each row's
                // selection, so any item chosen earlier is lost.
                this.m_Rows[i].Initialize(labels[i], ids, sysInfo, limits[i]);
            }
        }

        /// <summary>
        /// 税率マスターの税率を、税率別（KomokuID.ZeiritsuBetsu）を選んだ段の範囲の候補にします。
        /// その段の開始・終了は税率コードの桁数で、選んだときは最初と最後の税率（全部の税率）になります。
        /// </summary>
        /// <param name="taxs">税率（税率コードの順）</param>
        /// <param name="sysInfo">システム管理情報</param>
        public void InitializeTaxComboBox(IEnumerable<BETAX> taxs, BESysInfo sysInfo)
        {
            // Codes keep the order in which taxs yields them. A row uses the first as the range
            // start and the last as the range end.
            List<string> codes = new List<string>();
            // A null taxs produces an empty list, and rows then skip the tax prefill and fall back
            // to the normal code length.
            if (taxs != null)
            {
                foreach (BETAX tax in taxs)
                {
                    codes.Add(tax.ZeiRitsuCode);
                }
            }
            // All rows share the same list instance. A row reads it only when its item changes, so
            // rows already on ZeiritsuBetsu are not refilled by this call.
            foreach (PelrinixMultiOutputRangeRow row in this.m_Rows)
            {
                row.SetTaxCodes(codes);
            }
        }

        /// <summary>
        /// 段の範囲（開始・終了のコード）を返します。
        /// </summary>
        /// <param name="index">段（0 から）</param>
        public PelrinixMultiOutputRangeRow GetRow(int index)
        {
            // Valid indexes are 0 to 4. Any other index makes the List indexer throw
            // ArgumentOutOfRangeException.
            return this.m_Rows[index];
        }

        /// <summary>
        /// 参照画面で選んだコードを、参照ボタンを押した段の押した側（開始か終了）の欄に入れます。
        /// </summary>
        /// <param name="clickControl">参照を開いた操作の種類</param>
        /// <param name="code">コード</param>
        public void SetCodeText(RefDataEventArgs.ClickControlType clickControl, string code)
        {
            // No refer button has been pressed yet, so there is no field to fill.
            if (this.m_ReferRow == null)
            {
                return;
            }
            // The side comes from the click recorded in Row_ClickReferButton.
            if (this.m_ReferFrom)
            {
                this.m_ReferRow.FromCodeText = code;
            }
            else
            {
                this.m_ReferRow.ToCodeText = code;
            }
        }

        private void Row_Enter(object sender, EventArgs e)
        {
            // Every row sends the same StatusMsgCmb text, whichever row gained focus.
            this.FocusEnter?.Invoke(this, new GuideEventArgs(this.StatusMsgCmb));
        }

        private void Row_ClickReferButton(object sender, RefDataEventArgs e)
        {
            // The cast holds because the constructor subscribes this handler only to the rows'
            // ClickReferButton events.
            this.m_ReferRow = (PelrinixMultiOutputRangeRow)sender;
            // This is a reference comparison with the row's start button. Any other button counts
            // as the end side.
            this.m_ReferFrom = e.ReferButton == this.m_ReferRow.FromReferButton;
            // The row and side are recorded before the event is raised. A handler that opens the
            // reference screen and calls SetCodeText before returning therefore writes into the
            // right field.
            this.RangeCodeSetClickReferButton?.Invoke(this, e);
        }

        /// <summary>デザイナーが設定を始めます（各段には項目の一覧を入れるとき ControlProp を写します）。</summary>
        public void BeginInit()
        {
        }

        /// <summary>デザイナーが設定を終えます。</summary>
        public void EndInit()
        {
        }
    }
}
