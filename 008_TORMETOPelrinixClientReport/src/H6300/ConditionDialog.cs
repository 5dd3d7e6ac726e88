/*
 * Collects the report's filter and output options and moves them between the form controls and
 * ReportController.CurrentCondition. OnCreateControl adapts the controls to SysInfo: digit limits,
 * calendar style, classification lists and payment-type captions. InitializeFormItemValues copies
 * the condition into the controls, and RetrieveFormItemValues copies it back, both using the same
 * fixed item indices. CheckErr and ClickOkButton stop confirmation when no payment type or subject
 * is selected, or when a department group is required but empty or cannot be found. The
 * department-group code set keeps its control text, CurrentCondition.BumonGroup/BumonGroupId and
 * the cached m_BumonGroupCode/m_BumonGroupMei in step, and the handlers use the cache to restore
 * the last accepted value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

using EnumBumonOutput = TORMETO.Pelrinix.BusinessEntity.BumonOutputType;
using EnumKomokuID = TORMETO.Pelrinix.BusinessEntity.KomokuID;
using EnumOnOff = TORMETO.Pelrinix.BusinessEntity.OnOffType;
using EnumSakuinT = TORMETO.Pelrinix.BusinessEntity.SakuinMasterTypeTms;
using PelrinixOutputDigitsDialog = TORMETO.Pelrinix.UIParts.Dialogs.PelrinixOutputDigitsDialog;
using PelrinixRefController = TORMETO.Pelrinix.Common.PelrinixRefController;
using PelrinixReportControllerCore = TORMETO.Pelrinix.Common.PelrinixReportControllerCore;
using PelrinixReportConditionDialogBase = TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 集計条件を指定するダイアログ。
    /// </summary>
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 部門グループを格納するフィールド値
        /// </summary>
        private string m_BumonGroupCode = "";

        /// <summary>
        /// 部門グループ名を格納するフィールド値
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base((PelrinixReportControllerCore)controller)
        {
            // Only the designer layout is built here; settings that depend on
            // ReportController.SysInfo are applied later in OnCreateControl.
            InitializeComponent();
        }

        /// <summary>
        /// 入力検証中かどうか
        /// </summary>
        private bool IsValidate { get; set; }

        #region PrivateProperty
        /// <summary>
        /// レポートのコントローラクラスのインスタンスを取得します。
        /// </summary>
        protected ReportController ReportController => (ReportController)base.ReportController;
        #endregion

        #region Protected Method

        /// <summary>
        /// ダイアログの表示直後に発生するイベントです。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The code length follows the system's department digit count and replaces the fixed
            // LimitLength of 6 set in the designer layout.
            CodeSetBumonGroup.LimitLength = (int)ReportController.SysInfo
                .BumonKeta;

            CodeSetBumonGroup.ImeMode
                = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Fills the three classification slots, which the designer layout sets up with
            // KomokuItem = 3. The slots map to SelectIDGoto, SelectIDBetu and SelectIDBunrui3,
            // which are later read and written as Key1, Key2 and Key3.
            PelrinixBunruiItems.AddItemGoto(
                ReportController.Key1IDList, ReportController.SysInfo);

            PelrinixBunruiItems.AddItemBetu(
                ReportController.Key2IDList, ReportController.SysInfo);

            PelrinixBunruiItems.AddItemBunrui3(
                ReportController.Key3IDList, ReportController.SysInfo);

            // プログラム名を処理名としてセット
            PelrinixBunruiItems.ProgramName = ReportController.Caption;

            // Both date ranges get the same calendar style from SysInfo, so the payment-date and
            // billing-date ranges display alike.
            this.RangeDate.CalendarStyle
                = ReportController.SysInfo.Nengo;

            this.RangeSeikyuDate.CalendarStyle
                = ReportController.SysInfo.Nengo;

            this.RangeDate.FirstFocusItem
                = ReportController.InputDateSetting.FirstFocusCondition;

            this.RangeSeikyuDate.FirstFocusItem
                = ReportController.InputDateSetting.FirstFocusCondition;


            // These zeros never reach the control, because every branch of the switch below
            // overwrites both values.
            int maxLimitNo = 0;
            int maxLengthNo = 0;

            // 伝票Noの入力範囲
            switch (ReportController.SysInfo.DenpyoNoKeta)
            {
                // Only the 6-digit slip-number setting narrows the range, to 6 characters and
                // 999999. Any other DenpyoNoKeta value falls to the default of 8 characters and
                // 99999999, which matches the designer's MaxLimit and TextTo.
                case TORMETO.Pelrinix.BusinessEntity.DenpyoNoKetaType._6ketaType:
                    maxLengthNo = 6;
                    maxLimitNo = 999999;
                    break;
                default:
                    maxLengthNo = 8;
                    maxLimitNo = 99999999;
                    break;
            }

            // MaxLength caps how many characters can be typed, and MaxLimit caps the numeric
            // value. For example, with 6 digits the largest accepted entry is 999999.
            this.RangeNumberBoxDen.MaxLength = maxLengthNo;
            this.RangeNumberBoxDen.MaxLimit = maxLimitNo;

            // プロジェクト出力するチェックボックス
            MultiCheckBoxOutput.ItemList[0].Text = ClTool.EscapeUseMnemonic(ReportController.SysInfo.ProjectMei);

            // 出力対象種別
            MultiCheckBoxOutputTarget.ItemList.Clear();
            // 種別ごとにリストアイテムを追加します
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.GENKIN, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuGenkinMei), 10));
            // The list was cleared above and is rebuilt in a fixed order, from GENKIN at index 0
            // to DENSAI at index 7. InitializeFormItemValues and RetrieveFormItemValues address
            // the items by these indices, so reordering the Add calls would swap the condition
            // flags.
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.KOGITE, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuKogiteMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.FURIKOMI, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuFurikomiMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.TEGATA, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuTegataMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.SOUSAI, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuSosaiMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.NEBIKI, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuNebikiMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.SONOTA, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuSonotaMei), 10));
            MultiCheckBoxOutputTarget.ItemList.Add(
                new TORMETO.Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.DENSAI, ClTool.EscapeUseMnemonic(ReportController.SysInfo.NyukinSyubetsuDensaiMei), 10));

            // The base call comes after all item lists and limits are configured, so they are
            // already in place when the base processing runs.
            base.OnCreateControl();
        }

        /// <summary>
        /// 入力項目の確認を行います。
        /// </summary>
        protected override bool CheckErr()
        {
            // Each date range has CompleteCurrent and then Exchange called before the selection
            // checks, so this happens even when a later check returns false.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.RangeSeikyuDate.CompleteCurrent();
            this.RangeSeikyuDate.Exchange();

            // At least one payment type must be checked. With none checked, a warning titled with
            // the report caption is shown and false is returned without reaching base.CheckErr.
            if (MultiCheckBoxOutputTarget.SelectedIndices.Length == 0)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    "出力対象種別の指定が正しくありません。",
                    ReportController.Caption);

                return false;
            }

            // The same rule applies to the three subject items (indices 0 to 2); all three may be
            // checked, but at least one is required.
            if (MultiCheckBoxOutputKamoku.SelectedIndices.Length == 0)
            {
                TormetoMessageBox.ShowExclamation(
                    this,
                    "出力対象科目の指定が正しくありません。",
                    ReportController.Caption);

                return false;
            }

            // Base validation runs only after both selection checks pass.
            return base.CheckErr();
        }

        /// <summary>
        /// フォームのコントロールに値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are set first, and this dialog's own controls are filled afterwards.
            base.InitializeFormItemValues();

            // 入金日
            this.RangeDate.FromIntDate
                = ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate
                = ReportController.CurrentCondition.CalcDateTo;

            // 対象請求日
            this.RangeSeikyuDate.FromIntDate
                = ReportController.CurrentCondition.CalcSeikyuDateFrom;
            this.RangeSeikyuDate.ToIntDate
                = ReportController.CurrentCondition.CalcSeikyuDateTo;


            // A stored slip number of 0 means no bound and is shown as an empty box. For example,
            // CalcNoFrom 0 and CalcNoTo 500 display as "" to "500". RetrieveFormItemValues maps an
            // empty box back to 0, so the round trip keeps the value.
            this.RangeNumberBoxDen.TextFrom =
                ReportController.CurrentCondition.CalcNoFrom == 0
                ? string.Empty : ReportController.CurrentCondition.CalcNoFrom.ToString();

            this.RangeNumberBoxDen.TextTo =
                ReportController.CurrentCondition.CalcNoTo == 0
                ? string.Empty : ReportController.CurrentCondition.CalcNoTo.ToString();

            // IsValidate is set true only inside CodeSetBumonGroup_CodeTextValidating2 for the
            // OnArgoChange trigger, so it starts false while the form is filled.
            this.IsValidate = false;
            // 部門グループ
            TORMETO.Pelrinix.BusinessEntity.BEBMG entityBmg = ReportController.GetBumonGroup(
                string.Empty,
                ReportController.CurrentCondition.BumonGroupId,
                false);

            // The group is looked up by its stored id with an empty code and false as the third
            // argument. If nothing is found, for example with id 0, the control, the condition and
            // the cached fields are all cleared so the three agree.
            if (entityBmg == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = entityBmg.bmg_code;
                CodeSetBumonGroup.NameText = entityBmg.bmg_name;
                // The condition's code is kept in step with its id, because
                // CodeSetBumonGroup_CodeTextValidating2 compares typed text against
                // CurrentCondition.BumonGroup to skip a new lookup.
                this.ReportController.CurrentCondition.BumonGroupId = entityBmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = entityBmg.bmg_code;
                m_BumonGroupCode = entityBmg.bmg_code;
                m_BumonGroupMei = entityBmg.bmg_name;
            }

            // 分類
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // Key1, Key2 and Key3 map to the Goto, Betu and Bunrui3 slots in that order, mirroring
            // RetrieveFormItemValues.
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            PelrinixBunruiItems.SelectIDBunrui3
                = ReportController.CurrentCondition.Key3;

            // 出力対象種別
            MultiCheckBoxOutputTarget.SetSelected(
                    0
                    , ReportController.CurrentCondition.IsGenkin
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    1
                    , ReportController.CurrentCondition.IsKogite
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    2
                    , ReportController.CurrentCondition.IsFurikomi
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    3
                    , ReportController.CurrentCondition.IsTegata
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    4
                    , ReportController.CurrentCondition.IsSosai
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    5
                    , ReportController.CurrentCondition.IsNebiki
                    );

            MultiCheckBoxOutputTarget.SetSelected(
                    6
                    , ReportController.CurrentCondition.IsSonota
                    );

            // The indices 0 to 7 rely on the item order built in OnCreateControl, ending with
            // DENSAI at index 7.
            MultiCheckBoxOutputTarget.SetSelected(
                    7
                    , ReportController.CurrentCondition.IsDensai
                    );

            // 複種別
            CheckBoxOutputTarget.Checked
                = ReportController.CurrentCondition.IsFukusyubetsu;

            // 出力対象科目
            MultiCheckBoxOutputKamoku.SetSelected(
                    0
                    , ReportController.CurrentCondition.IsOutputUrikake
                    );

            MultiCheckBoxOutputKamoku.SetSelected(
                    1
                    , ReportController.CurrentCondition.IsOutputKariuke
                    );

            MultiCheckBoxOutputKamoku.SetSelected(
                    2
                    , ReportController.CurrentCondition.IsOutputMaeuke
                    );

            // This checkbox is independent of the subject selections above and is copied straight
            // from the condition.
            CheckBoxCalculateFurikaeDenpyo.Checked =
                ReportController.CurrentCondition.IsCalculateFurikaeDenpyo;

            // 出力項目
            MultiCheckBoxOutput.SetSelected(
                    0
                    , ReportController.CurrentCondition.IsProject
                    );

            // 別がプロジェクトの時は非活性
            bool b = ReportController.CurrentCondition.Key2 != EnumKomokuID.PROJECT_ID;

            // b is false only when Key2 is PROJECT_ID, and then the project output item is
            // disabled. PelrinixBunruiItems_DialogResultOK applies the same rule when the user
            // changes the classifications.
            MultiCheckBoxOutput.SetEnabled(0, b);

            // 対象請求日
            MultiCheckBoxOutput.SetSelected(
                    1
                    , ReportController.CurrentCondition.IsSeikyuDate
                    );

            // 分類3が対象請求日の時は非活性

            b = PelrinixBunruiItems.SelectIDBunrui3
                != EnumKomokuID.KOKUJI_SEIKYUBI;

            // The billing-date output item is disabled when the third classification is
            // KOKUJI_SEIKYUBI. The check reads the control, which was loaded from Key3 just above.
            MultiCheckBoxOutput.SetEnabled(1, b);

            // 入金金額の表示
            MultiRadioButtonNyukin.SelectedIndex = ReportController.CurrentCondition.KingakuDisplayType
                == TORMETO.Pelrinix.BusinessEntity.PaymentsDisplayType.STANDARD_DISPLAY ? 0 : 1;
        }

        /// <summary>
        /// コントロールに入力された値、または選択された値を取得し、
        /// コントローラクラスに渡します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are collected first, and this dialog's own controls are read
            // afterwards.
            base.RetrieveFormItemValues();

            // 入金日
            ReportController.CurrentCondition.CalcDateFrom
                = this.RangeDate.FromIntDate;

            ReportController.CurrentCondition.CalcDateTo
                = this.RangeDate.ToIntDate;

            // 対象請求日
            ReportController.CurrentCondition.CalcSeikyuDateFrom
                = this.RangeSeikyuDate.FromIntDate;

            ReportController.CurrentCondition.CalcSeikyuDateTo
                = this.RangeSeikyuDate.ToIntDate;

            // 伝票No
            ReportController.CurrentCondition.CalcNoFrom =
                String.IsNullOrEmpty(this.RangeNumberBoxDen.TextFrom)
                ? 0 : int.Parse(this.RangeNumberBoxDen.TextFrom);

            // An empty box is stored as 0, the no-bound value. int.Parse expects digits only, and
            // a MaxLength of at most 8 keeps 99999999 within int range.
            ReportController.CurrentCondition.CalcNoTo =
                String.IsNullOrEmpty(this.RangeNumberBoxDen.TextTo)
                ? 0 : int.Parse(this.RangeNumberBoxDen.TextTo);

            // 分類項目１
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;

            // 分類項目２
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;

            // 分類項目３
            ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;

            // 出力対象種別
            ReportController.CurrentCondition.IsGenkin
               = MultiCheckBoxOutputTarget.GetSelected(0);
            // These indices follow the same item order as OnCreateControl, from GENKIN at 0 to
            // DENSAI at 7.
            ReportController.CurrentCondition.IsKogite
               = MultiCheckBoxOutputTarget.GetSelected(1);
            ReportController.CurrentCondition.IsFurikomi
               = MultiCheckBoxOutputTarget.GetSelected(2);
            ReportController.CurrentCondition.IsTegata
               = MultiCheckBoxOutputTarget.GetSelected(3);
            ReportController.CurrentCondition.IsSosai
               = MultiCheckBoxOutputTarget.GetSelected(4);
            ReportController.CurrentCondition.IsNebiki
               = MultiCheckBoxOutputTarget.GetSelected(5);
            ReportController.CurrentCondition.IsSonota
               = MultiCheckBoxOutputTarget.GetSelected(6);
            ReportController.CurrentCondition.IsDensai
               = MultiCheckBoxOutputTarget.GetSelected(7);

            // 複種別
            ReportController.CurrentCondition.IsFukusyubetsu =
                CheckBoxOutputTarget.Checked;

            // 出力対象科目
            ReportController.CurrentCondition.IsOutputUrikake
               = MultiCheckBoxOutputKamoku.GetSelected(0);
            ReportController.CurrentCondition.IsOutputKariuke
               = MultiCheckBoxOutputKamoku.GetSelected(1);
            ReportController.CurrentCondition.IsOutputMaeuke
               = MultiCheckBoxOutputKamoku.GetSelected(2);

            // Copied directly from the checkbox, even when its Enabled state is false.
            ReportController.CurrentCondition.IsCalculateFurikaeDenpyo =
                this.CheckBoxCalculateFurikaeDenpyo.Checked;

            // 出力項目
            ReportController.CurrentCondition.IsProject
               = MultiCheckBoxOutput.GetSelected(0);
            // For the radio buttons that follow, index 0 maps to STANDARD_DISPLAY and any other
            // index maps to ITEM_LIST_DISPLAY.
            ReportController.CurrentCondition.IsSeikyuDate
               = MultiCheckBoxOutput.GetSelected(1);

            // 入金額の表示
            ReportController.CurrentCondition.KingakuDisplayType = MultiRadioButtonNyukin.SelectedIndex == 0
                ? TORMETO.Pelrinix.BusinessEntity.PaymentsDisplayType.STANDARD_DISPLAY : TORMETO.Pelrinix.BusinessEntity.PaymentsDisplayType.ITEM_LIST_DISPLAY;

        }

        #endregion

        #region PrivateEvent
        /// <summary>
        /// 処理の説明表示用のステータスバーメッセージをセットします。
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The designer layout wires the Enter events of RadioOutputType, PelrinixBunruiItems
            // and MultiCheckBoxOutputTarget, and the EnterFrom/EnterTo events of both date ranges,
            // to this method. The override only forwards to the base.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 出力ボタンをクリックした時に検証を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            // 分類
            // 部門グループが使用されているため、分類項目に入っていたら、
            // 必ず入力する

            if ((PelrinixBunruiItems.SelectIDGoto == EnumKomokuID.BUMON_GROUP) || (PelrinixBunruiItems.SelectIDBetu == EnumKomokuID.BUMON_GROUP))
            {
                // When the department group is chosen as the Goto or Betu classification, its code
                // is required. If it is empty, a message is shown, focus moves to the code set,
                // CheckValue is set to false, and base.ClickOkButton is skipped.
                if (String.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。",
                                                                       "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            // 部門グループ
            if (!String.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // A non-empty code is checked again by the stored id, this time passing true. If
                // no group is found, focus returns to the code set and confirmation stops; if one
                // is found, the id is refreshed from it.
                TORMETO.Pelrinix.BusinessEntity.BEBMG entityBmg = ReportController.GetBumonGroup(
                    string.Empty,
                    ReportController.CurrentCondition.BumonGroupId,
                    true);

                if (entityBmg == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }

                ReportController.CurrentCondition.BumonGroupId
                   = entityBmg.bmg_id;
            }

            // This line is reached only when every department-group check above has passed.
            base.ClickOkButton();
        }

        /// <summary>
        /// 数量・件数小数ボタンがクリックされました。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digit settings are edited on a controller built from the first condition, so the
            // collection must hold at least one, since First throws on an empty sequence.
            var firstCondition = ReportController.ConditionCollection.First();

            var controller = new OutputDigitsDialogController(
                firstCondition,
                ReportController.SysInfo);

            // The dialog is disposed before the values are copied, so they are read from the
            // controller, which outlives it. Cancelling returns early and leaves every condition
            // unchanged.
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // After OK, both customer digit settings are copied to every condition in the
            // collection, so all conditions share the values edited on the first.
            ReportController.ConditionCollection.ForEach(
                condition =>
                {
                    condition.TorihikisakiDisplayDigits
                        = controller.Condition.TorihikisakiDisplayDigits;

                    condition.TorihikisakiWidthDigits
                        = controller.Condition.TorihikisakiWidthDigits;
                });
        }

        /// <summary>
        ///  範囲指定の照会ボタンがクリックされた
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(
            PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
        {
            // コードセットごとに固有の、照会が必要な分岐を実装する
            switch (e.KomokuID)
            {
                // Every case follows the same pattern. The dialog status is always passed back in
                // e.DialogResult, but the code text is written only when a Target was selected.
                // Each case uses its own lookup and field, such as TokuisakiCode for customers.
                case EnumKomokuID.TORIHIKISAKI_ID:
                    {
                        var result = pelrinixRefDialog.ShowTms(BaseMultiOutputRange,
                                                                e.ReferButton,
                                                                EnumSakuinT.TORIHIKISAKI_ALL_IN,
                                                                0,
                                                                EnumOnOff.ALL,
                                                                e.InitializeCode,
                                                                EnumBumonOutput.TAN_ITEM);

                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }

                        break;
                    }
                case EnumKomokuID.BUMON_ID:
                    {
                        var result = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange,
                                                                e.ReferButton,
                                                                e.InitializeCode,
                                                                EnumBumonOutput.TAN_ITEM);

                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    }
                case EnumKomokuID.TANTOSYA_ID:
                    {
                        var result = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange,
                                                                e.ReferButton,
                                                                e.InitializeCode,
                                                                EnumBumonOutput.TAN_ITEM);

                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    }
                case EnumKomokuID.HONBU_BUMON_GROUP_ID:
                    {
                        // The HONBU group lookup uses ShowEms with the CODE_HONBU id and copies
                        // ems_kbn. Unlike the cases above, it passes no BumonOutputType.
                        var result = pelrinixRefDialog.ShowEms(BaseMultiOutputRange,
                                                                e.ReferButton,
                                                                TORMETO.Pelrinix.BusinessEntity.EmsId.CODE_HONBU,
                                                                e.InitializeCode);

                        e.DialogResult = result.DialogStatus;

                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.ems_kbn);
                        }
                        break;
                    }
                // Any KomokuID not listed above is left to the base handler.
                default:
                    {
                        // 上記以外は基本動作を行う
                        base.OnRangeCodeSetClickReferButton(
                            pelrinixRefDialog, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// 部門グループの照会ボタンが押された時に呼ばれます。
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(
            object sender, CancelEventArgs e)
        {
            // A new reference controller is built from SysInfo and ClientInfo on each click.
            PelrinixRefController dialog = new PelrinixRefController(
                ReportController.SysInfo, ReportController.ClientInfo);

            TORMETO.Pelrinix.Common.PelrinixRefResult<TORMETO.Pelrinix.BusinessEntity.BESakuinBmg>
                result =
                dialog.ShowBumonGroupDialog(
                CodeSetBumonGroup,
                CodeSetBumonGroup.ReferButton,
                CodeSetBumonGroup.CodeText);

            // Cancelling or closing without a Target sets e.Cancel. If the chosen code equals the
            // cached one, the cached code and name are restored and no lookup is made.
            if (
                    (result.DialogStatus != DialogResult.Cancel)
                    && result.Target != null
                )
            {
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // A different code goes through ValidateCodeSetBumonGroup, which updates the
                // condition and cache on success. On failure, e.Cancel is set.
                if (!ValidateCodeSetBumonGroup(
                        result.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループのコードが検証される時に呼ばれます。
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(
            object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // Trailing spaces are removed before comparing; the designer also enables TrimEndMode
            // and TrimStartMode on this control.
            string newValue = CodeSetBumonGroup.CodeText
                .TrimEnd();            

            // Only the OnArgoChange trigger counts as user validation. For any other trigger, no
            // message is shown and e.Cancel is never set.
            if (e.Trigger == TORMETO.Controls.ValidatingTrigger.OnArgoChange)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // 入力必須チェック
            if (
                (PelrinixBunruiItems.SelectIDGoto == EnumKomokuID.BUMON_GROUP) ||
                (PelrinixBunruiItems.SelectIDBetu == EnumKomokuID.BUMON_GROUP)
            )
            {
                // A required but empty code always reverts to the cached code and name, so an
                // empty value never stays. For example, if the cache holds "001" and the user
                // clears the box, it returns to "001"; a message and cancel happen only for
                // OnArgoChange.
                if (String.IsNullOrEmpty(newValue))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。",
                                                                           "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }

            // If the text equals the code already in the condition, only the cached name is
            // restored, and no lookup is made.
            if (ReportController.CurrentCondition.BumonGroup == newValue)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A different code is looked up. The event is cancelled only if the lookup fails and
            // this is user validation; on failure, ValidateCodeSetBumonGroup has already put the
            // condition's code back into the control.
            if (!ValidateCodeSetBumonGroup(newValue) && this.IsValidate)
            {
                e.Cancel = true;
            }

            // IsValidate is reset on every exit path, so later lookups elsewhere see false.
            this.IsValidate = false;
        }

        #endregion

        #region Private Event

        /// <summary>
        /// 分類項目ダイアログが確認を表す OK を返したときに
        /// 発生するイベントです。
        /// </summary>
        private void PelrinixBunruiItems_DialogResultOK(object sender, System.EventArgs e)
        {
            // 別がプロジェクトの時はプロジェクトを非活性
            bool b = PelrinixBunruiItems.SelectIDBetu != EnumKomokuID.PROJECT_ID;

            // After the classification dialog returns OK, the same two enable rules used in
            // InitializeFormItemValues are applied again to the current selections.
            MultiCheckBoxOutput.SetEnabled(0, b);
                                          
            // 分類３が対象請求日の時は対象請求日を非活性
            b = PelrinixBunruiItems.SelectIDBunrui3
                != EnumKomokuID.KOKUJI_SEIKYUBI;
           
            MultiCheckBoxOutput.SetEnabled(1, b);
        }

        private void MultiCheckBoxOutputTarget_SelectedValueChanged(object sender, EventArgs e)
        {
            // The CheckBoxOutputTarget checkbox stays enabled while at least one payment type is
            // unchecked.
            CheckBoxOutputTarget.Enabled = IsFukusyubetsuEnabled(MultiCheckBoxOutputTarget);
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Returns true as soon as any item is unchecked. It returns false only when every item is
        /// checked, for example all 8 payment types, or when the list is empty.
        /// </summary>
        private bool IsFukusyubetsuEnabled(Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox outputTarget)
        {
            for (int i = 0; i < outputTarget.ItemList.Count; i++)
            {
                if (outputTarget.GetSelected(i) == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 部門グループの入力チェック
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // The lookup uses the code with id 0, and passes IsValidate as the third argument.
            TORMETO.Pelrinix.BusinessEntity.BEBMG entityBmg = ReportController.GetBumonGroup(
                newValue, 0, this.IsValidate);

            // On failure, the control text reverts to the condition's code when that code is not
            // null. The condition and the cached fields are left unchanged.
            if (entityBmg == null)
            {
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText
                        = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success, the condition, the control and the cache all take the entity's values,
            // so the later comparisons against the cached code and CurrentCondition.BumonGroup see
            // the new code.
            ReportController.CurrentCondition.BumonGroupId
               = entityBmg.bmg_id;
            ReportController.CurrentCondition.BumonGroup
               = entityBmg.bmg_code;
            CodeSetBumonGroup.CodeText = entityBmg.bmg_code;
            m_BumonGroupCode = entityBmg.bmg_code;
            m_BumonGroupMei = entityBmg.bmg_name;
            CodeSetBumonGroup.NameText = entityBmg.bmg_name;

            return true;
        }

        #endregion
    }
}
