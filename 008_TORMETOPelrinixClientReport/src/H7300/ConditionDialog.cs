/*
 * Edits the H7300 report conditions held in ReportController.CurrentCondition. OnCreateControl
 * sets input limits from system settings and fills the output-item list, and
 * InitializeFormItemValues copies the stored condition into the controls. The change handlers then
 * keep dependent controls in step. Paper and detail-format choices reshape the output items, and
 * the code fields look up master names through the controller. ClickOkButton runs CheckErr, whose
 * Complete calls settle the typed values, and only then calls RetrieveFormItemValues to write the
 * controls back into CurrentCondition. Several combo box indexes are cast straight to and from
 * condition enums, so item order must match the enum values.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>コントローラインスタンスを取得します。</summary>
        private ReportController ReportController
        {
            // The constructor only accepts a ReportController and passes it to the base, so this
            // downcast of the base-class controller holds for every instance.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>タブボタンで次コントロールに移動したかどうか</summary>
        private bool IsValidate { get; set; }

        /// <summary>
        /// The controller is handed to the base before InitializeComponent runs, so the base
        /// members that the designer code touches (BaseMultiOutputRange, the buttons) already
        /// exist.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Builds the controls and wires every event handler used below.
            InitializeComponent();

            // AutoSize is switched on after InitializeComponent, so the three flow panels shrink
            // or grow to their content instead of keeping their fixed designer sizes.
            // OnCreateControl depends on this when it derives the form height from
            // tormetoFlowLayoutPanel1.
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel1.AutoSize = true;
        }

        /// <summary>
        /// Restricts the detail-format choices to suit the chosen paper, then refreshes the output
        /// items.
        /// </summary>
        private void ComboBoxPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected yet, which can happen while items are
            // reloaded. The handler returns early so that UpdateOutputItems never runs against an
            // unset paper.
            if (this.ComboBoxPaper.SelectedIndex == -1)
            {
                return;
            }

            // 応用用紙(罫線付き②)
            if (this.ComboBoxPaper.SelectedIndex == 4)
            {
                // The fifth paper choice allows only one detail format. The format list is rebuilt
                // with that single item and forced to index 0.
                this.ComboBoxYoshiki.Items.Clear();
                this.ComboBoxYoshiki.Items.Add("品名明細");
                this.ComboBoxYoshiki.SelectedIndex = 0;
            }
            else
            {
                // For the other papers, the current format index is saved before the list is
                // rebuilt with both items and then restored. For example, after coming back from
                // paper index 4, the saved index is 0, so the first format remains selected.
                int index = this.ComboBoxYoshiki.SelectedIndex;
                this.ComboBoxYoshiki.Items.Clear();
                this.ComboBoxYoshiki.Items.Add("品名明細");
                this.ComboBoxYoshiki.Items.Add("伝票明細");
                this.ComboBoxYoshiki.SelectedIndex = index;
            }

            // UpdateOutputItems reads the paper index, so it runs after the format list is
            // settled.
            this.UpdateOutputItems();
        }

        /// <summary>
        /// A format change alters which output items apply, so the item list is refreshed unless
        /// the selection is empty.
        /// </summary>
        private void ComboBoxYoshiki_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ComboBoxYoshiki.SelectedIndex == -1)
            {
                return;
            }
            this.UpdateOutputItems();
        }

        /// <summary>
        /// A change in any checked item can affect dependent items (for example, SpotYusen follows
        /// UriageDenpyoTekiyo), so the whole rule set is reapplied.
        /// </summary>
        private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e)
        {
            this.UpdateOutputItems();
        }

        /// <summary>
        /// Opens the closing-day search. A chosen row fills both code and name, with the code
        /// zero-padded to two digits (7 becomes "07"), to match FillZeroLength 2 on this field.
        /// </summary>
        private void CodeSetSmb_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var search = new PelrinixRefController( this.ReportController.SysInfo , this.ReportController.ClientInfo ).ShowSmb( this, this.CodeSetSmb.ReferButton, PelrinixKanApplicationType.Uriage, BumonOutputType.Check );
            // A cancelled or empty search sets e.Cancel, which tells the code control that the
            // lookup did not produce a value.
            if (search.DialogStatus != DialogResult.Cancel &&
                search.Target != null)
            {
                this.CodeSetSmb.CodeText = search.Target.smb_smb.ToString("0#");
                this.CodeSetSmb.NameText = search.Target.smb_mei;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A numeric code is resolved through SetSmbProp, which reformats the code and fills the
        /// name. Non-numeric text keeps the typed code but clears the name, so no stale name is
        /// left beside a code that no longer matches.
        /// </summary>
        private void CodeSetSmb_CodeTextValidating2( object sender , ValidatingEventArgs e )
        {
            short code;
            if ( short.TryParse( this.CodeSetSmb.CodeText , out code ) )
            {
                this.SetSmbProp( code );
            }
            else
            {
                this.CodeSetSmb.NameText = string.Empty;
            }
        }

        /// <summary>
        /// Department search, seeded with the current code. On success, the code and name come from
        /// the selected row. Otherwise the event is cancelled.
        /// </summary>
        private void CodeSetSection_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var search = new PelrinixRefController( this.ReportController.SysInfo , this.ReportController.ClientInfo ).ShowEmsb( this, this.CodeSetSection.ReferButton, this.CodeSetSection.CodeText, BumonOutputType.Check );
            if (search.DialogStatus != DialogResult.Cancel &&
                search.Target != null)
            {
                this.CodeSetSection.CodeText = search.Target.emsb_kbn;
                this.CodeSetSection.NameText = search.Target.emsb_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every validation re-resolves the typed department code. An unknown code stays as typed,
        /// with an empty name.
        /// </summary>
        private void CodeSetSection_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            this.SetBmnProp(this.CodeSetSection.CodeText);
        }

        /// <summary>
        /// Staff search, seeded with the current code and handled the same way as the department
        /// search.
        /// </summary>
        private void CodeSetCharge_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var search = new PelrinixRefController( this.ReportController.SysInfo , this.ReportController.ClientInfo ).ShowEmst( this, this.CodeSetCharge.ReferButton, this.CodeSetCharge.CodeText, BumonOutputType.Check );
            if (search.DialogStatus != DialogResult.Cancel &&
                search.Target != null)
            {
                this.CodeSetCharge.CodeText = search.Target.emst_kbn;
                this.CodeSetCharge.NameText = search.Target.emst_str;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Resolves the typed staff code. An unknown code stays as typed, with an empty name.
        /// </summary>
        private void CodeSetCharge_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            this.SetTantosyaProp(this.CodeSetCharge.CodeText);
        }

        /// <summary>
        /// Customer search for the lower bound of the range. Only the code is written back, because
        /// this range control shows no name.
        /// </summary>
        private void RangeCodeSetTms_ClickFromReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var search = new PelrinixRefController( this.ReportController.SysInfo , this.ReportController.ClientInfo ).ShowTms( this, this.RangeCodeSetTms.FromReferButton, SakuinMasterTypeTms.CodeIkkatsu, 0, OnOffType.Off, this.RangeCodeSetTms.FromCodeText, BumonOutputType.Check );
            if (search.DialogStatus != DialogResult.Cancel &&
                search.Target != null)
            {
                this.RangeCodeSetTms.FromCodeText = search.Target.TokuisakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Customer search for the upper bound, seeded with the current To code. On success, only
        /// the To code changes.
        /// </summary>
        private void RangeCodeSetTms_ClickToReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var search = new PelrinixRefController( this.ReportController.SysInfo , this.ReportController.ClientInfo ).ShowTms(
                this, this.RangeCodeSetTms.ToReferButton, SakuinMasterTypeTms.CodeIkkatsu, 0, OnOffType.Off, this.RangeCodeSetTms.ToCodeText, BumonOutputType.Check );
            if (search.DialogStatus != DialogResult.Cancel &&
                search.Target != null)
            {
                this.RangeCodeSetTms.ToCodeText = search.Target.TokuisakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The delivery-name choice applies only to the first grouping option. Selecting any other
        /// grouping disables it. RetrieveFormItemValues still stores the disabled control's index.
        /// </summary>
        private void ComboBoxBunrui_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ComboBoxBunrui.SelectedIndex == -1)
            {
                return;
            }
            // 納入先別・日付順
            var enableNonyusaki = this.ComboBoxBunrui.SelectedIndex == 0;
            this.ComboBoxNonyusaki.Enabled = enableNonyusaki;
        }

        private void MultiCheckBoxTarget_ItemCheckedChanged(object sender, MultiCheckItemEventArgs e)
        {
            // Item index 3 is the fourth target checkbox, the one stored as IsKessai. It alone
            // drives the KessaiInfo output item. The other target boxes do not touch the output
            // list.
            if (e.ItemIndex == 3)
            {
                this.pelrinixCheckedListBox1.UpdateItem("KessaiInfo", this.MultiCheckBoxTarget.GetSelected(3));
            }
        }

        /// <summary>
        /// Records the direction of keyboard navigation before the base class handles the key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = (keyData & Keys.KeyCode);
            Keys shift_key = (keyData & Keys.Modifiers);

            // Tab or Enter without Shift, or Right or Down, counts as forward movement. For
            // example, Shift+Tab fails this test and falls through to the backward branch.
            if ((shift_key != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                (key == Keys.Right || key == Keys.Down))
            // Tab Enter →
            {
                this.IsValidate = true;
            }
            else if ((shift_key == Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                     (key == Keys.Left || key == Keys.Up))
            // ← Shift+Tab Shift+Enter
            {
                // Shift+Tab, Shift+Enter, Left or Up count as backward movement. Any other key
                // leaves IsValidate unchanged.
                this.IsValidate = false;
            }

            // The key is always passed on, so normal dialog navigation is unaffected by the flag.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Applies system-wide settings before the base creates the controls, and fits the form
        /// height afterwards.
        /// </summary>
        protected override void OnCreateControl()
        {
            // The calendar style and the first focused part of the date range come from system and
            // input settings, not from the designer.
            this.RangeDateYMD.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateYMD.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Each code field's allowed length comes from the system's configured digit count for
            // that master, overriding any designer value.
            this.CodeSetSection.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetSection.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            this.CodeSetCharge.LimitLength = this.ReportController.SysInfo.TantosyaKeta;
            this.CodeSetCharge.ImeMode = this.ReportController.KomokuItemImeMode.TantousyaCode;

            this.RangeCodeSetTms.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.RangeCodeSetTms.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;

            // 出力チェックボックス
            this.pelrinixCheckedListBox1.Items.Clear();
            // The item list must be filled here, before InitializeFormItemValues and
            // UpdateOutputItems address items by key. The Irisu, Tani, SyohinMei2 and Kikaku
            // captions are built from system-defined names.
            this.pelrinixCheckedListBox1.AddRangeListBoxItems(
                this.CreateOutputItemCollection().ToArray());

            // The base call comes before the height calculation, so the layout it performs is
            // already reflected in the panel size.
            base.OnCreateControl();

            // Height = main panel bottom edge (Top + Height + bottom margin) + OK button height +
            // its vertical margins + status bar height. For example, with a top of 57 and a zero
            // margin, a 600-pixel panel gives 657 before the button and status bar are added.
            int inhight = this.tormetoFlowLayoutPanel1.Height + this.tormetoFlowLayoutPanel1.Top + this.tormetoFlowLayoutPanel1.Margin.Bottom +
                     this.ButtonOK.Height + this.ButtonOK.Margin.Vertical +
                     this.StatusBar.Height;
            // Only the height changes. The designer width is kept.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, inhight);
        }

        /// <summary>
        /// Loads the stored condition into the controls, after the base loads its own items.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // 初期表示項目
            this.RangeDateYMD.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The date range is stored as integer dates and set directly on the range control.
            this.RangeDateYMD.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // Codes go through the Set*Prop helpers so that names are looked up. A closing day
            // stored as -1 (the "unset" value written by RetrieveFormItemValues) shows as an empty
            // code.
            this.SetSmbProp(this.ReportController.CurrentCondition.SeikyuShimebi);

            this.SetBmnProp(this.ReportController.CurrentCondition.BumonCode);

            this.SetTantosyaProp(this.ReportController.CurrentCondition.TantosyaCode);
            // Customer codes are set without lookup, because the range control carries no names.
            this.RangeCodeSetTms.FromCodeText = this.ReportController.CurrentCondition.TokuisakiCodeFrom;
            this.RangeCodeSetTms.ToCodeText = this.ReportController.CurrentCondition.TokuisakiCodeTo;

            // 期間売上が無く、差引残高が有る得意先
            this.CheckBoxNothingUriage.Checked = this.ReportController.CurrentCondition.IsNothingUriageAndExistZandaka;

            // 出力対象
            this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsGensyu);
            // Target checkbox indexes 0 to 3 follow the designer item order and map to IsGensyu,
            // IsCard, IsSonota and IsKessai. The same order is used in RetrieveFormItemValues.
            this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsCard);
            this.MultiCheckBoxTarget.SetSelected(2, this.ReportController.CurrentCondition.IsSonota);
            this.MultiCheckBoxTarget.SetSelected(3, this.ReportController.CurrentCondition.IsKessai);

            // 元帳用紙
            this.ComboBoxPaper.SelectedIndex = (int)this.ReportController.CurrentCondition.Paper;
            // The paper index is set first, so the format list has been rebuilt for that paper
            // before MeisaiSyoshiki is applied to it.
            this.LabeledNumberBoxPage.NumberText = this.ReportController.CurrentCondition.StartPage.ToString();

            // 明細欄書式
            this.ComboBoxYoshiki.SelectedIndex = (int)this.ReportController.CurrentCondition.MeisaiSyoshiki;

            // 明細欄分類
            this.ComboBoxBunrui.SelectedIndex = (int)this.ReportController.CurrentCondition.MeisaiBunrui;

            // 納入先名
            this.ComboBoxNonyusaki.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputNonyusakiMeiType;

            // 残高
            this.ComboBoxZandaka.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputZandaka;

            // 消費税
            this.ComboBoxSyohizei.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSyohizei;

            // 出力項目
            this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoGokeiKingaku" , this.ReportController.CurrentCondition.IsDenpyoGokei, true);
            // The three-argument UpdateItem calls restore each item's saved state by key. The keys
            // must match those created in CreateOutputItemCollection.
            this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoTekiyo"       , this.ReportController.CurrentCondition.IsUriageTekiyo, true);
            this.pelrinixCheckedListBox1.UpdateItem("SpotYusen"                , this.ReportController.CurrentCondition.IsSpot, true);
            this.pelrinixCheckedListBox1.UpdateItem("NyukinDenpyoTekiyo"       , this.ReportController.CurrentCondition.IsNyukinTekiyo, true);
            this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark"           , this.ReportController.CurrentCondition.IsZeiShikibetsu, true);
            this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu"             , this.ReportController.CurrentCondition.IsIriHako, true);
            this.pelrinixCheckedListBox1.UpdateItem("Tani"                     , this.ReportController.CurrentCondition.IsTani, true);
            this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2"               , this.ReportController.CurrentCondition.IsSyohinMei2, true);
            this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size"        , this.ReportController.CurrentCondition.IsKikakuColorSize, true);
            this.pelrinixCheckedListBox1.UpdateItem("Biko"                     , this.ReportController.CurrentCondition.IsBiko, true);
            this.pelrinixCheckedListBox1.UpdateItem("TegataNo_KirokuNo"        , this.ReportController.CurrentCondition.IsTegataNoKirokuNo, true);
            this.pelrinixCheckedListBox1.UpdateItem("KessaiInfo"               , this.ReportController.CurrentCondition.IsKessaiInfo, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu"                 , this.ReportController.CurrentCondition.IsZeiritsu, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", this.ReportController.CurrentCondition.IsKeigenZeiritsuMark, true);
            this.pelrinixCheckedListBox1.UpdateItem("ZeiritsuBetsu"            , this.ReportController.CurrentCondition.IsZeiritsuUchiwake, true);
            // Reapplies the format and paper rules after restoring the saved states, so the last
            // word belongs to those rules for the items they cover.
            this.UpdateOutputItems();

            // その他
            this.CheckBoxFeedPaper.Checked = this.ReportController.CurrentCondition.FeedPaper;
        }

        /// <summary>
        /// Writes every control back into CurrentCondition. It is called from ClickOkButton after
        /// CheckErr has completed pending input.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateYMD.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateYMD.ToIntDate;

            // A closing-day code that does not parse as short, including empty text, is stored as
            // -1. SetSmbProp later shows -1 as an empty code.
            short smb = 0;
            if (short.TryParse(this.CodeSetSmb.CodeText, out smb))
            {
                this.ReportController.CurrentCondition.SeikyuShimebi = smb;
            }
            else
            {
                this.ReportController.CurrentCondition.SeikyuShimebi = -1;
            }


            // Codes are trailing-trimmed before storage, and the trimmed value is written back to
            // the control, so what is displayed matches what is saved.
            this.ReportController.CurrentCondition.BumonCode = this.CodeSetSection.CodeText.TrimEnd();
            this.CodeSetSection.CodeText = this.ReportController.CurrentCondition.BumonCode;

            this.ReportController.CurrentCondition.TantosyaCode = this.CodeSetCharge.CodeText.TrimEnd();
            this.CodeSetCharge.CodeText = this.ReportController.CurrentCondition.TantosyaCode;

            this.ReportController.CurrentCondition.TokuisakiCodeFrom = this.RangeCodeSetTms.FromCodeText.TrimEnd();
            this.RangeCodeSetTms.FromCodeText = this.ReportController.CurrentCondition.TokuisakiCodeFrom;
            this.ReportController.CurrentCondition.TokuisakiCodeTo = this.RangeCodeSetTms.ToCodeText.TrimEnd();
            this.RangeCodeSetTms.ToCodeText = this.ReportController.CurrentCondition.TokuisakiCodeTo;

            // A single customer code is always cleared here. Only the From/To range is carried
            // from this dialog.
            this.ReportController.CurrentCondition.TokuisakiCode = string.Empty;

            this.ReportController.CurrentCondition.IsNothingUriageAndExistZandaka = this.CheckBoxNothingUriage.Checked;

            // Indexes must stay in step with the SetSelected calls in InitializeFormItemValues.
            this.ReportController.CurrentCondition.IsGensyu = this.MultiCheckBoxTarget.GetSelected(0);
            this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxTarget.GetSelected(1);
            this.ReportController.CurrentCondition.IsSonota = this.MultiCheckBoxTarget.GetSelected(2);
            this.ReportController.CurrentCondition.IsKessai = this.MultiCheckBoxTarget.GetSelected(3);
         
            // The cast relies on the paper item order matching YoshiType values. An index of -1 is
            // cast unchecked.
            this.ReportController.CurrentCondition.Paper = (YoshiType)this.ComboBoxPaper.SelectedIndex;

            // StartPage falls back to 1 for text that does not parse or for values below 1. For
            // example, "abc" gives 1, "0" gives 1, and "12" gives 12.
            int pageNo = 1;
            if (int.TryParse(this.LabeledNumberBoxPage.NumberText, out pageNo))
            {
                if (pageNo < 1)
                {
                    this.ReportController.CurrentCondition.StartPage = 1;
                }
                else
                {
                    this.ReportController.CurrentCondition.StartPage = pageNo;
                }
            }
            else
            {
                this.ReportController.CurrentCondition.StartPage = 1;
            }

            // These casts assume each combo box's item order matches its enum, the same mapping
            // used in reverse when the values are loaded.
            this.ReportController.CurrentCondition.MeisaiSyoshiki = (MeisaiSyoshikiType)this.ComboBoxYoshiki.SelectedIndex;
            this.ReportController.CurrentCondition.MeisaiBunrui = (MeisaiBunruiType)this.ComboBoxBunrui.SelectedIndex;
            this.ReportController.CurrentCondition.OutputNonyusakiMeiType = (OutputTorihikisakiMeiType)this.ComboBoxNonyusaki.SelectedIndex;
            this.ReportController.CurrentCondition.OutputZandaka = (ZandakaOutputType)this.ComboBoxZandaka.SelectedIndex;
            this.ReportController.CurrentCondition.OutputSyohizei = (ZeiOutputType)this.ComboBoxSyohizei.SelectedIndex;

            // Each flag reads the checked state of the item with the same key that was used to
            // restore it.
            this.ReportController.CurrentCondition.IsDenpyoGokei = this.pelrinixCheckedListBox1.GetItemChecked("UriageDenpyoGokeiKingaku");
            this.ReportController.CurrentCondition.IsUriageTekiyo = this.pelrinixCheckedListBox1.GetItemChecked("UriageDenpyoTekiyo");
            this.ReportController.CurrentCondition.IsSpot = this.pelrinixCheckedListBox1.GetItemChecked("SpotYusen");
            this.ReportController.CurrentCondition.IsNyukinTekiyo = this.pelrinixCheckedListBox1.GetItemChecked("NyukinDenpyoTekiyo");
            this.ReportController.CurrentCondition.IsZeiShikibetsu = this.pelrinixCheckedListBox1.GetItemChecked("ShikibetsuMark");
            this.ReportController.CurrentCondition.IsIriHako = this.pelrinixCheckedListBox1.GetItemChecked("Irisu_Hakosu");
            this.ReportController.CurrentCondition.IsTani = this.pelrinixCheckedListBox1.GetItemChecked("Tani");
            this.ReportController.CurrentCondition.IsSyohinMei2 = this.pelrinixCheckedListBox1.GetItemChecked("SyohinMei2");
            this.ReportController.CurrentCondition.IsKikakuColorSize = this.pelrinixCheckedListBox1.GetItemChecked("Kikaku_Color_Size");
            this.ReportController.CurrentCondition.IsBiko = this.pelrinixCheckedListBox1.GetItemChecked("Biko");
            this.ReportController.CurrentCondition.IsTegataNoKirokuNo = this.pelrinixCheckedListBox1.GetItemChecked("TegataNo_KirokuNo");
            this.ReportController.CurrentCondition.IsKessaiInfo = this.pelrinixCheckedListBox1.GetItemChecked("KessaiInfo");
            this.ReportController.CurrentCondition.IsZeiritsu = this.pelrinixCheckedListBox1.GetItemChecked("ZeiRitsu");
            this.ReportController.CurrentCondition.IsKeigenZeiritsuMark = this.pelrinixCheckedListBox1.GetItemChecked("ZeiRitsu_KeigenZeiRitsuMark");
            this.ReportController.CurrentCondition.IsZeiritsuUchiwake = this.pelrinixCheckedListBox1.GetItemChecked("ZeiritsuBetsu");

            this.ReportController.CurrentCondition.FeedPaper = this.CheckBoxFeedPaper.Checked;

            // The display mode is reset on every retrieve. SelectMode is set only for Print output
            // and otherwise keeps its previous value.
            this.ReportController.CurrentCondition.ExecDisplay = BEH7300.ExecDisplayType.NoDisplay;
            if (this.OutputCategoryType == OutputCategoryType.Print )
            {
                this.ReportController.CurrentCondition.SelectMode = BEH7300.SelectModeType.Print;
            }
        }

        /// <summary>
        /// Validates, saves the conditions, and handles PDF output separately.
        /// </summary>
        protected override void ClickOkButton()
        {
            // PDF output requires the ExecInvoice permission. Without it, the click is refused
            // just as a failed CheckErr would be. Because of the || order, CheckErr is not run
            // when the permission check fails.
            if ( ( this.OutputCategoryType == OutputCategoryType.Pdf                                                           &&
                   !this.ReportController.HasPermission( PelrinixPermTypes.ExecInvoice ) )                                          ||
                 !this.CheckErr() )
            {
                // Clearing CheckValue marks the OK attempt as failed for the base class.
                this.CheckValue = false;
                return;
            }

            // The controls must be written into CurrentCondition before IsConditionChanged runs,
            // so that the comparison sees the new values.
            this.RetrieveFormItemValues();

            this.m_IsOkButtonClicked = true;

            // ClearForm runs only when the conditions differ from what the controller tracks as
            // current.
            if (this.ReportController.IsConditionChanged())
            {
                this.ReportController.ClearForm();
            }

            // PDF goes through a further output-condition dialog instead of the normal OK path.
            if ( this.OutputCategoryType == OutputCategoryType.Pdf )
            {
                this.ReportController.ShowOutputConditionDialog( this , OutputMethodType.XPandPdf );
                // StartPage is re-read into the page box after that dialog, so the box reflects
                // the condition's value. CheckValue is then cleared.
                this.LabeledNumberBoxPage.NumberText = this.ReportController.CurrentCondition.StartPage.ToString();
                this.CheckValue = false;
                return;
            }
        }

        /// <summary>
        /// 妥当性チェックを行います。
        /// </summary>
        protected override bool CheckErr()
        {
            // CompleteCurrent and Exchange run before the checks, so the From and To values are
            // settled first.
            this.RangeDateYMD.CompleteCurrent();
            this.RangeDateYMD.Exchange();
            // Both dates must be strictly later than the deletion date. A From date equal to
            // DelYMD is rejected, and focus moves to the failing end.
            if (this.RangeDateYMD.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                this.RangeDateYMD.FocusFrom();
                return false;
            }
            if (this.RangeDateYMD.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                this.RangeDateYMD.FocusTo();
                return false;
            }

            // Completes the remaining inputs so that the later RetrieveFormItemValues reads
            // finished values. These steps cannot fail here. Only the base check can still reject.
            this.CodeSetSmb.CompleteCodeText();
            this.CodeSetSection.CompleteCodeText();
            this.CodeSetCharge.CompleteCodeText();
            this.RangeCodeSetTms.CompleteCurrent();

            this.LabeledNumberBoxPage.CompleteValue();

            return base.CheckErr();
        }

        /// <summary>
        /// コントロールがフォーカスを取得した際、ステータスバーにメッセージを表示します。
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Only the base behaviour is applied.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 表示可能な出力項目のコレクションを作成します
        /// </summary>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Creates fifteen items. Their keys are the names used by every UpdateItem and
            // GetItemChecked call in this class.
            var list = new List<PelrinixListBoxItem>();
            // Captions are joined from system names, for example KikakuMei, ColorMei and SizeMei
            // joined with "、", and IrisuMei and HakosuMei joined with "/".
            var kikakuColorSize = this.ReportController.SysInfo.KikakuMei
                                  + "、" + this.ReportController.SysInfo.ColorMei
                                  + "、" + this.ReportController.SysInfo.SizeMei;
            var irisuHakosu = this.ReportController.SysInfo.IrisuMei + "/" + this.ReportController.SysInfo.HakosuMei;
            list.Add(new PelrinixListBoxItem("UriageDenpyoGokeiKingaku", "売上伝票毎の合計金額"));
            list.Add(new PelrinixListBoxItem("UriageDenpyoTekiyo", "売上伝票の摘要"));
            list.Add(new PelrinixListBoxItem("SpotYusen", "摘要欄はｽﾎﾟｯﾄ得意先名称を優先"));
            list.Add(new PelrinixListBoxItem("NyukinDenpyoTekiyo", "入金伝票の摘要"));
            list.Add(new PelrinixListBoxItem("ShikibetsuMark", "税込、非課税明細の識別印"));
            list.Add(new PelrinixListBoxItem("Irisu_Hakosu", irisuHakosu));
            list.Add(new PelrinixListBoxItem("Tani", this.ReportController.SysInfo.TaniMei));
            list.Add(new PelrinixListBoxItem("SyohinMei2", this.ReportController.SysInfo.SyohinMei2Mei));
            list.Add(new PelrinixListBoxItem("Kikaku_Color_Size", kikakuColorSize));
            list.Add(new PelrinixListBoxItem("Biko", "備考"));
            list.Add(new PelrinixListBoxItem("TegataNo_KirokuNo", "手形番号・記録番号"));
            list.Add(new PelrinixListBoxItem("KessaiInfo", "決済情報"));
            list.Add(new PelrinixListBoxItem("ZeiRitsu", "税率"));
            list.Add(new PelrinixListBoxItem("ZeiRitsu_KeigenZeiRitsuMark", "軽減税率マーク"));
            list.Add(new PelrinixListBoxItem("ZeiritsuBetsu", "税率別内訳"));
            return list;
        }

        /// <summary>
        /// 出力項目のチェック状態を更新する
        /// </summary>
        private void UpdateOutputItems()
        {
            // 書式が明細(品名明細)
            if (this.ComboBoxYoshiki.SelectedIndex == (int)MeisaiSyoshikiType.HinmeiMeisai)
            {
                // Product-detail format. These items get true, except that SpotYusen takes the
                // current checked state of UriageDenpyoTekiyo.
                this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoGokeiKingaku", true);
                this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoTekiyo", true);
                this.pelrinixCheckedListBox1.UpdateItem("SpotYusen", this.pelrinixCheckedListBox1.GetItemChecked("UriageDenpyoTekiyo"));
                this.pelrinixCheckedListBox1.UpdateItem("NyukinDenpyoTekiyo", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark", true);
                this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu", true);
                // Tani is false only for paper index 0.
                if (this.ComboBoxPaper.SelectedIndex == 0 )
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Tani", false);
                }
                else
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Tani", true);
                }
                // Kikaku_Color_Size and Biko are false for paper indexes 0 and 1, and true
                // otherwise.
                if (this.ComboBoxPaper.SelectedIndex == 0
                    ||
                    this.ComboBoxPaper.SelectedIndex == 1)
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", false);
                    this.pelrinixCheckedListBox1.UpdateItem("Biko", false);
                }
                else
                {
                    this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", true);
                    this.pelrinixCheckedListBox1.UpdateItem("Biko", true);
                }
                // SyohinMei2 is true only for paper indexes 2 and 4.
                if ( this.ComboBoxPaper.SelectedIndex == 2
                    ||
                    this.ComboBoxPaper.SelectedIndex == 4)
                {
                    this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", true);
                }
                else
                {
                    this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", false);
                }
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu", true);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", true);
            }
            // 書式が伝票明細
            else
            {
                // Any format other than product detail, including an unset index of -1, takes this
                // branch. Most items get false here, except SpotYusen and NyukinDenpyoTekiyo.
                this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoGokeiKingaku", false);
                this.pelrinixCheckedListBox1.UpdateItem("UriageDenpyoTekiyo", false);
                this.pelrinixCheckedListBox1.UpdateItem("SpotYusen", true);
                this.pelrinixCheckedListBox1.UpdateItem("NyukinDenpyoTekiyo", true);
                this.pelrinixCheckedListBox1.UpdateItem("ShikibetsuMark", false);
                this.pelrinixCheckedListBox1.UpdateItem("Irisu_Hakosu", false);
                this.pelrinixCheckedListBox1.UpdateItem("Tani", false);
                this.pelrinixCheckedListBox1.UpdateItem("SyohinMei2", false);
                this.pelrinixCheckedListBox1.UpdateItem("Kikaku_Color_Size", false);
                this.pelrinixCheckedListBox1.UpdateItem("Biko", false);
                
                this.pelrinixCheckedListBox1.UpdateItem("TegataNo_KirokuNo", false);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu", false);
                this.pelrinixCheckedListBox1.UpdateItem("ZeiRitsu_KeigenZeiRitsuMark", false);
            }
            // These two calls run after either branch. KessaiInfo always follows the fourth target
            // checkbox, matching MultiCheckBoxTarget_ItemCheckedChanged.
            this.pelrinixCheckedListBox1.UpdateItem("TegataNo_KirokuNo", true);
            this.pelrinixCheckedListBox1.UpdateItem("KessaiInfo", this.MultiCheckBoxTarget.GetSelected(3));
        }

        /// <summary>
        /// 桁数ダイアログを表示するメソッド
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog works through a controller built on the current condition and
            // system info.
            var controller = new OutputDigitsDialogController(this.ReportController.CurrentCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On Cancel or any result other than OK, nothing is copied back.
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // Only the SyohinMei2 display digit count is taken from the dialog's condition.
            // Nothing else from it is copied.
            this.ReportController.CurrentCondition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
        }

        /// <summary>
        /// 請求書締日プロパティ追従メソッド
        /// </summary>
        private void SetSmbProp( short code )
        {
            // Looks up the closing day. A null result keeps the code but clears the name.
            var seikyusimebi = this.ReportController.GetShimebi(code);
            if (seikyusimebi == null)
            {
                // Negative codes show as empty, and other codes are zero-padded. For example, -1
                // gives "", and 3 gives "03".
                this.CodeSetSmb.CodeText = code < 0 ? string.Empty : code.ToString("0#");
                this.CodeSetSmb.NameText = string.Empty;
                return;
            }
            // On a match, both code and name come from the master row.
            this.CodeSetSmb.CodeText = seikyusimebi.smb_smb.ToString("0#");
            this.CodeSetSmb.NameText = seikyusimebi.smb_mei;
        }

        /// <summary>
        /// 主担当部門プロパティ追従メソッド
        /// </summary>
        private void SetBmnProp(string code)
        {
            // An unknown department keeps the given code, so user input is not lost, and shows no
            // name.
            var bumon = this.ReportController.GetBumon(code);
            if (bumon == null)
            {
                this.CodeSetSection.CodeText = code;
                this.CodeSetSection.NameText = String.Empty;
                return;
            }
            // A match replaces the code with the master's form of it, together with its name.
            this.CodeSetSection.CodeText = bumon.emsb_kbn;
            this.CodeSetSection.NameText = bumon.emsb_str;
        }

        /// <summary>
        /// 主担当者プロパティー追従
        /// </summary>
        private void SetTantosyaProp(string code)
        {
            // An unknown staff code keeps the given code and clears the name.
            var emst = this.ReportController.GetTantousya(code);
            if (emst == null)
            {
                this.CodeSetCharge.CodeText = code;
                this.CodeSetCharge.NameText = String.Empty;
                return;
            }
            // A match takes both code and name from the staff master row.
            this.CodeSetCharge.CodeText = emst.emst_kbn;
            this.CodeSetCharge.NameText = emst.emst_str;
        }
    }
}
