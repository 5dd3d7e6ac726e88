/*
 * Copies a report's saved search and output conditions from ReportController into this dialog's
 * controls, then shows the one condition panel that matches the controller's TitleNo. The values
 * come from four slots of ConditionCollection. Slot 0 feeds the Uri controls and the output
 * settings, slot 1 the Juc controls, slot 2 the five search-item rows and the twelve Tokuisaki
 * codes, and slot 3 the twelve Chokusosaki codes. Several settings from slot 0 and from
 * InvoiceCondition are written to both the Uri and the Juc copy of a control, so both panels start
 * in the same state. The base initialization runs first, and every control is filled before panel
 * visibility is decided.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;

using TormetoStatusBarPanelStyle = System.Windows.Forms.StatusBarPanelStyle;
using System;
using System.Windows.Forms;
using Size = System.Drawing.Size;
using TORMETO.UITools;
using TORMETO.Controls.Defines;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Reads ReportController without null or count checks, so ConditionCollection needs at
        /// least four entries, and UserList and FormatList must be present.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // PelrinixReportControllerCoreのプロパティ"TitleNo"により表示項目を修正する
            base.InitializeFormItemValues();


            // An Empty start date clears the picker and any other value is copied, so the control
            // ends up holding the saved value in both branches; the same pattern repeats for every
            // date below.
            if (this.ReportController.ConditionCollection[0].UriagebiFrom == IntDate.Empty)
            {
                this.RangeDateUri.FromIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDateUri.FromIntDate = this.ReportController.ConditionCollection[0].UriagebiFrom;
            }
            // The end date follows the same Empty-or-copy rule independently of the start, so a
            // range may be open on either side.
            if (this.ReportController.ConditionCollection[0].UriagebiTo == IntDate.Empty)
            {
                this.RangeDateUri.ToIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDateUri.ToIntDate = this.ReportController.ConditionCollection[0].UriagebiTo;
            }


            // The slip numbers are shown through ToString, so a zero number appears as its text
            // rather than blank, unlike Koguchi further down.
            this.RangeNumberBoxDenNo.TextFrom = this.ReportController.ConditionCollection[0].UriageDenpyoNoFrom.ToString();
            this.RangeNumberBoxDenNo.TextTo = this.ReportController.ConditionCollection[0].UriageDenpyoNoTo.ToString();

            // Department codes are passed through as stored text, with no trimming or formatting.
            this.RangeCodeSetUriBumon.FromCodeText = this.ReportController.ConditionCollection[0].UriageTantoBumonFrom;
            this.RangeCodeSetUriBumon.ToCodeText = this.ReportController.ConditionCollection[0].UriageTantoBumonTo;

            // The saved order value is cast straight to a list position, so its numeric value has
            // to match the order of the items in LabeledComboBoxOrderUri.
            LabeledComboBoxOrderUri.SelectedIndex = (int)this.ReportController.ConditionCollection[0].UriageJun;

            // 受注
            if (this.ReportController.ConditionCollection[1].JuchubiFrom == IntDate.Empty)
            {
                this.RangeDateJuc.FromIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDateJuc.FromIntDate = this.ReportController.ConditionCollection[1].JuchubiFrom;
            }

            if (this.ReportController.ConditionCollection[1].JuchubiTo == IntDate.Empty)
            {
                this.RangeDateJuc.ToIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDateJuc.ToIntDate = this.ReportController.ConditionCollection[1].JuchubiTo;
            }

            // Slot 1 fills the Juc number, code and order controls the same way slot 0 filled the
            // Uri ones.
            this.RangeNumberBoxJucNo.TextFrom = this.ReportController.ConditionCollection[1].JuchuNoFrom.ToString();
            this.RangeNumberBoxJucNo.TextTo = this.ReportController.ConditionCollection[1].JuchuNoTo.ToString();

            this.RangeCodeSetJucBumon.FromCodeText = this.ReportController.ConditionCollection[1].JuchuTantoBumonFrom;
            this.RangeCodeSetJucBumon.ToCodeText = this.ReportController.ConditionCollection[1].JuchuTantoBumonTo;

            this.LabeledComboBoxOrderJuc.SelectedIndex = (int)this.ReportController.ConditionCollection[1].JuchuJun;

            // Both unify check boxes read Integrate from slot 0, so the Uri and Juc panels open
            // with the same checked state.
            this.CheckBoxUnifyUri.Checked = this.ReportController.ConditionCollection[0].Integrate;

			this.CheckBoxUnifyJuc.Checked = this.ReportController.ConditionCollection[0].Integrate;


			// TargetSlip from slot 0 selects the same list position in both target combo boxes.
			this.LabeledComboBoxTargetDenUri.SelectedIndex = (int)this.ReportController.ConditionCollection[0].TargetSlip;

			this.LabeledComboBoxTargetDenJuc.SelectedIndex = (int)this.ReportController.ConditionCollection[0].TargetSlip;

			// The direct-delivery flag comes from InvoiceCondition rather than ConditionCollection
			// and is mirrored to both panels.
			this.CheckBoxSendChokusosakiUri.Checked = this.ReportController.InvoiceCondition.IsSendChokusosaki;

			this.CheckBoxSendChokusosakiJuc.Checked = this.ReportController.InvoiceCondition.IsSendChokusosaki;

			// Input dates come from slot 0 and are applied first to the Uri panel and then,
			// identically, to the Juc panel below.
			if (this.ReportController.ConditionCollection[0].InputFrom == IntDate.Empty)
			{
				this.RangeDateInputDateUri.FromIntDate = IntDate.Empty;
			}
			else
			{
				this.RangeDateInputDateUri.FromIntDate = this.ReportController.ConditionCollection[0].InputFrom;
			}
			if (this.ReportController.ConditionCollection[0].InputTo == IntDate.Empty)
			{
				this.RangeDateInputDateUri.ToIntDate = IntDate.Empty;
			}
			else
			{
				this.RangeDateInputDateUri.ToIntDate = this.ReportController.ConditionCollection[0].InputTo;
			}

			if (this.ReportController.ConditionCollection[0].InputFrom == IntDate.Empty)
			{
				this.RangeDateInputDateJuc.FromIntDate = IntDate.Empty;
			}
			else
			{
				this.RangeDateInputDateJuc.FromIntDate = this.ReportController.ConditionCollection[0].InputFrom;
			}
			if (this.ReportController.ConditionCollection[0].InputTo == IntDate.Empty)
			{
				this.RangeDateInputDateJuc.ToIntDate = IntDate.Empty;
			}
			else
			{
				this.RangeDateInputDateJuc.ToIntDate = this.ReportController.ConditionCollection[0].InputTo;
			}

			// A nonzero InputUserId is looked up in UserList, while zero selects the first item in
			// both user combo boxes.
			if (this.ReportController.ConditionCollection[0].InputUserId != 0)
			{
				//添字が首位に全のラベルが挿入されてしまうため+1する

				int index = ReportController.UserList.FindIndex(user => user.Id == this.ReportController.ConditionCollection[0].InputUserId) + 1;
				// One computed index drives both user combo boxes. For example, a user found at
				// list position 2 is shown at combo position 3. If the id is missing from
				// UserList, FindIndex returns -1 and the +1 turns it into 0, the same first item
				// chosen for zero.
				LabeledComboBoxUserUri.SelectedIndex = index;
				LabeledComboBoxUserJuc.SelectedIndex = index;

			}
			else
			{
                LabeledComboBoxUserUri.SelectedIndex = 0;
                LabeledComboBoxUserJuc.SelectedIndex = 0;
            }

            //●印刷項目指定
			SearchConditionItem searchItemTypeList;


	
			// Each of the five saved item IDs is converted by KomokuIdToKomokuID_Cond, resolved to
			// a SearchConditionItem, and used to initialize the row of the same number, 0 to 4.
			searchItemTypeList = this.GetSearchItemList(
				KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[2].SelectItem1));
			// 各指定項目に対応するListControlを取得
			this.SearchConditionCollection.InitializeSearchCondition(0, searchItemTypeList);

			searchItemTypeList = this.GetSearchItemList(
				KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[2].SelectItem2));
			this.SearchConditionCollection.InitializeSearchCondition(1, searchItemTypeList);

			searchItemTypeList = this.GetSearchItemList(
				KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[2].SelectItem3));
			this.SearchConditionCollection.InitializeSearchCondition(2, searchItemTypeList);

			searchItemTypeList = this.GetSearchItemList(
				KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[2].SelectItem4));
			this.SearchConditionCollection.InitializeSearchCondition(3, searchItemTypeList);

			searchItemTypeList = this.GetSearchItemList(
				KomokuIdToKomokuID_Cond(this.ReportController.ConditionCollection[2].SelectItem5));
			this.SearchConditionCollection.InitializeSearchCondition(4, searchItemTypeList);

			// The rows are initialized above before their From and To code texts are set here, so
			// the texts land in the controls picked for each row's item.
			this.SearchConditionCollection[0].RangeCodeFromCodeText = this.ReportController.ConditionCollection[2].SelectFrom1;
			this.SearchConditionCollection[1].RangeCodeFromCodeText = this.ReportController.ConditionCollection[2].SelectFrom2;
			this.SearchConditionCollection[2].RangeCodeFromCodeText = this.ReportController.ConditionCollection[2].SelectFrom3;
			this.SearchConditionCollection[3].RangeCodeFromCodeText = this.ReportController.ConditionCollection[2].SelectFrom4;
			this.SearchConditionCollection[4].RangeCodeFromCodeText = this.ReportController.ConditionCollection[2].SelectFrom5;

			this.SearchConditionCollection[0].RangeCodeToCodeText = this.ReportController.ConditionCollection[2].SelectTo1;
			this.SearchConditionCollection[1].RangeCodeToCodeText = this.ReportController.ConditionCollection[2].SelectTo2;
			this.SearchConditionCollection[2].RangeCodeToCodeText = this.ReportController.ConditionCollection[2].SelectTo3;
			this.SearchConditionCollection[3].RangeCodeToCodeText = this.ReportController.ConditionCollection[2].SelectTo4;
			this.SearchConditionCollection[4].RangeCodeToCodeText = this.ReportController.ConditionCollection[2].SelectTo5;

			//チェックがONになった時に、チェック状態をいったんクリアしているので、再度チェック状態を
			//戻すために、いったんクリア、再度チェックします。
			this.SearchConditionCollection.Checked = false;

			// The lock flag from slot 2 is applied only after the reset to false above, so these
			// two assignments must stay in this order.
			this.SearchConditionCollection.Checked = this.ReportController.ConditionCollection[2].SelectItemLock;
			this.SearchConditionCollection.Update();

            // The twelve Tokuisaki code boxes map one-to-one onto TokuisakiCode1 to
            // TokuisakiCode12 of slot 2.
            this.CodeSetKobetsu1.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode1;
            this.CodeSetKobetsu2.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode2;
            this.CodeSetKobetsu3.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode3;
            this.CodeSetKobetsu4.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode4;
            this.CodeSetKobetsu5.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode5;
            this.CodeSetKobetsu6.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode6;
            this.CodeSetKobetsu7.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode7;
            this.CodeSetKobetsu8.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode8;
            this.CodeSetKobetsu9.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode9;
            this.CodeSetKobetsu10.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode10;
            this.CodeSetKobetsu11.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode11;
            this.CodeSetKobetsu12.CodeText = this.ReportController.ConditionCollection[2].TokuisakiCode12;

            // The twelve Chokusosaki code boxes map one-to-one onto ChokusosakiCode1 to
            // ChokusosakiCode12 of slot 3, not slot 2.
            this.CodeSetChokusoKobetsu1.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode1;
            this.CodeSetChokusoKobetsu2.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode2;
            this.CodeSetChokusoKobetsu3.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode3;
            this.CodeSetChokusoKobetsu4.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode4;
            this.CodeSetChokusoKobetsu5.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode5;
            this.CodeSetChokusoKobetsu6.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode6;
            this.CodeSetChokusoKobetsu7.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode7;
            this.CodeSetChokusoKobetsu8.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode8;
            this.CodeSetChokusoKobetsu9.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode9;
            this.CodeSetChokusoKobetsu10.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode10;
            this.CodeSetChokusoKobetsu11.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode11;
            this.CodeSetChokusoKobetsu12.CodeText = this.ReportController.ConditionCollection[3].ChokusosakiCode12;
			// 直送先個別はここまで

			//改4160で追加
			this.RadioOutputType.SelectedIndex = (int)this.ReportController.ConditionCollection[0].OutputCategoryType;

			// PrintType values of 101 and above are looked up in FormatList, while smaller values
			// map directly to a list position.
			if (this.ReportController.ConditionCollection[0].PrintType >= 101)
			{
				// The number compared with ray_rayno is PrintType minus 101, so PrintType 103
				// searches for ray_rayno 2.
				int index = ReportController.FormatList.FindIndex(record => record.ray_rayno == this.ReportController.ConditionCollection[0].PrintType - 101);
                // A PrintType whose record is not in FormatList falls back to the first combo
                // item.
                if (index == -1) {
                    this.LabeledComboBoxFormat.SelectedIndex = 0;
				}else{
                    // A found record is shown 7 positions after its FormatList index: if ray_rayno
                    // 2 sits at index 0, the combo selects position 7.
                    this.LabeledComboBoxFormat.SelectedIndex = index + 7;
				}
			}
			else
			{
				// Below 101, zero selects position 0 and any other value selects PrintType minus
				// 1, so 0 and 1 both land on position 0 and 3 lands on 2.
				this.LabeledComboBoxFormat.SelectedIndex =
					this.ReportController.ConditionCollection[0].PrintType == 0 ? 0 :
						this.ReportController.ConditionCollection[0].PrintType - 1;
			}


            // The copy count is always written as text, including zero, unlike Koguchi below.
            this.LabeledNumberBoxBusu.NumberText = this.ReportController.ConditionCollection[0].BaseOutputCount.ToString();
			this.CheckBoxFormat.Checked = this.ReportController.ConditionCollection[0].IsOnlyThisForm;

            // The Okuribi date uses the same Empty-or-copy rule as the range pickers.
            if (this.ReportController.ConditionCollection[0].Okuribi == IntDate.Empty)
            {
                this.LabeledDateOkuribi.IntDate = IntDate.Empty;
            }
            else
            {
                this.LabeledDateOkuribi.IntDate = this.ReportController.ConditionCollection[0].Okuribi;
            }

            // A zero Koguchi leaves the box blank instead of showing the digit.
            if (this.ReportController.ConditionCollection[0].Koguchi == 0)
            {
                this.LabeledNumberBoxKoguchi.Text = string.Empty;
            }
            else
            {
                this.LabeledNumberBoxKoguchi.Text = this.ReportController.ConditionCollection[0].Koguchi.ToString();
            }

            this.CheckBoxOutputCompanyName.Checked = this.ReportController.ConditionCollection[0].OutputCompanyName;
            
            // Trailing whitespace is removed from each of the five Kiji texts before display, so
            // padded stored text does not show trailing spaces in the boxes.
            this.LabeledTextBoxKiji1.Text = this.ReportController.ConditionCollection[0].Kiji1.TrimEnd();
            this.LabeledTextBoxKiji2.Text = this.ReportController.ConditionCollection[0].Kiji2.TrimEnd();
            this.LabeledTextBoxKiji3.Text = this.ReportController.ConditionCollection[0].Kiji3.TrimEnd();
            this.LabeledTextBoxKiji4.Text = this.ReportController.ConditionCollection[0].Kiji4.TrimEnd();
            this.LabeledTextBoxKiji5.Text = this.ReportController.ConditionCollection[0].Kiji5.TrimEnd();

            // Exactly one of the four flow panels ends visible and enabled. TitleNo 0 selects
            // FlowLayoutPanelUriage, 1 selects FlowLayoutPanelJuchu, and 2 selects
            // FlowLayoutPanelTokuisaki.
            if (this.ReportController.TitleNo == 0)
            {
                this.FlowLayoutPanelUriage.Enabled = true;
                this.FlowLayoutPanelUriage.Visible = true;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;
				//改4160で追加
				this.CheckBoxFormat.Enabled = true;
			}
            else if (this.ReportController.TitleNo == 1)
            {
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = true;
                this.FlowLayoutPanelJuchu.Enabled = true;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;
				//改4160で追加
				this.CheckBoxFormat.Enabled = true;
			}
            else if (this.ReportController.TitleNo == 2)
            {
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = true;
                this.FlowLayoutPanelTokuisaki.Enabled = true;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;                
				//改4160で追加
				this.CheckBoxFormat.Enabled = true;
			}
            else
            {
                // Any other TitleNo, including negative or larger values, shows
                // FlowLayoutPanelChokusosaki and is the only case that disables CheckBoxFormat.
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = true;
                this.FlowLayoutPanelChokusosaki.Enabled = true;                
				//改4160で追加
				this.CheckBoxFormat.Enabled = false;
			}
            // These two output flags are set after the panel switch and do not depend on TitleNo.
            this.CheckBoxOutputOldSeino.Checked = this.ReportController.ConditionCollection[0].OutputOldSeino;
            this.CheckBoxOutputOldYamato.Checked = this.ReportController.ConditionCollection[0].OutputOldYamato;
        }	//protected override void InitializeFormItemValues()
    }
}
