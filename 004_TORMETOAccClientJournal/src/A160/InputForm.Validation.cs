/*
 * Checks the allocation-pattern form before saving, and saves and restores the user's focus around
 * those checks. The pattern, source and destination checks each report only the first failing
 * item. Each shows an exclamation message, selects the tab whose Tag equals the failing source's
 * KmkHojoShoUniqueKey, and moves focus to the matching control or table cell. The entity Validate*
 * calls run only after the required-field checks pass. The two confirm checks only ask a question,
 * so the user may still choose to save. BackupLastFocus fills a FocusInfo with the focused
 * control, tab and table row, and RestoreLastFocus reapplies it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Controls;
using TORMETO.UITools;
using System.ComponentModel;
using TORMETO.Acc.Client.Journal.Common;

namespace TORMETO.Acc.Client.Journal.A160
{
  /// <summary>
  /// 配賦パターン入力画面
  /// </summary>
  public partial class InputForm : EntityInputForm
  {
    /// <summary>
    /// 配賦パターン入力先チェック
    /// </summary>
    /// <param name="showMessage">メッセージ表示するか
    /// <para>true: 表示する</para>
    /// <para>False: 表示しない</para>
    /// </param>
    /// <returns>エラーの原因となった入力項目名</returns>
    private string ValidateInputingDestination(bool showMessage)
    {
      // An empty result means every check passed. Otherwise the result is a cell name such as
      // "MgrCode", matching the names passed to SetCellFocus elsewhere in this class.
      string inputItemName = string.Empty;

      // 配賦先を入力済みのもののみ
      BEAllocationDestination inputingDestination = m_SelectedAllocationInfomation.InputingDestination;
      // The department check only applies when BuManageMode is not Mode0; in Mode0 a zero BuId is
      // accepted.
      if (inputingDestination.MgrId == 0)
      {
        // The checks form one else-if chain, so only the first missing item is named and reported.
        // For example, with MgrId 0 and BuId 0 only "MgrCode" is returned.
        inputItemName = "MgrCode";
        if (showMessage)
        {
          // The message is shown only when the caller asks for it. The item name is returned
          // either way, so a silent call can still find the failing cell.
          TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", TermTool.会計区分), Controller.ProgramName);
        }
      }
      else if (Controller.Comp.BuManageMode != BuManageMode.NotManage
          && inputingDestination.BuId == 0)
      {
        inputItemName = "BuCode";
        if (showMessage)
        {
          TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", TermTool.事業), Controller.ProgramName);
        }
      }
      else
      {
        // The account lookup happens before the KmkId == 0 test, so the later HojoCount and
        // CyuCount tests only run once KmkId is non-zero.
        BEKmk kmk = Controller.Masters.GetKmk(inputingDestination.KmkId, true);
        // A null account from the master is treated the same as an unset KmkId, so a non-zero ID
        // that no longer resolves also fails as "KmkCode".
        if (inputingDestination.KmkId == 0 || kmk == null)
        {
          inputItemName = "KmkCode";
          if (showMessage)
          {
            TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "主科目"), Controller.ProgramName);
          }
        }
        else if (kmk.HojoCount > 0 && inputingDestination.HojoId == 0)
        {
          // A sub-account is required only when the account has sub-accounts (HojoCount > 0). An
          // account with none passes with HojoId 0.
          inputItemName = "HojoCode";
          if (showMessage)
          {
            TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "補助科目"), Controller.ProgramName);
          }
        }
        else if (kmk.CyuCount > 0 && inputingDestination.HojoId == 0)
        {
          // This branch also tests HojoId, the same field the Hojo branch tests, but it is reached
          // only when the Hojo branch did not match.
          inputItemName = "CyuCode";
          if (showMessage)
          {
            TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "中科目"), Controller.ProgramName);
          }
        }
        else if (inputingDestination.ShoId == 0)
        {
          // A zero ShoId fails only when the sub-account resolves and has small accounts. If
          // GetHojo returns null, the destination passes.
          BEHojoSimple hojo = Controller.Masters.GetHojo(inputingDestination.HojoId);
          if (hojo != null && hojo.ShoCount > 0)
          {
            inputItemName = "ShoCode";
            if (showMessage)
            {
              TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", "小科目"), Controller.ProgramName);
            }
          }
        }
      }

      // At most one assignment of inputItemName runs per call, so the value returned is the first
      // failure in the chain's order.
      return inputItemName;
    }

    /// <summary>
    /// 配賦パターンの入力検証をします
    /// </summary>
    /// <param name="pattern"></param>
    /// <returns></returns>
    private bool ValidatePattern(BEAllocationPattern pattern)
    {
      // The checks run in the order code, name, source accounts, and stop at the first failure. An
      // empty code and an empty name together report only the code.
      bool result = true;
      string message = string.Empty;
      Control target = null;
      if (string.IsNullOrEmpty(pattern.Code))
      {
        message = string.Format("{0}を入力してください。", "コード");
        target = GetCodeEditControl();
        result = false;
      }
      else if (string.IsNullOrEmpty(pattern.Name))
      {
        message = string.Format("{0}を入力してください。", "配賦パターン名");
        target = LabeledTextBoxName;
        result = false;
      }
      else if (m_AllocationInfoDict.Keys.Count == 0)
      {
        message = string.Format("{0}を指定してください。", "配賦元科目");
        target = AllocationBaseKmkSetting;
        result = false;
      }

      if (result)
      {
        // 正しい型かどうかを判定
        BEAllocationPattern.ValidateCode(pattern.Code, true, pattern.Code);
        BEAllocationPattern.ValidateName(pattern.Name, true, pattern.Name);
        BEAllocationPattern.ValidateKana(pattern.Kana, true, pattern.Kana);
      }

      if (!result)
      {
        // Every failing branch sets both a message and a target, so these null checks only guard
        // against future branches.
        if (!string.IsNullOrEmpty(message))
        {
          // The message is shown before focus moves, so focus lands on the failing control after
          // the box is closed.
          TormetoMessageBox.ShowExclamation(this, message, Controller.ProgramName);
        }
        if (target != null)
        {
          target.Focus();
        }
      }

      return result;
    }

    /// <summary>
    /// 配賦元情報の入力検証をします
    /// </summary>
    /// <returns></returns>
    private bool ValidateSource()
    {
      // These three locals are assigned inside the FirstOrDefault lambda. After the call they hold
      // the values from the first source whose lambda returned true.
      string errorMessage = string.Empty;
      Control focusTarget = null;
      CodeSetTypeEnum? errorCodeSetType = null;


      // フォーカス移動対象が複数なので、はじめにエラーチェック
      var errorInfo = m_AllocationInfoDict.Values.FirstOrDefault(allocationInfo =>
      {
        var allocationSource = allocationInfo.SelectedSourceInfomation.AllocationSource;

        // A basis ID is required only for sources that use an allocation basis.
        if (allocationInfo.UseAllocationBasis && allocationSource.AllocationBasisId == 0)
        {
          errorMessage = string.Format("{0}を入力してください。", "配賦基準");
          focusTarget = CodeSetAllocationBasis;
          return true;
        }
        else if ((AllocationPatternTool.IsAllocationBasisKmk(allocationSource.AllocationBasis)
            && allocationSource.CalcKmkId == 0 && allocationSource.CalcHojoId == 0 && allocationSource.CalcShoId == 0)
            || (AllocationPatternTool.IsAllocationBasisCalculation(allocationSource.AllocationBasis)
            && string.IsNullOrEmpty(allocationSource.CalculationCode)))
        {
          // An account-based basis needs at least one non-zero Calc ID. A calculation-based basis
          // needs a non-empty CalculationCode. Both failures focus AllocationResultSetting.
          errorMessage = "基準となる勘定科目または集計科目を指定してください。";
          focusTarget = AllocationResultSetting;
          return true;
        }
        else if (allocationSource.MgrId == 0 || allocationSource.BuId == 0)
        {
          // MgrId is tested before BuId, so a source missing both reports the Mgr message. Here
          // BuId 0 is rejected whatever BuManageMode is set to.
          if (allocationSource.MgrId == 0)
          {
            errorMessage = string.Format("{0}を入力してください。", ControlTextDefine.GetAllocationSourceBu(TermTool.会計区分));
            errorCodeSetType = CodeSetTypeEnum.Mgr;
          }
          else if (allocationSource.BuId == 0)
          {
            errorMessage = string.Format("{0}を入力してください。", ControlTextDefine.GetAllocationSourceBu(TermTool.事業));
            errorCodeSetType = CodeSetTypeEnum.Bu;
          }
          // Both the Mgr and Bu cases share one focus target. errorCodeSetType picks which part of
          // it gets focus later.
          focusTarget = LabeledCodeSettingAllocationSourceBu;
          return true;
        }
        else if (allocationSource.BaseKmkId != 0 || allocationSource.BaseHojoId != 0 || allocationSource.BaseShoId != 0)
        {
          // The combination check runs only when some base ID is set. Its ErrorCodeSetType names
          // the part of the account setting that failed.
          KmkCombinationResult error = Controller.ValidateKmkCombination(allocationSource.BaseKmkId, allocationSource.BaseHojoId, allocationSource.BaseShoId);
          if (!error.Result)
          {
            errorMessage = string.Format("{0}を入力してください。", ControlTextDefine.GetAllocationDestinationKmk(false));
            errorCodeSetType = error.ErrorCodeSetType;
            focusTarget = LabeledCodeSettingAllocationDestinationKmk;
            return true;
          }
        }
        else if (!allocationInfo.UseAllocationBasis && allocationInfo.DestinationBuCount == 0
            && allocationInfo.DestinationKmkCount == 0)
        {
          // The branches form an else-if chain, so this empty-destination check is reached only
          // when every base ID is zero. A source with a valid base combination skips it.
          errorMessage = string.Format("{0}を入力してください。", "配賦先");
          focusTarget = Table;
          return true;
        }

        // Reached only when no branch above returned, so a calculation code that is missing from
        // the master is checked after the required-field checks pass.
        if (AllocationPatternTool.IsAllocationBasisCalculation(allocationSource.AllocationBasis)
            && Controller.Masters.GetTrialBalanceBase(allocationSource.CalculationCode) == null)
        {
          errorMessage = "現行法では存在しない集計科目が指定されています。";
          focusTarget = AllocationResultSetting;
          return true;
        }

        // Returning false moves FirstOrDefault on to the next source. If none fail, errorInfo is
        // null.
        return false;
      });
      if (errorInfo != null)
      {
        // The tab switch and the focus move below use the failing source's key and the captured
        // focusTarget.
        TormetoMessageBox.ShowExclamation(this, errorMessage, Controller.ProgramName);

        // Tab pages are matched to sources by a KmkHojoShoUniqueKey stored in Tag. The ==
        // comparison depends on how that type defines equality.
        var key = Controller.CreateKmkHojoShoUniqueKey(errorInfo.SelectedSourceInfomation.AllocationSource);
        foreach (TabPage tabPage in TabControl.TabPages)
        {
          // The loop stops at the first tab whose key matches. If no tab matches, the selected tab
          // is left unchanged.
          if ((KmkHojoShoUniqueKey)tabPage.Tag == key)
          {
            TabControl.SelectedTab = tabPage;
            break;
          }
        }

        // A table target always moves focus to row 0 MgrCode, not to the row that failed.
        if (focusTarget is TormetoTable)
        {
          SetCellFocus(0, "MgrCode");
        }
        else if (errorCodeSetType != null)
        {
          // A target that is not an AccLabeledCodeSetting receives no focus in this branch.
          var focusTargetSetting = focusTarget as AccLabeledCodeSetting;
          if (focusTargetSetting != null)
          {
            // SetFocus receives the failing part (Mgr, Bu, or the part from the combination
            // result) so focus lands inside the composite setting.
            focusTargetSetting.SetFocus(errorCodeSetType.Value);
          }
        }
        else
        {
          // Reached only when errorCodeSetType is null. Every branch that returns true sets
          // focusTarget, so it is non-null here.
          focusTarget.Focus();
        }
        return false;
      }

      // This entity-level pass runs only when no source failed the checks above. It covers every
      // source, not only the selected one.
      foreach (var allocationInfo in m_AllocationInfoDict.Values)
      {
        var s = allocationInfo.SelectedSourceInfomation.AllocationSource;
        BEAllocationSource.ValidateAllocationBasisId(s.AllocationBasisId, true, s.AllocationBasisId);
        BEAllocationSource.ValidateMgrId(s.MgrId, true, s.MgrId);
        BEAllocationSource.ValidateBuId(s.BuId, true, s.BuId);
        BEAllocationSource.ValidateTaxClassId(s.TaxClassId, true, s.TaxClassId);
        BEAllocationSource.ValidateKmkId(s.KmkId, true, s.KmkId);
        BEAllocationSource.ValidateHojoId(s.HojoId, true, s.HojoId);
        BEAllocationSource.ValidateShoId(s.ShoId, true, s.ShoId);
        // The Calc account IDs are validated only for an account-based basis, and the calculation
        // code only for a calculation-based basis. Other bases check neither.
        if (AllocationPatternTool.IsAllocationBasisKmk(s.AllocationBasis))
        {
          BEAllocationSource.ValidateKmkId(s.CalcKmkId, true, s.CalcKmkId);
          BEAllocationSource.ValidateHojoId(s.CalcHojoId, true, s.CalcHojoId);
          BEAllocationSource.ValidateShoId(s.CalcShoId, true, s.CalcShoId);
        }
        else if (AllocationPatternTool.IsAllocationBasisCalculation(s.AllocationBasis))
        {
          BEAllocationSource.ValidateCalculationCode(s.CalculationCode, true, s.CalculationCode);
        }
      }

      return true;
    }

    /// <summary>
    /// 配賦パターンの配賦先情報のエラーチェック
    /// </summary>
    /// <param name="pattern"></param>
    /// <returns></returns>
    private bool ValidateDestination(BEAllocationPattern pattern)
    {
      // In basis mode the destination rows are not checked at all here, not even by the entity
      // validators below.
      if (pattern.UseAllocationBasisMode)
      {
        return true;
      }

      // These locals are written inside the nested lambdas. Any and Exists both stop at the first
      // hit, so the row, cell, item name and key all describe the same failing row.
      string errorItemName = string.Empty;
      string errorCell = string.Empty;
      DestinationInfomation errorRow = null;
      KmkHojoShoUniqueKey errorKey = null;

      // Only SelectedDestinationInfoKmkList rows are checked for missing fields. The Bu dictionary
      // entries reach only the entity validators further down.
      if (m_AllocationInfoDict.Values.Any((AllocationInfomation allocationInfo) =>
          {
            var source = allocationInfo.SelectedSourceInfomation.AllocationSource;

            bool result = allocationInfo.SelectedDestinationInfoKmkList.Exists((DestinationInfomation destinationInfo) =>
              {
                var d = destinationInfo.AllocationDestination;

                // The order is Mgr, Bu (only when BuManageMode is not NotManage), account, Hojo or
                // Cyu, then Sho. This matches ValidateInputingDestination.
                if (d.MgrId == 0)
                {
                  errorCell = "MgrCode";
                  errorRow = destinationInfo;
                  errorItemName = ControlTextDefine.GetAllocationDestinationBu(TermTool.会計区分);
                  return true;
                }
                else if (Controller.Comp.BuManageMode != BuManageMode.NotManage && d.BuId == 0)
                {
                  errorCell = "BuCode";
                  errorRow = destinationInfo;
                  errorItemName = ControlTextDefine.GetAllocationDestinationBu(TermTool.事業);
                  return true;
                }

                BEKmk kmk = Controller.Masters.GetKmk(d.KmkId, true);

                if (kmk == null)
                {
                  // An account missing from the master is reported as the account column being
                  // unset.
                  errorCell = "KmkCode";
                  errorRow = destinationInfo;
                  errorItemName = ControlTextDefine.GetAllocationDestinationKmk(false);
                  return true;
                }
                else if (kmk.CombineType == KmkCombineMode.Hojo && kmk.HojoCount > 0 && d.HojoId == 0)
                {
                  // Here a sub-account is required only when the account's CombineType is Hojo. An
                  // account combined with Cyu is checked in the next branch.
                  errorCell = "HojoCode";
                  errorRow = destinationInfo;
                  errorItemName = ControlTextDefine.GetAllocationDestinationKmk(false);
                  return true;
                }
                else if (kmk.CombineType == KmkCombineMode.Cyu && kmk.CyuCount > 0 && d.HojoId == 0)
                {
                  errorCell = "CyuCode";
                  errorRow = destinationInfo;
                  errorItemName = ControlTextDefine.GetAllocationDestinationKmk(false);
                  return true;
                }
                else if (d.ShoId == 0)
                {
                  BEHojoSimple hojo = Controller.Masters.GetHojo(d.HojoId);
                  if (hojo != null && hojo.ShoCount > 0)
                  {
                    // As in ValidateInputingDestination, a zero ShoId fails only when the resolved
                    // sub-account has small accounts.
                    errorCell = "ShoCode";
                    errorRow = destinationInfo;
                    errorItemName = ControlTextDefine.GetAllocationDestinationKmk(false);
                    return true;
                  }
                }
                return false;
              });

            if (result)
            {
              // The key is built from the source's own Kmk, Hojo and Sho IDs so that it can be
              // compared with the tab Tag.
              errorKey = new KmkHojoShoUniqueKey(source.KmkId, source.HojoId, source.ShoId);
            }

            return result;
          }))
      {
        // errorItemName comes from the failing row, so one message format covers every column.
        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。", errorItemName), Controller.ProgramName);

        foreach (TabPage tabPage in TabControl.TabPages)
        {
          if ((KmkHojoShoUniqueKey)tabPage.Tag == errorKey)
          {
            TabControl.SelectedTab = tabPage;
            break;
          }
        }

        // The row index is looked up in the currently selected source's list. If errorRow belongs
        // to another source, IndexOf returns -1 unless the tab switch above has updated
        // m_SelectedAllocationInfomation.
        int errorRowIndex = m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.IndexOf(errorRow);
        // The row highlight is set before SetCellFocus so that the table shows the failing row
        // when input starts.
        m_SelectedAllocationInfomation.SetErrorInputingDestination(errorRowIndex);
        SetCellFocus(errorRowIndex, errorCell);
        return false;
      }

      // ここまで通ったら入力チェック
      foreach (var allocationInfo in m_AllocationInfoDict.Values)
      {
        // Bu dictionary entries are checked only for Mgr, Bu and ratio. ValidateRatio is called on
        // the destination instance, not statically.
        foreach (var keyBu in allocationInfo.SelectedDestinationInfoBuDict)
        {
          var destination = keyBu.Value.AllocationDestination;
          BEAllocationDestination.ValidateMgrId(destination.MgrId, true, destination.MgrId);
          BEAllocationDestination.ValidateBuId(destination.BuId, true, destination.BuId);
          destination.ValidateRatio(destination.Ratio, true, destination.Ratio);
        }
        allocationInfo.SelectedDestinationInfoKmkList.ForEach((DestinationInfomation destinationInfo) =>
          {
            var d = destinationInfo.AllocationDestination;
            BEAllocationDestination.ValidateMgrId(d.MgrId, true, d.MgrId);
            BEAllocationDestination.ValidateBuId(d.BuId, true, d.BuId);
            BEAllocationDestination.ValidateKmkId(d.KmkId, true, d.KmkId);
            BEAllocationDestination.ValidateHojoId(d.HojoId, true, d.HojoId);
            BEAllocationDestination.ValidateShoId(d.ShoId, true, d.ShoId);
            d.ValidateRatio(d.Ratio, true, d.Ratio);
          });
      }

      return true;
    }

    /// <summary>
    /// 未使用配賦先チェック
    /// </summary>
    /// <param name="errorKey"></param>
    /// <param name="errorRow"></param>
    /// <returns></returns>
    private bool ValidateExistsNotUseAllocationDestination(out KmkHojoShoUniqueKey errorKey, out int errorRow)
    {
      // When nothing is found, the caller receives a null key and row -1.
      KmkHojoShoUniqueKey targetKey = null;
      int targetRow = -1;
      // This check applies only in PLKmk mode. Every other mode passes straight through with the
      // defaults.
      if (Controller.Comp.BuManageMode != BuManageMode.PLKmk)
      {
        errorKey = targetKey;
        errorRow = targetRow;
        return true;
      }

      // The key is built once per source before its rows are scanned. targetRow is the row's index
      // within that same source's list. For example, if the third row of the second source fails,
      // the result is the second source's key and row 2.
      bool hasErrorData = m_AllocationInfoDict.Values.Any((AllocationInfomation allocationInfo) =>
        {
          var source = allocationInfo.SelectedSourceInfomation.AllocationSource;
          KmkHojoShoUniqueKey key = Controller.CreateKmkHojoShoUniqueKey(source);
          return allocationInfo.SelectedDestinationInfoKmkList.Exists((DestinationInfomation destinationInfo) =>
            {
              BEAllocationDestination d = destinationInfo.AllocationDestination;

              // ・事業マスタに未登録
              // ・事業集計マスタに未作成（配賦元の科目と異なる場合）
              if (!Controller.ValidateDestinationFromKmkAndBuManageMode(d.MgrId, d.BuId, d.KmkId))
              {
                targetKey = key;
                targetRow = allocationInfo.SelectedDestinationInfoKmkList.IndexOf(destinationInfo);
                return true;
              }
              return false;
            });
        });
      errorKey = targetKey;
      errorRow = targetRow;
      // The result is true when no row failed, so callers branch on a false result.
      return !hasErrorData;
    }

    /// <summary>
    /// （消費）とする配賦元の場合、科目のチェック
    /// </summary>
    /// <param name="errorKey"></param>
    /// <param name="errorRow"></param>
    /// <returns></returns>
    private bool ValidateKmkWhenUnrelatedConsumptionTaxClass(out KmkHojoShoUniqueKey errorKey, out int errorRow)
    {
      KmkHojoShoUniqueKey targetKey = null;
      int targetRow = -1;

      // This has the same shape as ValidateExistsNotUseAllocationDestination, but it runs in every
      // BuManageMode.
      bool hasErrorData = m_AllocationInfoDict.Values.Any((AllocationInfomation allocationInfo) =>
        {
          var source = allocationInfo.SelectedSourceInfomation.AllocationSource;
          KmkHojoShoUniqueKey key = Controller.CreateKmkHojoShoUniqueKey(source);
          return allocationInfo.SelectedDestinationInfoKmkList.Exists((DestinationInfomation destinationInfo) =>
            {
              BEAllocationDestination d = destinationInfo.AllocationDestination;

              // 配賦元の消費税区分コードが（ 消費 ）以外、および配賦パターン登録先の税拔きフラグが 1 以外で配賦先科目以下に【仮受消費税】【仮払消費税】を設定
              if (!Controller.ValidateKmkWhenUnrelatedConsumptionTaxClass(source.TaxClassId, d.KmkId))
              {
                targetKey = key;
                targetRow = allocationInfo.SelectedDestinationInfoKmkList.IndexOf(destinationInfo);
                return true;
              }

              return false;
            });
        });
      errorKey = targetKey;
      errorRow = targetRow;
      return !hasErrorData;
    }

    /// <summary>
    /// 個別登録確認
    /// </summary>
    /// <returns>保存を処理を継続するか</returns>
    private bool ConfirmSaveIndividual()
    {
      bool doContinue = true;

      // 未使用配賦先チェック
      KmkHojoShoUniqueKey errorKey;
      int errorRow;
      // If the user declines at the first confirmation, the second check never runs. If the user
      // accepts, the second check still runs.
      if (!ValidateExistsNotUseAllocationDestination(out errorKey, out errorRow))
      {
        // errorKey and errorRow are passed on only when the check failed, so they are the values
        // the check actually set.
        doContinue = ConfirmSaveIndividualCore(errorKey, errorRow, MessageDefine.GetExistsNotUseAllocationDestination());
        if (!doContinue)
        {
          return doContinue;
        }
      }

      // （消費）とする配賦元の場合、科目のチェック
      if (!ValidateKmkWhenUnrelatedConsumptionTaxClass(out errorKey, out errorRow))
      {
        doContinue = ConfirmSaveIndividualCore(errorKey,errorRow,
          MessageDefine.GetNotKmkWhenUnrelatedConsumptionTaxClassId());
        // The second check's answer is the final result either way.
        return doContinue;
      }

      return doContinue;
    }
    /// <summary>
    /// 個別登録確認共通部分
    /// </summary>
    /// <param name="errorKey"></param>
    /// <param name="errorRow"></param>
    /// <param name="message"></param>
    /// <returns></returns>
    private bool ConfirmSaveIndividualCore(KmkHojoShoUniqueKey errorKey, int errorRow, string message)
    {
      // A yes answer continues the save and changes nothing on screen. Only a no answer moves the
      // view to the problem row.
      if (ShowQuestion(message, false))
      {
        return true;
      }

      foreach (TabPage tabPage in TabControl.TabPages)
      {
        if ((KmkHojoShoUniqueKey)tabPage.Tag == errorKey)
        {
          TabControl.SelectedTab = tabPage;
          break;
        }
      }

      // In basis mode, rows are only scrolled into view in the AllocationDestination column; cell
      // input is not started.
      if (m_SelectedAllocationInfomation.UseAllocationBasis)
      {
        // In basis mode, the table gets focus and is scrolled so the failing row shows in the
        // AllocationDestination column.
        Table.Focus();
        var destinationBuColumn = Table.BodyColumns["AllocationDestination"];
        int destinationBuColumnIndex = Table.BodyColumns.IndexOf(destinationBuColumn);
        Table.EnsureColumnVisible(new System.Drawing.Point(destinationBuColumnIndex, errorRow));
      }
      else
      {
        // In the other mode, the row is highlighted and input starts at its MgrCode cell.
        m_SelectedAllocationInfomation.SetErrorInputingDestination(errorRow);
        SetCellFocus(errorRow, "MgrCode");
      }
      return false;
    }

    /// <summary>
    /// 最後にフォーカスのあった入力項目の状態を記憶します。
    /// </summary>
    /// <returns></returns>
    public FocusInfo BackupLastFocus()
    {
      FocusInfo result;

      // FindFocusedControl may return null. That case reaches the final else below and stores a
      // null FocusedControl, which RestoreLastFocus treats as no saved focus.
      Control target = this.FindFocusedControl(this.Controls);

      if (target is TormetoTable)
      {
        // A negative InputRow means no cell is being edited, so the selected area's row is stored
        // instead.
        if (Table.InputRow < 0)
        {
          result = new FocusInfo()
          {
            FocusedControl = target,
            IsTable = true,
            TableRow = Table.SelectedArea.Y,
            FocusCellName = Table.InputName,
            IsContainedTabPage = true, // タブページ上にフォーカス項目が存在する
            ContainedTabPageTag = TabControl.SelectedTab.Tag,
          };
        }
        else
        {
          // While a cell is being edited, InputRow is the row to restore.
          result = new FocusInfo()
          {
            FocusedControl = target,
            IsTable = true,
            TableRow = Table.InputRow,
            FocusCellName = Table.InputName,
            IsContainedTabPage = true,
            ContainedTabPageTag = TabControl.SelectedTab.Tag,
          };
        }
      }
      else if (target is TabControl)
      {
        // When the tab strip itself has focus, the table fields are set to row 0 and an empty cell
        // name.
        result = new FocusInfo()
        {
          FocusedControl = target,
          IsTable = false,
          TableRow = 0,
          FocusCellName = string.Empty,
          IsContainedTabPage = true,
          ContainedTabPageTag = TabControl.SelectedTab.Tag,
        };
      }
      else if (target is AccCodeSet || target is AccRemCodeSet || target is AllocationResultSetting || target is AccLabeledCodeSetting)
      {
        // Code-set style controls are marked as on a tab page. IsTable keeps its default, so
        // RestoreLastFocus skips the table steps.
        result = new FocusInfo()
        {
          FocusedControl = target,
          IsContainedTabPage = true,
          ContainedTabPageTag = TabControl.SelectedTab.Tag,
        };
      }
      else
      {
        var multiRadioButton = target as TormetoMultiRadioButton;
        if (multiRadioButton != null)
        {
          // A radio group counts as being on a tab page only when its value is an AllocationBasis.
          bool result1 = multiRadioButton.SelectedValue is AllocationBasis;
          result = new FocusInfo()
          {
            FocusedControl = target,
            IsContainedTabPage = result1,
            ContainedTabPageTag = TabControl.SelectedTab.Tag,
          };
        }
        else
        {
          // Other controls leave IsContainedTabPage at its default, but they still record the
          // selected tab's Tag. RestoreLastFocus therefore still switches back to that tab.
          result = new FocusInfo()
          {
            FocusedControl = target,
            ContainedTabPageTag = TabControl.SelectedTab.Tag,
          };
        }
      }

      return result;
    }

    /// <summary>
    /// フォーカスが存在する入力項目を特定し、所属しているタブページ情報をあわせて返します。
    /// フォーカスが存在する入力項目を特定できない場合はnullを返します。
    /// </summary>
    /// <param name="controls"></param>
    /// <returns></returns>
    private Control FindFocusedControl(Control.ControlCollection controls)
    {
      // The search is depth first and returns the first match in collection order. An empty
      // collection gives null.
      Control result = null;

      foreach (Control control in controls)
      {
        // A control that itself has focus and is a tab stop wins before any container test.
        if (control.TabStop && control.Focused)
        {
          result = control;
          break;
        }
        if (control.ContainsFocus)
        {
          // Only these container types are searched further. Any other control that contains
          // focus, such as a composite input, is returned itself rather than its inner child.
          if (control is TormetoFlowLayoutPanel || control is TormetoPanel ||
              control is TabControl || control is TabPage)
          {
            // The loop stops after descending, so a null from the nested search is returned as is
            // and later siblings are not searched.
            result = this.FindFocusedControl(control.Controls);
            break;
          }
          else
          {
            result = control;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// 最後にフォーカスのあった入力項目にフォーカスを再設定します。
    /// </summary>
    /// <remarks>入力項目にフォーカスを再設定できない場合は、
    /// 初期画面にフォーカスを戻します。</remarks>
    public void RestoreLastFocus(bool setFocusFirst)
    {
      // This overload restores from the stored m_FocusInfo field.
      RestoreLastFocus(setFocusFirst, m_FocusInfo);
    }

    /// <summary>
    /// 指定したFocusInfoのもとにフォーカスを再設定します。
    /// </summary>
    /// <remarks>入力項目にフォーカスを再設定できない場合は、
    /// 初期画面にフォーカスを戻します。</remarks>
    public void RestoreLastFocus(bool setFocusFirst, FocusInfo focusInfo)
    {
      // フォーカス情報が存在しない場合は中断します。
      if (focusInfo == null || focusInfo.FocusedControl == null)
      {
        // setFocusFirst picks between focusing the form's first item and removing focus when there
        // is nothing to restore.
        if (setFocusFirst)
        {
          this.FocusFirst();
        }
        else
        {
          this.FocusOut();
        }
        return;
      }

      // 画面の状態をフォーカスの存在する状態に戻します。
      foreach (TabPage p in TabControl.TabPages)
      {
        // The saved page is selected before the focus call. A control on an unselected page is not
        // visible, so its CanFocus would be false.
        if ((KmkHojoShoUniqueKey)p.Tag == (KmkHojoShoUniqueKey)focusInfo.ContainedTabPageTag)
        {
          TabControl.SelectedTab = p;
          break;
        }
      }

      // フォーカスを再設定します。
      if (focusInfo.FocusedControl.CanFocus && focusInfo.FocusedControl.CanSelect)
      {
        // If the control can no longer take focus, the focus call is skipped, but the table
        // adjustments below still run.
        focusInfo.FocusedControl.Focus();
      }

      // テーブルの状態を調整
      if (focusInfo.IsTable)
      {
        // The error-row highlight is set only when the stored row still exists in the source's
        // destination list. Cell focus is attempted regardless.
        if (!string.IsNullOrEmpty(focusInfo.FocusCellName) && SelectedSource != null)
        {
          // For example, with 3 destination rows and a saved TableRow of 5, no highlight is set,
          // but SetCellFocus(5, name) is still called.
          if (SelectedSource.AllocationDestinationList.Count > focusInfo.TableRow)
          {
            m_SelectedAllocationInfomation.SetErrorInputingDestination(focusInfo.TableRow);
          }
          SetCellFocus(focusInfo.TableRow, focusInfo.FocusCellName);

        }
        else if (Table.DataRowCount > focusInfo.TableRow)
        {
          // Without a saved cell name, only the input frame moves, to column 0 of the saved row,
          // and only if that row exists.
          Table.InputFrame = new System.Drawing.Point(0, focusInfo.TableRow);
        }
      }
    }

    /// <summary>
    /// 配賦先情報のクリップボードヘッダー部の項目リスト取得
    /// </summary>
    /// <returns></returns>
    private List<string> GetClipboardHeaderItemNameList()
    {
      // Twelve header names. Their order is the column order of the copied text, and the first
      // four come from TextFileHeaderName.
      return new List<string>()
      {
        TextFileHeaderName.AllocationTargetMgrCode, 
        TextFileHeaderName.AllocationTargetMgrName, 
        TextFileHeaderName.NpcAllocationTargetBuCode, 
        TextFileHeaderName.NpcAllocationTargetBuName, 
        "比率", 
        "配賦先科目コード", 
        "配賦先科目名", 
        "配賦先補助・中科目コード", 
        "配賦先補助・中科目名", 
        "配賦先小科目コード", 
        "配賦先小科目名", 
        "比率（科目）",
      };
    }

    /// <summary>
    /// A null list copies nothing. An empty list still copies the header line.
    /// </summary>
    void SetClipboardInputSlipList(List<BEAllocationDestination> allocationDestinationList)
    {
      if (allocationDestinationList == null) return;

      StringBuilder clipboardText = new StringBuilder();
      IDataObject dataObject = new DataObject();

      // ヘッダー部
      List<string> itemNameList = GetClipboardHeaderItemNameList();
      // Every name but the last is followed by a tab, and the last by a newline. For example, a
      // three-name list gives "A", tab, "B", tab, "C", newline.
      itemNameList.ForEach((item) =>
      {
        // IndexOf returns the first match, so a duplicate header name would be given a tab even if
        // it were the last item. The current names are all distinct.
        if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
        {
          clipboardText.Append(item + '\t');
        }
        else
        {
          clipboardText.Append(item + Environment.NewLine);
        }
      });

      // ボディー部
      dataObject.SetData(GetClipboardInputSlipText(clipboardText, allocationDestinationList));
      // GetClipboardInputSlipText appends the body rows to the same builder. The resulting data
      // object is handed to ClipboardHelper with this form and the client info.
      ClipboardHelper.SetDataObject(dataObject, this, Controller.ClientInfo);
    }
  }
}
