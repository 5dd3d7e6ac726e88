/*
 * Runs this report's condition dialog: it loads the saved condition into the date range and
 * grouping controls, checks and writes them back on OK, and hands off to the report controller for
 * CSV output, item selection and display digits. InitializeFormItemValues and
 * RetrieveFormItemValues mirror each other over CurrentCondition, and CheckErr and
 * RetrieveFormItemValues both complete and swap the date range first. ClickOkButton sets
 * m_IsOkButtonClicked, which OnClosed reads to decide whether to build the main form. A lot-number
 * range is accepted only with the same grouping pair that marks the condition as lot-wise
 * aggregation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BESA300;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
  /// <summary>
  /// 印刷条件ダイアログクラスです
  /// </summary>
  internal partial class ConditionDialog : PelrinixReportConditionDialogBase
  {
    #region プロパティー
    /// <summary>
    /// メインコントローラークラス
    /// </summary>
    private ReportController ReportController
    {
      // Casts the base controller to this report's type; the constructor only accepts that type,
      // so the cast holds for dialogs built through it.
      get { return (ReportController)base.ReportController; }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="controller">メインコントローラー</param>
    public ConditionDialog(ReportController controller)
      : base(controller)
    {
      InitializeComponent();
    }
    #endregion

    #region イベントハンドラー
    /// <summary>
    /// ＯＫボタンをクリックしたときに発生します
    /// </summary>
    protected override void ClickOkButton()
    {
      // Precedence makes this (CSV and no Memo permission) OR a failed check, so the permission
      // case returns before CheckErr runs.
      if ((base.OutputCategoryType == OutputCategoryType.CSVData) &&
          (!base.ReportController.HasPermission(PelrinixPermTypes.Memo))
          || !CheckErr())
      {
        this.CheckValue = false;
        return;
      }

      // Values are stored before IsConditionChanged below, so the comparison sees what the user
      // just entered.
      RetrieveFormItemValues();

      // Set before the CSV branch too, so OnClosed builds the main form on that path as well.
      m_IsOkButtonClicked = true;

      ReportController.CurrentCondition.SelectMode = SelectModeType.Select;
      if (base.ReportController.IsConditionChanged())
      {
        base.ReportController.ClearForm();
      }

      if (base.OutputCategoryType == OutputCategoryType.CSVData)
      {
        // CSV output goes through the output condition dialog here and ends with CheckValue false,
        // the same flag a failed check sets.
        base.ReportController.ShowOutputConditionDialog(this, default(OutputMethodType));
        this.CheckValue = false;
        return;
      }
    }

    /// <summary>
    /// 範囲コード設定に参照ボタンをクリックしたときに発生します。
    /// </summary>
    /// <param name="pelrinixRefDialog">参照ダイアログのコントローラー</param>
    /// <param name="e">イベントハンドラー</param>
    protected override void OnRangeCodeSetClickReferButton(
      PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
    {
      // 品番
      if (e.KomokuID == KomokuID.ShohinMei)
      {
        // Only the ShohinMei row gets a product-number lookup; the typed code is passed in as the
        // starting value.
        var sakuin = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange,
          e.ReferButton,
          SakuinSystemType.Hinban,
          SakuinMasterTypeSms.Yoyaku,
          OnOffType.Off,
          string.Empty,
          e.InitializeCode);

        e.DialogResult = sakuin.DialogStatus;
        // A lookup that returns no target leaves the code text unchanged, while its dialog status
        // is still reported back.
        if (sakuin.Target != null)
          base.SetCodeText(e.ClickControl, sakuin.Target.SyohinCode);
      }
      else
      {
        // Every other item falls back to the base lookup.
        base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
      }
    }

    /// <summary>
    /// 出力項目ボタンをクリックしたときに発生します
    /// </summary>
    private void ButtonOutputItem_Click(object sender, EventArgs e)
    {
      ClickOutputItemButton();
    }

    /// <summary>
    /// ユーザコントロール生成処理
    /// </summary>
    protected override void OnCreateControl()
    {
      // The grouping lists are filled from the controller's key ID lists before
      // base.OnCreateControl runs.
      this.PelrinixBunruiItems.AddItemGoto(
        this.ReportController.Key1IDList, base.ReportController.SysInfo);
      this.PelrinixBunruiItems.AddItemBetu(
        this.ReportController.Key2IDList, base.ReportController.SysInfo);
      this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
      base.OnCreateControl();
    }

    /// <summary>
    /// ダイアログがクローズされたときに発生するイベントです
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      if (this.m_IsOkButtonClicked)
      {
        // Runs only after an OK click, so cancelling leaves the main form untouched.
        this.ReportController.CreateMainFormGamen();
      }
      base.OnClosed(e);
    }
    #endregion

    #region メソッド
    /// <summary>
    /// 画面項目の初期値を設定します
    /// </summary>
    protected override void InitializeFormItemValues()
    {
      base.InitializeFormItemValues();
      // The calendar era style follows the system setting rather than the designer's fixed
      // WarekiKanji value.
      this.RangeDate.CalendarStyle = base.ReportController.SysInfo.Nengo;

      // フォーカスの初期配置
      this.RangeDate.FirstFocusItem = base.ReportController.
       InputDateSetting.FirstFocusCondition;

      // 明細日付は変換前を使用
      RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
      RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

      // 参照コントロールの値を設定
      if (base.ReportController.SysInfo.LotOption == OnOffType.On)
      {

        // With the lot option on, both stored keys are restored as they are.
        this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.
          CurrentCondition.Key1;
        this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.
          CurrentCondition.Key2;
      }
      else
      {

        // 品番のとき未指定に変更
        if (this.ReportController.CurrentCondition.Key1 == KomokuID.ShohinMei)
        {
          // Without the lot option the first grouping cannot be ShohinMei, the product of a lot
          // breakdown.
          this.PelrinixBunruiItems.SelectIDGoto = KomokuID.NullKomoku;
        }
        else
        {
          this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.
            CurrentCondition.Key1;
        }
        // The second key is restored unchanged either way; only the first key is filtered.
        this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
      }
    }

    /// <summary>
    /// 画面項目の値を保持します
    /// </summary>
    protected override void RetrieveFormItemValues()
    {
      base.RetrieveFormItemValues();

      // 補完処理、日付入れ替え処理
      RangeDate.CompleteCurrent();
      // Completion and the swap run before reading From and To, so the stored range is normalised.
      RangeDate.Exchange();
      // 明細日付は変換前を使用
      ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
      ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

      // コーントロールの値を保持
      // 集計条件
      this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
      this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

      // ロットナンバー別集計の判定
      if ((this.ReportController.CurrentCondition.Key1 == KomokuID.ShohinMei) &&
        ((int)this.ReportController.CurrentCondition.Key2 == 146))
      {
        // Lot-wise aggregation is on only for the exact pair ShohinMei first and ID 146 second;
        // any other pair clears it.
        this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
      }
      else
      {
        this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
      }
    }

    /// <summary>
    /// 入力の検証を行います
    /// </summary>
    /// <returns>
    /// true:検証ＯＫ</br>
    /// false:検証ＮＧ
    /// </returns>
    protected override bool CheckErr()
    {
      // 補完処理
      RangeDate.CompleteCurrent();
      // Same completion and swap as in RetrieveFormItemValues, so the checks below see the range
      // that would be stored.
      RangeDate.Exchange();

      // 「データ削除日」以前の日付は指示できません。
      if (this.RangeDate.FromIntDate <= this.ReportController.SysInfo.DelYMD)
      {
        // The test is <=, so a From date equal to the deletion date is rejected too.
        TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Caption);
        return false;
      }

      // ロットオプション使用時
      if (this.ReportController.SysInfo.LotOption == OnOffType.On)
      {
        // Only range rows 1 to 3 are inspected; a row counts when its item is 146 and either its
        // From or its To text is filled.
        bool lotNoFlg = false;

        // ロットＮｏの出力範囲が指定されているか
        if (((int)BaseMultiOutputRange.SelectID1 == 146) &&
          ((!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1)) ||
          (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1))))
        {
          lotNoFlg = true;
        }
        if (((int)BaseMultiOutputRange.SelectID2 == 146) &&
          ((!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2)) ||
          (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2))))
        {
          lotNoFlg = true;
        }
        if (((int)BaseMultiOutputRange.SelectID3 == 146) &&
          ((!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3)) ||
          (!string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3))))
        {
          lotNoFlg = true;
        }

        if (lotNoFlg == true)
        {
          // 指定ロットナンバーが出力しない（分類項目に設定が無い）
          if ((PelrinixBunruiItems.SelectIDGoto != KomokuID.ShohinMei) ||
            ((int)PelrinixBunruiItems.SelectIDBetu != 146))
          {
            // The required pair matches the one RetrieveFormItemValues uses to set
            // IsLotBetsuSyukei.
            TormetoMessageBox.ShowExclamation(this, "分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。", ReportController.Caption);
            return false;
          }
        }
      }
      // The base checks run only after every local check has passed.
      return base.CheckErr();
    }

    /// <summary>
    /// 出力項目ボタンをクリックしたときに発生します
    /// </summary>
    protected override void ClickOutputItemButton()
    {
      // Stores the current entries first so the item selection dialog works from them.
      RetrieveFormItemValues();
      base.ReportController.ShowItemSelectDialog(this);
    }

    #region OutputDigit関連
    /// <summary>
    /// 桁数調整ボタンのクリック時です。
    /// </summary>
    protected override void OnClickButtonOutputDigit()
    {
      // First() throws InvalidOperationException if the collection is empty.
      BESA300Condition condition = ReportController.ConditionCollection.First();

      OutputDigitsDialogController ctrl
        = new OutputDigitsDialogController(condition, ReportController.SysInfo);
      using (PelrinixOutputDigitsDialog dlg = new PelrinixOutputDigitsDialog(ctrl))
      {
        // Cancelling returns before any digit value is copied, so the condition keeps its old
        // digits.
        if (dlg.ShowDialog(this) != DialogResult.OK) return;
      }

      // The dialog is already disposed here, but its controller still holds the chosen values;
      // only these three digit settings are copied back.
      condition.SyohinMeiDisplayDigits
        = ctrl.Condition.SyohinMeiDisplayDigits;
      condition.SyohinMei2DisplayDigits
        = ctrl.Condition.SyohinMei2DisplayDigits;
      condition.KikakuKatabanDisplayDigits
        = ctrl.Condition.KikakuKatabanDisplayDigits;
    }

    #endregion
    #endregion
  }
}
