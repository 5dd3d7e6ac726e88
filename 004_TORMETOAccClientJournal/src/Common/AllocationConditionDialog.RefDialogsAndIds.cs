/*
 * Drives the reference popups and small settings dialogs of a one-row allocation editor whose
 * inputs live in m_BEInputAllocation. GetDrCrMode maps a grid cell name to a debit or credit side.
 * That side then picks which Dr or Cr field the getters and setters read or write, and any other
 * side value raises TormetoArgumentException. Each Show method refills or filters its popup,
 * places it near the table's reference button or the debit amount cell, and posts Show through
 * BeginInvoke. The label and in/out-transaction dialogs run modally and write their results back
 * into the entity and the row-0 icon cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.A280;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        /// <summary>
        /// 自動入力参照画面表示可能判定
        /// </summary>
        /// <returns>表示可能な場合、true、都度説明を見て下さい</returns>
        private bool IsAutoRefDialogEnabled()
        {
            // コントローラ
            if (m_Controller == null)
            {
                // Without a controller there is no auto-input list to consult, so the popup is
                // refused before any allocation field is read.
                return false;
            }
            // 配分明細 借方金額 0
            // 配分明細 貸方金額 0
            // 配分明細 借方科目ＩＤ 0
            // 配分明細 貸方科目ＩＤ 0
            // 配分明細 借方課税区分ＩＤ 0
            // 配分明細 貸方課税区分ＩＤ 0
            // コントローラ 自動入力データがある
            if (m_BEInputAllocation.DrMoney != 0 ||
                m_BEInputAllocation.CrMoney != 0 ||
                m_BEInputAllocation.DrKmkId != 0 ||
                m_BEInputAllocation.CrKmkId != 0 ||
                m_BEInputAllocation.DrTaxClassId != 0 ||
                m_BEInputAllocation.CrTaxClassId != 0 ||
                m_Controller.AutoList.Count <= 0 ||
                Table.IsInsertingRow)
            {
                // The auto-input popup is offered only while both amounts, both account IDs and
                // both tax class IDs are still zero. It is also refused when the controller's
                // AutoList is empty or the table is inserting a row. Department IDs and the
                // summary text are not part of this test, unlike the paste check below.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 選択行のコピー可否判定
        /// </summary>
        /// <returns>貼り付け可能な場合、true、都度説明を見て下さい</returns>
        private bool IsLinePasteEnabled()
        {
            // 配分明細 借方金額 0
            // 配分明細 貸方金額 0
            // 配分明細 借方科目ＩＤ 0
            // 配分明細 貸方科目ＩＤ 0
            // 配分明細 借方部門ＩＤ 0
            // 配分明細 貸方部門ＩＤ 0
            // 配分明細 借方課税区分ＩＤ 0
            // 配分明細 貸方課税区分ＩＤ 0
            // 配分明細 摘要文字列 空白
            if (m_BEInputAllocation.DrMoney != 0 ||
                m_BEInputAllocation.CrMoney != 0 ||
                m_BEInputAllocation.DrKmkId != 0 ||
                m_BEInputAllocation.CrKmkId != 0 ||
                m_BEInputAllocation.DrBuId != 0 ||
                m_BEInputAllocation.CrBuId != 0 ||
                m_BEInputAllocation.DrTaxClassId != 0 ||
                m_BEInputAllocation.CrTaxClassId != 0 ||
                !string.IsNullOrEmpty(m_BEInputAllocation.JournalSummary))
            {
                // Paste is allowed only onto a completely blank row: amounts, accounts,
                // departments and tax classes on both sides must be zero, and JournalSummary must
                // be null or empty. A single filled field, e.g. DrBuId 4 with everything else
                // blank, makes this return false. The controller and AutoList are not consulted
                // here.
                return false;
            }
            return true;
        }

        #region 定義取得系

        /// <summary>
        /// 貸借区分で方定義オブジェクトを取得する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>方定義オブジェクト</returns>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            // Only Dr and Cr have a definition object. DrCrMode.None, which GetDrCrMode returns
            // for an unlisted cell, ends in the exception below.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_DrDefine;
                case DrCrMode.Cr:
                    return m_CrDefine;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// セル名から貸借区分情報を取得する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>貸借区分情報</returns>
        private DrCrMode GetDrCrMode(string cellName)
        {
            // 借方項目
            if (cellName == "DrKmkCode" ||      // 科目コード
                cellName == "DrKmkText" ||      // 科目名称
                cellName == "DrHojoCode" ||     // 補助コード
                cellName == "DrHojoText" ||     // 補助名称
                cellName == "DrCyuCode" ||      // 内訳コード
                cellName == "DrShoCode" ||      // 内訳コード
                cellName == "DrShoText" ||      // 内訳名称
                cellName == "DrBuCode" ||       // 部門コード
                cellName == "DrBuText" ||       // 部門名称
                cellName == "DrTaxClassCode" || // 課税区分コード
                cellName == "DrTaxClassName" || // 課税区分名称
                cellName == "DrMoney" ||        // 借方金額
                cellName == "DrTaxMoney" ||     // 借方消費税
                cellName == "DrTaxCalcMode")    // 借方計算
            {
                // Matching is exact and case-sensitive against a fixed list of debit column names,
                // covering both master code/name columns and amount/tax columns.
                return DrCrMode.Dr;
            }
            // 貸方項目
            else if (cellName == "CrKmkCode" ||     // 科目コード
                     cellName == "CrKmkText" ||     // 科目名称
                     cellName == "CrHojoCode" ||    // 補助コード
                     cellName == "CrHojoText" ||    // 補助名称
                     cellName == "CrCyuCode" ||     // 内訳コード
                     cellName == "CrShoCode" ||     // 内訳コード
                     cellName == "CrShoText" ||     // 内訳名称
                     cellName == "CrBuCode" ||      // 部門コード
                     cellName == "CrBuText" ||      // 部門名称
                     cellName == "CrTaxClassCode" ||// 課税区分コード
                     cellName == "CrTaxClassName" ||// 課税区分名称
                     cellName == "CrMoney" ||       // 貸方金額
                     cellName == "CrTaxMoney" ||    // 貸方消費税
                     cellName == "CrTaxCalcMode")   // 貸方計算
            {
                return DrCrMode.Cr;
            }

            // Any other cell name yields None. Passing None on to the ID getters makes them throw,
            // so every Show*RefDialog call that takes a cell name needs a Dr or Cr column.
            return DrCrMode.None;
        }

        #endregion

        #region 参照ダイアログ表示系

        #region 科目・補助・内訳参照

        /// <summary>
        /// 科目参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowKmkRefDialog(string cellName)
        {
            // A missing shared reference dialog is reported with the same "no data" message as an
            // empty list.
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }

            // The same m_RefDialogEx instance serves account, sub-account and both breakdown
            // lookups. Each Show method sets SelectedItem, Location, Type and ListViewFilter
            // afresh before testing HasDisplayItems.
            m_RefDialogEx.SelectedItem = GetSelectedEntity(GetDrCrMode(cellName));
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            m_RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            // The account list is not narrowed by side or parent; only the entity type decides
            // which entries pass.
            m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == EntityType.Kmk;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            // BeginInvoke posts the Show call to this form's message queue, so the popup opens
            // with this dialog as owner after the current event handler has returned.
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助科目参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowHojoRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            // The side's current account ID becomes the parent filter. With no account chosen (ID
            // 0), only Hojo entries whose ParentId is 0 pass.
            var drCr = GetDrCrMode(cellName);
            var kmkId = GetKmkId(drCr);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            m_RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            // The lambda captures the local kmkId, which is not reassigned afterwards, so the
            // filter keeps the account ID read at this moment.
            m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 科目内訳参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowCyuRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            var drCr = GetDrCrMode(cellName);
            // Breakdowns under an account follow the same parent-by-account rule as sub-accounts
            // and differ only in EntityType.Cyu.
            var kmkId = GetKmkId(drCr);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            m_RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助内訳参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowShoRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            var drCr = GetDrCrMode(cellName);
            // For this lookup the parent is the side's Hojo ID, not the account ID, so only Sho
            // entries whose ParentId equals that ID are listed. With HojoId 0, only Sho entries
            // with ParentId 0 pass.
            var cyuId = GetHojoId(drCr);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            m_RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
            m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == cyuId && entity.EntityType == EntityType.Sho;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 科目・補助・内訳参照ダイアログ内のフォーカスエンティティ取得
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>エンティティ</returns>
        private BERefEntityEx GetSelectedEntity(DrCrMode drCr)
        {
            // The most specific level set on the side wins: a Sho ID first, then a Hojo ID, then
            // the account ID. For example, Dr with DrShoId 0, DrHojoId 12 of HojoType.Cyu and
            // DrKmkId 5 returns a Cyu entity with Id 12 whose ParentId is that record's KmkId.
            var shoId = GetShoId(drCr);
            if (shoId > 0)
            {
                // Sho records are also fetched through GetHojo. Their parent is the record's
                // CyuId, tagged with ParentEntityType Cyu.
                var bEHojo = AllocationMasters.GetHojo(shoId);
                if (bEHojo != null)
                {
                    return new BERefEntityEx
                    {
                        Id = bEHojo.Id,
                        EntityType = EntityType.Sho,
                        ParentId = bEHojo.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = bEHojo
                    };
                }
            }

            // Reached when the side has no Sho ID above zero or AllocationMasters has no record
            // for it.
            var hojoId = GetHojoId(drCr);
            if (hojoId > 0)
            {
                var bEHojo = AllocationMasters.GetHojo(hojoId);
                if (bEHojo != null)
                {
                    // The record's HojoType decides whether it is presented as a sub-account or as
                    // an account breakdown. These two results leave Target unset, unlike the Sho
                    // and Kmk results.
                    if (bEHojo.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx
                        {
                            Id = bEHojo.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = bEHojo.KmkId,
                            ParentEntityType = EntityType.Kmk
                        };
                    }
                    if (bEHojo.HojoType == HojoType.Cyu)
                    {

                        return new BERefEntityEx
                        {
                            Id = bEHojo.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = bEHojo.KmkId,
                            ParentEntityType = EntityType.Kmk
                        };
                    }
                }
            }

            // A Hojo record of any other HojoType, or a Hojo ID with no record, falls through to
            // the account level.
            var kmkId = GetKmkId(drCr);
            if (kmkId > 0)
            {
                var bEKmk = AllocationMasters.GetKmk(kmkId, true);
                if (bEKmk != null)
                {
                    // An account has no parent, so ParentId is 0 and ParentEntityType is set to
                    // Kmk itself.
                    return new BERefEntityEx
                    {
                        Id = bEKmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = bEKmk
                    };
                }
            }
            // The callers assign this null as SelectedItem when no level on the side resolves to a
            // master record.
            return null;
        }

        #endregion

        #region 課税区分参照

        /// <summary>
        /// 課税区分参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowTaxClassRefDialog(string cellName)
        {
            // Unlike the shared reference dialog, a missing tax dialog returns silently without a
            // message.
            if (m_RefDialogTax == null)
            {
                return;
            }

            m_RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            List<BETaxClass> filterTaxList = null;
            // The item list is rebuilt on every call, so it follows the side's current tax class.
            m_RefDialogTax.Items.Clear();
            // taxClass is null when no master record matches the side's tax class ID. In that case
            // the code-based filter is skipped and the fallback list below is used.
            var taxClass = AllocationMasters.GetTaxClass(GetTaxClassId(GetDrCrMode(cellName)));
            if (taxClass != null)
            {
                filterTaxList = ClTool.GetFilteredTaxClassList(m_Controller.TaxClassList, taxClass.Code, m_Controller.XComp.Comp);
            }

            // The code-filtered list is preferred. Only when it is null or empty, for example when
            // the row has no tax class yet, is the list from the two-argument overload loaded
            // instead.
            if (filterTaxList != null && filterTaxList.Count > 0)
            {
                // 税区分コードの桁数フィルタ済みのリストが存在している場合はそれを画面に設定
                m_RefDialogTax.Items.AddRange(filterTaxList);
            }
            else
            {
                // 存在しないときのみ、その他区分を表示する
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(m_Controller.TaxClassList, m_Controller.XComp.Comp));
            }

            if (!m_RefDialogTax.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            // SelectedItem is set only after the items are in place and the empty check has
            // passed. It may be null when the row has no matching tax class.
            m_RefDialogTax.SelectedItem = taxClass;
            // The show-all checkbox is reset to unchecked on every opening.
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            
            BeginInvoke(new Action<IWin32Window>(m_RefDialogTax.Show), this);
        }

        #endregion

        #region 部門参照

        /// <summary>
        /// 部門参照ダイアログの表示
        /// </summary>
        /// <param name="cellName">起動されたセルの名称</param>
        private void ShowBuRefDialog(string cellName)
        {
            // The department list is not rebuilt here, so the dialog's existing items decide. A
            // null dialog and an empty list both end in the "no data" message.
            if (m_RefDialogBu == null || !m_RefDialogBu.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            DrCrMode drCr = GetDrCrMode(cellName);
            m_RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);
            // The current side's department is preselected. GetBuId throws if the cell name maps
            // to neither Dr nor Cr.
            m_RefDialogBu.SelectedItem = AllocationMasters.GetBuEx(GetBuId(drCr), true);
            BeginInvoke(new Action<IWin32Window>(m_RefDialogBu.Show), this);
        }

        #endregion

        #region 摘要参照

        /// <summary>
        /// 摘要参照ダイアログの表示
        /// </summary>
        private void ShowRemRefDialog()
        {
            // A missing remark dialog returns silently, as the tax dialog does.
            if (m_RefDialogRem == null)
            {
                return;
            }

            m_RefDialogRem.Location = ClTool.GetPopupLocation(Table.RefButton);
            m_RefDialogRem.Items.Clear();

            // 摘要参照フィルタ
            var fltRemList = AllocationMasters.GetFilteredRemList(m_BEInputAllocation);
            // GetFilteredRemList receives the whole entity, so the filter depends on the row's
            // current input. A null result leaves the cleared list empty and leads to the "no
            // data" message.
            if (fltRemList != null)
            {
                // When the filter keeps as many entries as the controller's full RemList, e.g. 40
                // of 40, the show-all checkbox is disabled and hidden. With 12 of 40, it is
                // enabled, shown and labelled with an Alt+A access key.
                if (fltRemList.Count == m_Controller.RemList.Count)
                {
                    m_RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    m_RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    m_RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    m_RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    m_RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }
                m_RefDialogRem.Items.AddRange(fltRemList);
            }

            if (!m_RefDialogRem.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                return;
            }
            // No remark is preselected, so the dialog always opens without a selection.
            m_RefDialogRem.SelectedItem = null;

            BeginInvoke(new Action<IWin32Window>(m_RefDialogRem.Show), this);
        }

        #endregion

        #region 自動仕訳参照

        /// <summary>
        /// 自動仕訳参照ダイアログの表示
        /// </summary>
        /// <param name="showMessage">表示項目がない場合、メッセージ表示するかどうか。true:表示する。Key押下時はfalse、仕訳入力終了時はtrue</param>
        /// <remarks>
        /// 自動入力参照画面を開いた時
        /// ・自動仕訳データがない
        /// 　→「表示できるデータがありません。」と表示し、自動入力参照画面は開かない
        /// ・借方金額、貸方金額、科目、課税区分が未入力
        /// 　（未入力が対象なのは、リストから選択された項目金額に加算されるため）
        /// 　1な.借方金額、貸方金額、科目、課税区分が入力されている
        /// 　　→自動入力参照画面を開かない
        /// 　2な.借方金額、貸方金額、科目、課税区分が未入力
        /// 　　→画面表示する。自動入力参照画面の表示条件に摘要行（科目名がない行）が含まれているため、科目名がない場合もデータリストの表示対象となる
        /// 　　→画面表示する。自動入力のデータリストのレコード情報がそのレコードの下に書いているため（SQLを変更しない場合）科目名称の情報がなくても表示したほうが、入力者での判断が容易となる　
        /// 配分明細に1行以上データを入力した
        /// ・データがある時
        /// 　自動入力参照画面開いている場合は、データを表示できるか判定
        /// 　　表示できる場合は画面に表示する
        /// 　　表示できない場合は画面を閉じる
        /// </remarks>
        private void ShowAutoRefDialog(bool showMessage)
        {
            // フォームが表示中の場合は抜ける
            if (m_RefDialogAuto.Visible)
            {
                // An auto-input popup that is already open is left as it is, and its items are not
                // rebuilt.
                return;
            }
            // Items are rebuilt from the controller's AutoList on every opening that gets past the
            // visibility check.
            m_RefDialogAuto.Items.Clear();

            // フィルタリング
            var autoList = m_Controller.AutoList.FindAll(
                auto => (auto.MgrLockType == MasterLockType.None && auto.BuLockType == MasterLockType.None && auto.KmkLockType == MasterLockType.None &&
                         auto.DataList.Count == 1) &&
                        (auto.MgrId == 0 || auto.MgrId == m_BEInputAllocation.MgrId));
            // An entry is listed only if its manager, department and account lock types are all
            // None, it holds exactly one data row, and its MgrId is 0 or equals the row's MgrId.
            // For example, an entry with MgrId 3 appears only when the row's MgrId is 3, while an
            // entry with MgrId 0 appears for every row.
            m_RefDialogAuto.Items.AddRange(autoList);

            // When showMessage is false, an empty result returns quietly; when it is true, the "no
            // data" message is shown first.
            if (m_RefDialogAuto == null || !m_RefDialogAuto.HasDisplayItems)
            {
                // 未入力で自動入力データを検索しても存在しない
                if (showMessage)
                {
                    TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", m_ProgramName);
                }
                return;
            }
            // The cell rectangle's left edge and bottom are converted with this form's
            // PointToScreen, so the popup opens just below row 0's DrMoney cell.
            var refCellBounds = Table.GetCellRectangle(this, 0, "DrMoney");
            m_RefDialogAuto.Location = PointToScreen(new Point(refCellBounds.X, refCellBounds.Bottom));
            BeginInvoke(new Action<IWin32Window>(m_RefDialogAuto.Show), this);
        }

        #endregion

        /// <summary>
        /// ラベルの表示
        /// </summary>
        private void ShowLabelDialog()
        {
            // The double cast yields null when m_Controller is not a Controller, and the label
            // dialog is then skipped silently.
            var controller = (object)m_Controller as Controller;
            if (controller == null)
            {
                return;
            }

            // The row's own label is preferred. If its LabelId matches no entry, e.g. 0 after a
            // delete, the InitLabel setting picks the default label.
            var label = controller.LabelList.Find(item => item.Id == m_BEInputAllocation.LabelId);
            if (label == null)
            {
                int initLabelId = controller.RefAndInputSetting.InitLabel;
                label = controller.LabelList.Find(item => item.Id == initLabelId);
            }
            using (var dialog = new AccLabelDialog())
            {
                dialog.LabelList.AddRange(controller.LabelList);
                dialog.LabelText = m_BEInputAllocation.LabelString;
                dialog.SelectedLabel = label;
                // Delete is offered only when the preselected label is reported as non-empty by
                // BELabel.IsNullOrEmpty.
                dialog.DeleteEnabled = !BELabel.IsNullOrEmpty(label);
                // ShowDialog blocks until the modal dialog closes, and the outcome is then read
                // from LabelDialogResult. Any result other than Update or Delete changes nothing.
                dialog.ShowDialog(this);
                
                BEJournalLabel beJournalLabel = null;
                BusinessEntityResult<BEJournalLabel> result =  null;
                if (dialog.LabelDialogResult == LabelDialogResult.Update)
                {
                    // 未確定は集計で確定しない
                    if (m_BEInputAllocation.HeaderId == 0)
                    {
                        // HeaderId 0 means the journal has no saved header. The label is therefore
                        // written only into the local entity and the row icon is refreshed, with
                        // no call to the server.
                        m_BEInputAllocation.LabelId = dialog.SelectedLabel.Id;
                        m_BEInputAllocation.LabelString = dialog.LabelText;
                        UpdateLabelIcon();
                    }
                    else
                    {
                        // サーバーへ更新を行う
                        beJournalLabel = new BEJournalLabel
                        {
                            Id = m_BEInputAllocation.RemId,
                            JournalHeaderId = m_BEInputAllocation.HeaderId,
                            LabelId = dialog.SelectedLabel.Id,
                            LabelString = dialog.LabelText,
                            UpdateTime = m_BEInputAllocation.JournalUpdateTime
                        };
                        // The server request carries JournalUpdateTime. The local entity is
                        // changed through UpdateLocalLabel only when the status is Ok; any other
                        // status leaves the row's label as it was.
                        result = controller.ModifyLabel(beJournalLabel, 0);
                        if (result.Status == BusinessStatus.Ok)
                        {
                            UpdateLocalLabel(result.Target);
                        }
                    }
                }
                else if (dialog.LabelDialogResult == LabelDialogResult.Delete)
                {
                    // 未確定は集計で確定しない
                    if (m_BEInputAllocation.HeaderId == 0)
                    {
                        // Deleting on a journal without a header clears LabelId to 0 and the text
                        // to empty, and UpdateLabelIcon then writes -1.
                        m_BEInputAllocation.LabelId = 0;
                        m_BEInputAllocation.LabelString = string.Empty;
                        UpdateLabelIcon();
                    }
                    else
                    {
                        // サーバーへ更新を行う
                        beJournalLabel = new BEJournalLabel
                        {
                            Id = m_BEInputAllocation.RemId,
                            JournalHeaderId = m_BEInputAllocation.HeaderId,
                            LabelId = 0,
                            LabelString = string.Empty,
                            UpdateTime = m_BEInputAllocation.JournalUpdateTime
                        };
                        // This is the same server path as the update, but it sends LabelId 0 and
                        // an empty string. Again, only an Ok result is applied locally.
                        result = controller.ModifyLabel(beJournalLabel, 0);
                        if (result.Status == BusinessStatus.Ok)
                        {
                            UpdateLocalLabel(result.Target);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the row's LabelId into the Label cell of row 0, shifted down by one: LabelId 3
        /// writes 2, and LabelId 0 writes -1.
        /// </summary>
        private void UpdateLabelIcon()
        {
            if (m_BEInputAllocation.LabelId == 0)
            {
                Table.SetCellValue(0, "Label", -1);
            }
            else
            {
                Table.SetCellValue(0, "Label", m_BEInputAllocation.LabelId - 1);
            }
        }

        /// <summary>
        /// 入金・出金識別設定ダイアログの表示
        /// </summary>
        private void ShowInTranDialog()
        {
            // The dialog is seeded with the controller's in/out name list, the row's current
            // JournalInTranType and the company's BuManageMode.
            using (var dialog = new AccInTranSettingsDialog(m_Controller.InTranNameList, m_BEInputAllocation.JournalInTranType, m_Controller.Comp.BuManageMode))
            {
                // Any result other than OK discards the choice and leaves the row and the icon
                // untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                m_BEInputAllocation.JournalInTranType = dialog.SelectedInTranType;
                UpdateInTranIcon();
            }
        }

        /// <summary>
        /// Maps the row's JournalInTranType to an image index through JournalCommonTools and writes
        /// it into the InTranName cell of row 0. ShowInTranDialog calls this after each accepted
        /// change.
        /// </summary>
        private void UpdateInTranIcon()
        {
            Table.SetCellValue(0, "InTranName", JournalCommonTools.GetInTranImageIndex(m_BEInputAllocation.JournalInTranType));
        }
        #endregion

        #region ビジネスエンティティゲット・セッター系

        /// <summary>
        /// 貸借区分から科目IDを取得する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>科目ID</returns>
        private int GetKmkId(DrCrMode drCr)
        {
            // As with every getter and setter in this region, the switch routes Dr and Cr to the
            // matching entity field and throws for None or any other value, so no fallback value
            // is ever returned.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrKmkId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrKmkId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から科目IDを設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmkId">科目ID</returns>
        private void SetKmkId(DrCrMode drCr, int kmkId)
        {
            // Only the account ID is written; the side's Hojo, Sho and department IDs are left as
            // they are.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputAllocation.DrKmkId = kmkId;
                    return;
                case DrCrMode.Cr:
                    m_BEInputAllocation.CrKmkId = kmkId;
                    return;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から補助IDを取得する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>補助ID</returns>
        private int GetHojoId(DrCrMode drCr)
        {
            // Besides GetSelectedEntity, ShowShoRefDialog also reads this ID and uses it as the
            // parent in the Sho filter.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrHojoId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から補助IDを設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="hojoId">補助ID</returns>
        private void SetHojoId(DrCrMode drCr, int hojoId)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputAllocation.DrHojoId = hojoId;
                    return;
                case DrCrMode.Cr:
                    m_BEInputAllocation.CrHojoId = hojoId;
                    return;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から内訳IDを取得する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>内訳ID</returns>
        private int GetShoId(DrCrMode drCr)
        {
            // This is the ID that GetSelectedEntity checks first; only a value above zero is
            // treated as set.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrShoId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から内訳IDを設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="shoId">内訳ID</returns>
        private void SetShoId(DrCrMode drCr, int shoId)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputAllocation.DrShoId = shoId;
                    return;
                case DrCrMode.Cr:
                    m_BEInputAllocation.CrShoId = shoId;
                    return;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        
        /// <summary>
        /// 貸借区分から部門IDを取得する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>部門ID</returns>
        private int GetBuId(DrCrMode drCr)
        {
            // Supplies the department preselection in ShowBuRefDialog, where the ID is passed to
            // GetBuEx unchanged, including 0.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrBuId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrBuId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 貸借区分から部門IDを設定する
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="buId">部門ID</returns>
        private void SetBuId(DrCrMode drCr, int buId)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputAllocation.DrBuId = buId;
                    return;
                case DrCrMode.Cr:
                    m_BEInputAllocation.CrBuId = buId;
                    return;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion
    }
}
