/*
 * Condition-entry dialog for the H2200 report: it shows the controller's CurrentCondition and
 * EstimateCondition in a Mitsumoribi date range, a MitsumoriNo number range, twelve Tokuisaki code
 * boxes, an input period, an input-user combo and a format combo, and writes them back.
 * OnCreateControl sizes the inputs from SysInfo and fills both combos before the base runs.
 * InitializeFormItemValues loads values into the controls, CheckErr validates them, and
 * RetrieveFormItemValues copies them to the controller. Both combos reserve index 0 for a fixed
 * entry, so each list entry sits one index above its position in UserList or FormatList. Switching
 * titles saves the form, changes TitleNo and reloads it.
 */
namespace TORMETO.Pelrinix.Client.Report.H2200
{
   #region using

   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;

   using TORMETO.Pelrinix.BusinessEntity;
   using TORMETO.Pelrinix.Common;
   using TORMETO.Pelrinix.Tools;

   using TORMETO.Pelrinix.UIParts;
   using TORMETO.Pelrinix.UIParts.ListBox;
   using TORMETO.Pelrinix.UIParts.OutputCondition;

   using TORMETO.Controls;
   using TORMETO.UITools;

   using TORMETO.BaseFramework;
   #endregion

   /// <summary>
   /// H2200条件設定ダイアログクラス
   /// </summary>
   internal class ConditionDialog
      : TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase
   {
      #region メンバ変数

      /// <summary>
      /// Disposed in Dispose only when not null; InitializeComponent never assigns it.
      /// </summary>
      private IContainer components = null;

      private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
      private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
      private TORMETO.Controls.TormetoRangeDate RangeDateMitsumoribi;
      private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitsumoriNo;
      private TORMETO.Controls.TormetoLabel LabelTms;
      private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTokuisaki;
      /// <summary>
      /// First of twelve Tokuisaki code boxes; all twelve share CodeSet_ClickReferButton2, take
      /// LimitLength and ImeMode from the controller in OnCreateControl, pair one-to-one with
      /// TokuisakiKobetsu1..12, and are checked in order by CheckErr.
      /// </summary>
      private TORMETO.Controls.TormetoCodeSet CodeSet1;
      private TORMETO.Controls.TormetoCodeSet CodeSet2;
      private TORMETO.Controls.TormetoCodeSet CodeSet3;
      private TORMETO.Controls.TormetoCodeSet CodeSet4;
      private TORMETO.Controls.TormetoCodeSet CodeSet5;
      private TORMETO.Controls.TormetoCodeSet CodeSet6;
      private TORMETO.Controls.TormetoCodeSet CodeSet7;
      private TORMETO.Controls.TormetoCodeSet CodeSet8;
      private TORMETO.Controls.TormetoCodeSet CodeSet9;
      private TORMETO.Controls.TormetoCodeSet CodeSet10;
      private TORMETO.Controls.TormetoCodeSet CodeSet11;
      private TORMETO.Controls.TormetoCodeSet CodeSet12;
      private TORMETO.Controls.TormetoLabeledLine LabeledLineFormat;
      /// <summary>
      /// Format selector: index 0 is the fixed 応用紙 entry and indices 1..N are FormatList records;
      /// the index is converted to and from EstimateCondition.PrintType, where a stored 0 or 1
      /// selects index 0.
      /// </summary>
      private TORMETO.Controls.TormetoComboBox ComboBoxTarget;
      private TORMETO.Controls.TormetoButton ButtonOutputItem;
      private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
      private TORMETO.Controls.TormetoRangeDate RangeDateTerm;
      private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
      /// <summary>
      /// Input-user selector: index 0 means no user filter and index i stands for UserList[i - 1];
      /// when loading, a stored Id missing from UserList gives FindIndex -1, and -1 + 1 falls back
      /// to index 0.
      /// </summary>
      private TORMETO.Controls.TormetoComboBox ComboBoxTanto;
      private TORMETO.Controls.TormetoPanel tormetoPanel2;
      private TORMETO.Controls.TormetoPanel tormetoPanel1;
      /// <summary>
      /// Opens the total-line condition dialog; enabled only while ComboBoxTarget is on index 0.
      /// </summary>
      private TORMETO.Controls.TormetoButton ButtonTotal;
      /// <summary>
      /// Sets CodeText to an empty string on all twelve code boxes through TokuisakiCodeSets; its
      /// left margin is recomputed in OnCreateControl.
      /// </summary>
      private TORMETO.Controls.TormetoButton ClearTokuisakiButton;

      #endregion

      #region プロパティ
      /// <summary>
      /// ReportControllerクラスのプロパティを隠蔽
      /// </summary>
      private new ReportController ReportController
      {
         get
         {
            // The constructor hands the base a controller of this same type, so the downcast holds
            // for that controller.
            return (ReportController)base.ReportController;
         }
      }

      /// <summary>
      /// CodeSetデータ格納用
      /// </summary>
      private IEnumerable<TormetoCodeSet> TokuisakiCodeSets
      {
         get
         {
            // Yields the boxes lazily in the fixed order 1 to 12, the same order CheckErr and the
            // Kobetsu fields use; each enumeration reads the fields again.
            yield return this.CodeSet1;
            yield return this.CodeSet2;
            yield return this.CodeSet3;
            yield return this.CodeSet4;
            yield return this.CodeSet5;
            yield return this.CodeSet6;
            yield return this.CodeSet7;
            yield return this.CodeSet8;
            yield return this.CodeSet9;
            yield return this.CodeSet10;
            yield return this.CodeSet11;
            yield return this.CodeSet12;
         }
      }
      #endregion

      #region メソッド
      /// <summary>
      /// コンストラクタ
      /// </summary>
      public ConditionDialog(ReportController controller)
         : base(controller)
      {
         // Creates every child control, so the LabelTms styling below must come after it.
         InitializeComponent();

         //見出し
         LabelTms.TopAlign = false;
         this.LabelTms.BackColor = DefaultLabelStyle.BackColor;
      }

      /// <summary>
      /// 出力区分が変更されたときのイベントハンドラ
      /// </summary>
      protected override void OnOutputCategoryChanged()
      {
         base.OnOutputCategoryChanged();
      }

      /// <summary>
      /// ダイアログが表示される前に発生するイベントです。
      /// </summary>
      protected override void OnCreateControl()
      {
         // The cancel caption depends on UseMainForm: キャンセル when true, 閉じる otherwise;
         // ClickOkButton sets 閉じる again in the latter case.
         if (this.ReportController.UseMainForm)
         {
            this.ButtonCancel.Text = "キャンセル";
         }
         else
         {
            this.ButtonCancel.Text = "閉じる";
         }

         //RangeDateTerm
         RangeDateTerm.CalendarStyle = this.ReportController.SysInfo.Nengo;
         // Both date ranges take the era style from SysInfo.Nengo and the first-focus part from
         // InputDateSetting, replacing the ReiwaGannenFromType set in InitializeComponent.
         RangeDateTerm.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

         //見積日
         this.RangeDateMitsumoribi.CalendarStyle = this.ReportController.SysInfo.Nengo;
         this.RangeDateMitsumoribi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

         //見積書No
         int mitsumoribiMaxLength = 0;
         int mitsumoribiMaxLimit = 0;

         // Length and limit move together: with N2BiteSaiban the box takes 6 digits up to 999999,
         // in every other case 8 digits up to 99999999.
         if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.N2BiteSaiban)
         {
            mitsumoribiMaxLength = 6;
            mitsumoribiMaxLimit = 999999;
         }
         else
         {
            mitsumoribiMaxLength = 8;
            mitsumoribiMaxLimit = 99999999;
         }

         // Both ends of the range share these limits; 99999999 still fits the int that
         // RetrieveFormItemValues parses.
         RangeNumberBoxMitsumoriNo.MaxLength = mitsumoribiMaxLength;
         RangeNumberBoxMitsumoriNo.MaxLimit = mitsumoribiMaxLimit;


         //得意先の桁数
         CodeSet1.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         // Like CodeSet1 above, every box's LimitLength comes from SysInfo.TokuisakiKeta,
         // replacing the 13 set in InitializeComponent.
         CodeSet2.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet3.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet4.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet5.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet6.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet7.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet8.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet9.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet10.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet11.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         CodeSet12.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
         //コード項目IME制御
         this.CodeSet1.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         // IME mode for all twelve boxes comes from KomokuItemImeMode.TokuisakiCode, replacing the
         // Disable set in InitializeComponent.
         this.CodeSet2.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet3.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet4.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet5.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet6.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet7.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet8.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet9.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet10.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet11.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
         this.CodeSet12.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;

         // Clearing drops the five entries added in InitializeComponent, leaving 応用紙 at index 0
         // followed by one "F " entry per FormatList record in list order; the PrintType mapping
         // depends on that order.
         this.ComboBoxTarget.Items.Clear();
         this.ComboBoxTarget.Items.Add("応用紙");
         ReportController.FormatList.ForEach(beRAY => this.ComboBoxTarget.Items.Add("F " + beRAY.ray_str0));

         this.ComboBoxTanto.Items.Clear();
         // With this entry at index 0, UserList[i] appears at combo index i + 1.
         this.ComboBoxTanto.Items.Add("※指定なし");

         ReportController.UserList.ForEach(beUser => this.ComboBoxTanto.Items.Add(beUser.NameCache));

         // Both combos already hold their final items when the base call runs.
         base.OnCreateControl();

         // Left margin puts the button's right edge under CodeSet12's right edge: with
         // InitializeComponent's values 324 + 108 - 96 = 336. Top, right and bottom margins are
         // kept.
         this.ClearTokuisakiButton.Margin = new Padding
         (
            this.CodeSet12.Location.X + this.CodeSet12.Width - this.ClearTokuisakiButton.Width,
            this.ClearTokuisakiButton.Margin.Top,
            this.ClearTokuisakiButton.Margin.Right,
            this.ClearTokuisakiButton.Margin.Bottom
         );
      }

      /// <summary>
      /// ダイアログが表示されるときに発生するイベントです。
      /// </summary>
      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad(e);
      }

      /// <summary>
      /// フォームの各項目を初期化します
      /// </summary>
      protected override void InitializeFormItemValues()
      {
         // The base fills its own items first; the rest copies the controller's conditions into
         // the controls, the reverse of RetrieveFormItemValues.
         base.InitializeFormItemValues();

         //見積日
         RangeDateMitsumoribi.FromIntDate = this.ReportController.CurrentCondition.MitsumoribiFrom == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.MitsumoribiFrom;
         RangeDateMitsumoribi.ToIntDate = this.ReportController.CurrentCondition.MitsumoribiTo == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.MitsumoribiTo;

         //見積No
         RangeNumberBoxMitsumoriNo.TextFrom = this.ReportController.CurrentCondition.DennoFrom.ToString();
         // Numbers are shown as decimal text; RetrieveFormItemValues turns an empty box back into
         // 0.
         RangeNumberBoxMitsumoriNo.TextTo = this.ReportController.CurrentCondition.DennoTo.ToString();

         //得意先
         CodeSet1.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu1;
         // Kobetsu1..12 pair with CodeSet1..12 in order, the same pairing RetrieveFormItemValues
         // writes back.
         CodeSet2.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu2;
         CodeSet3.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu3;
         CodeSet4.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu4;
         CodeSet5.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu5;
         CodeSet6.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu6;
         CodeSet7.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu7;
         CodeSet8.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu8;
         CodeSet9.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu9;
         CodeSet10.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu10;
         CodeSet11.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu11;
         CodeSet12.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu12;

         //入力期間
         RangeDateTerm.FromIntDate = this.ReportController.CurrentCondition.InputFrom;
         RangeDateTerm.ToIntDate = this.ReportController.CurrentCondition.InputTo;

         //入力担当者
         if (ReportController.CurrentCondition.InputUser != 0)
         {
            //特定
            this.ComboBoxTanto.SelectedIndex = ReportController.UserList.FindIndex
            (
               user => user.Id == ReportController.CurrentCondition.InputUser)
                  + 1;
         }
         else
         {
            //未設定
            this.ComboBoxTanto.SelectedIndex = 0;
         }

         //見積書様式
         if (ReportController.EstimateCondition.PrintType >= 101)
         {
            //ホストサイド
            int searchResult = ReportController.FormatList.FindIndex
            (
               record => record.ray_rayno == ReportController.EstimateCondition.PrintType - 101
            );
            // searchResult is the FormatList position whose ray_rayno equals PrintType - 101; for
            // example PrintType 106 looks for ray_rayno 5.
            if (searchResult == -1)
            {
               // No record matches, so the selection falls back to the 応用紙 entry.
               this.ComboBoxTarget.SelectedIndex = 0;
            }
            else
            {
               // +1 skips the fixed entry at index 0: a match at FormatList[1] selects index 2.
               this.ComboBoxTarget.SelectedIndex = searchResult + 1;
            }
         }
         else
         {
            //クライアントサイド
            this.ComboBoxTarget.SelectedIndex = (ReportController.EstimateCondition.PrintType == 0) ? 0 : (ReportController.EstimateCondition.PrintType - 1);
         }
      }

      /// <summary>
      /// フォームの各項目の値を入力条件に取得する
      /// ダイアログが表示されていない時点の情報が入力条件に反映されので注意
      /// </summary>
      protected override void RetrieveFormItemValues()
      {
         // The radio index is cast straight to OutputCategoryType, so the radio order must match
         // the enum values.
         this.ReportController.CurrentCondition.OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;

         //見積日
         this.ReportController.CurrentCondition.MitsumoribiFrom = this.RangeDateMitsumoribi.FromIntDate;
         this.ReportController.CurrentCondition.MitsumoribiTo = this.RangeDateMitsumoribi.ToIntDate;

         //見積No
         this.ReportController.CurrentCondition.DennoFrom = (PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxMitsumoriNo.TextFrom))
             ? 0 : Int32.Parse(RangeNumberBoxMitsumoriNo.TextFrom);
         // Like DennoFrom above, an empty box becomes 0 and any other text goes through
         // Int32.Parse, so the box must hold a plain integer.
         this.ReportController.CurrentCondition.DennoTo = (PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxMitsumoriNo.TextTo))
             ? 0 : Int32.Parse(RangeNumberBoxMitsumoriNo.TextTo);

         //得意先
         this.ReportController.CurrentCondition.TokuisakiKobetsu1 = CodeSet1.CodeText;
         // Codes are stored exactly as the boxes hold them, empty strings included.
         this.ReportController.CurrentCondition.TokuisakiKobetsu2 = CodeSet2.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu3 = CodeSet3.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu4 = CodeSet4.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu5 = CodeSet5.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu6 = CodeSet6.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu7 = CodeSet7.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu8 = CodeSet8.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu9 = CodeSet9.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu10 = CodeSet10.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu11 = CodeSet11.CodeText;
         this.ReportController.CurrentCondition.TokuisakiKobetsu12 = CodeSet12.CodeText;

         //入力期間
         this.ReportController.CurrentCondition.InputFrom = this.RangeDateTerm.FromIntDate;
         // For the input user below, index i > 0 stores UserList[i - 1].Id narrowed to short and
         // index 0 stores 0.
         this.ReportController.CurrentCondition.InputTo = this.RangeDateTerm.ToIntDate;
         //入力担当者
         if (ComboBoxTanto.SelectedIndex != 0)
         {
            // 特定
            this.ReportController.CurrentCondition.InputUser = (short)this.ReportController.UserList[ComboBoxTanto.SelectedIndex - 1].Id;
         }
         else
         {
            // 未設定
            // ※マスクと整合性をとるために各見出し共に未設定→0で統一
            this.ReportController.CurrentCondition.InputUser = 0;
         }

         // 見積書様式
         if ((ComboBoxTarget.SelectedIndex + 1) <= 1)
         {
            //クライアントサイド
            ReportController.EstimateCondition.PrintType = (short)(ComboBoxTarget.SelectedIndex + 1);
         }
         else
         {
            // Format entries store ray_rayno + 101, the range InitializeFormItemValues tests with
            // >= 101: index 2 reads FormatList[1], and ray_rayno 5 gives 106. Index 0 above stores
            // 1.
            ReportController.EstimateCondition.PrintType = (short)(ReportController.FormatList[ComboBoxTarget.SelectedIndex - 1].ray_rayno + 101);
         }
      }

      /// <summary>
      /// 見出し
      /// </summary>
      protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
      {
         // Selects the list entry at the controller's TitleNo; nothing else changes.
         labeledfListBoxTitles.SelectedIndex = this.ReportController.TitleNo;
      }

      /// <summary>
      /// 見出しを変更した時
      /// </summary>
      /// <param name="labeledfListBoxTitles"></param>
      protected override void SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox labeledfListBoxTitles)
      {
         //通常の見出し変更処理
         //見出しが選択されていない場合
         //または見出しが変更前と変わらない場合は処理を抜ける
         if (labeledfListBoxTitles.SelectedIndex == this.ReportController.TitleNo ||
             labeledfListBoxTitles.SelectedIndex == -1)
         {
            // Leaves everything untouched when the selection is cleared (-1) or equals the current
            // title.
            return;
         }

         //現在入力中の設定条件を退避させる。
         RetrieveFormItemValues();

         //保持している選択条件を選択しているものに差し替える。
         ReportController.ConditionCollection[0].SelectedIndex = (short)labeledfListBoxTitles.SelectedIndex;
         // TitleNo is read back from ConditionCollection[0] so the two stay equal; the form's
         // edits were stored before this switch, and the reload below shows the new title's
         // conditions.
         this.ReportController.TitleNo = ReportController.ConditionCollection[0].SelectedIndex;

         //条件をフォームの項目に表示する。
         InitializeFormItemValues();

         //条件設定画面を閉じずにOKボタンもしくはキャンセルが押されるまで繰り返す必要がある為、
         //OKボタンが押されたフラグはfalseで渡さなくてはいけない。
         m_IsOkButtonClicked = false;

         return;
      }

      /// <summary>
      /// 入力チェック
      /// フォーム上のオーバーライド必須コントロール以外のチェックを行う
      /// </summary>
      /// <returns>False:エラー有り</returns>
      protected override Boolean CheckErr()
      {
         //入力テキストボックスの整形
         this.RangeDateTerm.CompleteCurrent();     //入力日付補完 
         // Each range is completed before Exchange so the From/To swap works on filled-in dates;
         // the same pair is then applied to RangeDateMitsumoribi.
         this.RangeDateTerm.Exchange();            //From-Toの入替を行う
         this.RangeDateMitsumoribi.CompleteCurrent();     //見積日付補完 
         this.RangeDateMitsumoribi.Exchange();            //From-Toの入替を行う

         //得意先チェック
         var tokuisakiBuhinList = new List<TormetoCodeSet>();
         // Same order as TokuisakiCodeSets; this order decides which box gets focus on an error.
         tokuisakiBuhinList.Add(this.CodeSet1);
         tokuisakiBuhinList.Add(this.CodeSet2);
         tokuisakiBuhinList.Add(this.CodeSet3);
         tokuisakiBuhinList.Add(this.CodeSet4);
         tokuisakiBuhinList.Add(this.CodeSet5);
         tokuisakiBuhinList.Add(this.CodeSet6);
         tokuisakiBuhinList.Add(this.CodeSet7);
         tokuisakiBuhinList.Add(this.CodeSet8);
         tokuisakiBuhinList.Add(this.CodeSet9);
         tokuisakiBuhinList.Add(this.CodeSet10);
         tokuisakiBuhinList.Add(this.CodeSet11);
         tokuisakiBuhinList.Add(this.CodeSet12);

         // Empty boxes are skipped, so gaps between filled boxes are allowed; the first failing
         // box gets focus and ends the method with false, and base.CheckErr runs only when all
         // twelve pass.
         for (int index = 0; index < tokuisakiBuhinList.Count; index++)
         {
            if (!PelrinixStringTool.IsNullOrEmpty(tokuisakiBuhinList[index].CodeText))
            {
               // Compares only with earlier boxes, so a duplicate is reported at its later
               // position: CodeSet2 and CodeSet5 both holding 100 stops at index 4 and focuses
               // CodeSet5. Matching is exact string equality on CodeText.
               for (int searchIndex = 0; searchIndex < index; searchIndex++)
               {
                  if (tokuisakiBuhinList[searchIndex].CodeText == tokuisakiBuhinList[index].CodeText)
                  {
                     TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", this.ReportController.Caption);
                     tokuisakiBuhinList[index].Focus();
                     return false;
                  }
               }

               // One controller lookup per non-empty code that passed the duplicate check; the
               // checks below read only the first returned record.
               BusinessEntityResult<List<BEMasterTms>> tmsResult = ReportController.GetTms(tokuisakiBuhinList[index].CodeText);

               // A null Target or an empty list both count as an unregistered code.
               if
               (
                  tmsResult.Target == null
                  || tmsResult.Target.Count == 0
               )
               {
                  TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", this.ReportController.Caption);
                  tokuisakiBuhinList[index].Focus();
                  return false;
               }


               // A record whose BumonLockType is Trampled is rejected with the
               // department-permission message.
               if
               (
                  tmsResult.Target[0].BumonLockType == BumonLockType.Trampled
               )
               {
                  TormetoMessageBox.ShowExclamation(this, string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.ReportController.Caption);
                  tokuisakiBuhinList[index].Focus();
                  return false;
               }
            }
         }

         //基本エラーチェック処理
         return base.CheckErr();
      }

      /// <summary>
      /// フォーカスステータスメッセージの表示
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected override void SetStatusMessage(Object sender, System.EventArgs e)
      {
         base.SetStatusMessage(sender, e);
      }

      /// <summary>
      /// ok処理
      /// </summary>
      protected override void ClickOkButton()
      {
         // Base OK handling runs first; afterwards, when UseMainForm is false, the cancel caption
         // is set back to 閉じる.
         base.ClickOkButton();

         if (!ReportController.UseMainForm)
         {
            this.ButtonCancel.Text = "閉じる";
         }
      }

      /// <summary>
      /// 得意先一覧参照
      /// </summary>
      /// <param name="owner"></param>
      /// <param name="pelrinixRefDialog"></param>
      /// <param name="e"></param>
      /// <returns></returns>
      private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
      {
         PelrinixRefResult<BESakuinTms> refResult = new PelrinixRefResult<BESakuinTms>();
         // Opens the Tms reference list seeded with e.InitializeCode; DialogStatus is copied into
         // e.DialogResult so the caller's args carry the outcome as well as the returned result.
         refResult = pelrinixRefDialog.ShowTms(owner, e.ReferButton, Pelrinix.BusinessEntity.SakuinMasterTypeTms.Sakuin, 0, Pelrinix.BusinessEntity.OnOffType.Off, e.InitializeCode, Pelrinix.BusinessEntity.BumonOutputType.Tokuisaki);
         e.DialogResult = refResult.DialogStatus;

         return refResult;
      }

      /// <summary>
      /// CodeSetClickReferButtonイベント
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void CodeSet_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // Shared by all twelve code boxes; sender is the box whose reference button was pressed,
         // and its current code seeds the list.
         TormetoCodeSet pelrinixCodeSet = (TormetoCodeSet)sender;

         //一覧起動情報セット
         RefDataEventArgs args = new RefDataEventArgs
                         (
                            KomokuID.Tokuisaki   // 項目ID
                            , RefDataEventArgs.ClickControlType.Code     // コード・名称の別
                            , pelrinixCodeSet.ReferButton                     // 一覧起動ボタン
                            , DialogResult.None                          // 一覧画面の戻り値
                            , pelrinixCodeSet.CodeText                        // コード
                         );

         //基本情報設定オブジェクト生成
         PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
         // The box itself is the dialog owner; it sits in a Controls collection, so it is a
         // Control and the IWin32Window cast holds.
         PelrinixRefResult<BESakuinTms> result = OnCodeSetClickReferButtonTokui((IWin32Window)sender, refController, args);

         // Only a non-null result whose status is not Cancel writes Target.TokuisakiCode into the
         // box; both other paths set e.Cancel to true.
         if (result != null)
         {
            if (result.DialogStatus != DialogResult.Cancel)
            {

               //戻り値セット
               pelrinixCodeSet.CodeText = result.Target.TokuisakiCode;
            }
            else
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
      /// 見出し項目クリックイベント
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ButtonOutputItem_Click(object sender, System.EventArgs e)
      {
         this.ClickOutputItemButton();
      }

      /// <summary>
      /// 見積書様式が切り替わった時の処理
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ComboBoxTarget_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Index 0 (応用紙) enables both buttons; any format entry, or no selection (-1 + 1 = 0),
         // disables them.
         if ((ComboBoxTarget.SelectedIndex + 1) == 1)
         {
            //クライアントサイド（応用紙）の場合は使用可能
            this.ButtonOutputItem.Enabled = true;
            this.ButtonTotal.Enabled = true;
         }
         else
         {
            //それ以外は使用不可
            this.ButtonOutputItem.Enabled = false;
            this.ButtonTotal.Enabled = false;
         }
      }

      /// <summary>
      /// 合計行クリック
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ButtonTotal_Click(object sender, EventArgs e)
      {
         //入力チェック
         if (!this.CheckErr())
         {
            // On failure this method writes nothing to the controller; CheckErr has still
            // normalized the date ranges.
            return;
         }
         //コア側に格納
         this.RetrieveFormItemValues();

         // Form values reach the controller before the dialog opens; it gets ProgramId and
         // EstimateCondition.TotalCondition and is disposed by the using block once ShowDialog
         // returns.
         using (TORMETO.Pelrinix.UIParts.Dialogs.PelrinixPrintTotalConditionDialog pelrinixPrintTotalConditionDialog = new TORMETO.Pelrinix.UIParts.Dialogs.PelrinixPrintTotalConditionDialog
         (
             this.ReportController.ProgramId,            //プログラムID
             this.ReportController.EstimateCondition.TotalCondition //合計行印刷条件
         ))
         {
            // Uses this dialog's font, and ShowDialog(this) makes this dialog its owner.
            pelrinixPrintTotalConditionDialog.Font = this.Font;
            pelrinixPrintTotalConditionDialog.ShowDialog(this);
         }

         return;
      }

      /// <summary>
      /// 得意先を全て消去メソッド
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ClearTokuisakiButton_Click(Object sender, EventArgs e)
      {
         //子コンテナコレクションにアクセスする
         this.TokuisakiCodeSets.ToList().ForEach
         (
            target => target.CodeText = string.Empty
         );
      }

      /// <summary>
      /// 全ての使用中のリソースをクリーンアップします。
      /// </summary>
      /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
      protected override void Dispose(bool disposing)
      {
         // Releases components only when disposing is true; base.Dispose runs in every case
         // afterwards.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// デザイナ サポートに必要なメソッドです。
      /// </summary>
      private void InitializeComponent()
      {
         this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
         this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
         this.RangeDateMitsumoribi = new TORMETO.Controls.TormetoRangeDate();
         this.RangeNumberBoxMitsumoriNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
         this.LabelTms = new TORMETO.Controls.TormetoLabel();
         this.FlowLayoutPanelTokuisaki = new TORMETO.Controls.TormetoFlowLayoutPanel();
         this.CodeSet1 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet2 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet3 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet4 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet5 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet6 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet7 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet8 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet9 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet10 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet11 = new TORMETO.Controls.TormetoCodeSet();
         this.CodeSet12 = new TORMETO.Controls.TormetoCodeSet();
         this.ClearTokuisakiButton = new TORMETO.Controls.TormetoButton();
         this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
         this.RangeDateTerm = new TORMETO.Controls.TormetoRangeDate();
         this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
         this.ComboBoxTanto = new TORMETO.Controls.TormetoComboBox();
         this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
         this.LabeledLineFormat = new TORMETO.Controls.TormetoLabeledLine();
         this.ComboBoxTarget = new TORMETO.Controls.TormetoComboBox();
         this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
         this.ButtonTotal = new TORMETO.Controls.TormetoButton();
         this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
         this.tormetoFlowLayoutPanel1.SuspendLayout();
         this.FlowLayoutPanelTokuisaki.SuspendLayout();
         this.tormetoPanel2.SuspendLayout();
         this.tormetoPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // BaseMultiOutputRange
         // 
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
         this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
         this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
         this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
         this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
         this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
         this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
         this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
         this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
         this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
         this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
         this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
         this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
         this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
         this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
         this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
         this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
         this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 200);
         this.BaseMultiOutputRange.Size = new System.Drawing.Size(528, 92);
         // 
         // RadioOutputType
         // 
         this.RadioOutputType.Size = new System.Drawing.Size(536, 39);
         // 
         // ButtonOK
         // 
         this.ButtonOK.Location = new System.Drawing.Point(302, 386);
         // 
         // ButtonCancel
         // 
         this.ButtonCancel.Location = new System.Drawing.Point(398, 386);
         // 
         // ButtonHelp
         // 
         this.ButtonHelp.Location = new System.Drawing.Point(476, 386);
         // 
         // tormetoFlowLayoutPanel1
         // 
         this.tormetoFlowLayoutPanel1.AutoSize = true;
         this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateMitsumoribi);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeNumberBoxMitsumoriNo);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelTms);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelTokuisaki);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine3);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDateTerm);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine4);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.ComboBoxTanto);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel2);
         this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel1);
         this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
         this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
         this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
         this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(537, 311);
         this.tormetoFlowLayoutPanel1.TabIndex = 1;
         // 
         // tormetoLabeledLine1
         // 
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
         this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
         this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
         this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
         this.tormetoLabeledLine1.Size = new System.Drawing.Size(530, 20);
         this.tormetoLabeledLine1.TabIndex = 0;
         this.tormetoLabeledLine1.Text = "発行対象(&A)";
         this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // RangeDateMitsumoribi
         // 
         this.RangeDateMitsumoribi.AllowEmpty = true;
         this.RangeDateMitsumoribi.AutoTopMargin = false;
         this.RangeDateMitsumoribi.CalendarStyle = TORMETO.Controls.CalendarStyle.ReiwaGannenFromType;
         this.RangeDateMitsumoribi.ClientProcess = null;
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateMitsumoribi, true);
         this.RangeDateMitsumoribi.Holidays = null;
         this.RangeDateMitsumoribi.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.RangeDateMitsumoribi.Location = new System.Drawing.Point(6, 20);
         this.RangeDateMitsumoribi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
         this.RangeDateMitsumoribi.MaxLabelLength = 15;
         this.RangeDateMitsumoribi.Name = "RangeDateMitsumoribi";
         this.RangeDateMitsumoribi.RangeGroupBoxText = "見積日";
         this.RangeDateMitsumoribi.RangeGroupBoxVisible = false;
         this.RangeDateMitsumoribi.Size = new System.Drawing.Size(428, 20);
         this.RangeDateMitsumoribi.TabIndex = 1;
         // 
         // RangeNumberBoxMitsumoriNo
         // 
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeNumberBoxMitsumoriNo, true);
         this.RangeNumberBoxMitsumoriNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.RangeNumberBoxMitsumoriNo.LabelText = "見積No";
         this.RangeNumberBoxMitsumoriNo.Location = new System.Drawing.Point(6, 45);
         this.RangeNumberBoxMitsumoriNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
         this.RangeNumberBoxMitsumoriNo.MaxLabelLength = 15;
         this.RangeNumberBoxMitsumoriNo.MaxLength = 8;
         this.RangeNumberBoxMitsumoriNo.MaxTextLength = 10;
         this.RangeNumberBoxMitsumoriNo.Name = "RangeNumberBoxMitsumoriNo";
         this.RangeNumberBoxMitsumoriNo.ShowCalculator = false;
         this.RangeNumberBoxMitsumoriNo.Size = new System.Drawing.Size(240, 20);
         this.RangeNumberBoxMitsumoriNo.StatusMsg = null;
         this.RangeNumberBoxMitsumoriNo.TabIndex = 2;
         this.RangeNumberBoxMitsumoriNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.RangeNumberBoxMitsumoriNo.TextFrom = "";
         this.RangeNumberBoxMitsumoriNo.TextTo = "";
         // 
         // LabelTms
         // 
         this.LabelTms.GradientMode = TORMETO.Controls.LabelGradientMode.Title;
         this.LabelTms.InfoBackground = true;
         this.LabelTms.Location = new System.Drawing.Point(6, 70);
         this.LabelTms.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
         this.LabelTms.MaxTextLength = 15;
         this.LabelTms.Name = "LabelTms";
         this.LabelTms.Size = new System.Drawing.Size(90, 20);
         this.LabelTms.TabIndex = 41;
         this.LabelTms.Text = "得意先コード";
         // 
         // FlowLayoutPanelTokuisaki
         // 
         this.FlowLayoutPanelTokuisaki.AutoSize = true;
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet1);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet2);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet3);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet4);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet5);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet6);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet7);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet8);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet9);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet10);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet11);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.CodeSet12);
         this.FlowLayoutPanelTokuisaki.Controls.Add(this.ClearTokuisakiButton);
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelTokuisaki, true);
         this.FlowLayoutPanelTokuisaki.Location = new System.Drawing.Point(96, 70);
         this.FlowLayoutPanelTokuisaki.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
         this.FlowLayoutPanelTokuisaki.Name = "FlowLayoutPanelTokuisaki";
         this.FlowLayoutPanelTokuisaki.Size = new System.Drawing.Size(432, 85);
         this.FlowLayoutPanelTokuisaki.TabIndex = 3;
         // 
         // CodeSet1
         // 
         this.CodeSet1.AutoTopMargin = false;
         this.CodeSet1.ClientProcess = null;
         this.CodeSet1.FillZeroFlag = true;
         this.CodeSet1.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet1.GroupBoxVisible = false;
         this.CodeSet1.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet1.LimitLength = 13;
         this.CodeSet1.Location = new System.Drawing.Point(0, 0);
         this.CodeSet1.MaxCodeLength = 15;
         this.CodeSet1.MaxLabelLength = 0;
         this.CodeSet1.MaxNameLength = 0;
         this.CodeSet1.Name = "CodeSet1";
         this.CodeSet1.Size = new System.Drawing.Size(108, 20);
         this.CodeSet1.TabIndex = 0;
         this.CodeSet1.Text = "tormetoCodeSet1";
         this.CodeSet1.TrimEndMode = true;
         this.CodeSet1.TrimStartMode = true;
         this.CodeSet1.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet2
         // 
         this.CodeSet2.AutoTopMargin = false;
         this.CodeSet2.ClientProcess = null;
         this.CodeSet2.FillZeroFlag = true;
         this.CodeSet2.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet2.GroupBoxVisible = false;
         this.CodeSet2.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet2.LimitLength = 13;
         this.CodeSet2.Location = new System.Drawing.Point(108, 0);
         this.CodeSet2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet2.MaxCodeLength = 15;
         this.CodeSet2.MaxLabelLength = 0;
         this.CodeSet2.MaxNameLength = 0;
         this.CodeSet2.Name = "CodeSet2";
         this.CodeSet2.Size = new System.Drawing.Size(108, 20);
         this.CodeSet2.TabIndex = 1;
         this.CodeSet2.Text = "tormetoCodeSet2";
         this.CodeSet2.TrimEndMode = true;
         this.CodeSet2.TrimStartMode = true;
         this.CodeSet2.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet3
         // 
         this.CodeSet3.AutoTopMargin = false;
         this.CodeSet3.ClientProcess = null;
         this.CodeSet3.FillZeroFlag = true;
         this.CodeSet3.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet3.GroupBoxVisible = false;
         this.CodeSet3.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet3.LimitLength = 13;
         this.CodeSet3.Location = new System.Drawing.Point(216, 0);
         this.CodeSet3.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet3.MaxCodeLength = 15;
         this.CodeSet3.MaxLabelLength = 0;
         this.CodeSet3.MaxNameLength = 0;
         this.CodeSet3.Name = "CodeSet3";
         this.CodeSet3.Size = new System.Drawing.Size(108, 20);
         this.CodeSet3.TabIndex = 2;
         this.CodeSet3.Text = "tormetoCodeSet3";
         this.CodeSet3.TrimEndMode = true;
         this.CodeSet3.TrimStartMode = true;
         this.CodeSet3.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet4
         // 
         this.CodeSet4.AutoTopMargin = false;
         this.CodeSet4.ClientProcess = null;
         this.CodeSet4.FillZeroFlag = true;
         this.CodeSet4.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet4, true);
         this.CodeSet4.GroupBoxVisible = false;
         this.CodeSet4.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet4.LimitLength = 13;
         this.CodeSet4.Location = new System.Drawing.Point(324, 0);
         this.CodeSet4.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet4.MaxCodeLength = 15;
         this.CodeSet4.MaxLabelLength = 0;
         this.CodeSet4.MaxNameLength = 0;
         this.CodeSet4.Name = "CodeSet4";
         this.CodeSet4.Size = new System.Drawing.Size(108, 20);
         this.CodeSet4.TabIndex = 3;
         this.CodeSet4.Text = "tormetoCodeSet4";
         this.CodeSet4.TrimEndMode = true;
         this.CodeSet4.TrimStartMode = true;
         this.CodeSet4.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet5
         // 
         this.CodeSet5.AutoTopMargin = false;
         this.CodeSet5.ClientProcess = null;
         this.CodeSet5.FillZeroFlag = true;
         this.CodeSet5.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet5.GroupBoxVisible = false;
         this.CodeSet5.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet5.LimitLength = 13;
         this.CodeSet5.Location = new System.Drawing.Point(0, 19);
         this.CodeSet5.MaxCodeLength = 15;
         this.CodeSet5.MaxLabelLength = 0;
         this.CodeSet5.MaxNameLength = 0;
         this.CodeSet5.Name = "CodeSet5";
         this.CodeSet5.Size = new System.Drawing.Size(108, 20);
         this.CodeSet5.TabIndex = 4;
         this.CodeSet5.Text = "tormetoCodeSet5";
         this.CodeSet5.TrimEndMode = true;
         this.CodeSet5.TrimStartMode = true;
         this.CodeSet5.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet6
         // 
         this.CodeSet6.AutoTopMargin = false;
         this.CodeSet6.ClientProcess = null;
         this.CodeSet6.FillZeroFlag = true;
         this.CodeSet6.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet6.GroupBoxVisible = false;
         this.CodeSet6.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet6.LimitLength = 13;
         this.CodeSet6.Location = new System.Drawing.Point(108, 19);
         this.CodeSet6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet6.MaxCodeLength = 15;
         this.CodeSet6.MaxLabelLength = 0;
         this.CodeSet6.MaxNameLength = 0;
         this.CodeSet6.Name = "CodeSet6";
         this.CodeSet6.Size = new System.Drawing.Size(108, 20);
         this.CodeSet6.TabIndex = 5;
         this.CodeSet6.Text = "tormetoCodeSet6";
         this.CodeSet6.TrimEndMode = true;
         this.CodeSet6.TrimStartMode = true;
         this.CodeSet6.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet7
         // 
         this.CodeSet7.AutoTopMargin = false;
         this.CodeSet7.ClientProcess = null;
         this.CodeSet7.FillZeroFlag = true;
         this.CodeSet7.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet7.GroupBoxVisible = false;
         this.CodeSet7.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet7.LimitLength = 13;
         this.CodeSet7.Location = new System.Drawing.Point(216, 19);
         this.CodeSet7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet7.MaxCodeLength = 15;
         this.CodeSet7.MaxLabelLength = 0;
         this.CodeSet7.MaxNameLength = 0;
         this.CodeSet7.Name = "CodeSet7";
         this.CodeSet7.Size = new System.Drawing.Size(108, 20);
         this.CodeSet7.TabIndex = 6;
         this.CodeSet7.Text = "tormetoCodeSet7";
         this.CodeSet7.TrimEndMode = true;
         this.CodeSet7.TrimStartMode = true;
         this.CodeSet7.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet8
         // 
         this.CodeSet8.AutoTopMargin = false;
         this.CodeSet8.ClientProcess = null;
         this.CodeSet8.FillZeroFlag = true;
         this.CodeSet8.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet8, true);
         this.CodeSet8.GroupBoxVisible = false;
         this.CodeSet8.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet8.LimitLength = 13;
         this.CodeSet8.Location = new System.Drawing.Point(324, 19);
         this.CodeSet8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet8.MaxCodeLength = 15;
         this.CodeSet8.MaxLabelLength = 0;
         this.CodeSet8.MaxNameLength = 0;
         this.CodeSet8.Name = "CodeSet8";
         this.CodeSet8.Size = new System.Drawing.Size(108, 20);
         this.CodeSet8.TabIndex = 7;
         this.CodeSet8.Text = "tormetoCodeSet8";
         this.CodeSet8.TrimEndMode = true;
         this.CodeSet8.TrimStartMode = true;
         this.CodeSet8.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet9
         // 
         this.CodeSet9.AutoTopMargin = false;
         this.CodeSet9.ClientProcess = null;
         this.CodeSet9.FillZeroFlag = true;
         this.CodeSet9.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet9.GroupBoxVisible = false;
         this.CodeSet9.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet9.LimitLength = 13;
         this.CodeSet9.Location = new System.Drawing.Point(0, 38);
         this.CodeSet9.MaxCodeLength = 15;
         this.CodeSet9.MaxLabelLength = 0;
         this.CodeSet9.MaxNameLength = 0;
         this.CodeSet9.Name = "CodeSet9";
         this.CodeSet9.Size = new System.Drawing.Size(108, 20);
         this.CodeSet9.TabIndex = 8;
         this.CodeSet9.Text = "tormetoCodeSet9";
         this.CodeSet9.TrimEndMode = true;
         this.CodeSet9.TrimStartMode = true;
         this.CodeSet9.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet10
         // 
         this.CodeSet10.AutoTopMargin = false;
         this.CodeSet10.ClientProcess = null;
         this.CodeSet10.FillZeroFlag = true;
         this.CodeSet10.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet10.GroupBoxVisible = false;
         this.CodeSet10.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet10.LimitLength = 13;
         this.CodeSet10.Location = new System.Drawing.Point(108, 38);
         this.CodeSet10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet10.MaxCodeLength = 15;
         this.CodeSet10.MaxLabelLength = 0;
         this.CodeSet10.MaxNameLength = 0;
         this.CodeSet10.Name = "CodeSet10";
         this.CodeSet10.Size = new System.Drawing.Size(108, 20);
         this.CodeSet10.TabIndex = 9;
         this.CodeSet10.Text = "tormetoCodeSet10";
         this.CodeSet10.TrimEndMode = true;
         this.CodeSet10.TrimStartMode = true;
         this.CodeSet10.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet11
         // 
         this.CodeSet11.AutoTopMargin = false;
         this.CodeSet11.ClientProcess = null;
         this.CodeSet11.FillZeroFlag = true;
         this.CodeSet11.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.CodeSet11.GroupBoxVisible = false;
         this.CodeSet11.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet11.LimitLength = 13;
         this.CodeSet11.Location = new System.Drawing.Point(216, 38);
         this.CodeSet11.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet11.MaxCodeLength = 15;
         this.CodeSet11.MaxLabelLength = 0;
         this.CodeSet11.MaxNameLength = 0;
         this.CodeSet11.Name = "CodeSet11";
         this.CodeSet11.Size = new System.Drawing.Size(108, 20);
         this.CodeSet11.TabIndex = 10;
         this.CodeSet11.Text = "tormetoCodeSet11";
         this.CodeSet11.TrimEndMode = true;
         this.CodeSet11.TrimStartMode = true;
         this.CodeSet11.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // CodeSet12
         // 
         this.CodeSet12.AutoTopMargin = false;
         this.CodeSet12.ClientProcess = null;
         this.CodeSet12.FillZeroFlag = true;
         this.CodeSet12.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NotChangeTenMarkKanji;
         this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.CodeSet12, true);
         this.CodeSet12.GroupBoxVisible = false;
         this.CodeSet12.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.CodeSet12.LimitLength = 13;
         this.CodeSet12.Location = new System.Drawing.Point(324, 38);
         this.CodeSet12.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
         this.CodeSet12.MaxCodeLength = 15;
         this.CodeSet12.MaxLabelLength = 0;
         this.CodeSet12.MaxNameLength = 0;
         this.CodeSet12.Name = "CodeSet12";
         this.CodeSet12.Size = new System.Drawing.Size(108, 20);
         this.CodeSet12.TabIndex = 11;
         this.CodeSet12.Text = "tormetoCodeSet12";
         this.CodeSet12.TrimEndMode = true;
         this.CodeSet12.TrimStartMode = true;
         this.CodeSet12.ClickReferButton2 += new System.EventHandler<CancelEventArgs>(this.CodeSet_ClickReferButton2);
         // 
         // ClearTokuisakiButton
         // 
         this.FlowLayoutPanelTokuisaki.SetFlowBreak(this.ClearTokuisakiButton, true);
         this.ClearTokuisakiButton.Location = new System.Drawing.Point(0, 63);
         this.ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.ClearTokuisakiButton.MaxTextLength = 16;
         this.ClearTokuisakiButton.Name = "ClearTokuisakiButton";
         this.ClearTokuisakiButton.Size = new System.Drawing.Size(96, 22);
         this.ClearTokuisakiButton.TabIndex = 12;
         this.ClearTokuisakiButton.TabStop = false;
         this.ClearTokuisakiButton.Text = "全得意先消去(&X)";
         this.ClearTokuisakiButton.UseVisualStyleBackColor = true;
         this.ClearTokuisakiButton.Click += new System.EventHandler(this.ClearTokuisakiButton_Click);
         // 
         // tormetoLabeledLine3
         // 
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine3, true);
         this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
         this.tormetoLabeledLine3.Location = new System.Drawing.Point(0, 163);
         this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
         this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
         this.tormetoLabeledLine3.Size = new System.Drawing.Size(533, 20);
         this.tormetoLabeledLine3.TabIndex = 5;
         this.tormetoLabeledLine3.Text = "入力期間(&I)";
         this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // RangeDateTerm
         // 
         this.RangeDateTerm.AllowEmpty = true;
         this.RangeDateTerm.AutoTopMargin = false;
         this.RangeDateTerm.CalendarStyle = TORMETO.Controls.CalendarStyle.ReiwaGannenFromType;
         this.RangeDateTerm.ClientProcess = null;
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDateTerm, true);
         this.RangeDateTerm.Holidays = null;
         this.RangeDateTerm.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.RangeDateTerm.Location = new System.Drawing.Point(6, 184);
         this.RangeDateTerm.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
         this.RangeDateTerm.MaxLabelLength = 0;
         this.RangeDateTerm.Name = "RangeDateTerm";
         this.RangeDateTerm.RangeGroupBoxText = "Date";
         this.RangeDateTerm.RangeGroupBoxVisible = false;
         this.RangeDateTerm.Size = new System.Drawing.Size(338, 20);
         this.RangeDateTerm.TabIndex = 6;
         // 
         // tormetoLabeledLine4
         // 
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine4, true);
         this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
         this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 212);
         this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
         this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
         this.tormetoLabeledLine4.Size = new System.Drawing.Size(533, 20);
         this.tormetoLabeledLine4.TabIndex = 7;
         this.tormetoLabeledLine4.Text = "入力担当者(&C)";
         this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ComboBoxTanto
         // 
         this.ComboBoxTanto.DropDownWidth = 300;
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.ComboBoxTanto, true);
         this.ComboBoxTanto.FormattingEnabled = true;
         this.ComboBoxTanto.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.ComboBoxTanto.Location = new System.Drawing.Point(6, 233);
         this.ComboBoxTanto.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
         this.ComboBoxTanto.MaxTextLength = 50;
         this.ComboBoxTanto.Name = "ComboBoxTanto";
         this.ComboBoxTanto.Size = new System.Drawing.Size(300, 20);
         this.ComboBoxTanto.TabIndex = 8;
         // 
         // tormetoPanel2
         // 
         this.tormetoPanel2.AutoSize = true;
         this.tormetoPanel2.Controls.Add(this.LabeledLineFormat);
         this.tormetoPanel2.Controls.Add(this.ComboBoxTarget);
         this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tormetoPanel2.Location = new System.Drawing.Point(0, 261);
         this.tormetoPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
         this.tormetoPanel2.Name = "tormetoPanel2";
         this.tormetoPanel2.Size = new System.Drawing.Size(441, 49);
         this.tormetoPanel2.TabIndex = 103;
         // 
         // LabeledLineFormat
         // 
         this.LabeledLineFormat.ForeColor = System.Drawing.Color.Blue;
         this.LabeledLineFormat.Location = new System.Drawing.Point(0, 0);
         this.LabeledLineFormat.Name = "LabeledLineFormat";
         this.LabeledLineFormat.Size = new System.Drawing.Size(436, 20);
         this.LabeledLineFormat.TabIndex = 9;
         this.LabeledLineFormat.Text = "見積書様式(&E)";
         this.LabeledLineFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ComboBoxTarget
         // 
         this.ComboBoxTarget.DropDownWidth = 210;
         this.ComboBoxTarget.FormattingEnabled = true;
         this.ComboBoxTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
         this.ComboBoxTarget.Items.AddRange(new object[] {
            "連続紙<301,302,303,304>",
            "２連単票<1303,13051,1306>",
            "２連単票受領書付<13052>",
            "３連単票請求書付<1308>",
            "３連単票受領書付<1302,1307>"});
         this.ComboBoxTarget.Location = new System.Drawing.Point(6, 21);
         this.ComboBoxTarget.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
         this.ComboBoxTarget.MaxTextLength = 35;
         this.ComboBoxTarget.Name = "ComboBoxTarget";
         this.ComboBoxTarget.Size = new System.Drawing.Size(210, 20);
         this.ComboBoxTarget.TabIndex = 10;
         this.ComboBoxTarget.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTarget_SelectedIndexChanged);
         // 
         // tormetoPanel1
         // 
         this.tormetoPanel1.AutoSize = true;
         this.tormetoPanel1.Controls.Add(this.ButtonTotal);
         this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
         this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel1, true);
         this.tormetoPanel1.Location = new System.Drawing.Point(440, 261);
         this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
         this.tormetoPanel1.Name = "tormetoPanel1";
         this.tormetoPanel1.Size = new System.Drawing.Size(97, 50);
         this.tormetoPanel1.TabIndex = 103;
         // 
         // ButtonTotal
         // 
         this.ButtonTotal.Location = new System.Drawing.Point(0, 28);
         this.ButtonTotal.MaxTextLength = 16;
         this.ButtonTotal.Name = "ButtonTotal";
         this.ButtonTotal.Size = new System.Drawing.Size(96, 22);
         this.ButtonTotal.TabIndex = 53;
         this.ButtonTotal.TabStop = false;
         this.ButtonTotal.Text = "合計行(&S)...";
         this.ButtonTotal.UseVisualStyleBackColor = true;
         this.ButtonTotal.Click += new System.EventHandler(this.ButtonTotal_Click);
         // 
         // ButtonOutputItem
         // 
         this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ButtonOutputItem.Location = new System.Drawing.Point(0, 0);
         this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
         this.ButtonOutputItem.MaxTextLength = 16;
         this.ButtonOutputItem.Name = "ButtonOutputItem";
         this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
         this.ButtonOutputItem.TabIndex = 52;
         this.ButtonOutputItem.TabStop = false;
         this.ButtonOutputItem.Text = "出力項目(&Y)...";
         this.ButtonOutputItem.UseVisualStyleBackColor = true;
         this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
         // 
         // ConditionDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(560, 442);
         this.Controls.Add(this.tormetoFlowLayoutPanel1);
         this.Name = "ConditionDialog";
         this.OutputRangeVisible = false;
         this.StatusMessage = "出力の種類を選択。";
         this.Text = "H2200ConditionDialog";
         this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
         this.Controls.SetChildIndex(this.ButtonHelp, 0);
         this.Controls.SetChildIndex(this.ButtonOK, 0);
         this.Controls.SetChildIndex(this.ButtonCancel, 0);
         this.Controls.SetChildIndex(this.RadioOutputType, 0);
         this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
         this.tormetoFlowLayoutPanel1.ResumeLayout(false);
         this.FlowLayoutPanelTokuisaki.ResumeLayout(false);
         this.tormetoPanel2.ResumeLayout(false);
         this.tormetoPanel1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

   }
   #endregion
}
