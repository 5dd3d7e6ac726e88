/*
 * Collects the settings for one report run: an aggregation date range, a department group code,
 * two classification keys, how payment amounts are shown, which payment types to include, and
 * whether a tax-rate breakdown is output. InitializeFormItemValues copies
 * ReportController.CurrentCondition into the controls, and RetrieveFormItemValues copies the
 * controls back. CheckErr and ClickOkButton can stop confirmation by returning false or by
 * clearing CheckValue. The department group takes a separate path: both CodeSet handlers go
 * through ValidateCodeSetBumonGroup, which writes an accepted group straight into the condition
 * and into m_BumonGroupCode and m_BumonGroupMei. The handlers put that held pair back when an
 * entry is empty, unchanged or re-picked. The payment-type order built in OnCreateControl fixes
 * the indices 0 to 5 that the fill and read methods share.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// 条件入力ダイアログです。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// レポートコントローラを取得します。
        /// </summary>
        private ReportController ReportController
        {
            get
            {
                // The cast throws InvalidCastException if the base holds a controller of another
                // type, so the dialog must be built with this report's ReportController.
                return (ReportController)base.ReportController;
            }
        }

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // InitializeComponent runs after the base constructor, so the inherited
            // BaseMultiOutputRange, RadioOutputType and buttons already exist when the designer
            // code moves and resizes them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Code and name of the last accepted department group. They are the values restored to the
        /// box, so they must change together with CurrentCondition.BumonGroup and BumonGroupId.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";
        /// <summary>
        /// True only while a validation raised by a reference dialog result runs. It decides
        /// whether a rejected entry shows a message and cancels the event, and it is passed to
        /// GetBumonGroup. Each path of the validating handler resets it to false.
        /// </summary>
        public bool IsValidate { get; set; }


        /// <summary>    
        ///部門グループコードが変更された際のイベント    
        /// </summary>    
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department group lookup next to the box and its reference button, starting
            // from the code currently typed.
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
            // A cancelled dialog or no selection cancels the event; re-selecting the current group
            // returns without a lookup, the box showing the held code and name again.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                if (this.m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }
                //指定可否チェック
                if (!ValidateCodeSetBumonGroup(
                    result.Target.BumonGroupCode))
                {
                    // On a rejected pick, ValidateCodeSetBumonGroup has already put the
                    // condition's code back into the box. Cancelling reports to the control that
                    // the pick was not taken.
                    e.Cancel = true;
                }
                return;
            }
            e.Cancel = true;
        }

        /// <summary>    
        ///部門グループコードが変更された際のイベント 
        /// </summary>    
        private void CodeSetBumonGroup_CodeTextValidating2(object sender,
            ValidatingEventArgs e)
        {
            // TrimEnd(null) removes trailing white space only, so "001  " is compared as "001"
            // while any leading spaces stay.
            string newValue = CodeSetBumonGroup.CodeText.TrimEnd(null);

            //選択ボタンか否か
            if (e.Trigger == ValidatingTrigger.ReferDialogResult)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            //値が入力されているか確認する
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup
                    || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // The empty-code rule applies only when either classification key is the
                // department group. Otherwise an empty code falls through to the unchanged and
                // lookup checks below.
                if (string.IsNullOrEmpty(newValue))
                {
                    //部門グループを入力してください。
                    if (this.IsValidate)
                    {
                        // The message and the cancel happen only for the reference-dialog trigger.
                        // For typed input the box is silently reset to the held code and name.
                        TormetoMessageBox.ShowExclamation(this,
                            string.Format("{0}を入力してください。",
                            "部門グループ"
                            ), ReportController.Caption);
                        e.Cancel = true;
                    }
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }

            //値が変更されているかを確認する
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                // Same code as the condition already holds, so there is no lookup and only the
                // held name is shown again. Example: the condition holds "001" and the user types
                // "001 ", which is trimmed to "001", so this branch returns.
                CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            //部門グループリストアップチェック
            if (!ValidateCodeSetBumonGroup(newValue))
            {
                // A failed lookup cancels the event only for the reference-dialog trigger. For
                // typed input the box has already been reset to the condition's code.
                if (this.IsValidate)
                {
                    e.Cancel = true;
                }
            }
            this.IsValidate = false;
            return;
        }

        /// <summary>
        /// コントロール作成後に呼ばれます。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Calendar style and the first focused date field come from the controller's system
            // and date-entry settings.
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Replaces the designer's limit of 6 with the department digit count from SysInfo.
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // Fills the two classification lists from Key1IDList and Key2IDList.
            // InitializeFormItemValues later selects Key1 and Key2 from these lists.
            this.PelrinixBunruiItems.AddItemGoto(
                    this.ReportController.Key1IDList,
                    this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(
                this.ReportController.Key2IDList,
                this.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;
            
            //出力対象種別項目アイテム追加
            this.MultiCheckBoxOutputTarget.ItemList.Clear();

            // The designer's six placeholder items were cleared and are replaced in a fixed order:
            // Cash, Check, Transfer, ChequePaymentNote, PostClaimOffsetting, BookClaim. This order
            // is the 0 to 5 index mapping used in InitializeFormItemValues and
            // RetrieveFormItemValues, so adding or reordering items means changing both mappings.
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.Cash
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuGenkinMei)));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.Check
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuKogiteMei)));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.Transfer
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuFurikomiMei)));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.ChequePaymentNote
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuTegataMei)));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.PostClaimOffsetting
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuSosaiMei)));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TormetoMultiCheckBox.Item(
                 PaymentType.BookClaim
                , ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuDensaiMei)));
            
            // The base call comes after both item lists are filled, so anything it runs sees the
            // final items.
            base.OnCreateControl();
        }

        protected override bool CheckErr()
        {
            // Both date calls run before the payment-type check, so they take effect even when
            // that check fails.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            // At least one payment type must be checked. On failure base.CheckErr is not reached.
            if (MultiCheckBoxOutputTarget.SelectedIndices.Length == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "出力対象種別の指定が正しくありません。", ReportController.Caption);
                return false;
            }

            return base.CheckErr();
        }

        /// <summary>
        /// 画面項目に値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base fills its own items first; everything after this line reads
            // CurrentCondition.
            base.InitializeFormItemValues();

            // 集計期間を初期化する
            this.RangeDate.FromIntDate = (this.ReportController.CurrentCondition.CalcDateFrom == IntDate.Empty) ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateFrom;
            // Each end falls back to today on its own. Example: an empty From with a saved To ten
            // days ahead gives a range from today to that saved day.
            this.RangeDate.ToIntDate = (this.ReportController.CurrentCondition.CalcDateTo == IntDate.Empty) ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateTo;

            // Each load starts with the flag cleared, so the next validation does not inherit a
            // stale true.
            this.IsValidate = false;

            // Looks the group up by its saved Id, with an empty code and false as the third
            // argument. On a miss, the box, the condition and the held pair are all cleared; on a
            // hit, all three are filled from the same record.
            BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bmg == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;

                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                this.m_BumonGroupCode = string.Empty;
                this.m_BumonGroupMei = string.Empty;
            }
            else
            {
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
            }

            //分類項目を取得して初期化する
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            
            //入金額を表示するか
            this.MultiRadioButtonNyukin.SelectedIndex = Convert.ToInt32(this.ReportController.CurrentCondition.KingakuDisplayType);

            //種別毎に対象とするか
            var selectedIndexList = new List<int>();
            // Each true flag adds its fixed index from the order built in OnCreateControl.
            // Example: IsGenkin and IsTegata true and the rest false gives [0, 3], checking the
            // first and fourth boxes.
            if (this.ReportController.CurrentCondition.IsGenkin)
            {
                selectedIndexList.Add(0);
            }
            if (this.ReportController.CurrentCondition.IsKogite)
            {
                selectedIndexList.Add(1);
            }
            if (this.ReportController.CurrentCondition.IsFurikomi)
            {
                selectedIndexList.Add(2);
            }
            if (this.ReportController.CurrentCondition.IsTegata)
            {
                selectedIndexList.Add(3);
            }
            if (this.ReportController.CurrentCondition.IsSosai)
            {
                selectedIndexList.Add(4);
            }
            if (this.ReportController.CurrentCondition.IsDensai)
            {
                selectedIndexList.Add(5);
            }
            this.MultiCheckBoxOutputTarget.SelectedIndices = selectedIndexList.ToArray();

            //税率別内訳を出力する
            this.CheckBoxOutputUchiwake.Checked = this.ReportController.CurrentCondition.IsZeiritsuUchiwake;
        }

        /// <summary>
        /// 画面項目の入力値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The department group is not read here; it reaches CurrentCondition through
            // ValidateCodeSetBumonGroup and ClickOkButton. CompleteCurrent settles a date still
            // being edited before FromIntDate and ToIntDate are read.
            base.RetrieveFormItemValues();

            //集計期間の入力コントロールを確定します。
            this.RangeDate.CompleteCurrent();

            //分類項目を取得して初期化する
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // The radio mapping that follows reverses InitializeFormItemValues, which uses the
            // enum's numeric value as the index. Index 0 becomes SyubetuAnother and any other
            // index becomes SameRow, so the enum values and the two radio items must line up.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

            //入金額を表示するか
            this.ReportController.CurrentCondition.KingakuDisplayType = this.MultiRadioButtonNyukin.SelectedIndex == 0
                ? PaymentsDisplayType.SyubetuAnother
                : PaymentsDisplayType.SameRow;

            //種別毎に対象とするか
            this.ReportController.CurrentCondition.IsGenkin = false;
            this.ReportController.CurrentCondition.IsKogite = false;
            this.ReportController.CurrentCondition.IsFurikomi = false;
            this.ReportController.CurrentCondition.IsTegata = false;
            this.ReportController.CurrentCondition.IsSosai = false;
            this.ReportController.CurrentCondition.IsDensai = false;
            
            // All six flags were cleared just above, so a type unchecked since the last read does
            // not stay true. Each selected index sets one flag, and an index outside 0 to 5
            // matches no case and is ignored.
            this.MultiCheckBoxOutputTarget.SelectedIndices.ToList().ForEach(index =>
            {
                switch(index)
                {
                    case 0:
                        this.ReportController.CurrentCondition.IsGenkin = true;
                        break;
                    case 1:
                        this.ReportController.CurrentCondition.IsKogite = true;
                        break;
                    case 2:
                        this.ReportController.CurrentCondition.IsFurikomi = true;
                        break;
                    case 3:
                        this.ReportController.CurrentCondition.IsTegata = true;
                        break;
                    case 4:
                        this.ReportController.CurrentCondition.IsSosai = true;
                        break;
                    case 5:
                        this.ReportController.CurrentCondition.IsDensai = true;
                        break;
                }
            });

            //税率別内訳を出力する
            this.ReportController.CurrentCondition.IsZeiritsuUchiwake = this.CheckBoxOutputUchiwake.Checked;
        }

        /// <summary>
        /// 範囲項目で参照ダイアログを使用する際のクリック時の処理を行います。
        /// </summary>
        /// <param name="pelrinixRefDialog">参照コントローラ</param>
        /// <param name="e">クリックされた参照ボタンと、クリックされた時点での参照ボタンの番号を格納した参照ボタンクリック時イベント</param>
        protected override void OnRangeCodeSetClickReferButton(
            PelrinixRefController pelrinixRefDialog,
            TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
        {
            // Customer, prefix and stamp-class range items get their own lookups, and every other
            // item ID goes to the base. Each case copies the dialog status into e before touching
            // the box.
            switch (e.KomokuID)
            {
                //得意先
                case KomokuID.Tokuiskai:
                    //得意先検索ダイアログ呼び出し
                    PelrinixRefResult<BESakuinTms> tokuisakiResult = pelrinixRefDialog.ShowTms(
                        this.BaseMultiOutputRange,              //親コントロール
                        e.ReferButton,                          //押下された参照ボタン
                        SakuinMasterTypeTms.Daihyo,             //代表のみ表示
                        0,                                      //出力区分はありえない
                        OnOffType.Off,                          //他部門含まない
                        e.InitializeCode,                       //初期表示コード
                        BumonOutputType.Bumon
                    );
                    //参照終了状態
                    e.DialogResult = tokuisakiResult.DialogStatus;
                    //選択されたコードを格納する処理
                    if (tokuisakiResult.Target != null)
                    {
                        // Target is null when nothing was chosen. In that case only the status is
                        // reported and the clicked box keeps its text.
                        this.SetCodeText(e.ClickControl, tokuisakiResult.Target.TokuisakiCode);
                    }
                    break;
                //プレフィックス
                case KomokuID.EmsbKbn:
                    //プレフィックス検索ダイアログ呼び出し
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(
                        this.BaseMultiOutputRange,              //親コントロール
                        e.ReferButton,                          //押下された参照ボタン
                        e.InitializeCode,                       //初期表示コード
                        BumonOutputType.Bumon                   //部門
                    );
                    //参照終了状態
                    e.DialogResult = emsbResult.DialogStatus;
                    //選択されたコードを格納する処理
                    if (emsbResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;
                //印紙区分
                case KomokuID.Inshi:
                    //印紙検索ダイアログ呼び出し
                    PelrinixRefResult<BEEMST> inshiResult = pelrinixRefDialog.ShowEmst(
                        this.BaseMultiOutputRange,              //親コントロール
                        e.ReferButton,                          //押下された参照ボタン
                        e.InitializeCode,                       //初期表示コード
                        BumonOutputType.Bumon                   //部門
                    );
                    //参照終了状態
                    e.DialogResult = inshiResult.DialogStatus;
                    //選択されたコードを格納する処理
                    if (inshiResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, inshiResult.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 桁数ダイアログを表示します。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog starts from the first condition's values. First throws
            // InvalidOperationException if ConditionCollection is empty.
            BEH5400Condition firstCondition = this.ReportController.ConditionCollection.First();

            var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // キャンセルの場合は早期リターン
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // On any result other than OK nothing is written back. The using block
                    // disposes the dialog either way, and the controller object is still read
                    // afterwards.
                    return;
                }
            }

            // ダイアログでの設定をコントローラの全集計条件へ反映
            this.ReportController.ConditionCollection.ForEach(condition => {
                // The two digit settings go to every condition in the collection, not only the
                // first one the dialog started from.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }

        /// <summary>
        /// OKボタンを押したときの処理を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            //値が入力されているか確認する
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup
                    || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // The validating handler warns only for the reference-dialog trigger, so an empty
                // code can still reach this point. Clearing CheckValue and returning skips
                // base.ClickOkButton. This test does not trim the text.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    //部門グループを入力してください。
                    TormetoMessageBox.ShowExclamation(this,
                        string.Format("{0}を入力してください。",
                        "部門グループ"
                        ), ReportController.Caption);
                    //エラーダイアログ表示のためコントロールにフォーカスを戻す
                    this.CodeSetBumonGroup.Focus();
                    //登録処理キャンセル
                    this.CheckValue = false;
                    return;
                }
            }

            //値が入力されていた場合のみチェック
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // The check uses the Id stored by ValidateCodeSetBumonGroup or
                // InitializeFormItemValues, not the box text, and passes true as the third
                // argument. A null result stops before base.ClickOkButton, with focus on the box.
                BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
                //コントローラへ格納
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// 部門グループコードを検証します。
        /// </summary>
        /// <param name="newValue">新しい値</param>
        /// <returns>部門グループコードが指定可能なら真、そうでない場合は偽</returns>
        private Boolean ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with Id 0 and passes the current IsValidate through, so the same
            // code can be checked under either trigger.
            BEBMG bmg = this.ReportController.GetBumonGroup(
                newValue, 0, this.IsValidate);

            if (bmg == null)
            {
                // On failure only the code text is reset to the condition's code. The name text,
                // the condition and the held pair are left unchanged.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition, the box and the held pair are all set from the same
            // record, which the restore paths in both handlers rely on.
            this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
            this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
            this.m_BumonGroupCode = bmg.bmg_code;
            this.m_BumonGroupMei = bmg.bmg_name;
            this.CodeSetBumonGroup.NameText = bmg.bmg_name;
            return true;
        }
    }
}
