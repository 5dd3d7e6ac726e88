/*
 * Collects the output conditions for the journal summary report: a date range, a classification
 * choice from a four-entry combo, and either a department code range or a single department group
 * code, depending on that choice. The overrides move values between the controls and
 * ReportController.CurrentCondition: InitializeControls applies system settings,
 * InitializeFormItemValues fills the controls from the condition, ValidateFormItemValues checks
 * the dates, and RetrieveFormItemValues writes the controls back. The combo index (0 to 3) is the
 * shared key: three switches map it to KomokuID values and to which code control is shown.
 * m_BumonGroupCode and m_BumonGroupMei cache the last accepted group, kept in step with
 * CurrentCondition.BumonGroupId and BumonGroup.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H7900
{
    /// <summary>
    /// 仕訳集計表用のフォームクラスを定義するコンポーネントです。
    /// </summary>
    public partial class MainForm : PelrinixReportOutputConditionForm
    {
        /// <summary>
        /// Last department group code accepted by a lookup, or empty when none is set. It restores
        /// the field when the group entry is selected but left blank. The reference-button handler
        /// compares against it to skip revalidating an unchanged pick.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode; every path that writes or clears one also writes or
        /// clears the other.
        /// </summary>
        private string m_BumonGroupMei = "";

        #region フィールド・プロパティ・コンストラクタ

        /// <summary>
        /// バリデートを行われたかどうかを取得、設定します。
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// 出力条件指定設定用コントローラの取得、設定をします。
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                // Hard cast of the base property; it holds the ReportController assigned in the
                // constructor, and any other type would throw InvalidCastException.
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // Windows フォーム デザイナでこの呼び出しが必要です。
            InitializeComponent();

            #region InitializeComponent を呼び出した後に行う初期化処理は以下に記述します。

            // The designer code shown never assigns components, so it is still null here and must
            // be created before being handed to the controller.
            if ( this.components == null )
            {
                this.components = new System.ComponentModel.Container();
            }
            // Goes through the property setter above, so the controller is stored in the base
            // class where the base form can reach it.
            this.ReportController = new ReportController( this, this.components );

            #endregion InitializeComponent を呼び出した後に行う初期化処理は以上の行までに記述します。
        }

        #endregion フィールド・プロパティ・コンストラクタ

        #region フォームイベント関連

        #region PelrinixReportOutputConditionForm のメソッドのオーバーロード

        /// <summary>
        /// 出力条件指定に、出力条件を設定します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 出力条件指定に存在する一部の項目を固定とする場合は、このメソッド内で以下の項目を設定してください。
        /// </para>
        /// <para>
        /// ※出力条件で、プルダウン（コンボボックス）が存在する出力条件は「BaseOutputRange」へ、
        /// 　 プルダウン（コンボボックス）が存在せず、出力コード範囲（開始番号～終了番号）のみ
        /// 　 指定できる出力条件は「BaseCodeOutputRange」へ。
        /// </para>
        /// </remarks>
        protected override void InitializeControls()
        {
            //集計対象期間
            this.RangeDate.CalendarStyle = ( CalendarStyle ) this.ReportController.SysInfo.Nengo;
            // The first-focus setting comes from the controller's date-input settings rather than
            // from the designer.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            this.RangeCodeSet.AllowCodeTextFlags = AllowTextFlags.HalfSizeAlphaNumericWithSymbol;
            this.RangeCodeSet.FillZeroFlag = true;
            this.RangeCodeSet.TrimStartMode = true;
            this.RangeCodeSet.TrimEndMode = true;
            // Both the range and the group code field take their length limit from
            // SysInfo.BumonKeta, which replaces the designer's fixed LimitLength of 6 on the group
            // field.
            this.RangeCodeSet.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.RangeCodeSet.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;
            // The base call comes after this form's settings, so it runs with the controls already
            // configured.
            base.InitializeControls();
        }

        /// <summary>
        /// フォーム上部のフォームコントロールの初期表示処理を行います。
        /// </summary>
        /// <remarks>
        /// <para>
        /// フォームを初期化表示した時点でフォーム上部に表示するフォームコントロールが正しい状態になるよう、
        /// ここで初期処理を行ってください。
        /// </para>
        /// <para>
        /// ※出力条件指定に存在する項目の中で、フォーム初期表示の際に
        /// 　 初期値を代入したい場合は、このメソッド内に記述することで初期値を代入できます。
        /// 　 フォーム上部のコントロールは、必ずこのメソッド内で初期化してください。
        /// </para>
        /// </remarks>
        protected override void InitializeFormItemValues()
        {
            // Base values are set first; the lines below then fill this form's own controls from
            // CurrentCondition.
            base.InitializeFormItemValues();
            //集計対象期間
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //出力対象
            SetBunruiItemList();
            // The list was just rebuilt, so Key1 maps to a fixed index: none 0, group 1,
            // Tantobumon 2, MainTantobumon 3. Any other Key1 leaves the selection untouched, and
            // UpdateHani then changes nothing for an index outside 0 to 3.
            switch ( this.ReportController.CurrentCondition.Key1 )
            {
                case KomokuID.KomokuIDNone:
                    this.LabeledComboBoxBunrui.SelectedIndex = 0;
                    break;
                case KomokuID.BumonGroup:
                    this.LabeledComboBoxBunrui.SelectedIndex = 1;
                    break;
                case KomokuID.Tantobumon:
                    this.LabeledComboBoxBunrui.SelectedIndex = 2;
                    break;
                case KomokuID.MainTantobumon:
                    this.LabeledComboBoxBunrui.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
            // The range codes are loaded whatever Key1 is; UpdateHani hides them unless index 2 or
            // 3 is selected.
            this.RangeCodeSet.FromCodeText = this.ReportController.CurrentCondition.Hani1From;
            this.RangeCodeSet.ToCodeText = this.ReportController.CurrentCondition.Hani1To;

            //範囲枠の制御
            UpdateHani();

            //バリデート状態
            IsValidate = false;


            // Looks the stored group up by its id with an empty code. A null result resets the
            // field, the condition (id 0, empty code) and the cache; otherwise all three are
            // filled from the record, so they start in step.
            BEBMG bmg = ReportController.GetBumonGroup( "", ReportController.CurrentCondition.BumonGroupId, false );
            if ( bmg == null )
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;

                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                CodeSetBumonGroup.NameText = bmg.bmg_name;
                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;
            }
        }

        /// <summary>
        /// 仕訳集計表の出力条件を設定する時に実行し、
        /// ユーザが選択したフォーム上部のコントロールに表示された値を
        /// ReportController に渡すフォーム上部のコントロールの値を取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 出力を指示する時点で、フォーム上部に表示しているフォームコントロールの
        /// 値を正しく取得するために必ずここで値取得処理を記述してください。
        /// </para>
        /// <para>
        /// ※出力条件指定に存在する項目の値を ReportController へセットする方法は、
        /// 　 このメソッド内に記述してください。
        /// 　 フォーム上部のコントロールの値取得は、必ずこのメソッド内に記述してください。
        /// </para>
        /// </remarks>
        protected override void RetrieveFormItemValues()
        {
            // The base values are retrieved first; the date range and classification follow.
            base.RetrieveFormItemValues();
            //集計対象期間
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            //出力対象
            switch ( this.LabeledComboBoxBunrui.SelectedIndex )
            {
                // "Whole company" needs no code, so both the range and the group are cleared in
                // the condition and on screen.
                case 0:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.KomokuIDNone;
                    RangeCodeSetClear();
                    CodeSetBumonGroupClear();
                    break;
                // The group id and code are not read from the field here; the lookups in the
                // validating and command handlers already wrote them into the condition.
                case 1:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.BumonGroup;
                    RangeCodeSetClear();
                    break;
                // Copies the visible range and drops any group. An index outside 0 to 3 matches no
                // case and leaves Key1 and all ranges as they were.
                case 2:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.Tantobumon;
                    this.ReportController.CurrentCondition.Hani1From = this.RangeCodeSet.FromCodeText;
                    this.ReportController.CurrentCondition.Hani1To = this.RangeCodeSet.ToCodeText;
                    CodeSetBumonGroupClear();
                    break;
                case 3:
                    this.ReportController.CurrentCondition.Key1 = KomokuID.MainTantobumon;
                    this.ReportController.CurrentCondition.Hani1From = this.RangeCodeSet.FromCodeText;
                    this.ReportController.CurrentCondition.Hani1To = this.RangeCodeSet.ToCodeText;
                    CodeSetBumonGroupClear();
                    break;
            }
        }

        /// <summary>
        /// 範囲をクリアする
        /// </summary>
        private void RangeCodeSetClear()
        {
            // Clears the condition and the controls together, so a hidden range cannot reappear on
            // the next initialization.
            this.ReportController.CurrentCondition.Hani1From = string.Empty;
            this.ReportController.CurrentCondition.Hani1To = string.Empty;
            this.RangeCodeSet.FromCodeText = string.Empty;
            this.RangeCodeSet.ToCodeText = string.Empty;
        }

        /// <summary>
        /// 部門グループ範囲をクリアする
        /// </summary>
        private void CodeSetBumonGroupClear()
        {
            // Same reset as the not-found branch in InitializeFormItemValues: empty field, id 0,
            // empty code, empty cache.
            CodeSetBumonGroup.CodeText = string.Empty;
            CodeSetBumonGroup.NameText = string.Empty;
            ReportController.CurrentCondition.BumonGroupId = 0;
            ReportController.CurrentCondition.BumonGroup = string.Empty;

            m_BumonGroupCode = string.Empty;
            m_BumonGroupMei = string.Empty;
        }

        /// <summary>
        /// フォーム上部コントロールの値のバリデートを行います。
        /// </summary>
        /// <returns>フォーム上部のコントロールにより生成された
        /// 出力条件が妥当な場合はtrue
        /// </returns>
        /// <remarks>
        /// <para>
        /// ユーザがフォーム上部のコントロールのみを利用して指示を行った
        /// （ユーザが条件指定エリアの変更を行わずに指示を行った）場合は、
        /// 出力前のバリデート処理はこのメソッドを基本に実行されます。
        /// </para>
        /// </remarks>
        protected override bool ValidateFormItemValues()
        {
            //集計対象期間
            this.RangeDate.CompleteCurrent();
            // Pending input is completed and Exchange is applied before the dates are read, so the
            // checks below see the final values.
            this.RangeDate.Exchange();

            // An empty bound skips the check. The test is <=, so a bound equal to DelYMD is also
            // rejected, not only earlier ones.
            if ( !this.RangeDate.FromIntDate.IsEmpty() )
            {
                if ( this.RangeDate.FromIntDate <= this.ReportController.SysInfo.DelYMD )
                {
                    TormetoMessageBox.ShowExclamation( this,
                           "「データ削除日」以前の日付は指示できません。", this.Text );
                    return false;
                }
            }

            // From is checked first, so when both bounds fail only one message appears.
            if ( !this.RangeDate.ToIntDate.IsEmpty() )
            {
                if ( this.RangeDate.ToIntDate <= this.ReportController.SysInfo.DelYMD )
                {
                    TormetoMessageBox.ShowExclamation( this,
                           "「データ削除日」以前の日付は指示できません。", this.Text);
                    return false;
                }
            }

            //出力対象
            RangeCodeSet.CompleteCurrent();
            // The range and group code fields only have their text completed here; the base call
            // decides the result.
            CodeSetBumonGroup.CompleteCodeText();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// CommandManager のコマンド処理
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        protected override void CommandManager_Command( object sender, CommandItemEventArgs e )
        {
            // Only the Execute and Preview commands get the group checks; every other command
            // passes straight to the base handler.
            if ( ( e.CommandItem.CommandName == "Execute" ) || ( e.CommandItem.CommandName == "Preview" ) )
            {
                CodeSetBumonGroup.Validate();
                // With the group entry selected, an empty code shows a message, moves focus to the
                // field and returns before the base handler, so the command does not run.
                if ( ( LabeledComboBoxBunrui.SelectedIndex == 1 ) && ( string.IsNullOrEmpty( CodeSetBumonGroup.CodeText ) ) )
                {
                    TormetoMessageBox.ShowExclamation(this,string.Format( "{0}を入力してください。", "部門グループ" ),ReportController.Caption );
                    CodeSetBumonGroup.Focus();
                    return;
                }
                // A non-empty code is looked up again by code with true as the last argument. On
                // null, the method returns without calling base and focus stays in the field. On a
                // match, the condition gets the record's id and code.
                if ( !string.IsNullOrEmpty( CodeSetBumonGroup.CodeText ) )
                {
                    BEBMG bmg = ReportController.GetBumonGroup( CodeSetBumonGroup.CodeText, 0, true );
                    if ( bmg == null )
                    {
                        CodeSetBumonGroup.Focus();
                        return;
                    }
                    ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                    ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                }
            }
            base.CommandManager_Command( sender, e );
        }

        #endregion PelrinixReportOutputConditionForm のメソッドのオーバーロード

        #region イベント

        /// <summary>
        /// 分類選択が変更された
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        private void LabeledComboBoxBunrui_SelectedIndexChanged( object sender, EventArgs e )
        {
            // -1 means nothing is selected; UpdateHani would also leave the controls unchanged for
            // it, so this only skips the call.
            if ( LabeledComboBoxBunrui.SelectedIndex == -1 )
            {
                return;
            }
            UpdateHani();
        }

        #region 範囲

        /// <summary>
        /// 範囲FROM参照ボタンが押されました。
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        private void RangeCodeSet_ClickFromReferButton2( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Opens a reference dialog seeded with the current From text. A confirmed pick writes
            // emsb_kbn into From; a cancel or an empty target sets e.Cancel.
            PelrinixRefResult<BEEMSB> res = new PelrinixRefController( ReportController.SysInfo, ReportController.ClientInfo ).ShowEmsb( this, RangeCodeSet.FromReferButton, RangeCodeSet.FromCodeText, BumonOutputType.SaikinIN );
            if ( res.DialogStatus != System.Windows.Forms.DialogResult.Cancel && res.Target != null )
            {
                RangeCodeSet.FromCodeText = res.Target.emsb_kbn;
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// 範囲TO参照ボタンが押されました。
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        private void RangeCodeSet_ClickToReferButton2( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Mirror of the From handler for the To side of the range.
            PelrinixRefResult<BEEMSB> res = new PelrinixRefController( ReportController.SysInfo, ReportController.ClientInfo ).ShowEmsb( this, RangeCodeSet.ToReferButton, RangeCodeSet.ToCodeText, BumonOutputType.SaikinIN );
            if ( res.DialogStatus != System.Windows.Forms.DialogResult.Cancel && res.Target != null )
            {
                RangeCodeSet.ToCodeText = res.Target.emsb_kbn;
                return;
            }
            e.Cancel = true;
        }

        #endregion 範囲

        #region 部門グループ
        /// <summary>
        /// 部門グループ範囲コードの参照ボタンが押されました。
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_ClickReferButton2( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // The group dialog is seeded with the current code. Picking the same code as the cache
            // returns with no lookup. A different code goes through ValidateCodeSetBumonGroup, and
            // a failed lookup cancels the event.
            PelrinixRefResult<BESakuinBmg> res = new PelrinixRefController( ReportController.SysInfo, ReportController.ClientInfo ).ShowBumonGroupDialog(this.CodeSetBumonGroup,CodeSetBumonGroup.ReferButton,CodeSetBumonGroup.CodeText);
            if ( res.DialogStatus != System.Windows.Forms.DialogResult.Cancel && res.Target != null )
            {
                if ( m_BumonGroupCode == res.Target.BumonGroupCode )
                {
                    return;
                }

                // IsValidate is normally false here, because the validating handler resets it on
                // every exit; that false value is what the lookup receives.
                if ( !this.ValidateCodeSetBumonGroup( res.Target.BumonGroupCode ) )
                {
                    e.Cancel = true;
                }
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// 部門グループ範囲コードのバリデートが発生しました。
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetBumonGroup_CodeTextValidating2( object sender, ValidatingEventArgs e )
        {
            // Trailing spaces are trimmed, so "AB  " compares equal to a stored "AB" below.
            string newvalue = this.CodeSetBumonGroup.CodeText.TrimEnd();
            // IsValidate is true only for the OnValidateToStopEvent trigger. Only then do the
            // checks below show messages or set e.Cancel; other triggers correct the field
            // silently.
            if ( e.Trigger == ValidatingTrigger.OnValidateToStopEvent )
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            //部門グループコードが空欄で空コードの入力が無い場合はエラーを出して元の値に戻す
            if ( ( LabeledComboBoxBunrui.SelectedIndex == 1 ) && ( string.IsNullOrEmpty( newvalue ) ) )
            {
                // The message and the cancel depend on the trigger, but the field is restored from
                // the cache in both cases.
                if ( IsValidate )
                {
                    TormetoMessageBox.ShowExclamation( this, string.Format( "{0}を入力してください。", "部門グループ" ), ReportController.Caption );
                    e.Cancel = true;
                }
                CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }

            //既に入っている場合はバリデートしない
            if ( ReportController.CurrentCondition.BumonGroup == newvalue )
            {
                // An unchanged code needs no lookup; only the name is restored from the cache.
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }

            // Cancels only when the lookup fails and the trigger was the stop event. On failure,
            // ValidateCodeSetBumonGroup has already put the condition's code back into the field.
            if ( !this.ValidateCodeSetBumonGroup( newvalue ) && IsValidate )
            {
                e.Cancel = true;
            }

            // Reset so later callers, such as the reference handler, see false.
            IsValidate = false;
        }

        #endregion
        #endregion イベント

        #endregion フォームイベント関連

        #region 独自メソッド

        /// <summary>
        /// 範囲枠の制御
        /// </summary>
        private void UpdateHani()
        {
            // The designer places RangeCodeSet and CodeSetBumonGroup at the same point (191, 20),
            // so these flags decide which of the overlapping controls appears. Index 0 shows
            // neither, 1 shows the group, and 2 or 3 show the range.
            switch ( LabeledComboBoxBunrui.SelectedIndex )
            {
                case 0:
                    RangeCodeSet.Enabled = false;
                    RangeCodeSet.Visible = false;

                    CodeSetBumonGroup.Enabled = false;
                    CodeSetBumonGroup.Visible = false;
                    break;
                case 1:
                    RangeCodeSet.Enabled = false;
                    RangeCodeSet.Visible = false;

                    CodeSetBumonGroup.Enabled = true;
                    CodeSetBumonGroup.Visible = true;
                    break;
                case 2:
                case 3:
                    RangeCodeSet.Enabled = true;
                    RangeCodeSet.Visible = true;

                    CodeSetBumonGroup.Enabled = false;
                    CodeSetBumonGroup.Visible = false;
                    break;
                default:
                    // Any other index returns with both controls unchanged.
                    return;
            }
        }

        /// <summary>
        /// 部門グループコードフィールドのバリデートを行います。
        /// </summary>
        /// <param name="newValue">新コードの値</param>
        /// <returns>バリデート結果</returns>
        private bool ValidateCodeSetBumonGroup( string newValue )
        {
            // Passes IsValidate as the last argument, so the validating handler's trigger state
            // reaches the lookup.
            BEBMG bmg = ReportController.GetBumonGroup( newValue, 0, IsValidate );
            if ( bmg == null )
            {
                // On failure, only the code text is put back from the condition; the name text and
                // the cache stay as they were.
                if ( ReportController.CurrentCondition.BumonGroup != null )
                {
                    CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            // On success, the condition, the field and the cache all take the record's values,
            // keeping them in step.
            ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

            CodeSetBumonGroup.CodeText = bmg.bmg_code;
            m_BumonGroupCode = bmg.bmg_code;
            m_BumonGroupMei = bmg.bmg_name;
            CodeSetBumonGroup.NameText = bmg.bmg_name;
            return true;
        }

        /// <summary>
        /// 出力対象項目リストを作成する
        /// </summary>
        private void SetBunruiItemList()
        {
            // The order of these Adds defines the index mapping used in InitializeFormItemValues,
            // RetrieveFormItemValues and UpdateHani; reordering them means updating all three
            // switches.
            LabeledComboBoxBunrui.Items.Clear();
            LabeledComboBoxBunrui.Items.Add( "全社合計" );
            LabeledComboBoxBunrui.Items.Add( "部門ｸﾞﾙｰﾌﾟ毎" );
            LabeledComboBoxBunrui.Items.Add( "担当部門毎" );
            LabeledComboBoxBunrui.Items.Add( "主担当部門毎" );
        }

        #endregion 独自メソッド

    }
}
