/*
 * Runs the allocation destination table on the input form and the helpers around it.
 * DemandCellData fills the read-only cells of each row from master lookups keyed by that row's
 * IDs. Reference-button clicks open lookup dialogs and then move focus to the next cell that still
 * needs input. Cell validation sends edited codes to per-column validators or ratio setters, and
 * stores the next cell name and up/down key flags in fields that the lost-focus handler reads
 * right afterwards. Row enter, insert, commit, rollback, leave and remove events keep
 * m_SelectedAllocationInfomation's inputting destination and row list in step with the table.
 * Other helpers build the selected Kmk/Hojo and Mgr/Bu reference entities, set the code guide
 * label and size the tab page scroll area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A160
{
    public partial class InputForm
    {
        /// <summary>
        /// 選択中配賦科目補助IDを返す
        /// </summary>
        /// <returns>科目補助マスター</returns>
        private BERefEntityEx GetSelectedKmkHojoEntity()
        {
            // Returns null when no allocation info is selected or no destination row is being
            // input, so every caller must accept a null result.
            if (m_SelectedAllocationInfomation == null
                || m_SelectedAllocationInfomation.InputingDestination == null)
            {
                return null;
            }

            // The IDs are tried from most specific to least: Sho, then Hojo, then Kmk. The first
            // ID above zero whose master lookup succeeds decides the result. For example, with
            // ShoId 12, HojoId 5 and KmkId 3, the Sho master is returned with its CyuId as parent.
            // If GetHojo(12) returns null, the Hojo master for 5 is tried next.
            var destination = m_SelectedAllocationInfomation.InputingDestination;
            if (destination.ShoId > 0)
            {
                var hojoMaster = Controller.Masters.GetHojo(destination.ShoId);
                if (hojoMaster != null)
                {
                    return new BERefEntityEx
                    {
                        Id = hojoMaster.Id,
                        EntityType = EntityType.Sho,
                        ParentId = hojoMaster.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = hojoMaster,
                    };
                }
            }
            // A Hojo master whose HojoType is Hojo becomes EntityType.Hojo. Any other type becomes
            // EntityType.Cyu. Both are parented by the master's KmkId.
            if (destination.HojoId > 0)
            {
                var hojoMaster = Controller.Masters.GetHojo(destination.HojoId);
                if (hojoMaster != null)
                {
                    var type = hojoMaster.HojoType == HojoType.Hojo ? EntityType.Hojo : EntityType.Cyu;
                    return new BERefEntityEx
                    {
                        Id = hojoMaster.Id,
                        EntityType = type,
                        ParentId = hojoMaster.KmkId,
                        ParentEntityType = EntityType.Kmk,
                        Target = hojoMaster,
                    };
                }
            }
            // Kmk is the last fallback. ParentId 0 with ParentEntityType Kmk marks an entry that
            // has no parent above it.
            if (destination.KmkId > 0)
            {
                var kmkMaster = Controller.Masters.GetKmk(destination.KmkId, false);
                if (kmkMaster != null)
                {
                    return new BERefEntityEx
                    {
                        Id = kmkMaster.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmkMaster,
                    };
                }
            }
            // Reached when no ID is positive or when every lookup for a positive ID returned null.
            return null;
        }

        /// <summary>
        /// 選択中管理部門部門IDを返す
        /// </summary>
        /// <returns>管理部門部門マスター</returns>
        private BERefEntityEx GetSelectedMgrBuEntity()
        {
            // Same guard as the Kmk/Hojo helper: no selection or no inputting destination gives
            // null.
            if (m_SelectedAllocationInfomation == null
                || m_SelectedAllocationInfomation.InputingDestination == null)
            {
                return null;
            }

            var destination = m_SelectedAllocationInfomation.InputingDestination;
            // Bu is checked before Mgr. A found Bu is returned with its MgrId as the parent, so
            // the Mgr is implied by the Bu.
            if (destination.BuId > 0)
            {
                // The cast to JournalMasters is needed for GetBu and GetMgr. It throws
                // InvalidCastException if Controller.Masters is any other type.
                var buMaster = ((JournalMasters)Controller.Masters).GetBu(destination.BuId, false);
                if (buMaster != null)
                {
                    return new BERefEntityEx
                    {
                        Id = buMaster.Id,
                        EntityType = EntityType.Bu,
                        ParentId = buMaster.MgrId,
                        ParentEntityType = EntityType.Mgr,
                    };
                }
            }
            // Mgr is used only when BuId is not positive or its Bu master was not found. It is
            // returned as a top-level entry with ParentId 0.
            if (destination.MgrId > 0)
            {
                var mgrMaster = ((JournalMasters)Controller.Masters).GetMgr(destination.MgrId, true);
                if (mgrMaster != null)
                {
                    return new BERefEntityEx
                    {
                        Id = mgrMaster.Id,
                        EntityType = EntityType.Mgr,
                        ParentId = 0,
                        ParentEntityType = EntityType.Mgr,
                        Target = mgrMaster,
                    };
                }
            }
            // Neither ID resolved to a master.
            return null;
        }

        /// <summary>
        /// ガイドラベルにエラーメッセージを設定する
        /// </summary>
        private void SetGuideLabel(String code)
        {
            //登録されているコードだったらメッセージを表示する
            var isEqualCode = Controller.CheckCodeUnique(code);
            // When CheckCodeUnique reports a clash, the duplicate message is shown with the
            // exclamation icon. The early return skips the case-difference check.
            if (!isEqualCode)
            {
                GuideLabelCode.Text = "登録済みのコードと重複しています。";
                GuideLabelCode.IconType = TormetoGuideLabel.Icons.ExclamationMark;
                GuideLabelCode.Visible = true;
                return;
            }

            //大文字小文字違いのみだったら警告
            bool isDifferentCodeCase = false;
            // The case-only warning is considered only under case-sensitive collation. Under any
            // other collation isDifferentCodeCase stays false and the label is hidden.
            if (((EntityInputControllerCore)Controller).ClientInfo.Collation == TORMETO.BaseFramework.DatabaseCollationType.CaseSensitive)
                isDifferentCodeCase = !Controller.CheckCodeDifferentCase(code);

            if (isDifferentCodeCase)
            {
                GuideLabelCode.Text = "大文字小文字のみが異なるコードが登録されています。";
                GuideLabelCode.IconType = TormetoGuideLabel.Icons.Warning;
            }
            // Visibility follows the warning flag, so a unique code with no case clash hides the
            // label. The label text itself is left unchanged.
            GuideLabelCode.Visible = isDifferentCodeCase;
        }

        /// <summary>
        /// タブページの値でテーブル行を更新中フラグを設定する範囲を実施する
        /// </summary>
        /// <param name="action">処理</param>
        private void SettingTabControlScope(Action action)
        {
            // The flag is true only while the action runs. The finally block resets it even if the
            // action throws. Because it resets to false rather than to the previous value, a
            // nested call clears the flag when the inner scope ends.
            m_IsSettingTabControlValue = true;
            try
            {
                action();
            }
            finally
            {
                m_IsSettingTabControlValue = false;
            }
        }

        /// <summary>
        /// タブページレイアウトを更新する
        /// </summary>
        private void UpdateTabPabeLayout()
        {
            // TAB内コントロール最大サイズを計算
            var minimumSize = CalculateTabPageMinimumSize();

            // スクロールバー表示有無を確認
            if (!IsEnablePanelTabPageScrollBar(minimumSize))
            {
                // No scrolling is needed. AutoScroll and any existing dummy label are left as they
                // were.
                return;
            }

            // スクロール設定
            PanelTabPage.AutoScroll = true;
            // The dummy label is created and added to PanelTabPage once, then reused. With
            // AutoScroll on, WinForms sizes the scroll range from the bounds of the child
            // controls, so this label's extent sets how far the page can scroll.
            if (m_DummyLabel == null)
            {
                m_DummyLabel = new Label();
                PanelTabPage.Controls.Add(m_DummyLabel);
            }
            // Anchoring the label at the source panel's location and giving it the full minimum
            // size makes its far edges reach the content's width and height.
            m_DummyLabel.Location = FlowLayoutPanelAllocationSource.Location;
            m_DummyLabel.Size = new Size(minimumSize.Width, minimumSize.Height);
        }

        /// <summary>
        /// タブページの最小サイズ値を計算し返す
        /// </summary>
        /// <returns>タブページの最小サイズ</returns>
        private Size CalculateTabPageMinimumSize()
        {
            // 幅
            int width = FlowLayoutPanelAllocationSource.Width + PanelTabPage.Padding.Left + PanelTabPage.Padding.Right;

            // 高さ
            int height = Table.Top
                + Table.HeadHeight + Table.BodyHeight + Table.FootHeight
                + PanelTabPage.Padding.Bottom;
            // Width is the source panel width plus the left and right padding. Height is Table.Top
            // plus the head, body and foot heights plus the bottom padding. For example, Top 40
            // with heights 20, 200 and 20 and bottom padding 5 gives 285.
            return new Size(width, height);
        }

        /// <summary>
        /// タブページスクロールバー有効フラグを返す
        /// </summary>
        /// <param name="size">コントロールサイズ</param>
        /// <returns>タブページスクロールバー有効フラグを返す</returns>
        private Boolean IsEnablePanelTabPageScrollBar(Size size)
        {
            // Compares against the panel's inner size after padding. For example, a panel 600 wide
            // with 10 padding on each side has 580 available, so a needed width of 590 turns
            // scrolling on.
            if (size.Width > PanelTabPage.Width
                    - PanelTabPage.Padding.Left - PanelTabPage.Padding.Right)
            {
                return true;
            }

            // Height is checked only when the width fits. Either overflow alone is enough to
            // return true.
            if (size.Height > PanelTabPage.Height
                    - PanelTabPage.Padding.Top - PanelTabPage.Padding.Bottom)
            {
                return true;
            }

            return false;
        }

        #region イベントハンドラ

        /// <summary>
        /// テーブルセルデータ要求時
        /// </summary>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            //配賦基準モードなのに、配賦情報が取得できないケースはエラーの場合のみなので、処理を抜ける。
            if (m_BEAllocationPattern.UseAllocationBasisMode && SelectedAllocationBasis == null)
            {
                // Leaves the cell's value untouched, because NewValue has not been set yet at this
                // point.
                return;
            }

            //マスターはローカル変数に保存する。
            //取得できない、またはエラーの場合は空白を返す。
            args.NewValue = string.Empty;
            // NewValue starts as an empty string, so every later early return or failed lookup
            // shows a blank cell.
            Masters masters = Controller.Masters;
            // Rows come from the selected Kmk destination list. A RowIndex at or past its Count,
            // or a null SelectedSource, returns with the blank value set above.
            List<DestinationInfomation> allocationDestinationInfomations = m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList;

            //配賦情報が取得できないケースは、エラーのケースしかありえないので、処理を抜ける。
            if (this.SelectedSource == null || allocationDestinationInfomations.Count <= args.RowIndex)
                return;

            //テーブルの参照専用セルに値をセットする。
            BEAllocationDestination info = allocationDestinationInfomations[args.RowIndex].AllocationDestination;
            // Each case looks up only the master it needs by the row's ID. When a lookup returns
            // null, the cell shows an empty string instead.
            switch (args.Name)
            {
                case "Number":
                    // Row numbers are one-based: RowIndex 0 shows 1.
                    args.NewValue = args.RowIndex + 1;
                    break;
                case "Icon":
                    // アイコン編集
                    args.NewValue = GetImageCellValue(info);
                    break;
                case "MgrCode":
                    {
                        BEMgr mgr = ((JournalMasters)masters).GetMgr(info.MgrId, false);
                        args.NewValue = mgr != null ? mgr.Code : string.Empty;
                    }
                    break;
                case "MgrName":
                    {
                        BEMgr mgr = ((JournalMasters)masters).GetMgr(info.MgrId, false);
                        args.NewValue = mgr != null ? mgr.Name : string.Empty;
                    }
                    break;
                case "BuCode":
                    // 使わないケースは処理抜け
                    if (Controller.Comp.BuManageMode == BuManageMode.NotManage)
                        return;
                    {
                        // The Bu columns stay blank when BuManageMode is NotManage, because the
                        // return above exits before any lookup.
                        BEBu bu = ((JournalMasters)masters).GetBu(info.BuId, false);
                        args.NewValue = bu != null ? bu.Code : string.Empty;
                    }
                    break;
                case "BuName":
                    // 使わないケースは処理抜け
                    if (Controller.Comp.BuManageMode == BuManageMode.NotManage)
                        return;
                    {
                        BEBu bu = ((JournalMasters)masters).GetBu(info.BuId, false);
                        args.NewValue = bu != null ? bu.Name : string.Empty;
                    }
                    break;
                case "KmkCode":
                    {
                        BEKmk kmk = masters.GetKmk(info.KmkId, false);
                        args.NewValue = kmk != null ? kmk.Code : string.Empty;
                    }
                    break;
                case "KmkText":
                    {
                        BEKmk kmk = masters.GetKmk(info.KmkId, false);
                        args.NewValue = kmk != null ? kmk.Name : string.Empty;
                    }
                    break;
                case "HojoCode":
                    {
                        BEHojoSimple hojo = masters.GetHojo(info.HojoId);
                        // HojoCode and CyuCode both read info.HojoId. The HojoType decides which
                        // of the two columns shows the code, and the other stays blank. HojoText
                        // shows the name for either type.
                        args.NewValue = hojo != null && hojo.HojoType == HojoType.Hojo ? hojo.Code : string.Empty;
                    }
                    break;
                case "CyuCode":
                    {
                        BEHojoSimple hojo = masters.GetHojo(info.HojoId);
                        args.NewValue = hojo != null && hojo.HojoType == HojoType.Cyu ? hojo.Code : string.Empty;
                    }
                    break;
                case "HojoText":
                    {
                        BEHojoSimple hojo = masters.GetHojo(info.HojoId);
                        args.NewValue = hojo != null ? hojo.Name : string.Empty;
                    }
                    break;
                case "ShoCode":
                    {
                        // The Sho columns also use GetHojo, but keyed by ShoId.
                        BEHojoSimple hojo = masters.GetHojo(info.ShoId);
                        args.NewValue = hojo != null ? hojo.Code : string.Empty;
                    }
                    break;
                case "ShoText":
                    {
                        BEHojoSimple hojo = masters.GetHojo(info.ShoId);
                        args.NewValue = hojo != null ? hojo.Name : string.Empty;
                    }
                    break;
                case "RatioBu":
                    // The department ratio comes from the allocation info for the row's Mgr/Bu
                    // pair, not from the row's own Ratio field.
                    args.NewValue = m_SelectedAllocationInfomation.GetRatioBu(info.MgrId, info.BuId);
                    // Filling the department ratio cell also updates the row through
                    // SetTormetoRow, so this cell's request has that side effect.
                    SetTormetoRow(args.RowIndex, info.MgrId, info.BuId, false);
                    break;
                case "RatioKmk":
                    // The Kmk ratio is the row's own Ratio.
                    args.NewValue = info.Ratio;
                    break;
                case "Percent":
                    // The percent value is taken from the DestinationInfomation wrapper, not from
                    // the BEAllocationDestination.
                    args.NewValue = allocationDestinationInfomations[args.RowIndex].Parcent;
                    break;
            }
        }

        /// <summary>
        /// テーブル参照ボタンクリック時
        /// </summary>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // Defaults to Cancel, so a cell name with no dialog falls into the cancel branch and
            // focus is restored.
            var result = DialogResult.Cancel;
            // The focus decision after the dialog reads its IDs from this same destination object.
            BEAllocationDestination allocationDestinationInfo = m_SelectedAllocationInfomation.InputingDestination;

            if (args.CellName == "KmkCode")
            {
                // Kmk is looked up without a parent filter (0). Hojo and Cyu are filtered by the
                // current KmkId, and Sho by the current HojoId.
                result = ShowKmkHojoRefDialog(args.Point.Y, EntityType.Kmk, 0);
            }
            else if (args.CellName == "HojoCode")
            {
                result = ShowKmkHojoRefDialog(args.Point.Y, EntityType.Hojo, allocationDestinationInfo.KmkId);
            }
            else if (args.CellName == "CyuCode")
            {
                result = ShowKmkHojoRefDialog(args.Point.Y, EntityType.Cyu, allocationDestinationInfo.KmkId);
            }
            else if (args.CellName == "ShoCode")
            {
                result = ShowKmkHojoRefDialog(args.Point.Y, EntityType.Sho, allocationDestinationInfo.HojoId);
            }
            else if (args.CellName == "BuCode")
            {
                // Mgr and Bu each use their own dialog instance, m_RefDialogExBu or
                // m_RefDialogExMgr.
                result = ShowMgrBuRefDialog(args.Point.Y, EntityType.Bu, m_RefDialogExBu);
            }
            else if (args.CellName == "MgrCode")
            {
                result = ShowMgrBuRefDialog(args.Point.Y, EntityType.Mgr, m_RefDialogExMgr);
            }

            // ダイアログの結果が、OKでない場合は処理を抜ける
            if (result != DialogResult.OK)
            {
                // 行選択を戻す
                SetCellFocus(args.Point.Y, args.CellName);
                // On cancel, focus goes back to the clicked cell on row args.Point.Y.
                return;
            }

            // The focus target row is Table.InputRow, the row currently being input.
            int rowIndex = Table.InputRow;
            string focusCellName = string.Empty;
            if (args.CellName == "KmkCode"
                || args.CellName == "HojoCode"
                || args.CellName == "CyuCode"
                || args.CellName == "ShoCode")
            {
                // kmkMaster is read only in the branch where neither ShoId nor HojoId is set.
                var kmkMaster = Controller.Masters.GetKmk(allocationDestinationInfo.KmkId, true);
                // 副科目
                if (allocationDestinationInfo.ShoId != 0)
                {
                    // Once a Sho is chosen, nothing more is needed before the ratio.
                    focusCellName = "RatioKmk";
                }
                // 補助
                else if (allocationDestinationInfo.HojoId != 0)
                {
                    var hojoMaster = Controller.Masters.GetHojo(allocationDestinationInfo.HojoId);
                    if (hojoMaster != null)
                    {
                        // 通常,集計
                        if (hojoMaster.HojoType == HojoType.Hojo)
                        {
                            focusCellName = "RatioKmk";
                        }
                        // 中分類
                        else if (hojoMaster.HojoType == HojoType.Cyu)
                        {
                            // なしまたは、１件でだったら入力を抜け配賦率
                            if (hojoMaster.ShoCount == 0 || hojoMaster.ShoCount == 1)
                            {
                                focusCellName = "RatioKmk";
                            }
                            // 以上だと次は内訳項目
                            else
                            {
                                focusCellName = "ShoCode";
                            }
                        }
                    }
                }
                // 科目
                else
                {
                    // 補助科目
                    if (kmkMaster.HojoCount > 0)
                    {
                        focusCellName = "HojoCode";
                    }
                    // 中分類科目
                    else if (kmkMaster.CyuCount > 0)
                    {
                        focusCellName = "CyuCode";
                    }
                    // なしの場合は科目なので、配賦率へ
                    else
                    {
                        focusCellName = "RatioKmk";
                    }
                }
            }
            else if (args.CellName == "MgrCode"
                || args.CellName == "BuCode")
            {
                // 部門管理かどうか
                var isManageMode = Controller.Comp.BuManageMode != BuManageMode.NotManage;
                // 科目
                if (SelectedSource.AllocationBasis == AllocationBasis.Kmk)
                {
                    // 科目-部門-比率
                    if (isManageMode)
                    {
                        // With a Kmk allocation basis, the order is Mgr, then Bu, then RatioBu.
                        // When Bu is managed and BuId is still 0, focus goes to BuCode.
                        focusCellName = allocationDestinationInfo.BuId == 0 ? "BuCode" : "RatioBu";
                    }
                    // 科目-比率
                    else
                    {
                        focusCellName = "RatioBu";
                    }
                }
                else
                {
                    // 科目-部門-比率
                    if (isManageMode)
                    {
                        // With any other basis the order is Mgr, then Bu, then KmkCode, so the Kmk
                        // columns follow the department.
                        focusCellName = allocationDestinationInfo.BuId == 0 ? "BuCode" : "KmkCode";
                    }
                    // 科目-比率
                    else
                    {
                        focusCellName = "KmkCode";
                    }
                }
            }
            // Stays empty when a HojoId is set but GetHojo returns null, or when the Hojo type is
            // neither Hojo nor Cyu. In that case the enable states are refreshed and the table
            // advances from the clicked cell on its own.
            if (String.IsNullOrEmpty(focusCellName))
            {
                ControlCellsEnabled();
                Table.NextInputCell(args.CellName);
            }
            else
            {
                // 次の自動移動先があればフォーカスを移動する
                SetCellFocus(rowIndex, focusCellName);
            }
        }

        /// <summary>
        /// セル検証中
        /// </summary>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // These three fields are read by Table_LostCellFocus. They are cleared at the start of
            // every validation so that values from an earlier keystroke do not carry over.
            m_NextCellName = string.Empty;
            // フォーカス移動フラグリセット
            m_IsUpKeyByFocusChanged = false;
            m_IsDownKeyByFocusChanged = false;
            // KeyCode and Modifiers are separated so that Shift can be told apart from the key
            // itself.
            var key = args.KeyData & Keys.KeyCode;

            // Shift + 矢印キー以外のModifires(ALT,CTRL)対策
            var modifier = args.KeyData & Keys.Modifiers;
            bool isDataChanged = false;
            string cellValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            // A change is null against non-null in either direction, or two non-null values that
            // are not Equals. For example, current "100" with new "100" counts as unchanged.
            if ((args.NewValue != null && args.CurValue == null)
                || (args.NewValue == null && args.CurValue != null)
                || (args.NewValue != null && args.CurValue != null && !args.NewValue.Equals(args.CurValue)))
            {
                isDataChanged = true;
            }

            // Starts as true. Only Shift+Tab, Shift+Return or Left set it to false, so Up, Down
            // and other keys count as forward.
            bool isNextFocus = true;
            if (modifier != Keys.Shift && (key == Keys.Tab || key == Keys.Return || key == Keys.Right))
            {
                //次フォーカス移動キー
                isNextFocus = true;
            }
            else if ((modifier == Keys.Shift && (key == Keys.Tab || key == Keys.Return)) || key == Keys.Left)
            {
                //前フォーカス移動キー
                isNextFocus = false;
            }

            //中身が編集されているかどうかチェック
            bool isValid = true;
            if (isDataChanged == false)
            {
                //中身が編集されていないときは、値がnullでTabキーが押されているケースだけ、
                //空白でなければならないため、キャンセルにしてカーソルだけ移動する。
                //中身が編集されていないときに、値がnullのだけ、Excelとかもカーソル移動だけだった。
                if (String.IsNullOrEmpty(cellValue)
                        && args.Cause == TORMETO.Controls.ValidatingCause.KeyDown
                        && modifier != Keys.Shift && (key == Keys.Tab || key == Keys.Return || key == Keys.Right))
                {
                    // An unchanged empty KmkCode, MgrCode or BuCode left by a forward key is
                    // cancelled with MoveForCancel false, so the cursor does not advance past the
                    // blank cell.
                    if (args.CellName == "KmkCode" || args.CellName == "MgrCode" || args.CellName == "BuCode")
                    {
                        args.Cancel = true;
                        args.MoveForCancel = false;
                    }
                }

                //科目補助のとき
                if (args.CellName == "KmkCode")
                {
                    // Even without an edit, leaving KmkCode fills in the Hojo automatically when
                    // the Kmk has exactly one Hojo and none is chosen yet. The first item of
                    // GetHojoListByKmkId is used.
                    if (m_SelectedAllocationInfomation != null && m_SelectedAllocationInfomation.InputingDestination != null)
                    {
                        //補助が１件だけだったら、補助をGETして、自動で選択されているようにする
                        BEAllocationDestination destinationInfo = m_SelectedAllocationInfomation.InputingDestination;
                        int kmkId = destinationInfo.KmkId;
                        BEKmk kmkMaster = Controller.Masters.GetKmk(kmkId, false);
                        if (kmkMaster != null && kmkMaster.HojoCount == 1 && destinationInfo.HojoId == 0)
                        {
                            BEHojoSimple hojoMaster = Controller.Masters.GetHojoListByKmkId(kmkMaster.Id)[0];

                            SetMasterHojo(args.Point.Y, hojoMaster);
                        }
                    }
                }
            }
            //中身が編集されているとき
            else
            {
                if (args.CellName == "KmkCode")
                {
                    // Each code column goes to its own validator with the row index and the typed
                    // text. The validator's result decides whether the edit is cancelled below.
                    isValid = ValidateKmk(args.Point.Y, cellValue);
                }
                else if (args.CellName == "HojoCode")
                {
                    isValid = ValidateHojo(args.Point.Y, cellValue);
                }
                else if (args.CellName == "CyuCode")
                {
                    isValid = ValidateCyu(args.Point.Y, cellValue);
                }
                else if (args.CellName == "ShoCode")
                {
                    isValid = ValidateSho(args.Point.Y, cellValue);
                }
                else if (args.CellName == "BuCode")
                {
                    isValid = ValidateBu(args.Point.Y, cellValue);
                }
                else if (args.CellName == "MgrCode")
                {
                    isValid = ValidateMgr(args.Point.Y, cellValue);
                }
                else if (args.CellName == "RatioBu")
                {
                    // An empty or unparsable value leaves the ratio at 0, because TryParse sets
                    // its out value to 0 on failure. For example, "abc" gives 0 and "12.5" gives
                    // 12.5. The totals are then recalculated. Ratio cells never set isValid to
                    // false.
                    decimal ratio = 0;
                    if (!String.IsNullOrEmpty(cellValue))
                        decimal.TryParse(cellValue, out ratio);
                    SetRatioBu(args.Point.Y, ratio);
                    UpdateTotal();
                }
                else if (args.CellName == "RatioKmk")
                {
                    decimal ratio = 0;
                    if (!String.IsNullOrEmpty(cellValue))
                        decimal.TryParse(cellValue, out ratio);
                    SetRatioKmk(args.Point.Y, ratio);
                    UpdateTotal();
                }
            }
            if (!isValid)
            {
                // For an invalid edit left by a forward key, the cell is not moved. For a mouse
                // click or a backward key, MoveForCancel lets the move happen. The
                // non-short-circuit & here gives the same result as &&.
                args.Cancel = true;

                //キー操作で次へ移動するときは、キャンセル時にセルを移動させない
                if (args.Cause == ValidatingCause.KeyDown & isNextFocus)
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }
            else
            {
                // Only key-driven validation decides the next cell. Up and Down record flags for
                // the lost-focus handler instead of naming a cell.
                if (args.Cause == ValidatingCause.KeyDown)
                {
                    // 上下キーによるフォーカス移動なら、行出現時のルーチンでセルへフォーカス設定するために次セルへの移動をCancelさせる
                    if (key == Keys.Up || key == Keys.Down)
                    {
                        // 上下キーはセル移動しない(行出現時のルーチンで任せる)
                        m_NextCellName = string.Empty;
                        m_IsUpKeyByFocusChanged = (key == Keys.Up);
                        m_IsDownKeyByFocusChanged = (key == Keys.Down);
                    }
                    else
                    {
                        m_NextCellName = GetNextFocusCellName(args.CellName, isNextFocus);
                    }
                }
            }
            // Enable states are recomputed after every validation, whether it passed or not.
            ControlCellsEnabled();
        }

        /// <summary>
        /// テーブルからフォーカスが離れた時
        /// </summary>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // Reads the state that Table_ValidatingCell just set.
            string curCellName = args.CellName;

            // ビューエリアで次セル移動指定がある場合は、そのセルへフォーカスを移動する
            if (args.ElementType == ViewElementType.View && !String.IsNullOrEmpty(m_NextCellName))
            {
                // A pending next cell is applied once and then cleared, and no other focus rule
                // runs after it.
                SetCellFocus(args.Point.Y, m_NextCellName);
                m_NextCellName = string.Empty;
                return;
            }

            // Only leaving CyuCode with Up or Down redirects focus. The target row is one above or
            // one below, unless that would pass the first or last row.
            if (curCellName == "CyuCode")
            {
                // フォーカス行イベント発生による処理は抑制
                int toFocusRow = -1;
                if (m_IsUpKeyByFocusChanged && !m_IsDownKeyByFocusChanged)
                {
                    // アップキーでのフォーカス移動時は先頭じゃなければ1つ上の行へ
                    if (args.Point.Y != 0)
                    {
                        toFocusRow = args.Point.Y - 1;
                    }
                }
                else if (!m_IsUpKeyByFocusChanged && m_IsDownKeyByFocusChanged)
                {
                    // ダウンキーでのフォーカス移動時は最終行でなければ1つ下の行へ
                    if ((args.Point.Y + 1) < Table.DataRowCount)
                    {
                        toFocusRow = args.Point.Y + 1;
                    }
                }
                // No move is possible (edge row or no up/down flag), so focus stays where the
                // table put it.
                if (toFocusRow == -1)
                {
                    return;
                }
                // The target row's Kmk decides the cell: HojoCode if it has any Hojo, KmkCode if
                // no master is found or it has neither Hojo nor Cyu. Because && binds tighter than
                // ||, a Kmk with Cyu but no Hojo matches neither branch, and focus is not set
                // here.
                BEKmk kmkMaster = Controller.Masters.GetKmk(GetKmkId(toFocusRow), true);
                if (kmkMaster != null && kmkMaster.HojoCount != 0)
                {
                    SetCellFocus(toFocusRow, "HojoCode");
                }
                else if (kmkMaster == null || kmkMaster.HojoCount == 0 && kmkMaster.CyuCount == 0)
                {
                    SetCellFocus(toFocusRow, "KmkCode");
                }
            }
        }

        /// <summary>
        /// 行に入る時
        /// </summary>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Rows created by cut or delete are not entered when CanInput is false.
            if (!CanInput)
            {
                // 切取/取消しで作成された空行がカーソルで入力しようとするとオーバーエラーが出ないように処理抜ける
                return;
            }
            bool canEnterInput = true;
            bool wasIndexChanged = false;

            // Controller.EnterInput runs only while LabelState is Displayed, and it can refuse
            // entry through the ref flag. Any pending asynchronous focus call is completed with
            // EndInvoke before it is dropped.
            if ((Controller != null) && LabelState == LabelStateType.Displayed)
            {
                Controller.EnterInput(ref canEnterInput);
                if (m_AsyncResultFocus != null)
                {
                    EndInvoke(m_AsyncResultFocus);
                    m_AsyncResultFocus = null;
                }
                wasIndexChanged = true;
            }
            if (canEnterInput)
            {
                // Entry is cancelled without a selected source, and the cell enable states are not
                // refreshed.
                if (this.SelectedSource == null)
                {
                    args.Cancel = true;
                    return;
                }

                // When the controller step ran, entry is cancelled even though it was allowed.
                // Otherwise the row becomes the inputting destination, with its row state passed
                // along.
                if (wasIndexChanged)
                {
                    args.Cancel = true;
                }
                else
                {
                    // 選択中配賦情報の配賦情報一行を入力中に更新する
                    m_SelectedAllocationInfomation.SetInputingDestination(args.RowIndex, args.RowState);
                }
                ControlCellsEnabled();
            }
            else
            {
                // When entry is refused, every body cell is disabled so that nothing on the table
                // can be edited.
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                        cell.Enabled = false;
                }
            }
        }

        /// <summary>
        /// テーブルのセルデータが更新された時
        /// </summary>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Change notification is suppressed while defaults are being filled (m_IsInitializing)
            // and during undo, so only user edits mark the entity as changed.
            if (!m_IsInitializing && Controller != null && InputUndoState == false)
            {
                ((EntityInputControllerCore)Controller).BeginChanged();
            }
        }

        /// <summary>
        /// フォーカスが移動した時
        /// </summary>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            //参照画面を自動表示するかどうかで条件を分ける
            if (args.CellName == "KmkCode")
            {
                // Each code column has its own setting. When that setting is on, gaining focus
                // triggers the table's reference click, which opens the lookup without a button
                // press.
                if (m_RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "HojoCode")
            {
                if (m_RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "CyuCode")
            {
                if (m_RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "ShoCode")
            {
                if (m_RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "MgrCode")
            {
                if (m_RefAndInputSetting.IsMgrRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "BuCode")
            {
                if (m_RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
        }

        /// <summary>
        /// テーブルの入力行が挿入された時
        /// </summary>
        private void Table_BeganInsertingRow(object sender, EventArgs e)
        {
            try
            {
                // m_IsInitializing stays true while the defaults are written, so
                // Table_CellValueChanged does not report them as edits. The finally block clears
                // it even on failure.
                m_IsInitializing = true;
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        // Ratio and percent cells start at 0.00m, Number gets the one-based index
                        // (InsertRowIndex 4 shows 5), and every other cell starts empty.
                        if (cell.Name == "RatioBu" || cell.Name == "RatioKmk" || cell.Name == "Percent")
                            // 配賦比率
                            SetCellValue(Table.InsertRowIndex, cell.Name, 0.00m);
                        else if (cell.Name == "Number")
                            // 行番号
                            SetCellValue(Table.InsertRowIndex, cell.Name, Table.InsertRowIndex + 1);
                        else
                            // それ以外
                            SetCellValue(Table.InsertRowIndex, cell.Name, string.Empty);
                    }
                }
            }
            finally
            {
                m_IsInitializing = false;
            }
        }

        /// <summary>
        /// テーブルの入力行を採用した時
        /// </summary>
        private void Table_CommittedInsertingRow(object sender, EventArgs e)
        {
            if (m_SelectedAllocationInfomation != null)
            {
                // Passes true here. Leaving a row in any state other than Finishing passes false
                // instead.
                m_SelectedAllocationInfomation.CommitInputedDestination(true);
            }
            // The row index label is refreshed after each commit.
            m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();
        }

        /// <summary>
        /// テーブルの入力行を不採用にした時
        /// </summary>
        private void Table_RollbackedInsertingRow(object sender, EventArgs e)
        {
            // Rollback removes the entity at the input row, then refreshes the cells and totals so
            // the dropped row's ratios leave the sums.
            m_SelectedAllocationInfomation.RemoveRowEntity(Table.InputRow);
            Table.RefreshCellValues();
            UpdateTotal();
        }

        /// <summary>
        /// 入力行を離れる時
        /// </summary>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            if (args.RowState == TableRowState.Finishing)
            {
                // Only Tab or Return without Shift, or Right, count as forward. Every other key,
                // including Up and Down, counts as backward.
                var key = args.KeyData & Keys.KeyCode;
                bool isNextFocus;
                if ((args.KeyData & Keys.Modifiers) != Keys.Shift && (key == Keys.Tab || key == Keys.Return))
                {
                    //次フォーカス移動キー
                    isNextFocus = true;
                }
                else if (key == Keys.Right)
                {
                    isNextFocus = true;
                }
                else
                {
                    isNextFocus = false;
                }

                // ValidateInputingDestination returns the name of the cell that still needs input,
                // or an empty string when the row is complete.
                string name = ValidateInputingDestination(isNextFocus);
                if (!string.IsNullOrEmpty(name))
                {
                    // Moving forward with an incomplete row cancels the leave and returns focus to
                    // the missing cell. Moving backward discards the row with a rollback instead.
                    if (isNextFocus)
                    {
                        //途中の場所の入力が済んでない状態で入力行が消え、とりあえず、エラーが心配なので、
                        // 入力行を消さずに未入力のセルへフォーカスを戻す。
                        SetCellFocus(Table.InputRow, name);
                        args.Cancel = true;
                    }
                    else
                    {
                        //途中で前に戻る場合は、途中の場所の入力が済んでない状態で入力行が消えても良い。
                        Table.RollbackInsertRow();
                    }
                }
                else
                {
                    // InsertRow is checked before CommitInsertRow. When an insert row existed, the
                    // committed slot is replaced with a fresh row from CreateTormetoRow and then
                    // redrawn.
                    bool wasDummyUsed = Table.InsertRow != null;
                    Table.CommitInsertRow();

                    // ダミー行確定時は行を作り直す
                    if (wasDummyUsed)
                    {
                        Table.Rows[args.RowIndex] = CreateTormetoRow();
                    }
                    Table.Rows.DrawRow(args.RowIndex);
                }
            }
            else
            {
                if (m_SelectedAllocationInfomation != null)
                {
                    // Rows that are not Finishing commit the inputting destination with false.
                    m_SelectedAllocationInfomation.CommitInputedDestination(false);
                }
            }
        }

        /// <summary>
        /// テーブルの行が削除された時
        /// </summary>
        private void Table_RemovedRow(object sender, RowEventArgs args)
        {
            // The removed row's entity is dropped at the same index, and the row index label is
            // refreshed.
            m_SelectedAllocationInfomation.RemoveRowEntity(args.RowIndex);
            m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();
        }

        #endregion
    }
}
