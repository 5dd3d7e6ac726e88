/*
 * Lets the user choose which order slips go into the order-form report (order-date range,
 * order-number range, supplier) and how the form is printed (format and issue numbering). The
 * constructor stacks the input controls; InitializeFormItemValues fills them from the controller's
 * CurrentCondition and OrderCondition; CheckErr normalizes and validates them;
 * RetrieveFormItemValues writes them back into those same objects. The format combo box uses one
 * fixed index mapping in both directions: 0 is MEI_HYOJI, 1 is JIMOYO, and index 2 onward maps to
 * FormatList[index - 2] with PrintType equal to ray_rayno + 101.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S3800
{
    /// <summary>
    /// 注文書の条件ダイアログです。発注伝票を選ぶ条件（発注日・注文No の範囲、発注先）と、注文書の設定（様式、番号の付け方）を入れます。
    /// 応用紙の印字内容は「印字内容」ボタンで開く印字内容の画面（ItemSelectDialog）で選びます。
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>発注日の範囲</summary>
        private readonly TormetoRangeDate RangeDateHachubi = new TormetoRangeDate() { Name = "RangeDateHachubi", AllowEmpty = true };

        /// <summary>注文No の範囲</summary>
        private readonly PelrinixRangeNumberBox RangeNumberBoxChumonNo = new PelrinixRangeNumberBox() { Name = "RangeNumberBoxChumonNo", LabelText = "注文No" };

        /// <summary>発注先（仕入先）コード</summary>
        private readonly TormetoCodeSet CodeSetHachusaki = new TormetoCodeSet() { Name = "CodeSetHachusaki", LabelText = "発注先" };

        /// <summary>様式（応用紙、印刷物、登録された様式）</summary>
        private readonly TormetoLabeledComboBox ComboBoxFormat = new TormetoLabeledComboBox() { Name = "ComboBoxFormat", LabelText = "様式", DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>発行番号（最終印刷伝票No＋１から）を付けるなら checked</summary>
        private readonly TormetoCheckBox CheckBoxAutoNo = new TormetoCheckBox() { Name = "CheckBoxAutoNo", Text = "発行番号を付ける", AutoSize = true };

        /// <summary>発行番号の最初の番号</summary>
        private readonly TormetoLabel LabelStartNo = new TormetoLabel() { Name = "LabelStartNo", AutoSize = true };

        /// <summary>印字内容ボタン</summary>
        private readonly TormetoButton ButtonOutputItem = new TormetoButton() { Name = "ButtonOutputItem", Text = "印字内容(&I)..." };

        /// <summary>
        /// コントローラを受け取り、条件欄を並べます。
        /// </summary>
        /// <param name="controller">注文書のコントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.Text = "条件設定";
            this.ClientSize = new Size(460, 330);
            this.RangeDateHachubi.RangeGroupBoxText = "発注日";
            Control[] rows = new Control[] { this.RangeDateHachubi, this.RangeNumberBoxChumonNo, this.CodeSetHachusaki, this.ComboBoxFormat, this.CheckBoxAutoNo, this.LabelStartNo };
            int top = 10;
            // Each row is given at least 24 px of height plus an 8 px gap. For example, a row 20
            // px high moves top from 10 to 42.
            foreach (Control row in rows)
            {
                row.Location = new Point(12, top);
                this.Controls.Add(row);
                top += Math.Max(row.Height, 24) + 8;
            }
            // Uses the combo box's Top, which the loop above has just set, so the button sits on
            // the same line as the format selector.
            this.ButtonOutputItem.Location = new Point(300, this.ComboBoxFormat.Top);
            this.Controls.Add(this.ButtonOutputItem);
            // top now points just below the last stacked row, so OK and Cancel land under all the
            // rows.
            this.ButtonOK.Location = new Point(200, top + 10);
            this.ButtonCancel.Location = new Point(300, top + 10);
            this.ButtonOutputItem.Click += (sender, e) => this.ClickOutputItemButton();
            // The print-content button is enabled only for the first two entries (応用紙 and 印刷物),
            // not for registered formats.
            this.ComboBoxFormat.ComboBox.SelectedIndexChanged += (sender, e) => this.ButtonOutputItem.Enabled = this.ComboBoxFormat.SelectedIndex < 2;
        }

        /// <summary>ReportControllerクラスのプロパティを隠蔽</summary>
        private new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 条件と注文書の設定を条件欄に入れます。様式は「応用紙」「印刷物」と登録された様式（RAYH）の順です。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            BES3800Condition condition = this.ReportController.CurrentCondition;
            BEOrderCondition order = this.ReportController.OrderCondition;
            this.RangeDateHachubi.FromIntDate = condition.HachubiFrom;
            this.RangeDateHachubi.ToIntDate = condition.HachubiTo;
            this.RangeNumberBoxChumonNo.MaxLength = 8;
            // A stored 0 means no bound and is shown as an empty field. TryParseNo turns an empty
            // field back into 0, so the value round-trips.
            this.RangeNumberBoxChumonNo.TextFrom = condition.ChumonNoFrom == 0 ? string.Empty : condition.ChumonNoFrom.ToString();
            this.RangeNumberBoxChumonNo.TextTo = condition.ChumonNoTo == 0 ? string.Empty : condition.ChumonNoTo.ToString();
            this.CodeSetHachusaki.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetHachusaki.CodeText = condition.HachusakiCode;

            // The list is cleared first so that initializing again does not add the entries twice.
            this.ComboBoxFormat.Items.Clear();
            this.ComboBoxFormat.Items.Add("応用紙");
            this.ComboBoxFormat.Items.Add("印刷物");
            this.ReportController.FormatList.ForEach(ray => this.ComboBoxFormat.Items.Add("F " + ray.ray_str0));
            // Finds the registered format whose ray_rayno + 101 equals the stored PrintType. For
            // example, ray_rayno 3 matches PrintType 104.
            int format = this.ReportController.FormatList.FindIndex(ray => ray.ray_rayno + 101 == order.PrintType);
            // JIMOYO selects index 1. A matched format at list position p selects p + 2. Anything
            // else, including MEI_HYOJI or a format no longer in the list, falls back to index 0.
            this.ComboBoxFormat.SelectedIndex = order.PrintType == (short)BEOrder.PrintType.JIMOYO ? 1 : format >= 0 ? format + 2 : 0;

            this.CheckBoxAutoNo.Checked = order.DenpyoNoType == BEOrder.DenpyoNoType.Auto;
            this.LabelStartNo.Text = "発行番号は " + order.StartDenpyoNo.ToString() + " から付けます。";
        }

        /// <summary>条件欄の値を確かめます（発注日の補完と前後の入れ替え）。</summary>
        protected override bool CheckErr()
        {
            // The date range is completed and put in order before the order numbers are checked.
            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();
            int from, to;
            // Empty fields pass as 0. Commas are removed first, so "1,234" is read as 1234.
            if (!TryParseNo(this.RangeNumberBoxChumonNo.TextFrom, out from) || !TryParseNo(this.RangeNumberBoxChumonNo.TextTo, out to))
            {
                TormetoMessageBox.ShowExclamation(this, "注文Noの指定が正しくありません。", this.ReportController.Caption);
                this.RangeNumberBoxChumonNo.Focus();
                return false;
            }
            // The swap happens only when both ends are given, because 0 means an open end. For
            // example, 500 to 100 becomes 100 to 500.
            if (from != 0 && to != 0 && from > to)
            {
                this.RangeNumberBoxChumonNo.TextFrom = to.ToString();
                this.RangeNumberBoxChumonNo.TextTo = from.ToString();
            }
            // The base check runs only after this dialog's own checks have passed.
            return base.CheckErr();
        }

        /// <summary>条件欄の値を条件と注文書の設定に入れます。</summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            BES3800Condition condition = this.ReportController.CurrentCondition;
            BEOrderCondition order = this.ReportController.OrderCondition;
            condition.HachubiFrom = this.RangeDateHachubi.FromIntDate;
            condition.HachubiTo = this.RangeDateHachubi.ToIntDate;
            int no;
            // Text that cannot be parsed is also stored as 0, the same as an open bound.
            condition.ChumonNoFrom = TryParseNo(this.RangeNumberBoxChumonNo.TextFrom, out no) ? no : 0;
            condition.ChumonNoTo = TryParseNo(this.RangeNumberBoxChumonNo.TextTo, out no) ? no : 0;
            // A null code becomes an empty string, and surrounding spaces are removed.
            condition.HachusakiCode = (this.CodeSetHachusaki.CodeText ?? string.Empty).Trim();

            int index = this.ComboBoxFormat.SelectedIndex;
            // This is the inverse of the mapping used when the combo box is filled. Index -1
            // (nothing selected) also gives MEI_HYOJI. For example, index 4 gives
            // FormatList[2].ray_rayno + 101.
            order.PrintType = index <= 0 ? (short)BEOrder.PrintType.MEI_HYOJI
                : index == 1 ? (short)BEOrder.PrintType.JIMOYO
                : (short)(this.ReportController.FormatList[index - 2].ray_rayno + 101);
            // When the box is unchecked, the order number is used as the slip number instead of an
            // issue number.
            order.DenpyoNoType = this.CheckBoxAutoNo.Checked ? BEOrder.DenpyoNoType.Auto : BEOrder.DenpyoNoType.ChumonNo;
        }

        /// <summary>番号の欄を読みます（空は 0）。</summary>
        private static bool TryParseNo(string text, out int no)
        {
            no = 0;
            // Null or empty text returns true with no left at 0. Otherwise the result is
            // int.TryParse's, which also leaves no at 0 when it fails. Only commas are stripped
            // before parsing.
            return string.IsNullOrEmpty(text) || int.TryParse(text.Replace(",", string.Empty), out no);
        }
    }
}
