/*
 * Checks and confirms reservation journal rows before they are registered, saves and restores the
 * form's focus, builds a one-line text for a reservation schedule, and opens the reference dialogs
 * for table cells. ValidateData and CheckJournalErrorMessage both return false to stop
 * registration, and they may ask the user questions along the way. BackupLastFocus stores the
 * focused control, and for the table also its row and cell, in m_FocusInfo; RestoreLastFocus reads
 * that value back, or falls back to FocusFirst when nothing was saved. The Kmk, Hojo, Cyu and Sho
 * dialog methods share the single m_RefDialogEx instance and set its selection, position, type and
 * filter on each call. Most dialogs are opened through BeginInvoke, so they appear after the
 * current event handler returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.Security.AccessControl;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.UITools;
using TORMETO.Controls;
using System.Linq;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.A1D0
{
  public partial class InputForm : EntityInputForm
  {
    /// <summary>
    /// 入力データの整合性チェック
    /// </summary>
    /// <param name="beReserve"></param>
    /// <returns></returns>
    private bool ValidateData(BEReserve beReserve)
    {
      // Collects, in DataList order, every row that has a Kmk on either side; it is used later for
      // the blank-line check and for the per-field validation.
      List<BEReserveEntry> addEntries = new List<BEReserveEntry>();

      // The message and the target cell are set inside the Find delegate and captured here, so
      // they are still available after Find returns the failing row.
      string errorCellName = string.Empty;
      string errorMessage = string.Empty;

      // Find stops at the first row for which the delegate returns true, so addEntries only holds
      // rows before that row; this is harmless because a failing row ends the method anyway.
      var errorEntry = beReserve.DataList.Find(
        delegate(BEReserveEntry beReserveEntry)
        {
          // A row is incomplete when one side has Kmk id 0 but still holds a Hojo, Sho, Bu, money
          // or tax class value, or when both sides have no Kmk but the row has a summary. For
          // example, DrKmkId 0 with DrMoney 1000 is an error. A fully blank row passes and is not
          // collected.
          if (((beReserveEntry.DrKmkId == 0
            && (beReserveEntry.DrHojoId != 0
            || beReserveEntry.DrShoId != 0
            || beReserveEntry.DrBuId != 0
            || beReserveEntry.DrMoney != decimal.Zero
            || beReserveEntry.DrTaxClassId != 0))
            || (beReserveEntry.CrKmkId == 0
            && (beReserveEntry.CrHojoId != 0
            || beReserveEntry.CrShoId != 0
            || beReserveEntry.CrBuId != 0
            || beReserveEntry.CrMoney != decimal.Zero
            || beReserveEntry.CrTaxClassId != 0)))
            || (beReserveEntry.DrKmkId == 0
            && beReserveEntry.CrKmkId == 0
            && !string.IsNullOrEmpty(beReserveEntry.Summary)))
          {
            // The {0} placeholder is filled with the row's LineNumber when the message is shown.
            errorMessage = "{0}行目の仕訳を入力してください。";
            // Focus goes to DrMoney whichever side caused the error.
            errorCellName = "DrMoney";
            return true;
          }

          // A Kmk on only one side is enough for the row to be collected; a missing counterpart
          // side is not rejected here.
          if (beReserveEntry.DrKmkId != 0 || beReserveEntry.CrKmkId != 0)
          {
            addEntries.Add(beReserveEntry);
          }

          return false;
        }
        );

      if (errorEntry != null)
      {
        TormetoMessageBox.ShowExclamation(this, string.Format(errorMessage, errorEntry.LineNumber), Controller.ProgramName);
        // LineNumber is treated as 1-based while SetCellFocus takes a 0-based row, so LineNumber 3
        // focuses table row 2.
        SetCellFocus(errorEntry.LineNumber - 1, errorCellName);
        return false;
      }

      if (addEntries.Count > 0)
      {
        for (int i = 0; addEntries.Count > i + 1; i++)
        {
          if ((addEntries[i + 1].LineNumber - addEntries[i].LineNumber) > 1)
          {
            // A positive answer ends the gap search and validation continues; a negative answer
            // returns false, leaving the user on the form to edit.
            if (TormetoMessageBox.ShowQuestion(this, JournalCommonMessage.Question.NotInputLineDelete, Controller.ProgramName, true))
            {
              break;
            }
            else
            {
              return false;
            }
          }
        }

        // Each collected row is passed through the BEReserveEntry static Validate methods for
        // every field, with the row's current value in both value positions and true as the middle
        // argument.
        addEntries.ForEach(
          delegate(BEReserveEntry entry)
          {
            BEReserveEntry.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
            BEReserveEntry.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);
            BEReserveEntry.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
            BEReserveEntry.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);
            BEReserveEntry.ValidateDrHojoId(entry.DrHojoId, true, entry.DrHojoId);
            BEReserveEntry.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);
            BEReserveEntry.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
            BEReserveEntry.ValidateCrShoId(entry.CrShoId, true, entry.CrShoId);
            BEReserveEntry.ValidateDrTaxClassId(entry.DrTaxClassId, true, entry.DrTaxClassId);
            BEReserveEntry.ValidateCrTaxClassId(entry.CrTaxClassId, true, entry.CrTaxClassId);
            BEReserveEntry.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
            BEReserveEntry.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);
            BEReserveEntry.ValidateSummary(entry.Summary, true, entry.Summary);
          }
        );
      }
      else
      {
        // Reached when no row has a Kmk on either side, meaning there is no journal to register.
        TormetoMessageBox.ShowExclamation(this, "仕訳を入力してください。", Controller.ProgramName);
        return false;
      }

      return true;
    }

    /// <summary>
    /// 仕訳エラーメッセージのチェック
    /// </summary>
    /// <param name="beReserve"></param>
    /// <returns></returns>
    private bool CheckJournalErrorMessage(BEReserve beReserve)
    {
      // JournalCommonTools returns the journal error messages that apply to the rows. Exists stops
      // at the first message the user declines, so the method returns false on the first refusal,
      // and true when the user accepts every message or none apply.
      return !JournalCommonTools.CheckJournalErrorMessage(Controller.MgrId, beReserve.DataList.Cast<IDrCrKmkAndHojo>(), Controller.JournalErrorMessageList, null)
        .Exists(
        delegate(BEJournalErrorMessage beJournalErrorMessage)
        {
          // The delegate returns true, which ends the search, when the user answers no to the
          // confirmation.
          return !TormetoMessageBox.ShowQuestion(this, JournalCommonMessage.Question.CreateConfirmRegistJournalErrorMessage(beJournalErrorMessage), Controller.ProgramName, false);
        });
    }

    /// <summary>
    /// 最終フォーカス情報を取得します
    /// </summary>
    internal void BackupLastFocus()
    {
      // FindFocusedControl descends through container controls, so this finds the innermost
      // focused control rather than a panel or tab.
      var focusControl = FindFocusedControl(this.Controls);

      if (focusControl is TormetoTable)
      {
        // A negative InputRow means no cell is being edited, so the row is taken from the selected
        // area instead; both branches keep InputName as the cell name.
        if (Table.InputRow < 0)
        {
          m_FocusInfo = new FocusInfo()
          {
            FocusedControl = focusControl,
            IsTable = true,
            TableRow = Table.SelectedArea.Y,
            FocusCellName = Table.InputName
          };
        }
        else
        {
          m_FocusInfo = new FocusInfo()
          {
            FocusedControl = focusControl,
            IsTable = true,
            TableRow = Table.InputRow,
            FocusCellName = Table.InputName
          };
        }
      }
      else
      {
        // Only the control is kept for non-table controls, because RestoreLastFocus reads TableRow
        // and FocusCellName only when IsTable is true.
        m_FocusInfo = new FocusInfo() { FocusedControl = focusControl, IsTable = false };
      }
    }

    /// <summary>
    /// Returns the first child that contains focus. It recurses into flow layout panels, panels,
    /// tab controls and tab pages, so one of those containers is itself never returned. The result
    /// is null when no child contains focus, or when a focused container has no focused child in
    /// its collection.
    /// </summary>
    private Control FindFocusedControl(Control.ControlCollection controls)
    {
      Control targetControl = null;

      foreach (Control control in controls)
      {
        if (control.ContainsFocus)
        {
          if ((control is TormetoFlowLayoutPanel) ||
            (control is TormetoPanel) ||
            (control is TabControl) ||
            (control is TabPage))
          {
            targetControl = FindFocusedControl(control.Controls);
            break;
          }

          targetControl = control;
          break;
        }
      }

      return targetControl;
    }

    /// <summary>
    /// 予約情報を作成します
    /// </summary>
    /// <param name="beReserve"></param>
    /// <returns></returns>
    private string CreateReserveInfoText(BEReserve beReserve)
    {
      StringBuilder reserveInfoText = new StringBuilder();
      StringBuilder tmpBuilder = new StringBuilder();

      // Monthly, Weekly, Daily and Once each produce text; any other type leaves the builder empty
      // and returns an empty string.
      switch (beReserve.Type)
      {
        case ReserveJournalType.Monthly:      //毎月

          // A monthly reservation with no day, no week index and no weekday returns an empty
          // string without the 毎月予約 prefix.
          if (beReserve.Day == Days.None
            && beReserve.WeekIndex == WeekIndexFlags.None
            && beReserve.DayOfWeek == DayOfWeekFlags.None)
          {
            return String.Empty;
          }

          reserveInfoText.Append("毎月予約");

          // A specific Day takes priority; WeekIndex and DayOfWeek are only rendered when Day is
          // None.
          if (beReserve.Day != Days.None)
          {
            // Each Days value maps to " N日", and Last maps to " 最終日"; a value not listed here
            // appends nothing.
            switch (beReserve.Day)
            {
              case Days.Day1:
                reserveInfoText.Append(" 1日");
                break;
              case Days.Day2:
                reserveInfoText.Append(" 2日");
                break;
              case Days.Day3:
                reserveInfoText.Append(" 3日");
                break;
              case Days.Day4:
                reserveInfoText.Append(" 4日");
                break;
              case Days.Day5:
                reserveInfoText.Append(" 5日");
                break;
              case Days.Day6:
                reserveInfoText.Append(" 6日");
                break;
              case Days.Day7:
                reserveInfoText.Append(" 7日");
                break;
              case Days.Day8:
                reserveInfoText.Append(" 8日");
                break;
              case Days.Day9:
                reserveInfoText.Append(" 9日");
                break;
              case Days.Day10:
                reserveInfoText.Append(" 10日");
                break;
              case Days.Day11:
                reserveInfoText.Append(" 11日");
                break;
              case Days.Day12:
                reserveInfoText.Append(" 12日");
                break;
              case Days.Day13:
                reserveInfoText.Append(" 13日");
                break;
              case Days.Day14:
                reserveInfoText.Append(" 14日");
                break;
              case Days.Day15:
                reserveInfoText.Append(" 15日");
                break;
              case Days.Day16:
                reserveInfoText.Append(" 16日");
                break;
              case Days.Day17:
                reserveInfoText.Append(" 17日");
                break;
              case Days.Day18:
                reserveInfoText.Append(" 18日");
                break;
              case Days.Day19:
                reserveInfoText.Append(" 19日");
                break;
              case Days.Day20:
                reserveInfoText.Append(" 20日");
                break;
              case Days.Day21:
                reserveInfoText.Append(" 21日");
                break;
              case Days.Day22:
                reserveInfoText.Append(" 22日");
                break;
              case Days.Day23:
                reserveInfoText.Append(" 23日");
                break;
              case Days.Day24:
                reserveInfoText.Append(" 24日");
                break;
              case Days.Day25:
                reserveInfoText.Append(" 25日");
                break;
              case Days.Day26:
                reserveInfoText.Append(" 26日");
                break;
              case Days.Day27:
                reserveInfoText.Append(" 27日");
                break;
              case Days.Day28:
                reserveInfoText.Append(" 28日");
                break;
              case Days.Day29:
                reserveInfoText.Append(" 29日");
                break;
              case Days.Day30:
                reserveInfoText.Append(" 30日");
                break;
              case Days.Day31:
                reserveInfoText.Append(" 31日");
                break;
              case Days.Last:
                reserveInfoText.Append(" 最終日");
                break;
            }
          }
          else
          {
            // Week indexes and weekdays are each joined with a leading space and comma separators.
            // For example, WeekIndex First|Third with DayOfWeek Monday|Friday gives "毎月予約 第１,第３
            // 月,金曜日".
            tmpBuilder = new StringBuilder();
            if ((beReserve.WeekIndex & WeekIndexFlags.First) == WeekIndexFlags.First)
            {
              tmpBuilder.Append(" 第１");
            }
            if ((beReserve.WeekIndex & WeekIndexFlags.Second) == WeekIndexFlags.Second)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",第２" : " 第２");
            }
            if ((beReserve.WeekIndex & WeekIndexFlags.Third) == WeekIndexFlags.Third)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",第３" : " 第３");
            }
            if ((beReserve.WeekIndex & WeekIndexFlags.Fourth) == WeekIndexFlags.Fourth)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",第４" : " 第４");
            }
            if ((beReserve.WeekIndex & WeekIndexFlags.Last) == WeekIndexFlags.Last)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",最終" : " 最終");
            }
            reserveInfoText.Append(tmpBuilder);

            tmpBuilder = new StringBuilder();
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Sunday) == DayOfWeekFlags.Sunday)
            {
              tmpBuilder.Append(" 日");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Monday) == DayOfWeekFlags.Monday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",月" : " 月");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Tuesday) == DayOfWeekFlags.Tuesday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",火" : " 火");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Wednesday) == DayOfWeekFlags.Wednesday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",水" : " 水");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Thursday) == DayOfWeekFlags.Thursday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",木" : " 木");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Friday) == DayOfWeekFlags.Friday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",金" : " 金");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Saturday) == DayOfWeekFlags.Saturday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",土" : " 土");
            }
            reserveInfoText.Append(tmpBuilder);
            reserveInfoText.Append("曜日");
          }
          // A RemainCount of 0 omits the suffix; for example, 5 appends " 残り5回".
          if (beReserve.RemainCount != 0)
          {
            reserveInfoText.Append(string.Format(" 残り{0}回", beReserve.RemainCount.ToString()));
          }
          break;
        case ReserveJournalType.Weekly:     //毎週

          // A weekly reservation with no weekday flags appends nothing and so yields an empty
          // string.
          if (beReserve.DayOfWeek != DayOfWeekFlags.None)
          {
            reserveInfoText.Append("毎週予約");
            tmpBuilder = new StringBuilder();
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Sunday) == DayOfWeekFlags.Sunday)
            {
              tmpBuilder.Append(" 日");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Monday) == DayOfWeekFlags.Monday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",月" : " 月");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Tuesday) == DayOfWeekFlags.Tuesday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",火" : " 火");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Wednesday) == DayOfWeekFlags.Wednesday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",水" : " 水");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Thursday) == DayOfWeekFlags.Thursday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",木" : " 木");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Friday) == DayOfWeekFlags.Friday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",金" : " 金");
            }
            if ((beReserve.DayOfWeek & DayOfWeekFlags.Saturday) == DayOfWeekFlags.Saturday)
            {
              tmpBuilder.Append(tmpBuilder.Length > 0 ? ",土" : " 土");
            }
            reserveInfoText.Append(tmpBuilder);
            reserveInfoText.Append("曜日");
            if (beReserve.RemainCount != 0)
            {
              reserveInfoText.Append(string.Format(" 残り{0}回", beReserve.RemainCount.ToString()));
            }
          }
          break;

        case ReserveJournalType.Daily:     //毎日
          reserveInfoText.Append("毎日予約");
          if (beReserve.RemainCount != 0)
          {
            reserveInfoText.Append(string.Format(" 残り{0}回", beReserve.RemainCount.ToString()));
          }
          break;

        // A one-time reservation never shows a remaining count, even when RemainCount is set.
        case ReserveJournalType.Once:   //１回のみ
          reserveInfoText.Append("一回予約");
          break;
      }

      return reserveInfoText.ToString();
    }

    /// <summary>
    /// 最終フォーカス情報をリストアします
    /// </summary>
    internal void RestoreLastFocus()
    {
      // With no saved focus, or no focused control found at backup time, focus goes to the form's
      // first control.
      if (m_FocusInfo == null
        || m_FocusInfo.FocusedControl == null)
      {
        FocusFirst();
      }
      else
      {
        // Focus is only moved when the control can take it, but the table cell restore below still
        // runs either way.
        if (m_FocusInfo.FocusedControl.CanFocus
          && m_FocusInfo.FocusedControl.CanSelect)
        {
          m_FocusInfo.FocusedControl.Focus();
        }

        if (m_FocusInfo.IsTable)
        {
          // With a saved cell name, the exact cell is focused; without one, the input frame moves
          // to column 0 of the saved row.
          if (!String.IsNullOrEmpty(m_FocusInfo.FocusCellName))
          {
            SetCellFocus(m_FocusInfo.TableRow, m_FocusInfo.FocusCellName);
          }
          else
          {
            Table.InputFrame = new Point(0, m_FocusInfo.TableRow);
          }
        }
      }
    }

    /// <summary>
    /// 勘定科目参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    private void ShowKmkRefDialog(int row, string cellName)
    {
      // m_RefDialogEx is shared by the Kmk, Hojo, Cyu and Sho dialogs, so the type and filter left
      // by a previous call stay on it until the next call replaces them; every step up to the
      // HasDisplayItems check has to run on each call.
      if (m_RefDialogEx == null)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 勘定科目
      m_RefDialogEx.SelectedItem = GetSelectedEntity(row, GetDrCrMode(cellName));

      // ダイアログの表示位置を調整します
      m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
      
      // 勘定科目のみ表示
      m_RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
      // The Kmk list is not narrowed by the row; only the entity type is checked.
      m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == EntityType.Kmk;

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogEx.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
    }

    /// <summary>
    /// 補助参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    private void ShowHojoRefDialog(int row, string cellName)
    {
      if (m_RefDialogEx == null)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // The Dr or Cr side comes from the cell name, and the Kmk id from that side of the row is
      // captured by the filter below.
      var drCrMode = GetDrCrMode(cellName);
      // Hojo entries are listed only when their ParentId equals this Kmk id, so a row without a
      // Kmk lists only Hojo entries whose ParentId is 0.
      int kmkId = GetKmkId(row, drCrMode);

      // 初期表示位置＆初期選択行をあわせるため、一度現在の行の補助を選択し
      // 表示（検索が掛かる状態）にしてからダイアログの表示位置を補正する。

      // 勘定科目
      m_RefDialogEx.SelectedItem = GetSelectedEntity(row, drCrMode);

      // ダイアログの表示位置を調整します
      m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

      // 補助のみ表示
      m_RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
      m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo;

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogEx.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
    }

    /// <summary>
    /// 細目参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    private void ShowCyuRefDialog(int row, string cellName)
    {
      if (m_RefDialogEx == null)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      var drCrMode = GetDrCrMode(cellName);

      // Cyu entries, like Hojo, are filtered by the row's Kmk id on the chosen side.
      int kmkId = GetKmkId(row, drCrMode);

      // 初期表示位置＆初期選択行をあわせるため、一度現在の行の補助を選択し
      // 表示（検索が掛かる状態）にしてからダイアログの表示位置を補正する。

      // 勘定科目
      m_RefDialogEx.SelectedItem = GetSelectedEntity(row, drCrMode);

      // ダイアログの表示位置を調整します
      m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

      // 細目のみ表示
      m_RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
      m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu;

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogEx.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
    }

    /// <summary>
    /// 諸口参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    private void ShowShoRefDialog(int row, string cellName)
    {
      if (m_RefDialogEx == null)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      var drCrMode = GetDrCrMode(cellName);
      // The Sho filter's parent is the row's Hojo id on the chosen side, held in cyuId, not the
      // Kmk id.
      int cyuId = GetHojoId(row, drCrMode);

      // 初期表示位置＆初期選択行をあわせるため、一度現在の行の補助を選択し
      // 表示（検索が掛かる状態）にしてからダイアログの表示位置を補正する。

      // 勘定科目
      m_RefDialogEx.SelectedItem = GetSelectedEntity(row, drCrMode);

      // ダイアログの表示位置を調整します
      m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

      // 諸口のみ表示
      m_RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
      m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == cyuId && entity.EntityType == EntityType.Sho;

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogEx.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
    }

    /// <summary>
    /// 税区分参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    private void ShowTaxClassRefDialog(int row, string cellName)
    {
      // Unlike the Kmk-based dialogs, a missing tax dialog returns without a message.
      if (m_RefDialogTax == null)
      {
        return;
      }

      // ダイアログの表示位置を調整します
      m_RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

      //参照するリストを作成
      List<BETaxClass> tmpTaxList = null;
      // Items are rebuilt on every call from the current row's tax class.
      m_RefDialogTax.Items.Clear();


      // 現在入力中の行の税区分を選択状態にする。
      BETaxClass selectedTaxClass = null;
      // Any cell name other than DrTaxClassCode uses the Cr side.
      if (cellName == "DrTaxClassCode")
      {
        // row indexes m_BEReserve.DataList directly, so it must be a valid row index.
        selectedTaxClass = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[row].DrTaxClassId);
      }
      else
      {
        selectedTaxClass = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[row].CrTaxClassId);
      }

      // 現在入力の行に紐づく税区分を表示する
      if (selectedTaxClass != null)
      {
        // The list is narrowed by the selected tax class code and Comp; with no tax class on the
        // row, tmpTaxList stays null and the Comp-only list below is used.
        tmpTaxList = ClTool.GetFilteredTaxClassList(Controller.TaxClassList, selectedTaxClass.Code, Controller.Comp);
      }

      // 表示する予定のデータが存在する場合は紐づく税区分を表示する
      if (tmpTaxList != null && tmpTaxList.Count > 0)
      {
        m_RefDialogTax.Items.AddRange(tmpTaxList);
      }
      // 表示する予定のデータが存在しない場合は事業者に紐づく税区分を表示する
      else
      {
        // 通常以下の場合は起きない。
        m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
      }

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogTax.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 現在表示している仕訳に合わせて初期の選択状態を変更する。
      m_RefDialogTax.SelectedItem = selectedTaxClass;
      // The show-all checkbox is reset to unchecked each time the dialog opens.
      m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogTax.Show), this);
    }

    /// <summary>
    /// 部課参照ダイアログを表示する
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
		private void ShowBuRefDialog(int row, string cellName)
		{
      // The Bu dialog's items are not filtered per row, so emptiness is checked up front, before
      // the position or selection is set.
      if (m_RefDialogBu == null || !m_RefDialogBu.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      var drCrMode = GetDrCrMode(cellName);

      // ダイアログの表示位置を調整します
      m_RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);

      // 現在の値を参照ダイアログに設定
      m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(GetBuId(row, drCrMode), true);

      // オンラインから入力したコードで再度存在をチェック。
      if (m_RefDialogBu.SelectedItem == null)
      {
        // オンラインから入力したコードの取得
        var onLineValue = GetOnLineValue(row, cellName, string.Empty);

        // When the id lookup found nothing, the code typed into the cell is looked up instead,
        // scoped to MgrId.
        if (onLineValue != null)
        {
          m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(onLineValue.ToString(), true, Controller.MgrId);
        }
      }

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogBu.Show), this);
		}

    /// <summary>
    /// 摘要参照ダイアログを表示する
    /// </summary>
    private void ShowRemRefDialog()
    {
      // A missing summary dialog returns without a message.
      if (m_RefDialogRem == null)
      {
        return;
      }

      // ダイアログの表示位置を調整します
      m_RefDialogRem.Location = ClTool.GetPopupLocation(Table.RefButton);

      //参照するリストを作成
      m_RefDialogRem.Items.Clear();

      // 科目との紐付けにて摘要データを取得する。
      List<BERem> tmpremList = Controller.JournalMasters.GetFilteredRemList(m_BEReserve.DataList[this.Table.InputRow]);

      // A null list leaves Items empty, which leads to the no-data message below.
      if (tmpremList != null)
      {
        // 全摘要と紐付く摘要が同じ場合は全摘要を表示するチェックボックスは機能させない。
        if (tmpremList.Count == Controller.RemList.Count)
        {
          // When the filtered list is as long as the full RemList, the show-all checkbox would
          // change nothing, so it is disabled and hidden.
          m_RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
          m_RefDialogRem.ShowAllEntityCheckBoxVisible = false;
        }
        else
        {
          m_RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
          m_RefDialogRem.ShowAllEntityCheckBoxVisible = true;
          m_RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
        }

        //抽出したデータを参照用のデータに格納する。
        m_RefDialogRem.Items.AddRange(tmpremList);
      }

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogRem.HasDisplayItems)
      {
        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        return;
      }

      // 選択は必ず最上位。
      m_RefDialogRem.SelectedItem = null;

      // 画面描画に合わせて描画する。
      this.BeginInvoke(new Action<IWin32Window>(m_RefDialogRem.Show), this);
    }

    /// <summary>
    /// 自動仕訳参照ダイアログを表示する
    /// </summary>
    private void ShowAutoRefDialog(int row, bool showMessage)
    {
      // Returns while the dialog is already visible, so its items are not replaced while it is
      // shown.
      if (m_RefDialogAuto == null || m_RefDialogAuto.Visible)
      {
        return;
      }

      // フィルタしたデータを表示する。
      List<BEAuto> autoList = Controller.AutoList.FindAll(
        delegate (BEAuto auto)
        {
          // An auto journal is kept only when none of its Bu, Kmk or Mgr lock types are set, and
          // its MgrId matches the controller's or either id is 0. For example, auto.MgrId 0 with
          // Controller.MgrId 5 is kept, while 3 with 5 is dropped.
          return auto.BuLockType == MasterLockType.None
            && auto.KmkLockType == MasterLockType.None
            && auto.MgrLockType == MasterLockType.None
            && (auto.MgrId == 0 || Controller.MgrId == 0 || auto.MgrId == Controller.MgrId);
        }
      );
      m_RefDialogAuto.Items.Clear();
      // Items are replaced with the filtered list on each call, so changes to Controller.AutoList
      // appear the next time the dialog opens.
      m_RefDialogAuto.Items.AddRange(autoList);

      // 表示するデータがなかったらダイアログを閉じます
      if (!m_RefDialogAuto.HasDisplayItems)
      {
        // Callers can pass false to try opening the dialog without telling the user when it has
        // nothing to show.
        if (showMessage)
        {
          TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
        }
        return;
      }

      //現在フォーカスが当たっているセルの座標（右下）を取得する。
      Rectangle cellRect = Table.GetCellRectangle(this, row, "DrMoney");

      // ダイアログの表示位置を調整します
      m_RefDialogAuto.Location = PointToScreen(new Point(cellRect.X, cellRect.Bottom));
      
      // The dialog is placed at the bottom-left corner of the row's DrMoney cell, converted to
      // screen coordinates, and is shown directly instead of through BeginInvoke.
      m_RefDialogAuto.Show(this);
    }
  }
}
