/*
 * Keeps the allocation destination grid cells and the matching m_DataList entries in step for the
 * match Bu, temp Kmk in-tran type, summary text, money, tax, Bu and Kmk ratios and journal
 * numbers. It also recomputes the derived amounts, the footer balances and the percentages. Row
 * setters write the cell and the backing data together. The Update* methods run after a row's Mgr
 * or Bu changes: they inherit a value from another row in the new group, then refresh the layout
 * from that group's top row and from the old group's top row. The SetSame* methods push a value to
 * every row sharing the Mgr or Bu, marking each row through SetRow. Throughout, a row index is
 * data.LineNumber - 1.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 振替伝票入力画面
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region ◆◇◆ マスタ制御 ◆◇◆

        /// <summary>
        /// 課セットの共通事業を設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="bu">事業</param>
        /// <param name="updateSameMatchBu">同じ課セットの共通事業を更新する場合はTrue</param>
        private void SetMasterMatchBu(int row, BEBu bu, bool updateSameMatchBu)
        {
            // A null bu clears both match Bu text cells and stores a match Bu id of 0; otherwise
            // the code, name and Id are copied from bu.
            if (bu == null)
            {
                SetCellValue(row, GetBuTextCellCode(false), string.Empty);
                SetCellValue(row, GetBuTextCellName(false), string.Empty);
                SetBuId(row, false, 0);
            }
            else
            {
                SetCellValue(row, GetBuTextCellCode(false), bu.Code);
                SetCellValue(row, GetBuTextCellName(false), bu.Name);
                SetBuId(row, false, bu.Id);
            }

            // SetSameMatchBu calls back into this method with updateSameMatchBu false, so the
            // propagation stops after one pass instead of recursing.
            if (updateSameMatchBu)
                SetSameMatchBu(row, bu);
        }

        /// <summary>
        /// 課セットの共通事業を一時仮科目使用区分に従って更新する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="oldBuId">変更前事業のID</param>
        private void UpdateTempKmkItem(int row, int oldBuId)
        {
            // Runs after the row's Bu changes from oldBuId. The scan inherits the match Bu and
            // in-tran type from another row in the new Mgr/Bu group and marks every group row for
            // the temp Kmk item. It also remembers the lowest-numbered row still on the old Bu, so
            // both groups' layouts can be refreshed.
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;
            int targetBuId = 0;
            InTranType targetInTran = InTranType.None;
            BEInputSlipAllocationData oldBuData = null;

            m_DataList.ForEach(data =>
            {
                // 修正前の事業を使用している行
                if (data.BuId == oldBuId)
                {
                    // Keeps the old-Bu row with the smallest LineNumber; such rows return here and
                    // are never treated as part of the new group.
                    if (oldBuData == null || oldBuData.LineNumber > data.LineNumber)
                    {
                        oldBuData = data;
                    }
                    return;
                }

                if (data.MgrId != mgrId)
                    return;

                if (data.BuId != buId)
                    return;

                // Only other group rows supply targetBuId and targetInTran; once a nonzero
                // MatchBuId is found later rows are ignored, but a row whose MatchBuId is 0 lets
                // the next row overwrite both values.
                if (row != data.LineNumber - 1 && targetBuId == 0)
                {
                    targetBuId = data.MatchBuId;
                    targetInTran = data.TempKmkInTranType;
                }

                SetRow(data.LineNumber - 1, InputItemType.TempKmkItem);

                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;
            });

            // With no inherited MatchBuId the row's own Bu becomes its match Bu; when match Bu is
            // disabled for the row it is cleared instead. Passing false means only this row
            // changes.
            if (IsMatchBuEnabled(row))
                SetMasterMatchBu(row, Controller.JournalMasters.GetBu(targetBuId == 0 ? buId : targetBuId, false), false);
            else
                SetMasterMatchBu(row, null, false);

            // targetInTran stays None when no other row in the group was found.
            SetInTranType(row, true, targetInTran, false);// 全行々設定はしない

            // 変更行以前の同じ課の行列のレイアウトをリフレッシュ
            RemoveRowColumn(topRowIndex, InputItemType.TempKmkItem);

            // 修正によって事業を使用しない行
            if (oldBuData != null)
                RemoveRowColumn(oldBuData.LineNumber - 1, InputItemType.TempKmkItem);
        }

        /// <summary>
        /// 課セットの共通事業を全て設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="matchBu">事業</param>
        private void SetSameMatchBu(int row, BEBu matchBu)
        {
            // The group is the rows sharing both the changed row's Mgr and Bu; the changed row
            // itself is only marked, not rewritten.
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;

            m_DataList.ForEach(data =>
            {
                // Rows whose match Bu is disabled are skipped before any other test, so they are
                // neither updated nor marked by SetRow.
                if (!IsMatchBuEnabled(data.LineNumber - 1))
                    return;

                if (data.MgrId != mgrId)
                    return;

                if (data.BuId != buId)
                    return;

                if (row != data.LineNumber - 1)
                {
                    // A null matchBu clears the other rows' match Bu and stores id 0 for them as
                    // well.
                    SetMasterMatchBu(data.LineNumber - 1, matchBu, false);//既定の事業を予め入れておく
                    SetBuId(data.LineNumber - 1, false, matchBu == null ? 0 : matchBu.Id);
                }

                SetRow(data.LineNumber - 1, InputItemType.TempKmkItem);

                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;
            });

            // 変更行以後の同じ課の行列のレイアウトをリフレッシュ
            RemoveRowColumn(topRowIndex, InputItemType.TempKmkItem);
        }

        /// <summary>
        /// 課セットの仮科目内部取引を全て設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="inTranType">内部取引区分</param>
        private void SetSameInTran(int row, InTranType inTranType)
        {
            // The mode check does not depend on data, so when Bu is not managed or temp Kmk use is
            // off every row returns, nothing is marked, and only RemoveRowColumn at row runs.
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;

            m_DataList.ForEach(data =>
            {
                if (Controller.Comp.BuManageMode == BuManageMode.NotManage || Controller.AllocationTempKmkUseMode == AllocationTempKmkUseMode.NotUse)
                    return;

                if (data.MgrId != mgrId)
                    return;

                if (data.BuId != buId)
                    return;

                // The changed row itself is not rewritten here; only the other group rows take
                // inTranType.
                if (row != data.LineNumber - 1)
                    SetInTranType(data.LineNumber - 1, true, inTranType, false);

                SetRow(data.LineNumber - 1, InputItemType.TempKmkItem);

                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;
            });

            // 変更行以後の同じ課の行列のレイアウトをリフレッシュ
            RemoveRowColumn(topRowIndex, InputItemType.TempKmkItem);
        }

        /// <summary>
        /// Returns the grid column key for the Bu code: the main Bu column when isMainBu is true,
        /// otherwise the match Bu column.
        /// </summary>
        private string GetBuTextCellCode(bool isMainBu)
        {
            if (isMainBu)
                return "MainBuCode";

            return "MatchBuCode";
        }

        /// <summary>
        /// Name column counterpart of GetBuTextCellCode; the two are used with the same flag so
        /// that code and name target the same Bu kind.
        /// </summary>
        private string GetBuTextCellName(bool isMainBu)
        {
            if (isMainBu)
                return "MainBuText";

            return "MatchBuText";
        }

        /// <summary>
        /// Returns an empty string in EditSlipUpdate state. Otherwise the label is wrapped in the
        /// bracketed prefix; e.g. InTranType.Bu puts the TermTool.事業間 text inside it. Values
        /// outside the switch leave the label empty within the brackets.
        /// </summary>
        private string GetTempKmkInTranText(InTranType inTranType)
        {
            if (Controller.State == JournalClientState.EditSlipUpdate)
                return string.Empty;

            string inTranText = string.Empty;

            switch (inTranType)
            {
                case InTranType.None:
                    inTranText = "設定なし";
                    break;
                case InTranType.BuGroup:
                    inTranText = TermTool.事業間グループ内;
                    break;
                case InTranType.Bu:
                    inTranText = TermTool.事業間;
                    break;
                case InTranType.Mgr:
                    inTranText = TermTool.会計間;
                    break;
            }

            return string.Format("[仮科目内部取引：{0}]", inTranText);
        }

        /// <summary>
        /// 振替伝票摘要をマスターから設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">摘要マスタの摘要</param>
        private void SetMasterRem(int row, string remText)
        {
            // Convenience overload that rewrites the RemText cell as well as the data.
            SetMasterRem(row, remText, true);
        }

        /// <summary>
        /// 振替伝票摘要をマスターから設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="remText">摘要マスタの摘要</param>
        /// <param name="isSetCellValue">セルの値を再設定する場合True</param>
        private void SetMasterRem(int row, string remText, bool isSetCellValue)
        {
            // Null and empty both become empty, so Summary is never null. The cell receives the
            // unadjusted text, while Summary gets it after AdjustRemTextLength. With
            // isSetCellValue false, only Summary and the change notice are updated.
            string setText = string.IsNullOrEmpty(remText) ? string.Empty : remText;
            if (isSetCellValue)
                SetCellValue(row, "RemText", setText);

            m_DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(setText);

            // BeginChanged is skipped when no Controller is attached.
            if (Controller != null)
                Controller.BeginChanged();
        }

        /// <summary>
        /// 振替伝票摘要をマスターから設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="rem">摘要</param>
        private void SetMasterRem(int row, BERem rem)
        {
            if (rem == null)
            {
                SetCellValue(row, "RemText", string.Empty);
                m_DataList[row].Summary = string.Empty;
            }
            else
            {
                string setText = string.Empty; ;
                // The master name is placed only when the destination table's current input cell
                // is RemText, adjusted by ClTool.AdjastRemText against that cell's state;
                // otherwise setText stays empty and both the cell and Summary are cleared.
                if (TableAllocationDestination.InputName == "RemText")
                    setText = ClTool.AdjastRemText(TableAllocationDestination.GetInputCellState(), rem.Name);

                SetCellValue(row, "RemText", setText);
                m_DataList[row].Summary = JournalCommonTools.AdjustRemTextLength(setText);
            }

            if (Controller != null)
                Controller.BeginChanged();
        }

        /// <summary>
        /// 振替伝票摘要をマスターから設定する。
        /// </summary>
        /// <param name="remText">摘要マスタの摘要</param>
        /// <param name="isSetCellValue">セルの値を再設定する場合True</param>
        private void SetAllocationSummary(string remText, bool isSetCellValue)
        {
            // Allocation source variant: writes row 0 of TableAllocation and hands the
            // length-adjusted text to the Controller as the source summary rather than to an entry
            // in m_DataList.
            string setText = string.IsNullOrEmpty(remText) ? string.Empty : remText;
            if (isSetCellValue)
                TableAllocation.SetCellValue(0, "RemText", setText);

            Controller.SetAllocationSourceSummary(JournalCommonTools.AdjustRemTextLength(setText));

            if (Controller != null)
                Controller.BeginChanged();
        }

        /// <summary>
        /// 振替伝票摘要をマスターから設定する。
        /// </summary>
        /// <param name="rem">摘要</param>
        private void SetAllocationSummary(BERem rem)
        {
            if (rem == null)
            {
                TableAllocation.SetCellValue(0, "RemText", string.Empty);
                Controller.SetAllocationSourceSummary(string.Empty);
            }
            else
            {
                string setText = string.Empty; ;
                // Same rule as the row overload, checked against TableAllocation's current input
                // cell instead of the destination table's.
                if (TableAllocation.InputName == "RemText")
                    setText = ClTool.AdjastRemText(TableAllocation.GetInputCellState(), rem.Name);

                TableAllocation.SetCellValue(0, "RemText", setText);
                Controller.SetAllocationSourceSummary(JournalCommonTools.AdjustRemTextLength(setText));
            }

            if (Controller != null)
                Controller.BeginChanged();
        }

        /// <summary>
        /// 金額設定
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="money">金額</param>
        private void SetMoney(int row, decimal money)
        {
            // A zero amount blanks Money and both tax cells; a nonzero amount shows the money and
            // leaves the tax cells to SetTaxMoney below.
            if (money == 0)
            {
                SetCellValue(row, "Money", string.Empty);
                SetCellValue(row, "TaxMoney", string.Empty);
                SetCellValue(row, "TaxCalcMode", string.Empty);
            }
            else
            {
                SetCellValue(row, "Money", money);
            }

            this.m_DataList[row].Money = money;
            // Tax is then reset from GetTaxOrgMoney with setTaxOrgMoney true, so TaxOrgMoney is
            // overwritten with the same value.
            SetTaxMoney(row, GetTaxOrgMoney(row), true);
        }

        /// <summary>
        /// 消費税額の設定
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="taxMoney">消費税額</param>
        /// <param name="setTaxOrgMoney">元の消費税額も設定する場合True</param>
        private void SetTaxMoney(int row, decimal taxMoney, bool setTaxOrgMoney)
        {
            // Zero tax blanks the tax and mode cells; nonzero tax shows the amount together with
            // GetTaxCalcModeText. TaxOrgMoney changes only when setTaxOrgMoney is true, so a
            // caller adjusting the tax alone keeps the original.
            if (taxMoney == decimal.Zero)
            {
                SetCellValue(row, "TaxMoney", string.Empty);
                SetCellValue(row, "TaxCalcMode", string.Empty);
            }
            else
            {
                SetCellValue(row, "TaxMoney", taxMoney);
                SetCellValue(row, "TaxCalcMode", GetTaxCalcModeText());
            }

            m_DataList[row].TaxMoney = taxMoney;
            if (setTaxOrgMoney)
                m_DataList[row].TaxOrgMoney = taxMoney;
        }
        #endregion

        #region ◆◇◆ 事業 ◆◇◆

        /// <summary>
        /// 事業按分率を設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="buRatio">入力事業按分率</param>
        /// <param name="updateSameRatio">同じ事業科目セットの按分率を更新する場合はTrue</param>
        /// <param name="forceRecalc">再計算の可否（False：変更時のみ再計算を行う、True:強制再計算を行う）</param>
        private void SetBuRatio(int row, decimal buRatio, bool updateSameRatio, bool forceRecalc)
        {
            // isChanged is read before the stored ratio is overwritten; it gates the recalculation
            // at the end unless forceRecalc is set.
            bool isChanged = m_DataList[row].BuRatio != buRatio;
            // Zero clears the Bu ratio cell, both brackets and the Kmk ratio cell, and also zeroes
            // the stored KmkRatio.
            if (buRatio == 0)
            {
                SetCellValue(row, "RatioBu", string.Empty);
                SetCellValue(row, "BracketRight", string.Empty);
                SetCellValue(row, "BracketLeft", string.Empty);
                SetCellValue(row, "RatioKmk", string.Empty);

                m_DataList[row].BuRatio = 0;
                m_DataList[row].KmkRatio = 0;
            }
            else
            {
                SetCellValue(row, "RatioBu", buRatio);
                m_DataList[row].BuRatio = buRatio;
            }

            if (updateSameRatio)
                SetSameBuRatio(row, true, buRatio);

            // Money is reapportioned first, then the total ratio is updated, and then the balance
            // and percentages are computed, which read the new row amounts.
            if (forceRecalc || isChanged)
            {
                CalcMoneyByRatio();
                UpdateTotalRatio();
                CalcBalanceMoney();
            }
        }

        /// <summary>
        /// 事業セットの按分率を一時事業使用区分に従って更新する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="oldMgrId">変更前課のID</param>
        /// <param name="oldBuId">変更前事業のID</param>
        private void UpdateBuRatio(int row, int oldMgrId, int oldBuId)
        {
            // Grouping follows BuManageMode: rows are grouped by Mgr when Bu is not managed,
            // otherwise by Bu. Rows in the old group are only tracked for the layout refresh.
            decimal targetRatio;
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;

            targetRatio = 0;
            BEInputSlipAllocationData oldBuData = null;

            m_DataList.ForEach(data =>
            {
                // 修正前の事業セットを使用している行
                if ((BuManageMode == BuManageMode.NotManage && data.MgrId == oldMgrId)
                    || (BuManageMode != BuManageMode.NotManage && data.BuId == oldBuId))
                {
                    if (oldBuData == null || oldBuData.LineNumber > data.LineNumber)
                    {
                        oldBuData = data;
                    }
                    return;
                }

                if (BuManageMode == BuManageMode.NotManage && data.MgrId != mgrId)
                    return;

                if (BuManageMode != BuManageMode.NotManage && data.BuId != buId)
                    return;

                // targetRatio comes from the first other group row whose ratio is nonzero; with
                // none, 0 is passed and SetBuRatio clears the row's ratios. E.g. joining a group
                // whose rows hold 0 and 40 gives 40.
                if (row != data.LineNumber - 1 && targetRatio == 0)
                    targetRatio = data.BuRatio;

                SetRow(data.LineNumber - 1, InputItemType.BuRatio);

                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;
            });

            // forceRecalc true recomputes amounts even when the inherited ratio equals the stored
            // one.
            SetBuRatio(row, targetRatio, false, true);// 全行再設定は行わない

            // 変更行以後の同じ課の行列のレイアウトをリフレッシュ
            RemoveRowColumn(topRowIndex, InputItemType.BuRatio);

            // 修正によって事業セットを使用しない行
            if (oldBuData != null)
                RemoveRowColumn(oldBuData.LineNumber - 1, InputItemType.BuRatio);
        }

        /// <summary>
        /// 同じ課の入力事業按分率を全て設定し、かつデータを更新する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="isSetAll">対象行列を更新かを判定</param>
        /// <param name="newBuRatio">入力事業按分率</param>
        private void SetSameBuRatio(int row, bool isSetAll, decimal newBuRatio = 0)
        {
            // Unlike UpdateBuRatio, when Bu is managed a row must match both Mgr and Bu to count
            // as part of the group.
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;

            m_DataList.ForEach(data =>
            {
                if (BuManageMode == BuManageMode.NotManage && data.MgrId != mgrId)
                    return;

                if (BuManageMode != BuManageMode.NotManage && (data.MgrId != mgrId || data.BuId != buId))
                    return;

                // With isSetAll, every other group row takes newBuRatio in both data and cell, and
                // a zero also zeroes their Kmk ratio.
                if (isSetAll && row != data.LineNumber - 1)
                {
                    data.BuRatio = newBuRatio;
                    SetNumberCellValue(data.LineNumber - 1, "RatioBu", newBuRatio);
                    if (newBuRatio == 0)
                    {
                        data.KmkRatio = 0;
                        SetNumberCellValue(data.LineNumber - 1, "RatioKmk", decimal.Zero);
                    }
                }

                SetRow(data.LineNumber - 1, InputItemType.BuRatio);

                topRowIndex = topRowIndex > data.LineNumber - 1 ? data.LineNumber - 1 : topRowIndex;
            });

            // 対象行のみ先頭行の按分率で再設定する
            if (!isSetAll)
            {
                // With isSetAll false, only the changed row moves, taking the ratio of the topmost
                // group row. E.g. row 4 joining a group whose top is index 1 with 30 gets 30. If
                // row is itself the topmost, it keeps its own ratio. m_DataList is indexed by row
                // here, so entries are expected at index LineNumber - 1.
                newBuRatio = m_DataList[topRowIndex].BuRatio;
                m_DataList[row].BuRatio = newBuRatio;

                SetNumberCellValue(row, "RatioBu", newBuRatio);
            }

            // 変更行以後の同じ課の行列のレイアウトをリフレッシュ
            RemoveRowColumn(topRowIndex, InputItemType.BuRatio);
        }
        #endregion

        #region ◆◇◆ 科目 ◆◇◆

        /// <summary>
        /// 科目按分率を設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="kmkRatio">科目按分率</param>
        private void SetKmkRatio(int row, decimal kmkRatio)
        {
            // The Kmk ratio brackets are written only on the row being inserted. Recalculation
            // runs only when the ratio actually changed, and in the same order as in SetBuRatio.
            bool isChanged = m_DataList[row].KmkRatio != kmkRatio;

            if (kmkRatio == 0)
            {
                if (TableAllocationDestination.IsInsertingRow)
                {
                    SetCellValue(row, "BracketRight", string.Empty);
                    SetCellValue(row, "BracketLeft", string.Empty);
                }

                m_DataList[row].KmkRatio = 0;
            }
            else
            {
                if (TableAllocationDestination.IsInsertingRow)
                {
                    SetCellValue(row, "BracketRight", AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, false));
                    SetCellValue(row, "BracketLeft", AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, true));
                }

                m_DataList[row].KmkRatio = kmkRatio;
            }

            if (isChanged)
            {
                CalcMoneyByRatio();
                UpdateTotalRatio();
                CalcBalanceMoney();
            }
        }
        #endregion

        #region ◆◇◆ 伝票番号 ◆◇◆

        /// <summary>
        /// 伝票番号を設定する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="number">伝票番号</param>
        /// <param name="setSameNumber">False：設定行のみ、True:伝票番号が同じ行にも設定する。</param>
        private void SetJournalNumber(int row, int number, bool setSameNumber)
        {
            // The number is stored before the mode check, so in SameSlipNumber mode the data
            // changes but no cell, dictionary entry or other row is touched.
            m_DataList[row].JournalNumber = number;
            if (Controller.Comp.JournalNumberMode == JournalNumberMode.SameSlipNumber)
                return;

            // Zero means no number yet: the cell becomes a sequence-number cell, showing blank in
            // DifferenceSlipNumber mode or 自動 when auto numbering is on; in any other case the
            // cell text is left as it was.
            if (number == 0)
            {
                SetJournalNumberCellType(CellType.SequenceNumber);
                if (Controller.Comp.JournalNumberMode == JournalNumberMode.DifferenceSlipNumber)
                {
                    SetCellValue(row, "JournalNum", string.Empty);
                }
                else if (Controller.AutoNumberMode)
                {
                    SetCellValue(row, "JournalNum", "自動");
                }
            }
            else
            {
                SetJournalNumberCellType(CellType.Numeric);
                SetCellValue(row, "JournalNum", number);
            }

            // The Controller's dictionary is updated for the row's Mgr/Bu pair before
            // InitJournalNumber is read back for the same pair.
            Controller.SetJournalNumberDictionary(GetMgrId(row), GetBuId(row, true), number);
            m_DataList[row].InitJournalNumber = Controller.GetInitJournalNumber(GetMgrId(row), GetBuId(row, true));

            if (setSameNumber)
                SetSameJournalNumber(row, number);
        }

        /// <summary>
        /// 伝票番号を事業管理区分に従って更新する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="oldMgrId">変更前課のID</param>
        /// <param name="oldBuId">変更前事業のID</param>
        private void UpdateJournalNumber(int row, int oldMgrId, int oldBuId)
        {
            // Grouping follows AllocationSplitMode, by Mgr or by Bu. With any other mode no filter
            // applies, every row is processed, and isSameAllocationSource is false.
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int sourceMgrId = Controller.GetAllocationSourceMgrId();
            int sourceBuId = Controller.GetAllocationSourceBuId();
            int topRowIndex = row;
            int targetNumber = 0;
            // True when the row's new group is the allocation source's group; then topRowIndex
            // stays at row and no refresh from it is done.
            bool isSameAllocationSource = (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && sourceMgrId == mgrId)
                || (Controller.AllocationSplitMode == AllocationSplitMode.Bu && sourceBuId == buId);
            BEInputSlipAllocationData oldNumberData = null;

            m_DataList.ForEach(data =>
            {
                // 修正前の伝票番号を使用している行
                if ((Controller.AllocationSplitMode == AllocationSplitMode.Mgr && data.MgrId != sourceMgrId && data.MgrId == oldMgrId)
                    || (Controller.AllocationSplitMode == AllocationSplitMode.Bu && data.BuId != sourceBuId && data.BuId == oldBuId))
                {
                    // Keeps the lowest-numbered old-group row; rows of the allocation source's
                    // group never reach this branch, so they are not refreshed as old rows.
                    if (oldNumberData == null || oldNumberData.LineNumber > data.LineNumber)
                    {
                        oldNumberData = data;
                    }
                    return;
                }

                if (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && data.MgrId != mgrId)
                    return;

                if (Controller.AllocationSplitMode == AllocationSplitMode.Bu && data.BuId != buId)
                    return;

                // 選択行以外の行の伝票番号を引き継ぐ
                if (row != data.LineNumber - 1 && targetNumber == 0)
                    targetNumber = data.JournalNumber;

                SetRow(data.LineNumber - 1, InputItemType.JournalNumber);

                if (!isSameAllocationSource && topRowIndex > data.LineNumber - 1)
                    topRowIndex = data.LineNumber - 1;
            });

            // When no other group row holds a nonzero number, a fresh number is requested for the
            // slip date and the row's Mgr and Bu.
            if (targetNumber == 0)
                targetNumber = Controller.GetJournalNumber(LabeledDate.Date, mgrId, buId);

            SetJournalNumber(row, targetNumber, false);

            // 変更行以後の行列のレイアウトをリフレッシュ
            if (!isSameAllocationSource)
                RemoveRowColumn(topRowIndex, InputItemType.JournalNumber);

            // 修正によって伝票番号を使用しない行
            if (oldNumberData != null)
                RemoveRowColumn(oldNumberData.LineNumber - 1, InputItemType.JournalNumber);
        }

        /// <summary>
        /// 伝票番号を設定し、かつデータを更新する。
        /// </summary>
        /// <param name="newJournalNumber">設定する伝票番号</param>
        private void SetSameJournalNumber(int newJournalNumber)
        {
            // Writes the number to every row of the allocation source's group, by Mgr or by Bu
            // according to AllocationSplitMode; with another mode every row is written. No layout
            // refresh follows.
            int mgrId = Controller.GetAllocationSourceMgrId();
            int buId = Controller.GetAllocationSourceBuId();

            m_DataList.ForEach(data =>
            {
                if (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && data.MgrId != mgrId)
                    return;

                if (Controller.AllocationSplitMode == AllocationSplitMode.Bu && data.BuId != buId)
                    return;

                data.JournalNumber = newJournalNumber;
                SetCellValue(data.LineNumber - 1, "JournalNum", newJournalNumber);
                SetRow(data.LineNumber - 1, InputItemType.JournalNumber);
            });
        }

        /// <summary>
        /// 伝票番号を設定し、かつデータを更新する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="newJournalNumber">設定する伝票番号</param>
        private void SetSameJournalNumber(int row, int newJournalNumber)
        {
            int mgrId = GetMgrId(row);
            int buId = GetBuId(row, true);
            int topRowIndex = row;

            bool isSameAllocationSource = (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && Controller.GetAllocationSourceMgrId() == mgrId)
                || (Controller.AllocationSplitMode == AllocationSplitMode.Bu && Controller.GetAllocationSourceBuId() == buId);

            m_DataList.ForEach(data =>
            {
                if (Controller.AllocationSplitMode == AllocationSplitMode.Mgr && data.MgrId != mgrId)
                    return;

                if (Controller.AllocationSplitMode == AllocationSplitMode.Bu && data.BuId != buId)
                    return;

                // The changed row's data is skipped because SetJournalNumber stores it first, but
                // its cell is rewritten along with the others.
                if (row != data.LineNumber - 1)
                    data.JournalNumber = newJournalNumber;

                SetCellValue(data.LineNumber - 1, "JournalNum", newJournalNumber);
                SetRow(data.LineNumber - 1, InputItemType.JournalNumber);

                if (!isSameAllocationSource && topRowIndex > data.LineNumber - 1)
                    topRowIndex = data.LineNumber - 1;
            });

            // 配賦元の場合は伝票情報にも反映する
            if (Controller.ContainsAllocationSource(mgrId, buId))
            {
                // When the group is the allocation source's, the source journal number and the
                // header text box follow the new number.
                Controller.SetAllocationSourceJournalNumber(newJournalNumber);
                LabeledTextBoxDenpNum.Text = newJournalNumber.ToString();
            }

            // 配賦元と異なる場合は変更行以後の行列のレイアウトをリフレッシュ
            if (!isSameAllocationSource)
                RemoveRowColumn(topRowIndex, InputItemType.JournalNumber);
        }

        /// <summary>
        /// 伝票番号のCellTypeの設定
        /// </summary>
        /// <param name="cellType">Cellタイプ</param>
        private void SetJournalNumberCellType(CellType cellType)
        {
            // Numeric mode limits input to five digits with a maximum of 99999; sequence mode
            // allows any text, so labels such as 自動 can be shown.
            TormetoCell JournalNumberCell = TableAllocationDestination.BodyColumns.GetCell("JournalNum");

            JournalNumberCell.Type = cellType;

            if (cellType == CellType.Numeric)
            {
                JournalNumberCell.AllowTextFlags = AllowTextFlags.NumOnly;
                JournalNumberCell.LimitLength = 5;
                JournalNumberCell.MaxLimit = new decimal(99999);
            }
            else if (cellType == CellType.SequenceNumber)
            {
                JournalNumberCell.AllowTextFlags = AllowTextFlags.All;
            }
        }
        #endregion

        #region ◆◇◆ 行ごと按分金額再計算 ◆◇◆

        /// <summary>
        /// 指定行の行ごと按分金額を再計算を行う。
        /// </summary>
        /// <param name="key">再計算行の一時保存キー</param>
        private void CalcMoneyByRatio(AllocationKmkUniqueKey key)
        {
            // The DisplayEntityDictionary indexer throws KeyNotFoundException for a missing key,
            // so callers need a key that is present there.
            Controller.CalcMoneyByRatio(Controller.GetInputAllocation(key), DisplayEntityDictionary[key]);
        }

        /// <summary>
        /// 行ごと按分金額再計算
        /// </summary>
        private void CalcMoneyByRatio()
        {
            // Recalculates only the selected allocation Kmk and then refreshes the table. The
            // inserting row is rewritten from m_DataList, with TaxCalcMode blank when its tax is
            // zero.
            CalcMoneyByRatio(Controller.SelectedAllocationKmkUniqueKey);

            TableAllocationDestination.RefreshCellValues();
            if (TableAllocationDestination.IsInsertingRow)
            {
                int row = TableAllocationDestination.InsertRowIndex;
                var rowData = m_DataList[row];
                SetNumberCellValue(row, "Money", rowData.Money);
                SetNumberCellValue(row, "TaxMoney", rowData.TaxMoney);
                SetCellValue(row, "TaxCalcMode", (rowData.TaxMoney == 0 ? string.Empty : GetTaxCalcModeText()));
            }
        }

        /// <summary>
        /// 按分科目差引額再計算
        /// </summary>
        private void CalcBalanceMoney()
        {
            // 按分科目が0件の場合には総計等を表示しない
            if (!DisplayEntityDictionary.ContainsKey(Controller.SelectedAllocationKmkUniqueKey))
                return;

            // The footer Total shows the source money minus the rows' sum; e.g. a source of 1000
            // with rows of 400 and 500 shows 100. Tax works the same way.
            decimal total = 0;
            decimal taxTotal = 0;

            m_DataList.ForEach(slipData =>
            {
                total += slipData.Money;
                taxTotal += slipData.TaxMoney;
            });

            TableAllocationDestination.SetFootCellValue("Total", Controller.GetAllocationSourceMoney() - total);
            SetTotalTaxMoney(Controller.GetAllocationSourceTaxMoney() - taxTotal);

            // For External tax the percentage base includes tax, which matches CalcParcentage
            // adding each row's tax in the same mode.
            if (Controller.GetAllocationSourceTaxCalcMode() == TaxCalcMode.External)
                total += taxTotal;

            CalcParcentage(total);
        }

        /// <summary>
        /// 消費税額合計の再計算
        /// </summary>
        private void CalcTotalTaxMoney()
        {
            // Unlike CalcBalanceMoney, this shows the plain sum of the row taxes, not the
            // difference from the source.
            decimal taxTotal = 0;

            m_DataList.ForEach(slipData =>
            {
                taxTotal += slipData.TaxMoney;
            });
            SetTotalTaxMoney(taxTotal);
        }

        /// <summary>
        /// 消費額合計（＋伝票元消費税区分）を設定する。
        /// </summary>
        /// <param name="taxTotal">消費税額合計</param>
        private void SetTotalTaxMoney(decimal taxTotal)
        {
            // The footer tax is blank for Resident slips or zero tax; otherwise the mode mark is (
            // for Included, > for External and blank for anything else.
            if (Controller.SlipState == SlipState.Resident || taxTotal == decimal.Zero)
            {
                TableAllocationDestination.SetFootCellValue("TaxTotalName", string.Empty);
                TableAllocationDestination.SetFootCellValue("TaxCalcModeName", string.Empty);
            }
            else
            {
                TableAllocationDestination.SetFootCellValue("TaxTotalName", taxTotal);
                TaxCalcMode taxCalcMode = Controller.GetAllocationSourceTaxCalcMode();
                if (taxCalcMode == TaxCalcMode.Included)
                    TableAllocationDestination.SetFootCellValue("TaxCalcModeName", "(");
                else if (taxCalcMode == TaxCalcMode.External)
                    TableAllocationDestination.SetFootCellValue("TaxCalcModeName", ">");
                else
                    TableAllocationDestination.SetFootCellValue("TaxCalcModeName", string.Empty);
            }
        }

        /// <summary>
        /// 割合再計算
        /// </summary>
        private void CalcParcentage(decimal totalMoney)
        {
            // Each row's share comes from JournalCommonTools.CalcParcentageByMoney against
            // totalMoney, with tax added in External mode. topDataLineNumber tracks the row with
            // the largest share, and ties keep the earlier row because the comparison is strict.
            int topDataLineNumber = -1;
            Dictionary<int, decimal> parcentageDictionary = new Dictionary<int, decimal>();
            decimal money;
            decimal totalParcentage;

            money = 0;
            totalParcentage = 0;

            m_DataList.ForEach(data =>
            {
                money = data.Money;
                if (Controller.GetAllocationSourceTaxCalcMode() == TaxCalcMode.External)
                    money += data.TaxMoney;

                decimal parcentage = JournalCommonTools.CalcParcentageByMoney(totalMoney, money);

                // Dictionary.Add throws if two rows share a LineNumber, so line numbers must be
                // unique.
                parcentageDictionary.Add(data.LineNumber - 1, parcentage);
                totalParcentage += parcentage;

                topDataLineNumber = topDataLineNumber == -1 || parcentageDictionary[topDataLineNumber] < parcentage ? data.LineNumber - 1 : topDataLineNumber;
            });

            // A shortfall below 100 goes to the largest row. E.g. shares of 33.33, 33.33 and 33.33
            // sum to 99.99, so the first row becomes 33.34. A total of 0, or of 100 and more, is
            // left as is.
            if (totalParcentage != decimal.Zero && totalParcentage < 100)
                parcentageDictionary[topDataLineNumber] += 100 - totalParcentage;

            foreach (int key in parcentageDictionary.Keys)
            {
                // A zero share shows blank percent and symbol cells.
                if (parcentageDictionary[key] == decimal.Zero)
                {
                    SetCellValue(key, "Percent", string.Empty);
                    SetCellValue(key, "ParcentSymbol", string.Empty);
                }
                else
                {
                    SetCellValue(key, "Percent", parcentageDictionary[key]);
                    SetCellValue(key, "ParcentSymbol", "%");
                }
            }
        }
        #endregion
    }
}
