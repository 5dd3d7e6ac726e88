/*
 * Writes master values (department, tax class, summary, money, numbers, tax amount) into the
 * journal grid cells and mirrors each one into m_DisplayEntity. It also validates codes typed into
 * cells by looking them up in Controller.JournalMasters before passing them to the SetMaster*
 * setters. Each validator returns false when a lookup fails. Otherwise it hands the found record
 * to a setter, which updates both the cell and the entity and usually calls
 * Controller.BeginChanged to mark the slip as being edited. A tax-class change can re-derive the
 * tax calculation mode, and it always ends in CalcTax. CalcTax picks the side to tax, resolves
 * rounding and shows the result through SetTaxMoney, while two predicates decide whether the tax
 * cell and automatic reference are enabled.
 */
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.Ctrl;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Pub;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Logger;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A250
{
  public partial class MainForm : JournalCommonClientBase
  {

    #region パブリックメソッド(プロパティセット)

    #region SetMasterBuForSave
    /// <summary>
    /// 部門の設定（チェックしない時は素のままで値が返る仕様）
    /// </summary>
    /// <param name="row">行番号</param>
    /// <param name="beKmk">借方の科目</param>
    /// <param name="isMain">true：借方</param>
    private void SetMasterBuForSave(int row, BEKmk beKmk, bool isMain)
    {
      // A null account is treated as a caller error and throws, instead of clearing the department
      // cells.
      if (beKmk == null)
        throw new TormetoArgumentException("科目に null が設定されています。");

      // With MgrId zero the method returns before touching any cell or the entity, so the existing
      // department values stay as they are.
      if (Controller.MgrId == 0)
        return;

      //部門が見つからないときはnullが返ります
      //自動設定部門なら他に自動設定部門が無いかを調べます
      BEBu bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(beKmk.Id), true);
      // bu is passed by ref, so the null check below sees whatever AdjustAutoSetBu leaves in it,
      // not the raw lookup result.
      AdjustAutoSetBu(ref bu, isMain);
      // Fallback: if no department came from the account's initial department, the common
      // department for MgrId is tried and adjusted in the same way.
      if (bu == null)
      {
        //共通部門の中からの自動設定部門を取得する
        bu = Controller.JournalMasters.GetCommonBu(Controller.MgrId, true);
        AdjustAutoSetBu(ref bu, isMain);
      }

      if (bu != null)
      {
        // isMain selects the Main* cells and MainBuId; otherwise the BuCode/BuName cells and
        // MatchBuId are used.
        if (isMain)
        {
          // The code cell is written in every slip style, but the name cell only in Full style.
          SetCellValue(row, "MainBuCode", bu.Code);
          //伝票スタイルによって値を補完する
          if (Controller.DisplaySlipStyle == DisplaySlipStyle.Full)
            SetCellValue(row, "MainBuText", bu.Name);
          m_DisplayEntity.MainBuId = bu.Id;
        }
        else
        {
          SetCellValue(row, "BuCode", bu.Code);
          //伝票スタイルによって値を補完する
          if (Controller.DisplaySlipStyle == DisplaySlipStyle.Full)
            SetCellValue(row, "BuName", bu.Name);
          m_DisplayEntity.MatchBuId = bu.Id;
        }
      }
      else
      {
        //部門が取得できなかったらクリアする
        if (isMain)
        {
          // When no department is found, both cells and the id are cleared, so a department left
          // over from an earlier account is not kept.
          SetCellValue(row, "MainBuCode", string.Empty);
          //伝票スタイルによって値を補完する
          if (Controller.DisplaySlipStyle == DisplaySlipStyle.Full)
            SetCellValue(row, "MainBuText", string.Empty);
          m_DisplayEntity.MainBuId = 0;
        }
        else
        {
          SetCellValue(row, "BuCode", string.Empty);
          //伝票スタイルによって値を補完する
          if (Controller.DisplaySlipStyle == DisplaySlipStyle.Full)
            SetCellValue(row, "BuName", string.Empty);
          m_DisplayEntity.MatchBuId = 0;
        }
      }
    }
    #endregion

    #region SetMasterTaxClass
    /// <summary>
    /// 表の各マスタを入力する。
    /// </summary>
    /// <param name="row"></param>
    /// <param name="taxClass"></param>
    /// <param name="isMain"></param>
    private void SetMasterTaxClass(int row, BETaxClass taxClass, bool isMain)
    {
      // The id before the change is captured so the code below can tell whether the tax class
      // really changed.
      int oldTaxClassId = 0;

      // A null tax class clears both the code and name cells in any slip style and sets the side's
      // id to 0.
      if (taxClass == null)
      {
        // nullの場合はセルをクリアして終了
        if (isMain)
        {
          oldTaxClassId = m_DisplayEntity.MainTaxClassId;
          SetCellValue(row, "MainTaxClassCode", string.Empty);
          SetCellValue(row, "MainTaxClassName", string.Empty);
          m_DisplayEntity.MainTaxClassId = 0;
        }
        else
        {
          oldTaxClassId = m_DisplayEntity.MatchTaxClassId;
          SetCellValue(row, "TaxClassCode", string.Empty);
          SetCellValue(row, "TaxClassName", string.Empty);
          m_DisplayEntity.MatchTaxClassId = 0;
        }
      }
      else
      {
        if (isMain)
        {
          oldTaxClassId = m_DisplayEntity.MainTaxClassId;

          // Input style shows only the code, and Full style blanks the code cell and shows the
          // name. Any other style writes no cell but still stores the id below.
          switch (Controller.DisplaySlipStyle)
          {
            case DisplaySlipStyle.Input:
              SetCellValue(row, "MainTaxClassCode", taxClass.Code);
              break;
            case DisplaySlipStyle.Full:
              SetCellValue(row, "MainTaxClassCode", string.Empty);
              SetCellValue(row, "MainTaxClassName", taxClass.Name);
              break;
          }
          m_DisplayEntity.MainTaxClassId = taxClass.Id;
        }
        else
        {
          oldTaxClassId = m_DisplayEntity.MatchTaxClassId;

          switch (Controller.DisplaySlipStyle)
          {
            case DisplaySlipStyle.Input:
              SetCellValue(row, "TaxClassCode", taxClass.Code);
              break;
            case DisplaySlipStyle.Full:
              SetCellValue(row, "TaxClassCode", string.Empty);
              SetCellValue(row, "TaxClassName", taxClass.Name);
              break;
          }
          m_DisplayEntity.MatchTaxClassId = taxClass.Id;
        }
      }

      // 税区分を変更したら、消費税計算区分を適正化する
      if (isMain)
      {
        // The mode is re-derived only on a real change. Re-selecting the same class (old id 5, new
        // id 5) keeps the current TaxCalcMode. A cleared class passes null for that side into
        // GetValidTaxCalcMode.
        if (m_DisplayEntity.MainTaxClassId != oldTaxClassId)
        {
          var matchTaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
          m_DisplayEntity.TaxCalcMode = GetValidTaxCalcMode(taxClass, matchTaxClass, m_DisplayEntity.MainTaxCalcMode, m_DisplayEntity.MatchTaxCalcMode);
          // Marks the slip as being edited after the calculation mode may have changed.
          Controller.BeginChanged();
        }
      }
      else
      {
        if (m_DisplayEntity.MatchTaxClassId != oldTaxClassId)
        {
          // Mirror of the main-side branch: the other side's class is looked up by id, and the new
          // class is passed as the match argument.
          var mainTaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
          m_DisplayEntity.TaxCalcMode = GetValidTaxCalcMode(mainTaxClass, taxClass, m_DisplayEntity.MainTaxCalcMode, m_DisplayEntity.MatchTaxCalcMode);
          Controller.BeginChanged();
        }
      }
      // バインドしている税金額を再計算し、画面に反映する
      CalcTax(row);
    }
    #endregion

    #region SetMasterRem
    /// <summary>
    /// Convenience overload that always writes the cell as well.
    /// </summary>
    private void SetMasterRem(int row, string remText)
    {
      SetMasterRem(row, remText, true);
    }
    /// <summary>
    /// With isSetCellValue false, only the entity and the edited flag are updated and the cell
    /// keeps its current content.
    /// </summary>
    private void SetMasterRem(int row, string remText, bool isSetCellValue)
    {
      // A null text becomes an empty string, so both the cell and the length adjustment receive a
      // string.
      string value = remText ?? "";
      if (isSetCellValue)
        SetCellValue(row, "RemText", value);
      // The cell holds the full text, while Summary gets the result of AdjustRemTextLength, so the
      // two can differ.
      m_DisplayEntity.Summary = JournalCommonTools.AdjustRemTextLength(value);
      //伝票編集中を伝える（再計算を行うと上書きされるのでここで行う）
      if (Controller != null)
        Controller.BeginChanged();
    }
    /// <summary>
    /// 表の内部データに摘要を設定する（表示もされる）
    /// </summary>
    /// <param name="row"></param>
    /// <param name="rem"></param>
    private void SetMasterRem(int row, BERem rem)
    {
      //摘要をクリアする
      if (rem == null)
      {
        // A null summary master clears both the cell and Summary; the slip is still marked as
        // changed below.
        SetCellValue(row, "RemText", string.Empty);
        m_DisplayEntity.Summary = string.Empty;
      }
      else
      {
        //摘要文字列を生成する
        string summary = string.Empty;
        //摘要コードを入力した場合は既に入力された摘要に追加する
        if (Table.InputName == "RemCode")
        {
          // When the input cell is RemCode, the master name is appended to the current text. For
          // example, "Rent " plus the name "Office" gives "Rent Office", and an empty (null) cell
          // gives just the name.
          object value = GetCellValue(row, "RemText");
          string adjustedSummary = value != null ? value.ToString() + rem.Name : rem.Name;
          summary = adjustedSummary;
          summary = adjustedSummary;
        }
        else if (Table.InputName == "RemText")
        {
          //上書きしただけで補完はしない
          summary = ClTool.AdjastRemText(Table.GetInputCellState(), rem.Name);
        }

        // If the input cell is neither RemCode nor RemText, summary is still empty here, so the
        // cell and Summary are cleared.
        SetCellValue(row, "RemText", summary);
        m_DisplayEntity.Summary = JournalCommonTools.AdjustRemTextLength(summary);
      }
      // This is reached for both clearing and setting, so either path marks the slip as being
      // edited.
      if (Controller != null)
        Controller.BeginChanged();
    }
    #endregion

    #region SetMoney
    /// <summary>
    /// 表の金額を入力する。
    /// 売買時税益はＤＢにある金額をセットするのにこちらのルーチンを使っている。
    /// </summary>
    /// <param name="row"></param>
    /// <param name="money"></param>
    /// <param name="isLeft"></param>
    private void SetMoney(int row, decimal money, bool isLeft)
    {
      // A zero amount clears that side's money, tax money and mode-marker cells; entity Money
      // still becomes 0 at the end.
      if (money == 0)
      {
        if (isLeft)
        {
          SetCellValue(row, "LeftMoney", string.Empty);
          SetCellValue(row, "LeftTaxMoney", string.Empty);
          SetCellValue(row, "LeftTaxCalcMode", string.Empty);
        }
        else
        {
          SetCellValue(row, "RightMoney", string.Empty);
          SetCellValue(row, "RightTaxMoney", string.Empty);
          SetCellValue(row, "RightTaxCalcMode", string.Empty);
        }
      }
      else
      {
        // A nonzero amount goes into one side's cell only; the opposite side's cell is not cleared
        // here.
        if (isLeft)
          SetCellValue(row, "LeftMoney", money);
        else
          SetCellValue(row, "RightMoney", money);

        // If the amount was entered on the side that does not match MainDrCrMode, the mode is
        // flipped (Dr to Cr or Cr to Dr), so the main side follows where the user typed.
        if (isLeft != DefineLeftRight(m_DisplayEntity.MainDrCrMode))
        {
          //入力された側へ借方貸方をシフトしてやる
          m_DisplayEntity.MainDrCrMode =
            m_DisplayEntity.MainDrCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr;
        }
      }
      // The entity keeps one amount whichever side it was typed on; the side is carried by
      // MainDrCrMode.
      m_DisplayEntity.Money = money;
    }
    #endregion

    #region SetNumber1
    /// <summary>
    /// 番号１
    /// </summary>
    /// <param name="row"></param>
    /// <param name="number1"></param>
    private void SetNumber1(int row, string number1)
    {
      // Cell and entity receive the same value unchanged, with no check, so null is passed through
      // as it is.
      SetCellValue(row, "Number1", number1);
      m_DisplayEntity.Number1 = number1;
    }
    #endregion

    #region SetNumber2
    /// <summary>
    /// 番号２
    /// </summary>
    /// <param name="row"></param>
    /// <param name="number2"></param>
    private void SetNumber2(int row, string number2)
    {
      // Same pattern as SetNumber1, for the second number field.
      SetCellValue(row, "Number2", number2);
      m_DisplayEntity.Number2 = number2;
    }
    #endregion

    #region SetTaxMoney
    /// <summary>
    /// 税金額を表示する
    /// </summary>
    private void SetTaxMoney(int row, decimal taxMoney, TaxCalcMode taxCalcMode, bool isLeft)
    {
      // The marker "(" stands for In and ">" for Predefine. Every other mode shows nothing.
      if (taxMoney == 0)
      {
        // A zero amount clears both the amount and the marker whatever the mode is, so In mode
        // with 0 tax shows nothing.
        if (isLeft)
        {
          SetCellValue(row, "LeftTaxMoney", string.Empty);
          SetCellValue(row, "LeftTaxCalcMode", string.Empty);
        }
        else
        {
          SetCellValue(row, "RightTaxMoney", string.Empty);
          SetCellValue(row, "RightTaxCalcMode", string.Empty);
        }
      }
      else
      {
        if (isLeft)
        {
          // The amount is written first, then the marker cell is chosen from taxCalcMode.
          SetCellValue(row, "LeftTaxMoney", taxMoney);
          if (taxCalcMode == TaxCalcMode.In)
          {
            SetCellValue(row, "LeftTaxCalcMode", "(");
          }
          else if (taxCalcMode == TaxCalcMode.Predefine)
          {
            SetCellValue(row, "LeftTaxCalcMode", ">");
          }
          else
          {
            SetCellValue(row, "LeftTaxCalcMode", string.Empty);
          }
        }
        else
        {
          SetCellValue(row, "RightTaxMoney", taxMoney);
          if (taxCalcMode == TaxCalcMode.In)
          {
            SetCellValue(row, "RightTaxCalcMode", "(");
          }
          else if (taxCalcMode == TaxCalcMode.Predefine)
          {
            SetCellValue(row, "RightTaxCalcMode", ">");
          }
          else
          {
            SetCellValue(row, "RightTaxCalcMode", string.Empty);
          }
        }
      }
      // The entity stores the tax amount even when it is zero and the cells were cleared.
      m_DisplayEntity.TaxMoney = taxMoney;
    }
    #endregion

    #endregion

    #region プライベートメソッド

    #region SwitchTaxClassForInvoice
    /// <summary>
    /// 参照親の登録番号取得期間の判定がして、元の税区分をインボイスありなしの税区分に切り替える
    /// </summary>
    /// <param name="taxClass"></param>
    /// <returns></returns>
    private BETaxClass SwitchTaxClassForInvoice(BETaxClass taxClass)
    {
      // A null tax class is returned as it is, without any sub-account check.
      if (taxClass == null) return taxClass;

      // 返却用
      BETaxClass returnClass = taxClass;

      // 双方にマスタ参照がない場合は元の税区分のまま
      if (JournalCommonTools.IsReferableHojoIdForInvoice(m_DisplayEntity.MatchHojoId, Controller.JournalMasters))
        returnClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, m_DisplayEntity.Date, m_DisplayEntity.MatchHojoId, Controller.JournalMasters);
      else if (JournalCommonTools.IsReferableHojoIdForInvoice(m_DisplayEntity.MainHojoId, Controller.JournalMasters))
        returnClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, m_DisplayEntity.Date, m_DisplayEntity.MainHojoId, Controller.JournalMasters);
      // The match side wins. When both sides' sub-accounts are referable, only MatchHojoId and the
      // slip date decide the switch. When neither is referable, the original class is returned.
      return returnClass;
    }
    #endregion

    #region バリデートメソッド
    /// <summary>
    /// 入力された文字列は日付であるかどうか
    /// </summary>
    /// <param name="row"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    private bool ValidateDate(int row, IntDate date)
    {
      // ret stays true unless the date falls outside the range and the user declines the
      // confirmation.
      bool ret = true;

      //割り込み入力は伝票日付範囲外も可能にする
      IntDate adjustedDate = ClCommon.ClTool.AdjustDate(Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate, date);
      // The range check uses the date adjusted to the company period, but SetDate below receives
      // the original date. Answering no returns false without calling SetDate.
      if (RangeDate.FromIntDate > adjustedDate || RangeDate.ToIntDate < adjustedDate)
      {
        ret = TormetoMessageBox.ShowQuestion(this,
          string.Format("{0}が伝票日付範囲外に設定されていますがよろしいですか？", "伝票日付"), ProgramName, true);
      }

      // A declined confirmation rejects the input and leaves the entity's date unchanged.
      if (!ret)
        return ret;

      //基本機能に返す
      SetDate(row, date);

      return ret;
    }

    /// <summary>
    /// 科目が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateKmk(int row, string code)
    {
      BEKmk beKmk = null;

      // The account is looked up by the typed code; the meaning of the boolean argument depends on
      // JournalMasters.
      beKmk = Controller.JournalMasters.GetKmk(code, true);

      // An unknown account code rejects the input and leaves the current account untouched.
      if (beKmk == null)
        return false;

      // A found account is passed to SetMasterMatchKmk, which stores it on the match side.
      SetMasterMatchKmk(row, beKmk, true, true);

      return true;
    }

    /// <summary>
    /// 貸方の補助が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateHojo(int row, string code)
    {
      // A sub-account can only be entered once a match account is set; with MatchKmkId zero the
      // input is rejected.
      int kmkId = m_DisplayEntity.MatchKmkId;
      if (kmkId == 0)
        return false;

      // 科目により補助区分を絞り込む。
      BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);
      // The lookup is scoped to the account's id, so the same code under a different account is
      // not matched.
      BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);

      if (hojo == null)
        return false;

      // Any sub-account type found under the account is accepted here, unlike ValidateCyu.
      SetMasterMatchHojo(row, hojo, true);

      return true;
    }

    /// <summary>
    /// 貸方の中が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateCyu(int row, string code)
    {
      // Unlike ValidateHojo, a zero id is not checked up front; the input is rejected only if the
      // account lookup returns null.
      int kmkId = m_DisplayEntity.MatchKmkId;
      BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

      if (kmk == null)
        return false;

      // 科目により補助区分を絞り込む。
      BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);
      // Only a Cyu-type record is accepted; a code that resolves to another type is rejected.
      if (hojo == null || hojo.HojoType != HojoType.Cyu)
        return false;

      // セットする
      SetMasterMatchHojo(row, hojo, true);

      return true;
    }

    /// <summary>
    /// 貸方の小が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateSho(int row, string code)
    {
      // A Sho entry needs its parent, the record stored in MatchHojoId, to be of type Cyu.
      int hojoId = m_DisplayEntity.MatchHojoId;
      BEHojo parentHojo = Controller.JournalMasters.GetHojo(hojoId);
      if (parentHojo == null || parentHojo.HojoType != HojoType.Cyu)
        return false;

      // 補助により内訳区分を絞り込む。
      BEHojo hojo = Controller.JournalMasters.GetSho(code, parentHojo.Id);
      // The lookup is scoped to the parent's id, and the result must be of type Sho.
      if (hojo == null || hojo.HojoType != HojoType.Sho)
        return false;

      // セットする
      SetMasterMatchSho(row, hojo);

      return true;
    }

    /// <summary>
    /// 税区分が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateTaxClass(int row, string cellName, string code)
    {
      //マスタに問い合わせる
      BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(code);
      if (taxClass == null)
        return false;

      // Any cell name other than MainTaxClassCode is treated as the match side.
      if (cellName == "MainTaxClassCode")
        SetMasterTaxClass(row, taxClass, true);
      else
        SetMasterTaxClass(row, taxClass, false);

      return true;
    }

    /// <summary>
    /// 部門が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="cellName"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateBu(int row, string cellName, string code)
    {
      // bu stays null for an empty code; SetMasterBu then receives null and the department is
      // cleared rather than rejected.
      BEBu bu = null;

      //何も入力されていなければ部門をクリアする
      if (!string.IsNullOrEmpty(code))
      {
        //マスタに問い合わせる
        bu = Controller.JournalMasters.GetBu(code, true, Controller.MgrId);
        // For the main department, when the header MainBu is a group with a nonzero id, the found
        // department must appear in that group's ExpandIdList; otherwise it is treated as not
        // found.
        if (bu != null && cellName == "MainBuCode" && this.MainBu.BuId != 0 && this.MainBu.IsGroup
          && !(Controller.BuGroupList.First(target => target.Id == this.MainBu.BuId).ExpandIdList.Exists(id => id == bu.Id)))
        {
          bu = null;
        }
        if (bu == null)
          return false;
      }
      // cellName selects the side; only the last boolean argument differs between the two calls.
      if (cellName == "MainBuCode")
        SetMasterBu(row, bu, true, true, true);
      else
        SetMasterBu(row, bu, true, true, false);

      return true;
    }

    /// <summary>
    /// 摘要が変更された
    /// </summary>
    /// <param name="row"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    private bool ValidateRem(int row, string code)
    {
      // 摘要マスタを取得
      BERem beRem = Controller.JournalMasters.GetRem(code);
      // An unknown summary code is not rejected: the method returns true and the typed text stays
      // in the cell.
      if (beRem != null)
        SetMasterRem(row, beRem);

      return true;
    }
    #endregion

    #region セル入力判定メソッド

    /// <summary>
    /// 税金額セルへの入力可不可を判断する。
    /// </summary>
    /// <returns></returns>
    private bool IsEnableTaxMoneyCell()
    {
      // 参照のみモードでは入力できない。
      if (!Controller.RefAndInputSetting.CanEditTaxMoney)
        return false;

      // 税計算しないようになっている場合は入力できない。
      if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.No)
        return false;

      // 借方・貸方とも非課税のマスタが設定されていたらセルを入力不可にする
      BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
      // The check falls back to the match side when the main side has no class or a zero rate. The
      // cell is disabled only when neither side has a taxed class.
      if (taxClass == null || taxClass.Rate == 0)
      {
        taxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
        if (taxClass == null || taxClass.Rate == 0)
          return false;
      }

      // Even with a taxed class, the cell stays disabled until a nonzero amount is entered.
      if (m_DisplayEntity.Money == 0)
        return false;
      return true;
    }

    /// <summary>
    /// 自動参照が有効なタイミング
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool IsEnableAutoRef()
    {
      // ステータスが、「新規」でないときは自動参照を行えない
      if ((this.Controller == null) || (null == m_DisplayEntity) || (m_DisplayEntity.SlipState != SlipState.New))
        return false;

      // A negative InputRow means there is no current input row. The main department is allowed
      // only when the header MainBu is a specific non-group department.
      if (Table.InputRow < 0)
        return false;

      // 部門
      if ((m_DisplayEntity.MainBuId != 0) &&
            (this.MainBu.IsGroup || this.MainBu.BuId == 0))
        return false;
      // Each tax class, account, sub-account and department on the match side, and the main tax
      // class, must still be empty.
      if (m_DisplayEntity.MainTaxClassId != 0)
        return false;
      // 貸方科目
      if (m_DisplayEntity.MatchKmkId != 0)
        return false;
      if (m_DisplayEntity.MatchHojoId != 0)
        return false;
      if (m_DisplayEntity.MatchShoId != 0)
        return false;
      // 貸方部門
      if (m_DisplayEntity.MatchBuId != 0)
        return false;

      if (m_DisplayEntity.MatchTaxClassId != 0)
        return false;

      //金額が未入力で
      if (m_DisplayEntity.Money != 0)
        return false;

      //自動参照仕訳を持っているときに
      if (Controller.AutoList.Count <= 0)
        return false;

      // Reached only for a new slip with an input row, empty masters, zero money and at least one
      // auto-reference entry.
      return true;
    }
    #endregion

    /// <summary>
    /// 税金額を計算して表に反映する
    /// </summary>
    /// <param name="row"></param>
    private void CalcTax(int row)
    {
      //税金額計算は借方の税区分が課税なら借方、そうでなければ貸方の科目・税区分に対して行う
      decimal money = 0m;
      decimal taxMoney = 0m;
      int kmkId = 0;
      // true means the tax is computed on the main side; the value is passed to SetTaxCellColor to
      // colour the tax cell.
      bool taxCalcTarget = true;
      BETaxClass taxClass = null;
      TaxCalcMode taxCalcMode = TaxCalcMode.Invalid;
      TaxRoundType taxRoundType = TaxRoundType.Invalid;

      //表示する側は借方の貸借区分で決める
      bool isLeft = DefineLeftRight(m_DisplayEntity.MainDrCrMode);

      // 借方科目が税金計算対象外でなければ
      kmkId = m_DisplayEntity.MainKmkId;
      // The main side is tried first. Both sides share the single Money value, so only the account
      // and tax class change.
      money = m_DisplayEntity.Money;
      taxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
      // A main-side class that is missing or has a zero rate hands the calculation to the match
      // side.
      if (taxClass == null || taxClass.Rate == 0)
      {
        // 借方の税区分が空なら、貸方の科目・金額などから算出する
        kmkId = m_DisplayEntity.MatchKmkId;
        money = m_DisplayEntity.Money;
        taxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
        // Only a missing match class stops here; a zero-rate match class still goes on to
        // CalcTaxMoney.
        if (taxClass == null)
        {
          // This and the other early returns clear the tax display but leave TaxOrgMoney and the
          // cell colour as they were.
          SetTaxMoney(row, 0, TaxCalcMode.No, isLeft);

          return;
        }

        // 科目補助ごとに端数処理区分を設定する
        BEKmk kmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
        // A missing account or a consumption-tax account shows no tax on the match side.
        if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
        {
          SetTaxMoney(row, 0, TaxCalcMode.No, isLeft);
          return;
        }

        // 科目に設定された補助数が０の場合科目の端数処理、未設定なら会社設定の端数処理を使用する
        // 補助がある場合は以下の順に設定された端数処理を使用する
        // ・補助に設定された端数処理区分
        // ・科目に設定された端数処理区分
        // ・会社に設定された端数処理区分
        if (kmk.HojoCount == 0)
        {
          // Rounding order is sub-account, then account, then company. For example, an account
          // with no sub-accounts and an Invalid round mode uses the company's mode.
          if (kmk.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = kmk.TaxRoundMode;
          else
            taxRoundType = Controller.XComp.Comp.TaxRoundMode;
        }
        else
        {
          BEHojo hojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
          // When the sub-account is missing or its mode is Invalid, the account's mode is tried
          // next, then the company's.
          if (hojo != null && hojo.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = hojo.TaxRoundMode;
          else if (kmk.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = kmk.TaxRoundMode;
          else
            taxRoundType = Controller.XComp.Comp.TaxRoundMode;
        }

        // Records that the tax was computed on the match side.
        taxCalcTarget = false;
      }
      else
      {
        // 借方の科目・補助から端数処理区分を決める
        BEKmk kmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
        // Same account checks as on the match side, applied to the main account.
        if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
        {
          SetTaxMoney(row, 0, TaxCalcMode.No, isLeft);
          return;
        }

        if (kmk.HojoCount == 0)
        {
          if (kmk.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = kmk.TaxRoundMode;
          else
            taxRoundType = Controller.XComp.Comp.TaxRoundMode;
        }
        else
        {
          BEHojo hojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MainHojoId);
          if (hojo != null && hojo.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = hojo.TaxRoundMode;
          else if (kmk.TaxRoundMode != TaxRoundType.Invalid)
            taxRoundType = kmk.TaxRoundMode;
          else
            taxRoundType = Controller.XComp.Comp.TaxRoundMode;
        }
      }

      // 貸方側で計算する場合、Predefine は In として計算する
      if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Predefine && taxCalcTarget == false)
      {
        // For example, a Predefine slip taxed on the match side is computed as tax-included (In).
        taxCalcMode = TaxCalcMode.In;
      }
      else
      {
        taxCalcMode = m_DisplayEntity.TaxCalcMode;
      }

      // A zero account id, a zero amount or mode No leaves taxMoney at 0, which clears the cells.
      // The displayed marker still uses the entity's own mode, so a match-side Predefine shows its
      // Predefine marker.
      if (kmkId != 0 && money != 0 && taxCalcMode != TaxCalcMode.No)
      {
        // The company settings are passed along with the amount, class, mode and rounding type to
        // compute the tax.
        taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, taxCalcMode, taxRoundType, Controller.Comp);
      }

      //税金額を表示する
      SetTaxMoney(row, taxMoney, m_DisplayEntity.TaxCalcMode, isLeft);
      //計算した税金額を保持する
      m_DisplayEntity.TaxOrgMoney = taxMoney;
      // 税金額セルの色を変更する
      SetTaxCellColor(row, taxCalcTarget);
    }
    #endregion

  }
}
