/*
 * Runs a stock-count inquiry screen (titled 在庫数の照会). The header controls CodeSetSoko,
 * LabeledComboBoxCode, CodeSetProduct and CheckBoxLotCondition collect a condition, which
 * ReportController holds as CurrentCondition. SetControl lays the header out according to
 * SysInfo.ZaikoKanri, SysInfo.LotOption and CurrentCondition.Order (SA137 or other, mainly SA138),
 * and it runs again whenever those inputs change. OnEditRecalc calls ValidateFormItemValues and
 * then RetrieveFormItemValues before it asks the controller for DisplayView or opens the
 * individual inquiry dialog. When a result arrives, ViewCompleted, UpdateRowCount and
 * UpdateViewData fill ViewDocument.DisplayEntity, and DemandCellData, GetRowCopyData, ExecuteZoom
 * and the double-click handler all index that list by row. The fields m_SokoCode, m_SyohinCode,
 * m_SkbnCode and m_SyohinLotKanri keep the last entered codes and lot flag, so switching the combo
 * can restore them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
    public partial class MainForm : PelrinixReportViewFormBase
    {

        #region プロパティ
        /// <summary>
        /// 照会元のビュードキュメントを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                // Hides the base property with the SA100 document type. The as-cast yields null
                // instead of throwing when the base document is of another type or not yet set, so
                // callers such as OnEditCondition check for null.
                return base.ViewDocument as ViewDocument;
            }
        }

        /// <summary>
        /// 倉庫在庫数の照会のレポートコントローラを取得します。
        /// </summary>
        internal new ReportController ReportController
        {
            get
            {
                // Reads cast the base controller back to the SA100 type, and writes store through
                // the base property. The constructor assigns the instance that every later access
                // in this class reads back.
                return base.ReportController as ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }
        #endregion
        #region フィールド
        /// <summary>
        /// 倉庫コード
        /// </summary>
        string m_SokoCode = String.Empty;

        /// <summary>
        /// 商品コード
        /// </summary>
        string m_SyohinCode = String.Empty;

        /// <summary>
        /// 商品区分コード
        /// </summary>
        string m_SkbnCode = String.Empty;

        /// <summary>
        /// 選択商品コードのロット管理
        /// </summary>
        RevOnOffType m_SyohinLotKanri = RevOnOffType.Off;

        /// <summary>
        /// Vertical gap between the bottom of CodeSetSoko and the top of LabeledComboBoxCode.
        /// InitializeControls measures it once from the designer positions, and SetControl reuses
        /// it to place CheckBoxLotCondition below FlowLayoutPanel2. With the designer values it is
        /// 26 − 20 = 6 pixels.
        /// </summary>
        int m_MerginH;

        /// <summary>
        /// Direction of the last navigation key pressed while CodeSetProduct was active, as
        /// recorded by ProcessDialogKey. The product validating handler passes it to
        /// SelectNextControl so that focus continues forward or backward after a lookup. It starts
        /// false.
        /// </summary>
        bool m_ForwardFromCodeSetProduct;
        #endregion
        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public MainForm()
        {
            // The designer controls must exist before the lines below set properties on them or
            // attach handlers.
            InitializeComponent();
            // Turns off automatic scaling on these two children only. The form itself keeps the
            // Font scaling mode set in InitializeComponent.
            this.LabeledComboBoxCode.AutoScaleMode = AutoScaleMode.None;
            this.LabeledLabelIri.AutoScaleMode = AutoScaleMode.None;

            // InitializeComponent already creates the container. This check still keeps the
            // controller from being handed a null container.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // Must be assigned before any overridden hook runs (InitializeControls, SetControl,
            // the validation and retrieval methods), because each of them reaches SysInfo and
            // CurrentCondition through this property.
            this.ReportController = new ReportController(this, this.components);

            this.InitializeEvents();
        }

        /// <summary>
        /// 各コントロールのイベントを初期化します。
        /// </summary>
        private void InitializeEvents()
        {
            // Each code set gets two handlers: a reference-button handler that opens a lookup
            // list, and a validating handler that looks up the typed code and fills the name.
            this.CodeSetSoko.ClickReferButton2 += new EventHandler<CancelEventArgs>(this.CodeSetSoko_ClickReferButton2);
            this.CodeSetSoko.CodeTextValidating2 += new EventHandler<ValidatingEventArgs>(this.CodeSetSoko_CodeTextValidating2);
            // The combo's SelectedIndexChanged has two subscribers: this handler re-lays out the
            // header and restores the stored code, and a later line adds ReCalcValue_Changed.
            LabeledComboBoxCode.SelectedIndexChanged += new EventHandler(this.LabeledComboBoxCode_SelectedIndexChanged);
            this.CodeSetProduct.ClickReferButton2 += new EventHandler<CancelEventArgs>(this.CodeSetProduct_ClickReferButton2);
            this.CodeSetProduct.CodeTextValidating2 += new EventHandler<ValidatingEventArgs>(this.CodeSetProduct_CodeTextValidating2);
            //種類リスト 値変更イベント
            this.CodeSetSoko.CodeTextChanged += new EventHandler(this.ReCalcValue_Changed);
            // A change to either code text or to the combo selection also reaches
            // ReCalcValue_Changed, in addition to the specific handlers above.
            this.CodeSetProduct.CodeTextChanged += new EventHandler(this.ReCalcValue_Changed);
            this.LabeledComboBoxCode.SelectedIndexChanged += new EventHandler(ReCalcValue_Changed);
        }

        /// <summary>
        /// 倉庫コードのCodeTextValidating2イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TORMETO.Controls.ValidatingEventArgs 値。</param>
        private void CodeSetSoko_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Looks up the typed code and writes the result back. An unknown code keeps its text
            // with an empty name. The event is never cancelled here, so leaving the field is not
            // blocked; the hard check happens in ValidateFormItemValues.
            GetSokoProp(this.CodeSetSoko.CodeText);
        }

        /// <summary>
        /// 倉庫コードのClickReferButton2イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TORMETO.Controls.ValidatingEventArgs 値。</param>
        private void CodeSetSoko_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the lookup list for the KomokuID.Soko id, anchored to the field's refer button
            // and seeded with the current code text.
            PelrinixRefResult<BEEMS> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo)
                .ShowEms(this, this.CodeSetSoko.ReferButton, (EmsId)KomokuID.Soko, this.CodeSetSoko.CodeText);
            // A cancelled dialog or no selection cancels the event, and the field keeps its
            // current value.
            if (result.DialogStatus == System.Windows.Forms.DialogResult.Cancel || result.Target == null)
            {
                e.Cancel = true;
                return;
            }
            // Picking the code already shown returns without rewriting the name.
            if (this.CodeSetSoko.CodeText == result.Target.ems_kbn)
                return;
            // Only the control's code and name are written; m_SokoCode is updated by
            // SetSokoPropToControl, not by this handler.
            this.CodeSetSoko.CodeText = result.Target.ems_kbn;
            this.CodeSetSoko.NameText = result.Target.ems_str;
        }

        /// <summary>
        /// 商品コードのClickReferButton2イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TORMETO.Controls.ValidatingEventArgs 値。</param>
        private void CodeSetProduct_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // One lookup controller serves both branches below and is built from the controller's
            // SysInfo and ClientInfo.
            PelrinixRefController referController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            // Products are looked up when Order is SA138 or when combo index 5 (the 商品コード item) is
            // selected. Otherwise the combo index selects one of five category ids; for example,
            // index 2 gives KomokuID.SyohinKubun3.
            if ((this.ReportController.CurrentCondition.Order == MenuID.SA138) ||
                    this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
            {
                // Searches the product list with fixed filter arguments and passes the current
                // text as the starting code.
                PelrinixRefResult<BESakuinSms> result = referController.ShowSms(
                                                        this,
                                                        this.CodeSetProduct.ReferButton,
                                                        SakuinSystemType.SA100,
                                                        SakuinMasterTypeSms.ExceptA8ServiceSupporter,
                                                        OnOffType.Off,
                                                        "",
                                                        this.CodeSetProduct.CodeText);
                // Cancel or no selection cancels the event, as in the Soko handler.
                if (result.DialogStatus == System.Windows.Forms.DialogResult.Cancel || result.Target == null)
                {
                    e.Cancel = true;
                    return;
                }
                // Choosing the product already shown changes nothing.
                if (this.CodeSetProduct.CodeText == result.Target.SyohinCode)
                    return;
                // Unlike the category branch, the chosen product goes through GetSyohinProp. That
                // also refreshes the Irisu, name-2 and KikakukatabanLabel texts, the tooltip,
                // m_SyohinCode, m_SyohinLotKanri and the lot checkbox.
                GetSyohinProp(result.Target.SyohinCode);
            }
            else
            {
                // The category id comes from the selected combo index and is cast to EmsId for the
                // lookup list.
                PelrinixRefResult<BEEMS> result = referController.ShowEms(
                                                        this,
                                                        this.CodeSetProduct.ReferButton,
                                                        // 区分のIDを求める
                                                        (EmsId)GetComboKomokuID(LabeledComboBoxCode.SelectedIndex),
                                                        this.CodeSetProduct.CodeText);
                // Cancel or no selection cancels the event.
                if (result.DialogStatus == System.Windows.Forms.DialogResult.Cancel || result.Target == null)
                {
                    e.Cancel = true;
                    return;
                }
                if (this.CodeSetProduct.CodeText == result.Target.ems_kbn)
                    return;
                // Only the text and name are written here; m_SkbnCode is updated when the code
                // goes through SetSkbnPropToControl.
                this.CodeSetProduct.CodeText = result.Target.ems_kbn;
                this.CodeSetProduct.NameText = result.Target.ems_str;
            }
        }

        /// <summary>
        /// 商品コードのCodeTextValidating2イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TORMETO.Controls.ValidatingEventArgs 値。</param>
        private void CodeSetProduct_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // The text is read once so that both branches use the same code.
            string inputCode = this.CodeSetProduct.CodeText;
            // 商品入力選択時の場合（照会順序が順序１選択 もしくは 区分での商品選択時）
            if ((this.ReportController.CurrentCondition.Order == MenuID.SA138) ||
                    this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
            {
                // The product lookup fills or clears every product label and the lot state. When
                // the validation was triggered by moving out (ValidatingTrigger.Move), focus then
                // moves forward or back according to m_ForwardFromCodeSetProduct.
                GetSyohinProp(inputCode);
                if (e.Trigger == ValidatingTrigger.Move)
                    TORMETO.BaseFramework.ControlTool.SelectNextControl(this.CodeSetProduct, this.m_ForwardFromCodeSetProduct);
            }
            // 商品区分での商品選択時
            else
            {
                // Category branch: the code is looked up with the category id from the combo, and
                // there is no explicit focus move.
                GetSkbnProp(inputCode, (EmsId)this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex));
            }
        }

        #region Validate系
        /// <summary>
        /// 商品コードが妥当かどうかを検証します。
        /// </summary>
        /// <param name="code">検証する商品コード</param>
        /// <param name="target">検証する商品のエンティティ</param>
        /// <returns>検証成功ならTrue、そうでなければFalse</returns>
        private bool ValidateSyohin(string code, BESMS target)
        {
            // Checks run in order and stop at the first failure, each showing one exclamation box
            // with the controller's Title: empty code, unregistered product, sms_syskbn Uriage,
            // sms_mkbn other than Ippan, then sms_zkbn On.
            if (string.IsNullOrEmpty(code))
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}を入力してください。", "商品コード"),
                    this.ReportController.Title);
                return false;
            }

            if (target == null)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}が未登録です。", "商品"),
                    this.ReportController.Title);
                return false;
            }

            // The order matters for the user: a product that is both Uriage and non-Ippan reports
            // only the Uriage message.
            if (target.sms_syskbn == SystemType.Uriage)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}専用のコードです。", "売上"),
                    this.ReportController.Title);
                return false;
            }

            if (target.sms_mkbn != MasterType.Ippan)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("一般商品以外のコードは入力不可です。"),
                    this.ReportController.Title);
                return false;
            }

            // RevOnOffType.On on sms_zkbn is the state that the message describes as 「在庫管理しない」, so
            // On here means rejected.
            if (target.sms_zkbn == RevOnOffType.On)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("「在庫管理しない」商品は入力不可です。"),
                    this.ReportController.Title);
                return false;
            }
            // Reached only after all five checks pass.
            return true;
        }

        /// <summary>
        /// 商品区分コードが妥当かどうかを検証します。
        /// </summary>
        /// <param name="code">検証する商品区分コード</param>
        /// <param name="target">検証する商品区分のエンティティ</param>
        /// <returns>検証成功ならTrue、そうでなければFalse</returns>
        private bool ValidateSyohinKubun(string code, BEEMS target)
        {
            // An empty category code fails before the record is considered at all.
            if (string.IsNullOrEmpty(code))
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}を入力してください。", "商品区分コード"),
                    this.ReportController.Title);
                return false;
            }

            // A missing record is an error only when the code has some character other than '0'. A
            // code made only of '0' characters passes with a null target; for example, "010" with
            // no record fails, while "000" with no record returns true.
            if (code.Any(oneChar => oneChar != '0') && target == null)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}が未登録です。", "商品区分"),
                    this.ReportController.Title);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 倉庫コードが妥当かどうかを検証します。
        /// </summary>
        /// <param name="code">検証する倉庫コード</param>
        /// <param name="target">検証する倉庫のエンティティ</param>
        /// <returns>検証成功ならTrue、そうでなければFalse</returns>
        private bool ValidateSoko(string code, BEEMS target)
        {
            // Two checks in order: empty code, then no Soko record from the controller.
            if (string.IsNullOrEmpty(code))
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}を入力してください。", "倉庫"),
                    this.ReportController.Title);
                return false;
            }

            if (target == null)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    string.Format("{0}が未登録です。", "倉庫"),
                    this.ReportController.Title);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Does nothing under Order SA138 or when nothing is selected (index -1).
        /// </summary>
        private void LabeledComboBoxCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ReportController.CurrentCondition.Order == MenuID.SA138 ||
                LabeledComboBoxCode.SelectedIndex == -1)
                return;
            // The layout is re-applied first, so label visibility and positions match the new
            // selection before the stored values are put back.
            SetControl();
            if (GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
            {
                // Switching to the product entry restores the product code length, the last
                // product code and its IME mode. It then repeats the lookup so that the labels and
                // the lot checkbox reflect m_SyohinCode.
                CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKeta;
                this.CodeSetProduct.CodeText = this.m_SyohinCode;
                this.CodeSetProduct.ImeMode = this.ReportController.KomokuItemImeMode.SyohinCode;
                GetSyohinProp(m_SyohinCode);
                this.LabeledComboBoxCode.Focus();
            }
            else
            {
                // Category entries never use lot totals (RetrieveFormItemValues forces
                // IsLotBetsuSyukei false for them), so the checkbox is disabled. The length and
                // IME mode switch to the category settings, and the last category code is
                // restored.
                this.CheckBoxLotCondition.Enabled = false;
                CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKubunKeta;
                this.CodeSetProduct.CodeText = this.m_SkbnCode;
                this.CodeSetProduct.ImeMode = this.ReportController.KomokuItemImeMode.SyohinKubunCode;
                // 商品区分のコントロールを再表示処理
                ((LabeledLabelIri as Control).Text) = String.Empty;
                ((LabelSyohinMei2 as Control).Text) = String.Empty;
                // The tooltip is cleared together with the label text so that no product's second
                // name lingers.
                ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, String.Empty);
                ((KikakukatabanLabel as Control).Text) = String.Empty;
                // Looks up the restored category code with the id of the newly selected category,
                // for example SyohinKubun4 for index 3.
                GetSkbnProp(m_SkbnCode, (EmsId)GetComboKomokuID(LabeledComboBoxCode.SelectedIndex));
            }
        }

        /// <summary>
        /// A changed lot option no longer matches the rows on screen, so a displayed result is
        /// cleared. No new query is started.
        /// </summary>
        private void CheckBoxLotCondition_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.IsDisplayData() == true)
                this.ClearView(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void InitializeControls()
        {
            // The base initialization runs first; the lines below rename its commands and
            // rearrange the header.
            base.InitializeControls();

            // Renames the inherited zoom and condition commands in the toolbar, function bar,
            // context menu and edit menu. The (&Z) and (&J) forms carry the menu access keys.
            this.ToolItemZoom.Text = "個別照会";
            this.FunctionZoom.Text = "個別照会";
            this.ContextZoom.Text = "個別照会(&Z)...";
            this.EditItemZoom.Text = "個別照会(&Z)...";
            this.ToolItemCondition.Text = "表示条件";
            this.FunctionCondition.Text = "表示条件";
            this.ContextCondition.Text = "表示条件(&J)...";
            this.EditItemCondition.Text = "表示条件(&J)...";

            // マージン算出
            this.m_MerginH = this.LabeledComboBoxCode.Top - this.CodeSetSoko.Height;

            // m_MerginH must be measured above this branch. Once LabeledComboBoxCode.Top is set to
            // 0, the same formula would give 0 − 20 = −20. Without ZaikoKanri, the Soko field is
            // hidden and disabled, the product labels are hidden, and the combo, product field and
            // calculate button move to the top row, with the unlabelled product field right after
            // the combo.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                this.CodeSetSoko.Visible = false;
                this.CodeSetSoko.Enabled = false;
                this.SetVisibleSyohin(false);

                this.LabeledComboBoxCode.Top = 0;
                this.CodeSetProduct.Top = 0;
                this.CodeSetProduct.MaxLabelLength = 0;
                this.CodeSetProduct.Left = this.LabeledComboBoxCode.Left + this.LabeledComboBoxCode.Width;
                this.ButtonCalc.Top = 0;
            }
            else
            {
                // With ZaikoKanri, the Soko field's length and IME mode come from the system
                // settings.
                this.CodeSetSoko.LimitLength = this.ReportController.SysInfo.SokoKeta;
                this.CodeSetSoko.ImeMode = this.ReportController.KomokuItemImeMode.SokoCode;
            }

            // The item order must match GetComboIndex and GetComboKomokuID: indexes 0 to 4 are the
            // five SyohinKubun names from SysInfo, and index 5 is the product code entry. Clearing
            // first keeps a repeated initialization from adding duplicates.
            this.LabeledComboBoxCode.Items.Clear();
            this.LabeledComboBoxCode.Items.Add(this.ReportController.SysInfo.SyohinKubun1Mei);
            this.LabeledComboBoxCode.Items.Add(this.ReportController.SysInfo.SyohinKubun2Mei);
            this.LabeledComboBoxCode.Items.Add(this.ReportController.SysInfo.SyohinKubun3Mei);
            this.LabeledComboBoxCode.Items.Add(this.ReportController.SysInfo.SyohinKubun4Mei);
            this.LabeledComboBoxCode.Items.Add(this.ReportController.SysInfo.SyohinKubun5Mei);
            this.LabeledComboBoxCode.Items.Add("商品コード");

            // The Irisu caption comes from SysInfo; InitializeView uses the same name for the
            // column head.
            this.LabeledLabelIri.LabelText = this.ReportController.SysInfo.IrisuMei;

            // The lot checkbox is shown only when the lot option is on. SetControl re-applies this
            // together with its enabled state.
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                this.CheckBoxLotCondition.Visible = true;
            }
            else
            {
                this.CheckBoxLotCondition.Visible = false;
            }

            // ClearHead(false) blanks the product and category codes and labels and disables the
            // lot checkbox, but leaves the Soko code alone. The table is not a tab stop until
            // ViewCompleted finds data.
            this.ClearHead(false);

            // 初期時はタブ無効化
            this.PelrinixInquiryTable.TabStop = false;
        }


        protected override void InitializeFormItemValues()
        {
            // Lay out first, because the steps below read the enabled state of
            // CheckBoxLotCondition, which SetControl decides.
            SetControl();

            // Lot totals are reset and turned on only when LotOption is On and item 0 of the
            // checkbox is both checked and enabled.
            this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
            if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
            {
                // Restores the combo from SelectedSyohinKubun. An id outside the six mapped ones
                // gives -1, which the selection handler ignores.
                this.LabeledComboBoxCode.SelectedIndex = this.GetComboIndex(this.ReportController.CurrentCondition.SelectedSyohinKubun);
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    // The Soko code comes from the condition and is looked up at once, so the name
                    // is shown or cleared.
                    this.CodeSetSoko.CodeText = this.ReportController.CurrentCondition.SokoCode;
                    GetSokoProp(this.CodeSetSoko.CodeText);
                }

                if (this.ReportController.CurrentCondition.SelectedSyohinKubun == KomokuID.SyohinCode)
                {
                    // For a product selection, the condition takes the code from the control
                    // rather than the other way round, and SyohinKubun is blanked.
                    this.ReportController.CurrentCondition.SyohinCode = this.CodeSetProduct.CodeText;
                    this.ReportController.CurrentCondition.SyohinKubun = String.Empty;

                    if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0) && this.CheckBoxLotCondition.Enabled == true)
                    {
                        this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
                    }
                }
            }
            else
            {
                // Other orders only re-evaluate the lot flag, using the same three-part rule.
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0) && this.CheckBoxLotCondition.Enabled == true)
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
                }
            }
        }

        /// <summary>
        /// Builds one of three layouts. ZaikoKanri On with SA137 puts the Soko field, combo and
        /// code field in one row. ZaikoKanri On with any other order shows only a labelled product
        /// code at the top left. ZaikoKanri Off keeps the combo row arranged by InitializeControls.
        /// Each layout also picks the caption for the first head column and the lot checkbox state,
        /// and the trailing steps place FlowLayoutPanel2 and the checkbox relative to wherever
        /// CodeSetProduct ended up.
        /// </summary>
        private void SetControl()
        {
            // Set in every branch before it is written to the SyohinMei head cell.
            string columnCaption = String.Empty;

            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
                {
                    // All three header fields are shown and usable in this layout.
                    this.CodeSetSoko.Visible = true;
                    this.CodeSetSoko.Enabled = true;
                    this.LabeledComboBoxCode.Visible = true;
                    this.LabeledComboBoxCode.Enabled = true;
                    // The field's own label is removed (empty text and MaxLabelLength 0), so the
                    // combo acts as its label. The field starts one pixel left of the combo's
                    // right edge; for example, combo Left 0 and Width 240 give Left 239.
                    this.CodeSetProduct.Text = String.Empty;
                    this.CodeSetProduct.MaxLabelLength = 0;

                    this.CodeSetProduct.Top = this.LabeledComboBoxCode.Top;
                    this.CodeSetProduct.Left = this.LabeledComboBoxCode.Left + this.LabeledComboBoxCode.Width - 1;

                    // The code length follows the condition's SelectedSyohinKubun, while the label
                    // visibility below follows the live combo index.
                    if (this.ReportController.CurrentCondition.SelectedSyohinKubun == KomokuID.SyohinCode)
                    {
                        this.CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKeta;
                    }
                    else
                    {
                        this.CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKubunKeta;
                    }

                    // Product labels are shown only when the combo currently selects the product
                    // code entry.
                    if (this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
                    {
                        this.SetVisibleSyohin(true);
                        // The KikakukatabanLabel text is refreshed only when the controller
                        // returns a current product and the field is not empty; otherwise the
                        // label keeps its previous text.
                        BESMS emsTarget = this.ReportController.GetCurrentSyohin();
                        if (emsTarget != null && !String.IsNullOrEmpty(this.CodeSetProduct.CodeText))
                        {
                            (this.KikakukatabanLabel as Control).Text = KomokuEdit.GetDisplayStringKikakuColorSize(emsTarget.sms_kikaku,
                                                                                                                emsTarget.sms_color,
                                                                                                                emsTarget.sms_size,
                                                                                                                this.ReportController.CurrentCondition);
                        }
                        (this.LabeledLabelIri as Control).Top = this.CodeSetProduct.Top;
                        (this.LabeledLabelIri as Control).Left = this.CodeSetProduct.Left + this.CodeSetProduct.Width;
                    }
                    else
                    {
                        this.SetVisibleSyohin(false);
                    }

                    // The first column is captioned by lot number only when the lot option is on
                    // and the condition already asks for lot totals.
                    if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.IsLotBetsuSyukei)
                    {
                        columnCaption = "ロットNo";
                    }
                    else
                    {
                        columnCaption = "商品";
                    }

                    // Places the name-2 panel from the combo width plus the right edge of the
                    // product field's refer button, less one pixel.
                    this.FlowLayoutPanel2.Left = this.LabeledComboBoxCode.Width + this.CodeSetProduct.ReferButton.Right - 1;

                    // Under SA137, the checkbox is enabled only if the current product is
                    // lot-managed and the condition's selection is the product code.
                    if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                    {
                        this.CheckBoxLotCondition.Visible = true;
                        if (m_SyohinLotKanri == RevOnOffType.On && this.ReportController.CurrentCondition.SelectedSyohinKubun == KomokuID.SyohinCode)
                            this.CheckBoxLotCondition.Enabled = true;
                        else
                            this.CheckBoxLotCondition.Enabled = false;
                    }
                    else
                    {
                        this.CheckBoxLotCondition.Visible = false;
                    }
                }
                else
                {
                    // Other orders show only the product code. Its own label comes back
                    // (商品コード(&A), MaxLabelLength 20), and it moves to the top-left corner.
                    this.CodeSetSoko.Visible = false;
                    this.CodeSetSoko.Enabled = false;
                    this.LabeledComboBoxCode.Visible = false;
                    this.LabeledComboBoxCode.Enabled = false;
                    this.CodeSetProduct.Text = "商品コード(&A)";
                    this.CodeSetProduct.MaxLabelLength = 20;
                    this.CodeSetProduct.Top = 0;
                    this.CodeSetProduct.Left = 0;
                    // Product codes are always entered here, so the product length applies
                    // regardless of SelectedSyohinKubun.
                    this.CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKeta;

                    this.SetVisibleSyohin(true);
                    // Same guarded refresh of the KikakukatabanLabel text as in the SA137 layout.
                    BESMS emsTarget = this.ReportController.GetCurrentSyohin();
                    if (emsTarget != null && !String.IsNullOrEmpty(this.CodeSetProduct.CodeText))
                    {
                        (this.KikakukatabanLabel as Control).Text = KomokuEdit.GetDisplayStringKikakuColorSize(emsTarget.sms_kikaku,
                                                                                                            emsTarget.sms_color,
                                                                                                            emsTarget.sms_size,
                                                                                                            this.ReportController.CurrentCondition);
                    }
                    (this.LabeledLabelIri as Control).Top = 0;
                    (this.LabeledLabelIri as Control).Left = this.CodeSetProduct.Left + this.CodeSetProduct.Width;

                    // In this layout, each row's first column names a Soko, so the head reads 倉庫.
                    columnCaption = "倉庫";
                    this.FlowLayoutPanel2.Left = this.CodeSetProduct.ReferButton.Right;
                    // Here the enabled state depends only on whether the current product is
                    // lot-managed.
                    if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                    {
                        this.CheckBoxLotCondition.Visible = true;
                        if (m_SyohinLotKanri == RevOnOffType.On)
                            this.CheckBoxLotCondition.Enabled = true;
                        else
                            this.CheckBoxLotCondition.Enabled = false;
                    }
                    else
                    {
                        this.CheckBoxLotCondition.Visible = false;
                    }
                }
            }
            else
            {
                // ZaikoKanri Off: the combo and field keep the positions set in
                // InitializeControls, and only the product labels and caption change.
                if (this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
                {
                    this.SetVisibleSyohin(true);
                    BESMS emsTarget = this.ReportController.GetCurrentSyohin();
                    if (emsTarget != null && !String.IsNullOrEmpty(this.CodeSetProduct.CodeText))
                    {
                        (this.KikakukatabanLabel as Control).Text = KomokuEdit.GetDisplayStringKikakuColorSize(emsTarget.sms_kikaku,
                                                                                                            emsTarget.sms_color,
                                                                                                            emsTarget.sms_size,
                                                                                                            this.ReportController.CurrentCondition);
                    }
                    (this.LabeledLabelIri as Control).Top = this.CodeSetProduct.Top;
                    (this.LabeledLabelIri as Control).Left = this.CodeSetProduct.Left + this.CodeSetProduct.Width;
                }
                else
                {
                    this.SetVisibleSyohin(false);
                }

                // Same caption rule as in the SA137 layout.
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.IsLotBetsuSyukei)
                {
                    columnCaption = "ロットNo";
                }
                else
                {
                    columnCaption = "商品";
                }

                // No one-pixel overlap here, because the field sits exactly at the combo's right
                // edge in this layout.
                this.FlowLayoutPanel2.Left = this.LabeledComboBoxCode.Width + this.CodeSetProduct.ReferButton.Right;
            }
            // Shared by all layouts. The name-2 panel overlaps the product field by one pixel, and
            // the checkbox sits m_MerginH below the panel, aligned with the combo. For example,
            // field Top 0, Height 20, panel Height 39 and gap 6 give panel Top 19 and checkbox Top
            // 64.
            this.FlowLayoutPanel2.Top = this.CodeSetProduct.Top + this.CodeSetProduct.Size.Height - 1;
            this.CheckBoxLotCondition.Left = this.LabeledComboBoxCode.Left;
            this.CheckBoxLotCondition.Top = this.FlowLayoutPanel2.Top + this.FlowLayoutPanel2.Size.Height + this.m_MerginH;

            // The caption is looked up by the column and cell names created in InitializeView.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = columnCaption;

            // The tree title is set whenever the lot option is on; this method never changes it
            // otherwise.
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                this.PelrinixInquiryTable.TreeViewTitle = "ロットNo";
            }
        }

        protected override void RetrieveFormItemValues()
        {
            // Copies header values into CurrentCondition, the inverse of InitializeFormItemValues.
            // OnEditRecalc calls it after a successful validation, and OnEditCondition calls it
            // before opening the condition dialog.
            if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
            {
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    // With ZaikoKanri, the Soko code is taken exactly as the control shows it.
                    this.ReportController.CurrentCondition.SokoCode = this.CodeSetSoko.CodeText;
                }
                else
                {
                    // Without ZaikoKanri, the Soko code is a run of SokoKeta '0' characters; for
                    // example, SokoKeta 4 gives "0000".
                    this.ReportController.CurrentCondition.SokoCode = new String('0', this.ReportController.SysInfo.SokoKeta);
                }
                // The selection is taken from the live combo index, and -1 becomes KomokuID.Empty.
                this.ReportController.CurrentCondition.SelectedSyohinKubun = this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex);

                if (this.ReportController.CurrentCondition.SelectedSyohinKubun == KomokuID.SyohinCode)
                {
                    // Product selection: the product code is set and SyohinKubun is blanked, so
                    // only one of the two is ever non-empty.
                    this.ReportController.CurrentCondition.SyohinCode = this.CodeSetProduct.CodeText;
                    this.ReportController.CurrentCondition.SyohinKubun = String.Empty;

                    // Lot totals need the lot option, item 0 checked and the checkbox enabled; any
                    // one missing gives false.
                    if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0) && this.CheckBoxLotCondition.Enabled == true)
                    {
                        this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
                    }
                    else
                    {
                        this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
                    }
                }
                else
                {
                    // Category selection: the code goes to SyohinKubun, SyohinCode is blanked, and
                    // lot totals are always off.
                    this.ReportController.CurrentCondition.SyohinCode = String.Empty;
                    this.ReportController.CurrentCondition.SyohinKubun = this.CodeSetProduct.CodeText;
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
                }
            }
            else
            {
                // Other orders always send a product code and apply the same lot rule.
                this.ReportController.CurrentCondition.SyohinCode = this.CodeSetProduct.CodeText;
                this.ReportController.CurrentCondition.SyohinKubun = String.Empty;

                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0) && this.CheckBoxLotCondition.Enabled == true)
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
                }
                else
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
                }
            }
        }

        protected override void InitializeView()
        {
            // Builds seven head columns and seven body columns with matching names. SetColWidths
            // and PutColWidths index both collections by these names, so a column added on one
            // side must also be added on the other.
            base.InitializeView();
            TormetoColumn column = new TormetoColumn("ColSyohinMei");
            // ["SyohinMei"] 商品名 フォントを太字にする表示列
            TormetoCell cell = this.CreateCellFixText("SyohinMei", String.Empty);
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            // ["Irisu"] 入数 フォントを太字にする表示列
            cell = this.CreateCellFixText("Irisu", this.ReportController.SysInfo.IrisuMei);
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColGenpinsu");
            // ["Genpinsu"] 現品数 フォントを太字にする表示列
            cell = this.CreateCellFixText("Genpinsu", "現品数");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKariSyukaZansu");
            // ["KariSyukaZansu"] 仮出荷残数 フォントを太字にする表示列
            cell = this.CreateCellFixText("KariSyukaZansu", "仮出荷残数");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColHachuZansu");
            // ["HachuZansu"] 発注残数 フォントを太字にする表示列
            cell = this.CreateCellFixText("HachuZansu", "発注残数");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColJuchuZansu");
            // ["JuchuZansu"] 受注残数 フォントを太字にする表示列
            cell = this.CreateCellFixText("JuchuZansu", "受注残数");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColGokei");
            // ["Gokei"] 合計 フォントを太字にする表示列
            cell = this.CreateCellFixText("Gokei", "合計");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // Applies the base user-resize setting to the whole head column set.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);



            // Body cells carry the names that ViewMain_DemandCellData and GetRowCopyData switch
            // on.
            column = new TormetoColumn("ColSyohinMei");
            // 商品名
            cell = this.CreateCellText("SyohinMei");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            // 入数
            cell = this.CreateCellNumber("Irisu");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColGenpinsu");
            // 現品数
            cell = this.CreateCellNumber("Genpinsu");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKariSyukaZansu");
            // 仮出荷残数
            cell = this.CreateCellNumber("KariSyukaZansu");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColHachuZansu");
            // 発注残数
            cell = this.CreateCellNumber("HachuZansu");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColJuchuZansu");
            // 受注残数
            cell = this.CreateCellNumber("JuchuZansu");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColGokei");
            // 合計
            cell = this.CreateCellNumber("Gokei");
            column.Cells.Add(cell);
            // 列を追加
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // Same resize setting for the body, so head and body columns can be resized the same
            // way.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            // フッター部を設定
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 0;
        }

        protected override void PutColWidths()
        {
            // Reads current widths back into KomokuColumnList, the reverse of SetColWidths. A
            // matching head column width is copied only when it is not 0, so a column that
            // SetColWidths forced to 0 keeps its saved width. SyohinKey under SA137 and SokoKey
            // under SA138 both map to ColSyohinMei, and the TreeView item stores the splitter
            // distance.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // 値がある場合で、KeyがKomokuColumnListのColumnNameにある値の場合
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // ユーザー設定により列幅への地が設定されている場合は、列幅へ設定されている幅を使用する
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        // For example, a ColHachuZansu forced to 0 because IsHachuZansu is false
                        // keeps its saved width, say 80, instead of being overwritten with 0.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    // Each item is matched by at most one rule; an item that matches none is left
                    // unchanged.
                    continue;
                }
                else if (item.Name == "SyohinKey" && this.ReportController.CurrentCondition.Order == MenuID.SA137)
                {
                    // The first column's width is saved under SyohinKey only for SA137 and under
                    // SokoKey only for SA138, so each order keeps its own width.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth;
                    continue;
                }
                else if (item.Name == "SokoKey" && this.ReportController.CurrentCondition.Order == MenuID.SA138)
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth;
                    continue;
                }
                else if (item.Name == "TreeView")
                {
                    // The tree width is stored in the same list as the columns.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                    continue;
                }
            }

        }

        protected override void SetColWidths()
        {
            // Applies saved widths to head and body columns alike, then applies overrides. The
            // tree is visible only with ZaikoKanri On, SA138 and lot totals. ColIrisu is forced to
            // 0 under SA138, and each of the three remaining-quantity columns is forced to 0 when
            // its condition flag is false. The overrides run last, so they win over saved widths.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // 値がある場合で、KeyがKomokuColumnListのColumnNameにある値の場合
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // The body column is looked up by the same name; InitializeView creates a body
                    // column for every head column.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    continue;
                }
                else if (item.Name == "SyohinKey" && this.ReportController.CurrentCondition.Order == MenuID.SA137)
                {
                    // The first column takes its width from the key item that belongs to the
                    // current order.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei"].TextWidth = item.ColumnWidth;
                    continue;
                }
                else if (item.Name == "SokoKey" && this.ReportController.CurrentCondition.Order == MenuID.SA138)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei"].TextWidth = item.ColumnWidth;
                    continue;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is cast to int for the splitter.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    continue;
                }
            }


            // ツリービューを表示するかの判定処理
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On &&
                this.ReportController.CurrentCondition.Order == MenuID.SA138)
            {
                // With ZaikoKanri On under SA138, the tree is shown exactly when lot totals are
                // on.
                this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.IsLotBetsuSyukei;
            }
            else
            {
                // Every other combination hides the tree.
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }

            // [表示条件]の「順序１:商品＋倉庫」で、「順序２:倉庫＋商品」の場合、列【入数】の列幅は常に「0」とする。
            if (this.ReportController.CurrentCondition.Order == MenuID.SA138)
            {
                // Zero width hides Irisu in both head and body, whatever width was saved.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
            }

            // [詳細条件]の「仮出荷残数」が「照会しない」の場合、列【仮出荷残数】の列幅は常に「0」とする。
            if (this.ReportController.CurrentCondition.IsKariSyukaZansu == false)
            {
                // Zero width hides the column while its saved width stays in KomokuColumnList
                // because of the rule in PutColWidths.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKariSyukaZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKariSyukaZansu"].TextWidth = 0;
            }

            // [詳細条件]の「発注残数」が「照会しない」の場合、列【発注残数】の列幅は常に「0」とする。
            if (this.ReportController.CurrentCondition.IsHachuZansu == false)
            {
                // Same rule for the order-remaining column.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
            }

            // [詳細条件]の「受注残数」が「照会しない」の場合、列【受注残数】の列幅は常に「0」とする。
            if (this.ReportController.CurrentCondition.IsJuchuZansu == false)
            {
                // Same rule for the received-order-remaining column.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZansu"].TextWidth = 0;
            }
        }

        /// <summary>
        /// ビューの更新を行います。
        /// </summary>
        private void UpdateViewData()
        {
            // Rebuilds DisplayEntity from scratch and resets the row count before refilling it.
            this.ViewDocument.DisplayEntity = new List<BESA100>();
            // クリア
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // A count of 0 is set first, so an empty rebuild leaves the table without rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // Lot mode under SA138 filters ReportResult to the lot of the selected tree node. Any
            // other case gets rows built by the controller from Result.
            if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.Order == MenuID.SA138 && this.ReportController.CurrentCondition.IsLotBetsuSyukei == true)
            {
                // The node Tag holds the LotId that UpdateRowCount stored, so only rows whose
                // LotId equals that key are shown.
                this.ViewDocument.DisplayEntity.AddRange(
                this.ViewDocument.ReportResult.Where(be => be.LotId == (int)TreeViewSelectedNode.Tag).ToList());
            }
            else
            {
                this.ViewDocument.DisplayEntity.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.Result));

            }
            //行数が0以上の場合、行数を再設定する。 
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // Every DisplayEntity item is one table row, including the name-2 and
                // KikakuColorSize sub-rows.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }
            // The record count counts title rows only, so the sub-rows do not raise it.
            UpdateMeisaisu();
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
            // Redraws the table so that DemandCellData is asked for the new rows.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 明細表示用のデータを取得で発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="args">値を含むオブジェクト</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BESA100 target = new BESA100();
            // RowIndex indexes DisplayEntity directly, which holds because DataRowCount equals its
            // count.
            target = this.ViewDocument.DisplayEntity[args.RowIndex];

            // データ区分がヘッダで処理分岐す
            // 商品名
            if (args.Name == "SyohinMei")
            {
                // Title rows show a lot number under SA137 lot mode, a product code and name under
                // SA137 otherwise, and a Soko code and name for other orders.
                if (target.DataKubun == BESA100.DataKubunType.SyohinTitle)
                {
                    // 商品別集計の場合
                    if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
                    {
                        if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.IsLotBetsuSyukei == true)
                        {
                            // LotId 0 shows 管理外 instead of a formatted lot number; UpdateRowCount
                            // uses the same rule for the tree nodes.
                            if (target.LotId != 0)
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.Lot, this.ReportController.SysInfo, 
                                    target.LotNo);
                            }
                            else
                            {
                                args.NewValue = "管理外";
                            }
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.SyohinCode, this.ReportController.SysInfo, 
                                target.SyohinCode, target.SyohinMei);
                        }
                    }
                    // 倉庫別集計の場合
                    else
                    {
                        args.NewValue = KomokuEdit.EditCode(KomokuID.Soko, this.ReportController.SysInfo, 
                            target.SokoCode, target.SokoMei);
                    }
                }
                else if (target.DataKubun == BESA100.DataKubunType.SyohinMei2)
                {
                    // Sub-rows are indented by SyohinKeta + 2 spaces so that they line up after
                    // the code; for example, SyohinKeta 13 gives 15 spaces.
                    string space = new String(' ', this.ReportController.SysInfo.SyohinKeta + 2);
                    args.NewValue = space + target.SyohinMei2;
                }
                else if (target.DataKubun == BESA100.DataKubunType.KikakuColorSize)
                {
                    string space = new String(' ', this.ReportController.SysInfo.SyohinKeta + 2);
                    // Same indentation; the text is built from the row's KikakuKataban, Color and
                    // Size, using the same formatter as the header label.
                    args.NewValue = space + KomokuEdit.GetDisplayStringKikakuColorSize(target.KikakuKataban, target.Color, target.Size, this.ReportController.CurrentCondition);
                }
            }
            else
            {
                // 明細以外は表示しない
                if (target.DataKubun == BESA100.DataKubunType.SyohinMei2 || target.DataKubun == BESA100.DataKubunType.KikakuColorSize)
                {
                    // Number cells stay empty on the two sub-row kinds.
                    return;
                }

                // 入数
                if (args.Name == "Irisu")
                {
                    // An Irisu of 0 leaves the cell empty, while the other quantities are shown
                    // even when they are 0.
                    if (target.Irisu != 0)
                        args.NewValue = ClTool.GetDisplayString(target.Irisu, target.IrisuKeta, NumericEditType.Decimal_IrisuNonMarginal, false, false);
                }
                // 現品数
                else if (args.Name == "Genpinsu")
                {
                    // Every quantity column uses GokeiSuryoKeta for its decimal places; only Irisu
                    // uses its own IrisuKeta.
                    args.NewValue = ClTool.GetDisplayString(target.GenZaikosu, target.GokeiSuryoKeta, NumericEditType.Decimal_Suryo, false, false);
                }
                // 仮出荷残数
                else if (args.Name == "KariSyukaZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(target.KariSyukaZansu, target.GokeiSuryoKeta, NumericEditType.Decimal_Suryo, false, false);
                }
                // 発注残数
                else if (args.Name == "HachuZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(target.HachuZansu, target.GokeiSuryoKeta, NumericEditType.Decimal_Suryo, false, false);
                }
                // 受注残数
                else if (args.Name == "JuchuZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(target.JuchuZansu, target.GokeiSuryoKeta, NumericEditType.Decimal_Suryo, false, false);
                }
                // 合計
                else if (args.Name == "Gokei")
                {
                    args.NewValue = ClTool.GetDisplayString(target.Gokei, target.GokeiSuryoKeta, NumericEditType.Decimal_Suryo, false, false);
                }
            }
        }

        /// <summary>
        /// フォーカスの状態により、後にフォーカスが移動するコントロールを変更する。
        /// </summary>
        /// <param name="keyData">オブジェクトが押されたキーを表す。</param>
        /// <returns>キーが処理された場合はtrue</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only records the direction and then defers to the base, so key handling itself is
            // unchanged. Forward means Tab or Enter with any modifier other than Shift alone, or
            // Right or Down with any modifiers.
            Keys keyCode = (keyData & Keys.KeyCode);
            Keys modifier = (keyData & Keys.Modifiers);

            if (this.ActiveControl == this.CodeSetProduct)
            {
                if (((modifier != Keys.Shift) &&
                        ((keyCode == Keys.Tab) || (keyCode == Keys.Enter))) ||
                        ((keyCode == Keys.Right) || (keyCode == Keys.Down)))
                {
                    // For example, Ctrl+Tab counts as forward, because its modifier is not exactly
                    // Shift.
                    this.m_ForwardFromCodeSetProduct = true;
                }
                else if (((modifier == Keys.Shift) &&
                        ((keyCode == Keys.Tab) || (keyCode == Keys.Enter))) ||
                        ((keyCode == Keys.Left) || (keyCode == Keys.Up)))
                {
                    // Backward means Shift+Tab, Shift+Enter, Left or Up. Any other key leaves the
                    // previous direction in place.
                    this.m_ForwardFromCodeSetProduct = false;
                }
            }
            // Always passes to the base, so dialog key handling itself is unchanged.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 照会処理が終了すると発生します。
        /// </summary>
        /// <param name="cancel">照会処理をキャンセルを表す値</param>
        /// <param name="viewDocument">ビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Ignores a completion whose document is not the current ViewDocument.
            if (viewDocument != this.ViewDocument)
                return;

            ViewDocument document = viewDocument as ViewDocument;

            // The progress bar is hidden and the status text cleared whether or not the query was
            // cancelled.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = document.Canceled ? String.Empty : String.Empty;
            // A cancelled query stops here and leaves the table as it is.
            if (document.Canceled)
            {
                return;
            }

            // No data: the count is cleared, an information box appears, and focus returns to the
            // product field; the table stays out of the tab order.
            if (document.ReportResult.Count == 0)
            {
                this.RecordCount.Text = String.Empty;

                //メッセージを表示する
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.CodeSetProduct.Focus();
                return;
            }

            // タブ有効
            this.PelrinixInquiryTable.TabStop = true;
            // The table joins the tab order only once data exists.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;

            // In SA138 lot mode, only the count is refreshed and the tree takes focus;
            // MainForm_TreeViewAfterSelect then fills the rows through UpdateViewData.
            if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.Order == MenuID.SA138 && this.ReportController.CurrentCondition.IsLotBetsuSyukei == true)
            {
                // TreeViewにフォーカスがある状態で明細表示する
                UpdateMeisaisu();

                this.PelrinixInquiryTable.TreeView.Focus();
            }
            else
            {
                // Every other mode builds the rows at once and focuses the table.
                this.UpdateViewData();

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// クリップボードに対して明細行の文字列取得で発生します。
        /// </summary>
        /// <param name="rowIndex">行番号を表す値</param>
        /// <param name="targetCellNames">セル名</param>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Takes the base text for the row and replaces each non-blank quantity cell with
            // ClTool.GetCopyValueString, chosen by cell name. cellIndex walks copyData in step
            // with targetCellNames, so the base list must hold one entry per requested name.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);
            BESA100 target = new BESA100();
            // The copied row is looked up in the same DisplayEntity list the table displays.
            target = this.ViewDocument.DisplayEntity[rowIndex];
            int cellIndex = 0;

            //クリップボードのデータを変換 
            foreach (string oneCellName in targetCellNames)
            {
                if (String.IsNullOrEmpty(copyData[cellIndex].Trim()))
                {
                    // Blank or whitespace cells stay as they are, so an empty Irisu (value 0) and
                    // the sub-row blanks are not turned into numbers.
                    ;
                }
                else
                {
                    switch (oneCellName)
                    {
                        // 入数
                        case "Irisu":
                            // Irisu uses its own IrisuKeta; the five quantity cases below use
                            // GokeiSuryoKeta.
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.Irisu, target.IrisuKeta);
                            break;
                        // 現品数
                        case "Genpinsu":
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.GenZaikosu, target.GokeiSuryoKeta);
                            break;
                        // 仮出荷残数
                        case "KariSyukaZansu":
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.KariSyukaZansu, target.GokeiSuryoKeta);
                            break;
                        // 発注残数
                        case "HachuZansu":
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.HachuZansu, target.GokeiSuryoKeta);
                            break;
                        // 受注残数
                        case "JuchuZansu":
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.JuchuZansu, target.GokeiSuryoKeta);
                            break;
                        // 合計
                        case "Gokei":
                            copyData[cellIndex] = ClTool.GetCopyValueString(target.Gokei, target.GokeiSuryoKeta);
                            break;
                        default:
                            // Other cells, such as SyohinMei, keep the base text.
                            break;
                    }

                }
                // Advances for every name, changed or not, to keep both lists aligned.
                cellIndex++;
            }

            return copyData;
        }


        /// <summary>
        /// データ処理(印刷，照会)実行エラーが発生した場合にエラー内容のメッセージBOXを表示します。
        /// </summary>
        /// <param name="obj">ビューのビジネスロジック処理戻りデータ</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling always runs first. The SA100 business error box is added only when
            // obj is a BusinessEntityResult<List<BESA100>>; any other payload stops after the
            // base.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BESA100>> resultView = obj as BusinessEntityResult<List<BESA100>>;
            if (resultView == null) return;

            this.ShowBusinessError(resultView);
        }

        public override bool ValidateFormItemValues()
        {
            // 商品別集計の場合
            if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
            {
                // 倉庫管理する場合
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    // Each branch completes the code text, looks it up, validates it, and writes
                    // the record or null back to the control. The first failure focuses its field
                    // and returns false without calling the base. Under SA137 the Soko check runs
                    // first, so a Soko error is reported before any product or category error.
                    this.CodeSetSoko.CompleteCodeText();
                    // The same string is used for the lookup, the validation and the write-back.
                    string trimmedSokoCode = this.CodeSetSoko.CodeText;
                    BEEMS target = this.ReportController.GetSoko(trimmedSokoCode);
                    if (this.ValidateSoko(trimmedSokoCode, target))
                    {
                        // On success, the control and m_SokoCode take the code from the record.
                        this.SetSokoPropToControl(trimmedSokoCode, target);
                    }
                    else
                    {
                        // On failure, the typed code stays in place with an empty name.
                        this.SetSokoPropToControl(trimmedSokoCode, null);
                        this.CodeSetSoko.Focus();
                        return false;
                    }
                }


                // The combo decides whether the code field is checked as a product or as a
                // category.
                if (this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex) == KomokuID.SyohinCode)
                {
                    this.CodeSetProduct.CompleteCodeText();
                    string trimmedSyohinCode = this.CodeSetProduct.CodeText;
                    // The product lookup result drives both the checks and the labels written
                    // afterwards.
                    BESMS target = this.ReportController.GetSyohin(trimmedSyohinCode);
                    if (this.ValidateSyohin(trimmedSyohinCode, target))
                    {
                        this.SetSyohinPropToControl(trimmedSyohinCode, target);
                    }
                    else
                    {
                        // Writing back null also clears the product labels and disables the lot
                        // checkbox.
                        this.SetSyohinPropToControl(trimmedSyohinCode, null);
                        this.CodeSetProduct.Focus();
                        return false;
                    }
                }
                else
                {
                    this.CodeSetProduct.CompleteCodeText();
                    string trimmedSyohinKubunCode = this.CodeSetProduct.CodeText;
                    // The category lookup uses the id of the selected combo item.
                    BEEMS target =
                        this.ReportController.GetSyohinKubun(trimmedSyohinKubunCode, (EmsId)this.GetComboKomokuID(LabeledComboBoxCode.SelectedIndex));
                    if (this.ValidateSyohinKubun(trimmedSyohinKubunCode, target))
                    {
                        this.SetSkbnPropToControl(trimmedSyohinKubunCode, target);
                    }
                    else
                    {
                        // The typed category code stays with an empty name.
                        this.SetSkbnPropToControl(trimmedSyohinKubunCode, null);
                        this.CodeSetProduct.Focus();
                        return false;
                    }
                }
            }
            // 明細倉庫別集計の場合
            else
            {
                // [詳細条件]で[商品コード（明細）]を毎回登録されていないコードを入力した場合は商品未登録エラーを表示する。
                this.CodeSetProduct.CompleteCodeText();
                // Other orders always check the field as a product code.
                string trimmedSyohinCode = this.CodeSetProduct.CodeText;
                BESMS target = this.ReportController.GetSyohin(trimmedSyohinCode);
                if (this.ValidateSyohin(trimmedSyohinCode, target))
                {
                    this.SetSyohinPropToControl(trimmedSyohinCode, target);
                }
                else
                {
                    this.SetSyohinPropToControl(trimmedSyohinCode, null);
                    this.CodeSetProduct.Focus();
                    return false;
                }
            }
            // Reached only when every check above passed.
            return base.ValidateFormItemValues();
        }

        protected override void OnEditRecalc()
        {
            // Validation gates everything; on failure nothing in the view changes.
            if (this.ValidateFormItemValues() == false)
                return;

            // Only after a successful validation are the control values copied into the condition
            // that the query uses.
            this.RetrieveFormItemValues();

            // The table leaves the tab order until ViewCompleted finds data.
            this.PelrinixInquiryTable.ViewMain.TabStop = false;

            // Rows, cell values and tree nodes are emptied before any new query, so no old result
            // stays on screen.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.TreeView.Nodes.Clear();

            // The tree starts hidden and is shown again only in SA138 lot mode.
            this.PelrinixInquiryTable.TreeViewVisible = false;

            // コード別かつ商品別の場合のみ照会条件による明細データソースが確定している。
            if (this.ReportController.CurrentCondition.Order == MenuID.SA137 && this.ReportController.CurrentCondition.SelectedSyohinKubun == KomokuID.SyohinCode)
            {
                // SA137 with a product selected: lot mode lists the lots under a ロットNo caption,
                // otherwise the list is skipped and one record is fetched to open the individual
                // inquiry dialog directly.
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.IsLotBetsuSyukei == true)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = "ロットNo";
                    // ビュー表示
                    this.ReportController.DisplayView();
                }
                else
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = "商品";

                    // 個別詳細照会表示
                    var result = this.ReportController.GetKobetuData(this.ReportController.CurrentCondition);

                    // データがなかった場合
                    if (result.Status == BusinessStatus.Cancel)
                    {
                        // A cancelled fetch ends silently.
                        return;
                    }
                    else if (result.Target.Count == 0)
                    {
                        // An empty result gets a message and sends focus back to the product
                        // field.
                        TormetoMessageBox.ShowExclamation(
                                this,
                                "倉庫に対する在庫マスターが未登録です。",
                                this.ReportController.Title);
                        // 強制的に遷移する前のコントロールを変更
                        this.CodeSetProduct.Focus();
                        return;
                    }

                    // 個別詳細照会の情報を渡してあげる
                    this.ReportController.KobetuEntity = result.Target[0];

                    // Only the first record returned is given to the dialog.
                    this.ReportController.ShowEntityInquiryDialog(this);
                }
            }
            else
            {
                // Every other case runs the list query; only the first column caption and the tree
                // visibility depend on ZaikoKanri, order and lot mode.
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    if (this.ReportController.CurrentCondition.Order == MenuID.SA138)
                    {
                        this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = "倉庫";
                        if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.IsLotBetsuSyukei == true)
                        {
                            // The tree is shown for SA138 lot totals; its nodes are built later by
                            // UpdateRowCount.
                            this.PelrinixInquiryTable.TreeViewVisible = true;
                        }
                    }
                    else
                    {
                        this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = "商品";
                    }
                }
                else
                {
                    // Without ZaikoKanri, the rows are always captioned 商品.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].Cells["SyohinMei"].CellStyle.FixText = "商品";
                }

                // ビュー表示
                this.ReportController.DisplayView();
            }
        }

        protected override void OnEditCondition()
        {
            // 条件による変更点がある場合は、画面の連携処理を行う。
            var oldCondition = this.ReportController.CurrentCondition.Clone();
            // 未指定、未確定の場合は画面の値をPrintSettingにセットしてから行う
            RetrieveFormItemValues();
            // ユーザーの列の調整
            this.PutColWidths();

            // The copy was taken before the dialog opened, so the comparisons below see what the
            // dialog changed. RetrieveFormItemValues and PutColWidths run first, so the dialog
            // starts from the current screen values and widths.
            this.ReportController.ShowConditionDialog(this);

            // 条件取込
            // 照会順序が変更された場合
            if (oldCondition.Order != this.ReportController.CurrentCondition.Order)
            {
                // 見出し再初期化
                this.ClearHead(false);
                // 明細レベルのクリア
                this.ClearView(false);
                // 商品個別のView状態初期化
                this.PelrinixInquiryTable.TabStop = false;

                // An order change resets the header and the view, then focuses the first field of
                // the new layout: the Soko field under SA137 with ZaikoKanri, otherwise the
                // product field.
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    if (this.ReportController.CurrentCondition.Order == MenuID.SA137)
                    {
                        this.CodeSetSoko.Focus();
                    }
                    else
                    {
                        this.CodeSetProduct.Focus();
                    }
                }
                else
                {
                    this.CodeSetProduct.Focus();
                }
            }
            else if (oldCondition.IsSyohinMei2 != this.ReportController.CurrentCondition.IsSyohinMei2 ||
             oldCondition.IsKikaku != this.ReportController.CurrentCondition.IsKikaku ||
             oldCondition.IsColor != this.ReportController.CurrentCondition.IsColor ||
             oldCondition.IsSize != this.ReportController.CurrentCondition.IsSize)
            {

                // A change limited to display options (name 2, spec, colour, size) rebuilds the
                // rows from the existing result without a new query.
                if (this.ViewDocument != null && this.ViewDocument.ReportResult != null)
                {
                    // 明細再表示
                    UpdateViewData();
                }
            }
            else if (!oldCondition.Equals(this.ReportController.CurrentCondition))
            {
                // Any other difference reported by Equals only focuses the table when a document
                // exists; an equal condition does nothing.
                if (this.ViewDocument != null)
                {
                    this.PelrinixInquiryTable.ViewMain.Focus();
                }
            }
        }

        /// <summary>
        /// 照会テーブルでダブルクリック時に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="args">値を含むオブジェクト</param>
        protected override void ViewMainDoubleClickCell(object sender, CellEventArgs args)
        {
            // データがない場合は何もしない
            if (this.PelrinixInquiryTable.ViewMain.DataRowCount == 0 || this.ViewDocument == null)
            {
                // Nothing to open without rows or a document.
                return;
            }

            // 明細でのダブルクリック以外は処理しない
            if (args.ElementType != ViewElementType.Row)
            {
                // Clicks on headers or other parts of the view are ignored.
                return;
            }

            // クリックした箇所をクリアして クリック行を描画
            this.PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(0, args.Point.Y, this.PelrinixInquiryTable.ViewMain.BodyColumns.Count, 1);
            // Highlights the whole clicked row: x 0, width equal to the body column count, height
            // 1.
            this.PelrinixInquiryTable.Refresh();

            // クリックした箇所（行）の取得
            int index = args.Point.Y;
            // 商品明細表示に機能 かつ クリックした箇所が商品明細の場合
            if (this.ViewDocument.DisplayEntity[args.Point.Y].DataKubun == BESA100.DataKubunType.KikakuColorSize &&
                    this.ReportController.CurrentCondition.IsSyohinMei2 == true)
            {
                // 行数を指定されているIndex行へ移動
                index = index - 2;
            }
            // 倉庫別集計で
            else if (this.ViewDocument.DisplayEntity[args.Point.Y].DataKubun == BESA100.DataKubunType.SyohinMei2 ||
                        this.ViewDocument.DisplayEntity[args.Point.Y].DataKubun == BESA100.DataKubunType.KikakuColorSize)
            {
                // 行数を指定されているIndex行へ移動
                index = index - 1;
            }
            // 個別詳細照会表示
            this.ReportController.KobetuEntity = this.ViewDocument.DisplayEntity[index];
            // The adjusted index points at the title row of the clicked block. A KikakuColorSize
            // row is two below its title when IsSyohinMei2 is on (title, name 2, spec), and a
            // SyohinMei2 row or a KikakuColorSize row without name 2 is one below. For example, a
            // click on row 7 of kind KikakuColorSize with IsSyohinMei2 opens row 5.
            this.ReportController.ShowEntityInquiryDialog(this);
        }

        /// <summary>
        /// 個別詳細照会に画面遷移する時に呼ばれます。
        /// </summary>
        /// <param name="row">クリックしている行</param>
        protected override void ExecuteZoom(int row)
        {
            // カーソルのある行が商品明細の場合
            if (this.ViewDocument.DisplayEntity[row].DataKubun == BESA100.DataKubunType.KikakuColorSize &&
                    this.ReportController.CurrentCondition.IsSyohinMei2 == true)
            {
                // Same mapping as the double-click: a spec sub-row under a name-2 row goes back
                // two rows to its title.
                row = row - 2;
            }
            else if (this.ViewDocument.DisplayEntity[row].DataKubun == BESA100.DataKubunType.SyohinMei2 ||
                        this.ViewDocument.DisplayEntity[row].DataKubun == BESA100.DataKubunType.KikakuColorSize)
            {
                // A name-2 row, or a spec row without name 2, goes back one row.
                row = row - 1;
            }
            // The title row found is the record handed to the individual inquiry dialog.
            this.ReportController.KobetuEntity = this.ViewDocument.DisplayEntity[row];
            this.ReportController.ShowEntityInquiryDialog(this);
        }
        /// <summary>
        /// 照会行目を表示します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows AddedRecordCount and makes the status bar repaint immediately.
            this.RecordCount.Text = String.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            // SA138 with LotOption On rebuilds the lot tree from the title rows of ReportResult,
            // grouped by LotId. Each group adds at most one node, keyed by the LotId as text and
            // tagged with the LotId itself for the filter in UpdateViewData.
            if (this.ReportController.CurrentCondition.Order == MenuID.SA138 && this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // TreeViewへの設定（Fil前提）
                String text = String.Empty;
                String lotNo = String.Empty;
                // The tree is emptied on every call, so each call builds it from the current
                // ReportResult.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();
                var list = from be in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BESA100.DataKubunType.SyohinTitle)
                           group be by be.LotId;

                foreach (var lot in list)
                {
                    // A node whose key is already present is not added again.
                    if (!(this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(lot.Key.ToString())))
                    {
                        lotNo = lot.First().LotNo;
                        // LotId 0 becomes 管理外, the same text the rows use; other lots show their
                        // formatted LotNo.
                        if (lot.First().LotId == 0)
                        {
                            text = "管理外";
                        }
                        else
                        {
                            text = KomokuEdit.EditCode(KomokuID.Lot, this.ReportController.SysInfo, lotNo);
                        }

                        // The int key is stored as Tag because UpdateViewData casts it back to int
                        // for its filter.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(lot.Key.ToString(), text).Tag = lot.Key;
                    }
                }

                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    // The first lot becomes the selected node.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each tree selection rebuilds the rows for the newly selected lot.
            this.UpdateViewData();
        }

        // 明細数の更新
        private void UpdateMeisaisu()
        {
            // Counts only SyohinTitle rows; for example, 3 titles each with two sub-rows show 3件,
            // not 9件.
            this.RecordCount.Text =
                String.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BESA100.DataKubunType.SyohinTitle));
            this.StatusBar.Update();
        }

        #region 倉庫
        /// <summary>
        /// 倉庫のプロパティ情報を取得します。
        /// </summary>
        /// <param name="code">倉庫コード</param>
        private void GetSokoProp(string code)
        {
            // Lookup and display in one step; a null result means the code is kept and the name
            // cleared.
            this.SetSokoPropToControl(code, this.ReportController.GetSoko(code));
        }

        /// <summary>
        /// 倉庫プロパティをフォームコントロールに設定。
        /// </summary>
        /// <param name="ems">倉庫エンティティ</param>
        private void SetSokoPropToControl(string code, BEEMS ems)
        {
            // The typed code is stored first so it survives a failed lookup. When a record is
            // found, its ems_kbn replaces both the control text and m_SokoCode.
            this.m_SokoCode = code;
            if (ems != null)
            {
                this.CodeSetSoko.CodeText = ems.ems_kbn;
                this.m_SokoCode = ems.ems_kbn;

                this.CodeSetSoko.NameText = ems.ems_str;
            }
            else
            {
                // Not found: the control shows the stored typed code with an empty name.
                this.CodeSetSoko.CodeText = this.m_SokoCode;
                this.CodeSetSoko.NameText = String.Empty;
            }
        }
        #endregion

        #region 商品
        /// <summary>
        /// 商品のプロパティ情報を取得します。
        /// </summary>
        /// <param name="code">商品コード</param>
        private void GetSyohinProp(string code)
        {
            // Lookup and display in one step; all product labels and the lot state follow the
            // result.
            this.SetSyohinPropToControl(code, this.ReportController.GetSyohin(code));
        }

        /// <summary>
        /// 商品プロパティをフォームコントロールに設定。
        /// </summary>
        /// <param name="sms">商品エンティティ</param>
        private void SetSyohinPropToControl(string code, BESMS sms)
        {
            // Same pattern as the Soko version. When a product is found, its labels are filled
            // only for MasterType.Ippan and the lot checkbox follows sms_lkbn; when none is found,
            // everything is cleared and lot totals are disabled.
            m_SyohinCode = code;
            if (sms != null)
            {
                this.CodeSetProduct.CodeText = sms.sms_scd;
                this.m_SyohinCode = sms.sms_scd;
                this.CodeSetProduct.NameText = sms.sms_mei;
                if (sms.sms_mkbn == MasterType.Ippan)
                {
                    // An Irisu of 0 leaves the label empty, as in the table.
                    if (sms.sms_iri != 0)
                    {
                        (this.LabeledLabelIri as Control).Text =
                            ClTool.GetDisplayString(sms.sms_iri, sms.sms_iketa, NumericEditType.Decimal_IrisuNonMarginal, false, false);
                    }
                    else
                    {
                        (this.LabeledLabelIri as Control).Text = String.Empty;
                    }
                    (this.LabelSyohinMei2 as Control).Text = sms.sms_hinmei2;
                    // 文字列長が表示可能な文字列長以上の場合
                    if (TORMETO.BaseFramework.StringTool.GetStringLength(sms.sms_hinmei2) >= LabelSyohinMei2.MaxTextLength)
                    {
                        // The tooltip carries the full second name when its StringTool length
                        // reaches LabelSyohinMei2.MaxTextLength (63 in the designer); shorter
                        // names clear it.
                        ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, sms.sms_hinmei2);
                    }
                    else
                    {
                        ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, String.Empty);
                    }
                    // 商品規格/色/寸法を取得後指定順に編集して表示する
                    (this.KikakukatabanLabel as Control).Text =
                        KomokuEdit.GetDisplayStringKikakuColorSize(sms.sms_kikaku, sms.sms_color, sms.sms_size, this.ReportController.CurrentCondition);
                }
                else
                {
                    (this.LabeledLabelIri as Control).Text = String.Empty;
                    (this.LabelSyohinMei2 as Control).Text = String.Empty;
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, String.Empty);
                    (this.KikakukatabanLabel as Control).Text = String.Empty;
                }
                // m_SyohinLotKanri is what SetControl reads when it decides whether the checkbox
                // is enabled.
                this.m_SyohinLotKanri = sms.sms_lkbn;
                if (this.m_SyohinLotKanri == RevOnOffType.Off)
                {
                    this.CheckBoxLotCondition.Enabled = false;
                }
                else
                {
                    this.CheckBoxLotCondition.Enabled = true;
                }
            }
            else
            {
                // The stored typed code goes back into the field, with every label blanked.
                this.CodeSetProduct.CodeText = this.m_SyohinCode;
                this.CodeSetProduct.NameText = String.Empty;
                (this.LabeledLabelIri as Control).Text = String.Empty;
                (this.LabelSyohinMei2 as Control).Text = String.Empty;
                ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, String.Empty);
                (this.KikakukatabanLabel as Control).Text = String.Empty;
                // No product means no lot totals, both in the stored flag and on screen.
                this.m_SyohinLotKanri = RevOnOffType.Off;
                this.CheckBoxLotCondition.Enabled = false;
            }
        }
        #endregion

        #region 商品区分
        /// <summary>
        /// 商品区分のプロパティ情報を取得します。
        /// </summary>
        /// <param name="code">商品区分コード</param>
        /// <param name="emsId">商品区分の区分ID</param>
        private void GetSkbnProp(string code, EmsId emsId)
        {
            // Looks up the code under the given category id and writes the result to the shared
            // code field.
            this.SetSkbnPropToControl(code, this.ReportController.GetSyohinKubun(code, emsId));
        }

        /// <summary>
        /// 商品区分プロパティをフォームコントロールに設定。
        /// </summary>
        /// <param name="ems">商品区分エンティティ</param>
        private void SetSkbnPropToControl(string code, BEEMS ems)
        {
            // The typed code is kept if not found; when found, the record's ems_kbn replaces both
            // the text and m_SkbnCode. The same code field is used for products and categories;
            // only m_SyohinCode and m_SkbnCode keep them apart.
            this.m_SkbnCode = code;
            if (ems != null)
            {
                this.CodeSetProduct.CodeText = ems.ems_kbn;
                this.m_SkbnCode = ems.ems_kbn;

                this.CodeSetProduct.NameText = ems.ems_str;
            }
            else
            {
                // Not found: the typed code stays with an empty name.
                this.CodeSetProduct.CodeText = this.m_SkbnCode;
                this.CodeSetProduct.NameText = String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// 商品の名前の要素の表示非表示を設定します
        /// </summary>
        /// <param name="visible">表示非表示</param>
        private void SetVisibleSyohin(Boolean visible)
        {
            (this.LabeledLabelIri as Control).Visible = visible;
            (this.LabeledLabelIri as Control).Enabled = visible;
            // LabeledLabelIri follows the argument directly. Showing the other two labels also
            // depends on the condition: the name-2 label needs IsSyohinMei2, and
            // KikakukatabanLabel needs any of IsKikaku, IsColor or IsSize. Hiding hides both.
            if (visible == true)
            {
                this.LabelSyohinMei2.Visible = this.ReportController.CurrentCondition.IsSyohinMei2;
                this.KikakukatabanLabel.Visible = this.ReportController.CurrentCondition.IsKikaku || this.ReportController.CurrentCondition.IsColor || this.ReportController.CurrentCondition.IsSize;
            }
            else
            {
                this.LabelSyohinMei2.Visible = false;
                this.KikakukatabanLabel.Visible = false;
            }
        }

        /// <summary>
        /// 状態を初期化します。
        /// </summary>
        /// <param name="soko">倉庫コード初期化をする</param>
        private void ClearHead(Boolean soko)
        {
            string empty = string.Empty;
            // When soko is true, the Soko field and m_SokoCode are cleared as well; every call in
            // this class passes false.
            if (soko)
            {
                this.CodeSetSoko.CodeText = empty;
                this.CodeSetSoko.NameText = empty;
                this.m_SokoCode = empty;
            }

            // The code field and both stored codes are cleared together, so switching the combo
            // afterwards restores nothing.
            this.CodeSetProduct.CodeText = empty;
            this.CodeSetProduct.NameText = empty;

            this.m_SyohinCode = empty;
            this.m_SkbnCode = empty;

            (this.LabeledLabelIri as Control).Text = empty;
            (this.LabelSyohinMei2 as Control).Text = empty;
            ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, empty);
            (this.KikakukatabanLabel as Control).Text = empty;
            // Clearing the header also means no lot-managed product, so lot totals are disabled.
            this.m_SyohinLotKanri = RevOnOffType.Off;
            this.CheckBoxLotCondition.Enabled = false;
        }

        /// <summary>
        /// 商品区分からIndexへの変換
        /// </summary>
        /// <param name="komokuId">商品区分区分値</param>
        private int GetComboIndex(KomokuID komokuId)
        {
            // Inverse of GetComboKomokuID. Both must stay aligned with the item order added in
            // InitializeControls, and any unmapped id gives -1 (no selection).
            switch (komokuId)
            {
                case KomokuID.SyohinKubun1:
                    return 0;
                case KomokuID.SyohinKubun2:
                    return 1;
                case KomokuID.SyohinKubun3:
                    return 2;
                case KomokuID.SyohinKubun4:
                    return 3;
                case KomokuID.SyohinKubun5:
                    return 4;
                case KomokuID.SyohinCode:
                    return 5;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Indexから商品区分への変換
        /// </summary>
        /// <param name="selectedIndex">選択インデックス</param>
        private KomokuID GetComboKomokuID(int selectedIndex)
        {
            // -1 or any index above 5 yields KomokuID.Empty, which never equals SyohinCode, so
            // callers follow their category branch for it.
            switch (selectedIndex)
            {
                case 0:
                    return KomokuID.SyohinKubun1;
                case 1:
                    return KomokuID.SyohinKubun2;
                case 2:
                    return KomokuID.SyohinKubun3;
                case 3:
                    return KomokuID.SyohinKubun4;
                case 4:
                    return KomokuID.SyohinKubun5;
                case 5:
                    return KomokuID.SyohinCode;
                default:
                    return KomokuID.Empty;
            }
        }
        // ラベルにボーダー 白ラベル用
        private void LabelSyohinMei2_Paint(object sender, PaintEventArgs e)
        {
            // Paints over the label: the background, a one-pixel border, a themed text-box frame
            // where visual styles are supported, and then the text. It returns without drawing
            // when the sender is not a TormetoLabel.
            TormetoLabel lbl = sender as TormetoLabel;
            if (lbl == null)
                return;

            Graphics g = e.Graphics;
            // 背景を描画
            using (SolidBrush formBackBrush = new SolidBrush(this.BackColor))
            {
                // The form colour is filled first and the label colour over the same rectangle;
                // the second fill covers the first unless the label colour is not fully opaque.
                g.FillRectangle(formBackBrush, lbl.ClientRectangle);
            }

            // 背景を描画
            using (SolidBrush labelBackBrush = new SolidBrush(lbl.BackColor))
            {
                g.FillRectangle(labelBackBrush, lbl.ClientRectangle);
            }

            Color textBorderColor;
            // The border colour comes from the visual style when supported, and otherwise from
            // SystemColors.ControlDark.
            if (TextBoxRenderer.IsSupported)
            {
                textBorderColor = System.Windows.Forms.VisualStyles.VisualStyleInformation.TextControlBorder;
            }
            else
            {
                textBorderColor = SystemColors.ControlDark;
            }

            // ボーダーを描画
            ControlPaint.DrawBorder(g, lbl.ClientRectangle, textBorderColor, ButtonBorderStyle.Solid);

            // 内側のボーダーをテーマに従って描画
            if (TextBoxRenderer.IsSupported)
            {
                // The clip becomes a one-pixel ring: XOR with the rectangle inset by 1 removes the
                // interior, so DrawTextBox paints only the frame. The union then restores the
                // interior for the text. For example, a 378×20 label gives an inner 376×18 at
                // (1,1).
                Region origRegion = e.Graphics.Clip;

                Rectangle innerRect = lbl.ClientRectangle;
                innerRect.Inflate(-1, -1);

                origRegion.Xor(innerRect);

                e.Graphics.Clip = origRegion;

                TextBoxRenderer.DrawTextBox(g, lbl.ClientRectangle, System.Windows.Forms.VisualStyles.TextBoxState.Normal);

                origRegion.Union(innerRect);
                e.Graphics.Clip = origRegion;
                // The Graphics.Clip getter returns a separate region, so disposing it after
                // assigning the clip leaves the clip in place.
                origRegion.Dispose();
            }
            else
            {
                ControlPaint.DrawBorder(g, lbl.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }

            // 文字を表示
            using (SolidBrush foreb = new SolidBrush(this.Enabled ? lbl.ForeColor : SystemColors.GrayText))
            {
                // The text is drawn inside the border, vertically centred, with NoPrefix so that
                // '&' shows literally. It uses the form's Font and Enabled state rather than the
                // label's, and falls back to GrayText when the form is disabled.
                Rectangle innerClientRect = lbl.ClientRectangle;
                innerClientRect.Inflate(-1, -1);
                TextFormatFlags flag = (TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                TextRenderer.DrawText(g, lbl.Text, this.Font, innerClientRect, foreb.Color, flag);
            }
        }
    }
}
