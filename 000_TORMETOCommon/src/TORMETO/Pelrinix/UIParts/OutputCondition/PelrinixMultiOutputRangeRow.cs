/*
 * One row of the output range: a heading, an item dropdown and a start–end code range. Initialize
 * fills m_Ids and the dropdown items in parallel, so the dropdown's selected index picks the
 * KomokuID from m_Ids. Changing the item clears the range and enables it for any item except None.
 * ZeiritsuBetsu is prefilled from the tax codes; any other item gets its code length from the
 * configured limit or from the system information. Refer-button clicks are wrapped in
 * RefDataEventArgs and raised as ClickReferButton, and the handler's Cancel is passed back to the
 * range control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Code;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 出力範囲の指定欄の一段です。見出し、項目の一覧、コードの範囲（開始 ～ 終了）を並べます。
    /// 項目を選ぶと範囲を空にし、コードの桁を項目の桁にします。「なし」のときは範囲を入れられません。
    /// </summary>
    public partial class PelrinixMultiOutputRangeRow : FlowLayoutPanel
    {
        private readonly System.Windows.Forms.Label m_Label = new System.Windows.Forms.Label() { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly System.Windows.Forms.ComboBox m_ComboBox = new System.Windows.Forms.ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly PelrinixRangeCodeSet m_Range = new PelrinixRangeCodeSet();
        /// <summary>
        /// Runs parallel to m_ComboBox.Items: entry i is the KomokuID shown at dropdown index i.
        /// </summary>
        private readonly List<KomokuID> m_Ids = new List<KomokuID>();
        private BESysInfo m_SysInfo;
        /// <summary>
        /// A value of 0 means the code length comes from m_SysInfo for each selected item.
        /// </summary>
        private int m_LimitLength;
        /// <summary>
        /// Shared list from the owner, read only when the item changes to ZeiritsuBetsu.
        /// </summary>
        private List<string> m_TaxCodes;

        /// <summary>コンストラクタ</summary>
        /// <param name="number">段の番号（1 から）</param>
        public PelrinixMultiOutputRangeRow(int number)
        {
            this.Number = number;
            this.AutoSize = true;
            this.WrapContents = false;
            this.Margin = new Padding(0);
            this.Controls.Add(this.m_Label);
            this.Controls.Add(this.m_ComboBox);
            this.Controls.Add(this.m_Range);
            // The range stays disabled until an item other than None is selected.
            this.m_Range.Enabled = false;
            // Hooked in the constructor, so it runs before the handlers added by SetImeModes and
            // SetJigyosyaKubunCodes.
            this.m_ComboBox.SelectedIndexChanged += this.ComboBox_SelectedIndexChanged;
            // The code text is read when the button is pressed, so the event carries whatever the
            // field holds at that moment.
            this.m_Range.ClickFromReferButton2 += (sender, e) => this.OnClickReferButton(this.m_Range.FromReferButton, this.m_Range.FromCodeText, e);
            this.m_Range.ClickToReferButton2 += (sender, e) => this.OnClickReferButton(this.m_Range.ToReferButton, this.m_Range.ToCodeText, e);
        }

        /// <summary>段の番号（1 から）</summary>
        public int Number { get; private set; }

        /// <summary>範囲の参照ボタンが押されたときに起きます。</summary>
        public event EventHandler<RefDataEventArgs> ClickReferButton;

        /// <summary>選んでいる項目（一覧にない項目を入れると「なし」）</summary>
        public KomokuID SelectID
        {
            // An index of -1, meaning nothing is selected, is reported as None.
            get { return this.m_ComboBox.SelectedIndex >= 0 ? this.m_Ids[this.m_ComboBox.SelectedIndex] : KomokuID.None; }
            // IndexOf returns -1 for an id not in m_Ids, which clears the selection. The getter
            // then reports None.
            set { this.m_ComboBox.SelectedIndex = this.m_Ids.IndexOf(value); }
        }

        /// <summary>範囲の開始コード</summary>
        public string FromCodeText
        {
            get { return this.m_Range.FromCodeText; }
            // Null becomes an empty string before it reaches the range control.
            set { this.m_Range.FromCodeText = value ?? string.Empty; }
        }

        /// <summary>範囲の終了コード</summary>
        public string ToCodeText
        {
            get { return this.m_Range.ToCodeText; }
            set { this.m_Range.ToCodeText = value ?? string.Empty; }
        }

        /// <summary>開始の参照ボタン</summary>
        public Control FromReferButton
        {
            get { return this.m_Range.FromReferButton; }
        }

        /// <summary>終了の参照ボタン</summary>
        public Control ToReferButton
        {
            get { return this.m_Range.ToReferButton; }
        }

        /// <summary>
        /// 見出しと項目の一覧を入れます。項目がなければ段を隠します。
        /// </summary>
        /// <param name="label">見出し</param>
        /// <param name="ids">項目（先頭は「なし」）</param>
        /// <param name="sysInfo">システム管理情報（項目の名称と桁）</param>
        /// <param name="limitLength">コードの入力桁数（0 は項目の桁数）</param>
        public void Initialize(string label, List<KomokuID> ids, BESysInfo sysInfo, int limitLength)
        {
            this.m_SysInfo = sysInfo;
            // Stored for use on every later item change, not applied here.
            this.m_LimitLength = limitLength;
            this.m_Label.Text = label;
            // Both lists are cleared together so they stay index-aligned.
            this.m_Ids.Clear();
            this.m_ComboBox.Items.Clear();
            foreach (KomokuID id in ids)
            {
                this.m_Ids.Add(id);
                // Without sysInfo, or when it returns no name, the enum name is shown instead.
                string name = sysInfo != null ? sysInfo.GetName(id, false) : string.Empty;
                this.m_ComboBox.Items.Add(id == KomokuID.None ? "（なし）" : (string.IsNullOrEmpty(name) ? id.ToString() : name));
            }
            // An empty ids list hides the whole row.
            this.Visible = this.m_Ids.Count > 0;
            // When ids starts with None, this selects index 0, and the change handler then clears
            // and disables the range.
            this.SelectID = KomokuID.None;
        }

        /// <summary>税率別の段で使う税率コード（税率マスターの順）</summary>
        internal void SetTaxCodes(List<string> codes)
        {
            // The reference is kept, not a copy, and it is read only on the next item change.
            this.m_TaxCodes = codes;
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            KomokuID id = this.SelectID;
            // Clearing first means codes from the previous item never carry over to the new one.
            this.m_Range.FromCodeText = string.Empty;
            this.m_Range.ToCodeText = string.Empty;
            this.m_Range.Enabled = id != KomokuID.None;
            // For example, with tax codes "01", "02" and "10", the length becomes 2, the start
            // "01" and the end "10". The early return skips the configured length.
            if (id == KomokuID.ZeiritsuBetsu && this.m_TaxCodes != null && this.m_TaxCodes.Count > 0)
            {
                // Null entries count as length 0.
                this.m_Range.LimitLength = this.m_TaxCodes.Max(code => (code ?? string.Empty).Length);
                this.m_Range.FromCodeText = this.m_TaxCodes[0];
                this.m_Range.ToCodeText = this.m_TaxCodes[this.m_TaxCodes.Count - 1];
                return;
            }
            // For example, a configured limit of 4 gives 4 whatever the item. A limit of 0 with a
            // code length of 6 from sysInfo gives 6.
            int length = this.m_LimitLength > 0 ? this.m_LimitLength : (this.m_SysInfo != null ? this.m_SysInfo.GetCodeLength(id) : 0);
            // A length of 0 or less leaves the range's previous LimitLength unchanged.
            if (length > 0)
            {
                this.m_Range.LimitLength = length;
            }
        }

        private void OnClickReferButton(Control referButton, string code, System.ComponentModel.CancelEventArgs cancel)
        {
            // The event carries the current item, the button that was pressed and that field's
            // code, so the handler knows what to look up.
            RefDataEventArgs e = new RefDataEventArgs(this.SelectID, RefDataEventArgs.ClickControlType.ReferButton, referButton, DialogResult.None, code);
            this.ClickReferButton?.Invoke(this, e);
            // Passing Cancel back lets a handler cancel the click on the range control that raised
            // it.
            cancel.Cancel = e.Cancel;
        }
    }
}
