/*
 * Lets the user edit the report's filter conditions, which are held in the controller's
 * CurrentCondition. They are an order date range, an order number range, a delivery date range and
 * two grouping keys. OnCreateControl fills the grouping lists and the title list.
 * InitializeFormItemValues copies CurrentCondition into the controls, and RetrieveFormItemValues
 * copies the controls back into it, mapping empty order numbers to and from 0. Changing the second
 * grouping key shows or hides the order number and delivery date filters. Reference-button clicks
 * for four item IDs open their own lookup dialogs; other IDs are left to the base class.
 */
using System;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
  /// <summary>
  /// S3B00_発注書_出力条件ダイアログクラスです。
  /// </summary>
  internal partial class ConditionDialog : PelrinixReportConditionDialogBase
  {
    #region プロパティ

    /// <summary>
    /// レポートコントローラを取得します。
    /// </summary>
    protected new ReportController ReportController
    {
      get
      {
        // The cast throws InvalidCastException if the base holds a controller of another type; the
        // constructor only accepts a ReportController.
        return (ReportController)base.ReportController;
      }
    }

    #endregion

    #region コンストラクタ

    /// <summary>
    /// コンストラクタです。
    /// </summary>
    /// <param name="controller">コントローラー</param>
    public ConditionDialog(ReportController controller)
      : base(controller)
    {
      // Runs after the base constructor, so the base's shared controls (BaseMultiOutputRange,
      // RadioOutputType, the OK, Cancel and Help buttons) already exist when the layout code
      // repositions them.
      this.InitializeComponent();
    }
    #endregion

    #region イベントハンドラ

    /// <summary>
    /// リストボックスでアイテム選択時処理です。
    /// </summary>
    /// <param name="sender">送信元オブジェクト</param>
    /// <param name="e">発生したイベント</param>
    private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The same list box is passed to the title button handler and to TitleNameSet, so all three
      // work on one set of title entries.
      this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
    }

    /// <summary>
    /// タイトルボタンクリック時の処理イベントを実装します。
    /// </summary>
    /// <param name="sender">送信オブジェクト</param>
    /// <param name="e">イベント</param>
    private void ButtonTitle_Click(object sender, EventArgs e)
    {
      this.ClickTitleButton(this.PelrinixLabeledListBox);
    }

    /// <summary>
    /// 件出力項目ボタンクリック時の処理イベントを実装します。
    /// </summary>
    /// <param name="sender">送信オブジェクト</param>
    /// <param name="e">イベント</param>
    private void ButtonOutputItem_Click(object sender, EventArgs e)
    {
      this.ClickOutputItemButton();
    }

    /// <summary>
    /// Hiding does not clear the two controls, and RetrieveFormItemValues still stores their values
    /// whatever their visibility.
    /// </summary>
    private void PelrinixBunruiItems_Key2TextChanged(object sender, EventArgs e)
    {
      if (this.PelrinixBunruiItems.SelectIDBetu == KomokuID.Syohinban)
      {
        this.RangeNumberBoxTehaiNo.Visible = false;
        this.RangeDateNoki.Visible = false;
      }
      else
      {
        this.RangeNumberBoxTehaiNo.Visible = true;
        this.RangeDateNoki.Visible = true;
      }
    }

    #endregion

    #region オーバーライド処理

    /// <summary>
    /// 任意の「参照」ボタンクリック時の処理です。
    /// </summary>
    /// <param name="pelrinixRefDialog">コントローラ</param>
    /// <param name="e">イベント</param>
    protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
    {
      // Each handled case copies the lookup's DialogStatus into e.DialogResult. It writes a code
      // into the clicked control only when Target is non-null, so a lookup that returns no target
      // leaves the existing text unchanged.
      switch (e.KomokuID)
      {
        // 製品番号
        case KomokuID.Seihinban:
          PelrinixRefResult<BESakuinPar> resultSakuinPar = pelrinixRefDialog.ShowPar(this.BaseMultiOutputRange,
                                                              e.ReferButton,
                                                              OnOffType.OFF, "", e.InitializeCode);

          e.DialogResult = resultSakuinPar.DialogStatus;
          if (resultSakuinPar.Target != null)
          {
            this.SetCodeText(e.ClickControl, resultSakuinPar.Target.SeihinCode);
          }
          break;

        case KomokuID.Syohinban:
          // Unlike the other cases, this lookup is narrowed by a system type and a master type.
          PelrinixRefResult<BESakuinSms> resultSakuinSms = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange,
                                                                            e.ReferButton,
                                                                            SakuinSystemType.SHIRESAKI,
                                                                            SakuinMasterTypeSms.SMS_SHIZAI,
                                                                            OnOffType.OFF, "", e.InitializeCode);
          e.DialogResult = resultSakuinSms.DialogStatus;
          if (resultSakuinSms.Target != null)
          {
            this.SetCodeText(e.ClickControl, resultSakuinSms.Target.SyohinCode);
          }
          break;

        // 製品EMS
        case KomokuID.SeihinEMSKubun:
          PelrinixRefResult<BEEMSB> resulEEMSB =
            pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.ALL);
          e.DialogResult = resulEEMSB.DialogStatus;
          if (resulEEMSB.Target != null)
          {
            SetCodeText(e.ClickControl, resulEEMSB.Target.emsb_kbn);
          }
          break;

        // 資材EMS
        case KomokuID.ShizaiEMSKubun:
          PelrinixRefResult<BEEMST> resulEEMST =
            pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.ALL);
          e.DialogResult = resulEEMST.DialogStatus;
          if (resulEEMST.Target != null)
          {
            SetCodeText(e.ClickControl, resulEEMST.Target.emst_kbn);
          }
          break;

        // Any other item ID falls back to the base class's reference handling.
        default:
          base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
          break;
      }
    }

    /// <summary>
    /// コントロール作成時の処理をオーバーライドします。
    /// </summary>
    protected override void OnCreateControl()
    {
      // ListBoxの項目追加
      PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
      // Both grouping lists, the program ID and name, and the title list are set before
      // base.OnCreateControl runs.
      PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);

      // プログラムIDと名称
      this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
      this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

      // タイトル名
      this.TitleNameSet(this.PelrinixLabeledListBox);

      base.OnCreateControl();
    }

    /// <summary>
    /// 画面項目値を初期化する際の処理を実装する。(※[前回表示]ボタン押下のタイミングで実行)
    /// </summary>
    protected override void InitializeFormItemValues()
    {
      // The base class restores its shared conditions first; this class then fills its own
      // controls from CurrentCondition.
      base.InitializeFormItemValues();

      //暦１
      this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
      this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

      // 表示時の日付情報をコントロールに設定
      this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
      this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

      //手配No
      int Rlength = 0;
      int rlength = 0;
      // The order number width follows the system's slip-number digit setting: TYPE6 gives
      // MaxLength 6 and MaxLimit 999999, and any other value gives 8 and 99999999, the same values
      // as the layout defaults.
      if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.TYPE6)
      {
        rlength = 6;
        Rlength = 999999;
      }
      else
      {
        rlength =8;
        Rlength = 99999999;
      }
      this.RangeNumberBoxTehaiNo.MaxLength = rlength;
      this.RangeNumberBoxTehaiNo.MaxLimit = Rlength;

      // A stored 0 shows as an empty box, so CalcNoFrom 0 displays nothing, while 123 displays
      // "123". RetrieveFormItemValues maps empty text back to 0.
      this.RangeNumberBoxTehaiNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoFrom.ToString();
      this.RangeNumberBoxTehaiNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoTo.ToString();

      //暦２
      this.RangeDateNoki.CalendarStyle = this.ReportController.SysInfo.Nengo;
      this.RangeDateNoki.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

      // 表示時の日付情報をコントロールに設定
      this.RangeDateNoki.FromIntDate = this.ReportController.CurrentCondition.NokiFrom;
      this.RangeDateNoki.ToIntDate = this.ReportController.CurrentCondition.NokiTo;

      // Grouping by Syohinban hides the order-number and delivery-date filters. The same rule is
      // in PelrinixBunruiItems_Key2TextChanged, so keep the two in step.
      if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohinban)
      {
        this.RangeNumberBoxTehaiNo.Visible = false;
        this.RangeDateNoki.Visible = false;
      }
      else
      {
        this.RangeNumberBoxTehaiNo.Visible = true;
        this.RangeDateNoki.Visible = true;
      }

      // The grouping selections are restored last, after the visibility of the two filters has
      // been set from the saved Key2.
      this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
      this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
    }

    /// <summary>
    /// 画面で入力された条件をコントローラで保持する処理を記述します。
    /// OKボタンクリック時の最後に処理します。
    /// </summary>
    protected override void RetrieveFormItemValues()
    {
      // The base class stores its shared conditions first.
      base.RetrieveFormItemValues();

      //暦１
      this.RangeDate.CompleteCurrent();
      // Both calls run before FromIntDate and ToIntDate are read, so the stored dates are the
      // range as these calls leave it.
      this.RangeDate.Exchange();
      this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
      this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

      //手配No
      var tFrom = this.RangeNumberBoxTehaiNo.TextFrom;
      // Empty or null text is stored as 0. Other text goes through int.Parse, so "00012" becomes
      // 12, and text that is not a plain integer throws. With MaxLength at most 8, a value of up
      // to 99999999 fits in an int.
      this.ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty(tFrom) ? 0 : int.Parse(tFrom);
      var tTo = this.RangeNumberBoxTehaiNo.TextTo;
      this.ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty(tTo) ? 0 : int.Parse(tTo);

      //暦２
      this.RangeDateNoki.CompleteCurrent();
      this.RangeDateNoki.Exchange();
      // The delivery dates and the order numbers are stored even while their controls are hidden
      // for the Syohinban grouping.
      this.ReportController.CurrentCondition.NokiFrom= this.RangeDateNoki.FromIntDate;
      this.ReportController.CurrentCondition.NokiTo= this.RangeDateNoki.ToIntDate;

      this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
      // The grouping keys are written back last; the next InitializeFormItemValues reads Key2 to
      // decide the two filters' visibility.
      this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
    }

    /// <summary>
    /// ステータスメッセージ設定処理
    /// </summary>
    /// <param name="sender">送信元オブジェクト</param>
    /// <param name="e">発生したイベント</param>
    protected override void SetStatusMessage(object sender, EventArgs e)
    {
      base.SetStatusMessage(sender, e);

      // Runs after the base handler, so any message the base set for the focused control is
      // replaced by an empty one.
      this.StatusMessage = string.Empty;
    }
    #endregion

  }
}
