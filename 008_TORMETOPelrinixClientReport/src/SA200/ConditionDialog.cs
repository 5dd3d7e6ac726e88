/*
 * Collects the conditions for a stock list report and writes them back to the controller's
 * CurrentCondition. OnCreateControl fills the combo lists, OnLoad fixes the layout from the
 * SysInfo flags ZaikoKanri and LotOption, InitializeFormItemValues loads the current condition
 * into the controls, and RetrieveFormItemValues copies the control values back. Which controls are
 * visible or enabled is worked out in SetControlEnabled, which calls SetBunruiCotrol and then
 * SetControlBunruiKomoku2Change or SetControlGotoChange. The goto combo's index is the position in
 * ReportController.Key1IDList, so that combo must be filled in list order. CheckErr validates the
 * date range against the data deletion date and the lot range against the chosen breakdown items
 * before the dialog can close.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;


namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// 商品別・在庫一覧表ダイアログクラス。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region フィールド

        // 初期化フラグ
        private bool m_InitializeFlg;

        #endregion

        /// <summary>
        /// ReportController取得プロパティ
        /// </summary>
        private ReportController ReportController
        {
            // The constructor passes a ReportController to the base, so this cast gets back that
            // concrete controller for the report-specific members such as Key1IDList and
            // CurrentCondition.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Builds the designer layout and wires every event handler; the combo item lists set
            // there are replaced later in OnCreateControl.
            InitializeComponent();
        }

        #region フォーム イベント

        /// <summary>
        /// 「タイトル名」クリック時のイベント。<br/>
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // The title list box is passed so that the base dialog's title handling works on this
            // form's list.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 「出力項目」クリック時のイベント
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void ButtonOutputItem_Click(object sender, System.EventArgs e)
        {
            // All of the output item handling is in the base dialog.
            this.ClickOutputItemButton();
        }
     
        /// <summary>
        /// タイトルで選択中の値が変更された時に行う処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the list box so the base can react to the newly selected title entry.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        #region 集計条件

        /// <summary>
        /// 表示順のコンボボックスで選択中の値が変更された時に行う処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void LabeledComboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           
            // InitializeFormItemValues sets m_InitializeFlg while it assigns SelectedIndex, and
            // that assignment raises this event. Skipping here stops SetControlEnabled from
            // running before the goto and breakdown values are loaded; InitializeFormItemValues
            // calls it itself once everything is set.
            if (m_InitializeFlg)
            {
                // フォーム表示中は初期化時のイベントを行わないように暫定
                return;
            }

            // 項目のEnabled指定
            this.SetControlEnabled();
        }

        #endregion

        #region 分類項目

        #region 別・別集計

        /// <summary>
        /// 具備品目別の別／別集計に対して行うイベントを実装します
        /// 別・別集計情報変更時の処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void PelrinixBunruiItems_DialogResultOK(object sender, EventArgs e)
        {
            // 商品、ロットNoのEnabled指定
            this.SetControlBunruiKomoku2Change();
        }

        #endregion

        #region 毎

        /// <summary>
        /// 毎のコンボボックスで選択中の値が変更された時に行う処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        private void LabeledComboBoxGoto_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same guard as the sort combo. Loading Key1 into this combo during initialization
            // would otherwise run SetControlGotoChange while PelrinixBunruiItems still holds its
            // old selection.
            if (m_InitializeFlg)
            {
                // フォーム表示中は初期化時のイベントを行わないように暫定
                return;
            }

            // 商品、ロットNoのEnabled指定
            this.SetControlGotoChange();
        }

        #endregion

        #endregion

        #endregion

        #region フォーム制御

        /// <summary>
        /// コントロール初期化処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // Index order matters: index 0 maps to KomokuID.Code when loading and retrieving
            // Order, and CheckErr treats 0 as warehouse-first order.
            this.LabeledComboBoxSort.Items.Clear();
            this.LabeledComboBoxSort.Items.Add("倉庫別・商品順");
            this.LabeledComboBoxSort.Items.Add("商品別・倉庫順");

            // The index is cast directly to and from SokoCalcType, so these two items must stay in
            // that enum's order.
            this.LabeledComboBoxStrage.Items.Clear();
            this.LabeledComboBoxStrage.Items.Add("倉庫毎");
            this.LabeledComboBoxStrage.Items.Add("倉庫計");

            //毎
            this.AddItemGotoCombo(this.ReportController.Key1IDList);

            //別
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key2IDList, this.ReportController.SysInfo);

            //別集計
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key3IDList, this.ReportController.SysInfo);

            // プログラムID設定
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;

            //商品
            this.LabeledComboBoxProduct.Items.Clear();
            // SyohinOutput is cast to the index and back, so the order of these four items has to
            // follow ZaikoSyohinOutputType.
            this.LabeledComboBoxProduct.Items.Add("登録商品すべて");
            this.LabeledComboBoxProduct.Items.Add("在庫有り商品");
            this.LabeledComboBoxProduct.Items.Add("現品有り商品");
            this.LabeledComboBoxProduct.Items.Add("期間内入出荷有り商品");

            //ロット
            this.LabeledComboBoxLot.Items.Clear();
            // The lot-worded texts replace the designer's product-worded list, and their order has
            // to follow ZaikoLotOutputType because LotOutput is cast to and from this index.
            this.LabeledComboBoxLot.Items.Add("登録ロットすべて");
            this.LabeledComboBoxLot.Items.Add("在庫有りロット");
            this.LabeledComboBoxLot.Items.Add("現品有りロット");
            this.LabeledComboBoxLot.Items.Add("期間内入出荷有りロット");

            //行間
            this.LabeledComboBoxLineMargin.Items.Clear();
            // The full-width digits are only display text; RowMargin is stored as the index, so
            // "０" is 0 and "１" is 1.
            this.LabeledComboBoxLineMargin.Items.Add("０");
            this.LabeledComboBoxLineMargin.Items.Add("１");

            this.TitleNameSet(this.PelrinixLabeledListBox);

            base.OnCreateControl();
        }

        /// <summary>
        /// フォームが表示された後の処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base runs first, and the sizes below are then taken from the flow panel as it
            // stands after that.
            base.OnLoad(e);
            // PelrinixBunruiItems stretches to the right edge of the flow panel. GroupBoxGoto is sized
            // the same because SetBunruiCotrol shows only one of the two, and they occupy the same
            // slot.
            this.PelrinixBunruiItems.Width = this.FlowLayoutPanelBase.Width - this.PelrinixBunruiItems.Left;
            // The goto box keeps the height its combo (label above the list) needs where the breakdown field is one row high.
            this.GroupBoxGoto.Height = Math.Max(this.GroupBoxGoto.Height, this.PelrinixBunruiItems.Height);
            this.GroupBoxGoto.Width = this.PelrinixBunruiItems.Width;

            // When this flag is On, the sort, warehouse and goto groups are hidden for good.
            // PelrinixBunruiItems then starts at the left edge with no left margin and takes the full
            // row.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                #region 具備品目

                // In this mode the sort and warehouse combos are neither loaded nor read back
                // (both are guarded by ZaikoKanri Off), so they keep SelectedIndex -1 and the
                // condition's Order and CalcType are left as they were.
                this.GroupBoxSort.Visible = false;
                this.GroupBoxSort.Enabled = false;
                this.LabeledComboBoxSort.Visible = false;
                this.LabeledComboBoxSort.Enabled = false;

                this.GroupBoxStrage.Visible = false;
                this.GroupBoxStrage.Enabled = false;

                this.GroupBoxGoto.Visible = false;
                this.GroupBoxGoto.Enabled = false;

                // With the designer sizes the field's width goes from 605 - 310 = 295 to the
                // panel's full 605.
                this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
                this.PelrinixBunruiItems.Width = this.FlowLayoutPanelBase.Width;

                #endregion
            }

            // ロットNo
            if (this.ReportController.SysInfo.LotOption == OnOffType.Off
                && LabeledComboBoxLot.Visible)
            {
                // ロットNo管理無し
                int margin = this.LabeledComboBoxLot.Top - this.LabeledComboBoxProduct.Top;
                // The line-spacing combo and its "行" label move up into the lot row. With the
                // designer positions, margin is 46 - 20 = 26, so the group box shrinks from 99 to
                // 73. Checking LabeledComboBoxLot.Visible keeps a second run from shrinking
                // everything again.
                this.LabeledComboBoxLineMargin.Top = LabeledComboBoxLot.Top;
                this.tormetoLabel1.Top = this.LabeledComboBoxLot.Top;

                this.GroupBoxProduct.Height -= margin;

                // Although it is hidden, RetrieveFormItemValues still reads LotOutput from this
                // combo, so whatever InitializeFormItemValues loaded is written back unchanged.
                this.LabeledComboBoxLot.Visible = false;
                this.LabeledComboBoxLot.Enabled = false;

                // The form loses the same 26 pixels, so the space below the group box stays as in
                // the designer.
                this.Height -= margin;
            }
        }

        /// <summary> 
        /// フォーム項目を初期設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //フォーム表示中
            this.m_InitializeFlg = true;

            //現在条件取得
            base.InitializeFormItemValues();

            //日付
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // Dates are held as integers; CheckErr compares these same values numerically with
            // SysInfo.DelYMD.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // An Order other than KomokuID.Code is shown as index 1, and RetrieveFormItemValues
            // then writes it back as KomokuID.CodeMasterName.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // 倉庫
                this.LabeledComboBoxSort.SelectedIndex = this.ReportController.CurrentCondition.Order == KomokuID.Code ? 0 : 1;
                // The CalcType value is used as the index, so a value of 1 selects "倉庫計".
                this.LabeledComboBoxStrage.SelectedIndex = (int)this.ReportController.CurrentCondition.CalcType;
            }

            //毎
            this.LabeledComboBoxGoto.SelectedIndex = this.SetGotoIDToIndex(this.ReportController.CurrentCondition.Key1);

            // ロットNoが具備品目の場合、分類項目を別のみにする
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // With lot management on, the stored breakdown keys are shown as they are,
                // including LotNo.
                this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key2;
                this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key3;
            }
            else if (this.ReportController.CurrentCondition.Key3 == KomokuID.LotNo)
            {
                // 別:ロットNo
                // 別集計:商品
                this.PelrinixBunruiItems.SelectIDGoto = KomokuID.Dummy;
                // With lot management off, a stored Key3 of LotNo is replaced: goto becomes Dummy
                // and the breakdown becomes the product code. RetrieveFormItemValues then saves
                // these replacements as Key2 and Key3.
                this.PelrinixBunruiItems.SelectIDBetu = KomokuID.SyohinCode;
            }
            else
            {
                // Neither case applies, so the stored keys are shown unchanged.
                this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key2;
                this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key3;
            }
            //商品
            this.LabeledComboBoxProduct.SelectedIndex = (int)this.ReportController.CurrentCondition.SyohinOutput;

            //ロット
            this.LabeledComboBoxLot.SelectedIndex = (int)this.ReportController.CurrentCondition.LotOutput;

            //行間
            this.LabeledComboBoxLineMargin.SelectedIndex = (short)this.ReportController.CurrentCondition.RowMargin;

            // 項目のEnabled指定
            this.SetControlEnabled();

            //フォーム表示終了
            this.m_InitializeFlg = false;
            
        }

        /// <summary> 
        /// フォーム項目から条件を取得する
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //入力条件取得
            base.RetrieveFormItemValues();

            //日付
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // The dates are written before the rest of the keys. CheckErr has already run
            // CompleteCurrent and Exchange on RangeDate, and these properties are read after that.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // In equipment mode the Order and CalcType values loaded earlier stay as they were,
            // because the combos for them are hidden.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // 倉庫
                this.ReportController.CurrentCondition.Order = this.LabeledComboBoxSort.SelectedIndex == 0 ? KomokuID.Code : KomokuID.CodeMasterName;
                // Index 0 or 1 becomes the matching SokoCalcType value; index -1 would be cast as
                // it is.
                this.ReportController.CurrentCondition.CalcType = (SokoCalcType)this.LabeledComboBoxStrage.SelectedIndex;
            }

            //毎
            this.ReportController.CurrentCondition.Key1 = this.SetGotoIndexToID();

            // Key2 and Key3 are written back even when PelrinixBunruiItems is hidden. They then hold
            // whatever InitializeFormItemValues loaded.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBetu;

            //商品
            this.ReportController.CurrentCondition.SyohinOutput = (ZaikoSyohinOutputType)this.LabeledComboBoxProduct.SelectedIndex;

            //ロット
            this.ReportController.CurrentCondition.LotOutput = (ZaikoLotOutputType)this.LabeledComboBoxLot.SelectedIndex;

            //行間
            this.ReportController.CurrentCondition.RowMargin = (short)this.LabeledComboBoxLineMargin.SelectedIndex;
        }

        /// <summary>
        /// 出力範囲（From)、（To）の詳細参照ボタンのクリック時の処理
        /// コードセットとボタンの制御
        /// </summary>
        /// <param name="pelrinixRefDialog">詳細参照のインスタンス</param>
        /// <param name="e">イベント引数クラス</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Only product codes get their own lookup here; every other item goes to the base
            // handler.
            if (e.KomokuID == KomokuID.SyohinCode)
            {
                //商品
                PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(
                                                    this.BaseMultiOutputRange,
                                                    e.ReferButton,
                                                    SakuinSystemType.SMS,
                                                    SakuinMasterTypeSms.Syohin,
                                                    OnOffType.Off,
                                                    string.Empty,
                                                    e.InitializeCode);

                // The dialog status is passed back even on cancel; a code is written only when a
                // record was picked.
                e.DialogResult = result.DialogStatus;
                if (result.Target != null)
                {
                    // Writes the chosen product code into whichever From or To box owns the
                    // clicked lookup button.
                    this.SetCodeText(e.ClickControl, result.Target.SyohinCode);
                }
            }
            else
            {
                // Any item that is not a product code uses the base dialog's lookup.
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
        }

        /// <summary>
        /// ステータスメッセージを変更する
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているイベント データ</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The designer wires this to the Enter event of several controls; this override only
            // forwards to the base.
            base.SetStatusMessage(sender, e);
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        /// <returns>チェック結果</returns>
        protected override bool CheckErr()
        {
            // The checks form one else-if chain, so at most one message is shown and focus moves
            // at most once.
            bool returnResult = true;

            // 編集中の値のみ範囲チェックを行うため
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // If the base checks fail, none of the date or lot checks below run.
            if (!base.CheckErr())
            {
                returnResult = false;
            }
            else if (this.RangeDate.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // 日付の制御 From <= データ削除日
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                // The check is inclusive: with DelYMD 100, a From of 100 is rejected and 101
                // passes.
                this.RangeDate.FocusFrom();
                returnResult = false;
            }
            else if (this.RangeDate.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // 日付の制御 To <= データ削除日
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
                // The To date is checked only after the From date has passed, and the same
                // inclusive comparison applies.
                this.RangeDate.FocusTo();
                returnResult = false;
            }
            else if (this.ReportController.SysInfo.LotOption == OnOffType.On &&
                (this.BaseMultiOutputRange.SelectID1 == KomokuID.LotNo
                && (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1)
                     || !string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1)) ||
                this.BaseMultiOutputRange.SelectID2 == KomokuID.LotNo
                && (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2)
                     || !string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2)) ||
                this.BaseMultiOutputRange.SelectID3 == KomokuID.LotNo
                && (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3)
                     || !string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3))))
            {
                // ロットNoの出力範囲が指定されている場合
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
                {
                    // A.表示順：倉庫別・商品順
                    // 別集計にロットNoが指定されていることをチェック
                    if (this.LabeledComboBoxSort.SelectedIndex == 0)
                    {
                        // This is reached only when LotOption is on and one of the first three
                        // range rows selects LotNo with From or To text; rows four and five are
                        // not examined. With warehouse-first order, the breakdown item must be
                        // LotNo.
                        if (this.PelrinixBunruiItems.SelectIDBetu != KomokuID.LotNo)
                        {
                            TormetoMessageBox.ShowExclamation(this, "分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。", this.ReportController.Caption);
                            returnResult = false;
                        }
                    }
                    else if (this.LabeledComboBoxSort.SelectedIndex == 1)
                    {
                        // B,.表示順：商品別・倉庫順
                        // ロットNo毎が指定されていることをチェック
                        if (this.SetGotoIndexToID() != KomokuID.LotNo)
                        {
                            // With product-first order, the goto combo must map to LotNo. A sort
                            // index of -1 matches neither branch and passes.
                            TormetoMessageBox.ShowExclamation(this, "分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。", this.ReportController.Caption);
                            returnResult = false;
                        }
                    }
                }
                else
                {
                    // 具備品目
                    // 別集計にロットNoが指定されていることをチェック
                    if (this.PelrinixBunruiItems.SelectIDBetu != KomokuID.LotNo)
                    {
                        // In equipment mode there is no sort choice, so only the breakdown item is
                        // checked.
                        TormetoMessageBox.ShowExclamation(this, "分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。", this.ReportController.Caption);
                        returnResult = false;
                    }
                }
            }


            // True only if no branch above cleared it.
            return returnResult;
        }

        #endregion

        #region フォーム内処理

        /// <summary>
        /// 出力桁数設定ボタンのクリック時の処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog edits the first condition only; First throws if
            // ConditionCollection is empty, so the collection must hold at least one condition.
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);

            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On any result other than OK, no condition is changed. The controller outlives
                // the disposed dialog, so its values are still read below.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 出力桁数設定ダイアログが"OK"押下で閉じた場合だけ更新
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // The nine digit settings from the edited copy are written to every condition in
                // the collection, so all conditions end up with the same widths.
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                condition.SokoDisplayDigits = controller.Condition.SokoDisplayDigits;
                condition.SokoWidthDigits = controller.Condition.SokoWidthDigits;
                condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
            });
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 商品、ロットNoのEnabled指定
        /// 別情報変更時の処理
        /// </summary>
        private void SetControlBunruiKomoku2Change()
        {
            // The breakdown item decides which filter applies: LotNo enables only the lot combo,
            // SyohinCode enables only the product combo, and any other item, Dummy included,
            // disables both.
            if (this.PelrinixBunruiItems.SelectIDBetu == KomokuID.LotNo)
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = false;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = true;
            }
            else if (this.PelrinixBunruiItems.SelectIDBetu == KomokuID.SyohinCode)
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = true;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = false;
            }
            else
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = false;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = false;
            }
        }

        /// <summary>
        /// 商品、ロットNoのEnabled指定
        /// 毎情報変更時の処理
        /// </summary>
        private void SetControlGotoChange()
        {
            // Same rule as SetControlBunruiKomoku2Change, keyed on the goto selection. Each
            // comparison reads the current index again, and index -1 maps to Dummy, which disables
            // both combos.
            if (this.SetGotoIndexToID() == KomokuID.SyohinCode)
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = true;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = false;
            }
            else if (this.SetGotoIndexToID() == KomokuID.LotNo)
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = false;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = true;
            }
            else
            {
                //商品
                this.LabeledComboBoxProduct.Enabled = false;

                //ロットNo
                this.LabeledComboBoxLot.Enabled = false;
            }
        }

        /// <summary>
        /// 項目のEnabled指定
        /// </summary>
        private void SetControlEnabled()
        {
            // Only the stock mode offers a choice. Sort index 0 shows the breakdown field; any
            // other index, -1 included, shows the goto combo and disables the warehouse total.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                #region 在庫
                if (this.LabeledComboBoxSort.SelectedIndex == 0)
                {
                    #region 倉庫別

                    // 倉庫集計
                    this.GroupBoxStrage.Enabled = true;
                    // The warehouse total applies only to warehouse-first order.
                    this.LabeledComboBoxStrage.Enabled = true;

                    //分類項目
                    this.SetBunruiCotrol(2);

                    // 商品、ロットNoのEnabled指定
                    this.SetControlBunruiKomoku2Change();

                    #endregion
                }
                else
                {
                    #region 商品別

                    // 倉庫集計
                    this.GroupBoxStrage.Enabled = false;
                    // With product-first order the warehouse total cannot be chosen, but its
                    // selection is still written back by RetrieveFormItemValues.
                    this.LabeledComboBoxStrage.Enabled = false;

                    //分類項目
                    this.SetBunruiCotrol(1);

                    // 商品、ロットNoのEnabled指定
                    this.SetControlGotoChange();

                    #endregion
                }
                #endregion
            }
            else
            {
                #region 具備

                // 分類項目
                this.SetBunruiCotrol(2);

                // 商品、ロットNoのEnabled指定
                this.SetControlBunruiKomoku2Change();

                #endregion
            }
        }

        /// <summary>
        /// 分類項目のコントロール表示制御
        /// </summary>
        /// <param name="dispType">表示種別（1:毎、2:別・別集計）</param>
        private void SetBunruiCotrol(int dispType)
        {
            // 1 shows the goto group and 2 shows the breakdown field; both sit in the same layout
            // slot. Any other value changes nothing.
            switch (dispType)
            {
                case 1:
                    #region「毎」

                    // The breakdown field is hidden and disabled so that only the goto combo is
                    // shown.
                    this.PelrinixBunruiItems.Visible = false;
                    this.PelrinixBunruiItems.Enabled = false;

                    this.LabeledComboBoxGoto.Visible = true;
                    this.LabeledComboBoxGoto.Enabled = true;

                    this.GroupBoxGoto.Visible = true;
                    this.GroupBoxGoto.Enabled = true;

                    break;
                #endregion

                case 2:
                    #region「別・別集計」

                    // Both the goto combo and its group box are hidden, so the breakdown field
                    // alone fills the slot.
                    this.LabeledComboBoxGoto.Visible = false;
                    this.LabeledComboBoxGoto.Enabled = false;

                    this.GroupBoxGoto.Visible = false;
                    this.GroupBoxGoto.Enabled = false;

                    this.PelrinixBunruiItems.Visible = true;
                    this.PelrinixBunruiItems.Enabled = true;

                    break;

                #endregion
            }
        }

        /// <summary>
        /// 「毎」の項目をコンボボックスに追加する
        /// </summary>
        /// <param name="key1IDList">「毎」の項目ID格納リスト</param>
        private void AddItemGotoCombo(List<KomokuID> key1IDList)
        {
            // With a null list the combo keeps the designer state, which adds no items to it.
            if (key1IDList == null)
            {
                return;
            }

            // Items go in list order, so combo index i stands for Key1IDList[i]; SetGotoIndexToID
            // and SetGotoIDToIndex rely on that.
            this.LabeledComboBoxGoto.Items.Clear();
            // Each ID gets one entry, even when its name is empty, so the indexes stay aligned
            // with the list.
            key1IDList.ForEach(item => this.LabeledComboBoxGoto.Items.Add(this.GetKomokuMei(item)));
        }

        /// <summary>
        /// 項目IDに対応した分類項目名称を返す
        /// </summary>
        /// <param name="komokuId">項目ID</param>
        /// <returns>分類項目名称</returns>
        private string GetKomokuMei(KomokuID komokuId)
        {
            // Product code and lot number names come from SysInfo.GetName; the five product
            // category names come from SysInfo properties. Any other ID returns an empty string.
            switch (komokuId)
            {
                case KomokuID.SyohinCode:
                    return this.ReportController.SysInfo.GetName(KomokuID.SyohinCode, true);
                case KomokuID.LotNo:
                    return this.ReportController.SysInfo.GetName(KomokuID.LotNo, true);
                case KomokuID.SyohinKubun1:
                    return this.ReportController.SysInfo.SyohinKubun1Mei;
                case KomokuID.SyohinKubun2:
                    return this.ReportController.SysInfo.SyohinKubun2Mei;
                case KomokuID.SyohinKubun3:
                    return this.ReportController.SysInfo.SyohinKubun3Mei;
                case KomokuID.SyohinKubun4:
                    return this.ReportController.SysInfo.SyohinKubun4Mei;
                case KomokuID.SyohinKubun5:
                    return this.ReportController.SysInfo.SyohinKubun5Mei;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 毎のコンボボックスのインデックスから項目IDを返す
        /// </summary>
        /// <returns>項目ID</returns>
        private KomokuID SetGotoIndexToID()
        {
            // With no selection the result is Dummy, and RetrieveFormItemValues stores that as
            // Key1.
            if (this.LabeledComboBoxGoto.SelectedIndex == -1)
            {
                return KomokuID.Dummy;
            }
            else
            {
                // The list is indexed directly, so it must be the same list that filled the combo.
                return this.ReportController.Key1IDList[this.LabeledComboBoxGoto.SelectedIndex];
            }
        }

        /// <summary>
        /// 項目IDから毎のコンボボックスのインデックスを返す
        /// </summary>
        /// <returns>インデックス</returns>
        private int SetGotoIDToIndex(KomokuID komokuId)
        {
            // result starts at 0, so an ID not in the list selects the first entry. The loop does
            // not stop on a match, so a duplicate ID gives its last position. With the list
            // [SyohinCode, LotNo], LotNo gives 1 and Dummy gives 0.
            int i = 0;
            int result = 0;

            this.ReportController.Key1IDList.ForEach(item =>
            {
                if (item == komokuId)
                {
                    result = i;
                }
                // i counts every item, matched or not, so it always equals the current item's
                // position.
                i++;
            });

            return result;
        }
        #endregion
    }
}
