/*
 * Drives one reusable reference dialog for choosing account codes at the Kmk, Hojo/Cyu and Sho
 * levels for the debit or credit code setting, and handles the form's file commands: save, search
 * toggle, new, modify, undo, close, reload, journal copy and tax. InitializeRefDialogEx loads
 * m_RefDialogEx with the filtered Kmk items and the Hojo items that belong to them. Each
 * Show*Dialog method seeds the current selection from GetSelectedEntity, narrows the list through
 * CreateExtensionSetting, and on OK writes the choice back through SetSelectedItem. The command
 * handlers work through Controller and set Controller.IsInitializing around programmatic resets;
 * SetSelectedItem skips its journal check while that flag is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;

using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// メイン画面クラス
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region 参照ダイアログ管理

        /// <summary>参照ダイアログを初期化します。</summary>
        private void InitializeRefDialogEx()
        {
            // The dialog is created only on the first call and reused afterwards. Later calls only
            // replace its items and filters, so these position settings stay in place. Manual
            // start position with AutoStartPosition off lets each Show*Dialog method place the
            // dialog through Location.
            if (m_RefDialogEx == null)
            {
                m_RefDialogEx = new AccRefDialog<BERefEntityEx>(Controller.ClientInfo);
                m_RefDialogEx.EnableExtension = true;
                m_RefDialogEx.StartPosition = FormStartPosition.Manual;
                m_RefDialogEx.AutoStartPosition = false;
            }

            // The dictionary below is keyed by Kmk Id, so ToDictionary throws ArgumentException if
            // the filtered Kmk list holds two entries with the same Id.
            var itemList = new List<BERefEntityEx>();

            // 具整合性を保証しつつ科目リストと補助リストを登録
            var kmkDict = Controller.JournalMasters.GetFilteredKmkList()
                .ToDictionary(kmk => kmk.Id);

            // Hojo records whose KmkId is not a key of the filtered Kmk dictionary are dropped, so
            // the dialog never lists a Hojo under an account it does not itself show.
            var validHojoList = Controller.HojoList.Where(hojo => kmkDict.ContainsKey(hojo.KmkId));

            // 科目リストから参照専用科目リストを作成
            itemList.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkDict.Values));
            // Kmk entries are added before Hojo entries, so the item list holds all accounts first
            // and then their sub-entries.
            itemList.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(validHojoList));

            // ダイアログのアイテムを入れ替え
            m_RefDialogEx.Items.Clear();
            // Clearing before AddRange makes each call replace the dialog's items rather than
            // append to the ones loaded by an earlier call.
            m_RefDialogEx.Items.AddRange(itemList);

            // 科目をアップデート
            m_RefDialogEx.UpdateKmk(kmkDict.Values.ToList());
            // 科目属性をアップデート
            m_RefDialogEx.UpdateKmkFilter(Controller.KmkAttributeGroupList);
            // The same Kmk values that fill the items are passed to UpdateKmk, so the list and the
            // dialog's Kmk data come from one filtered source.
            m_RefDialogEx.UpdateKmkWindLock(Controller.MgrId);
        }

        /// <summary>拡張設定を生成する。</summary>
        /// <param name="type">エンティティタイプ</param>
        /// <param name="parentId">親エンティティID</param>
        /// <returns>拡張設定</returns>
        private ExtensionSetting CreateExtensionSetting(EntityType type, int parentId)
        {
            // The filter shows an entity only when both its ParentId and its EntityType match. For
            // example, CreateExtensionSetting(EntityType.Hojo, 12) lists only Hojo entries whose
            // ParentId is 12. Kmk entries use ParentId 0, as GetSelectedEntity also builds them,
            // so (EntityType.Kmk, 0) lists every loaded account. The code lengths are read from
            // Controller.Comp on every call, so they follow the current company settings.
            return new ExtensionSetting
            {
                Type = type,
                ListViewFilter = entity => entity.ParentId == parentId && entity.EntityType == type,
                KmkCodeLength = Controller.Comp.KmkCodeLength,
                HojoCodeLength = Controller.Comp.HojoCodeLength,
                CyuCodeLength = Controller.Comp.CyuCodeLength,
                ShoCodeLength = Controller.Comp.ShoCodeLength
            };
        }

        #region ダイアログを表示して選択アイテムを設定

        /// <summary>科目選択ダイアログを表示し、選択科目をはコードセットに設定して返す。</summary>
        /// <remarks>科目エリアの清算方法により、科目、補助/中科目、小科目をきちんと設定する。</remarks>
        /// <param name="drCrMode">借方/貸方の区別</param>
        /// <param name="popupLocation">表示位置</param>
        /// <returns>科目選択ダイアログの結果。表示できるデータがない場合は<see cref="DialogResult.Cancel"/>。</returns>
        private DialogResult ShowKmkDialog(DrCrMode drCrMode, Point popupLocation)
        {
            // The current selection of the requested side is pushed into the dialog first, and the
            // filter is assigned before HasDisplayItems is read.
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCrMode);
            m_RefDialogEx.Location = popupLocation;
            m_RefDialogEx.ExtensionSetting = CreateExtensionSetting(EntityType.Kmk, 0);

            if (!m_RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                // Returning Cancel without opening the dialog lets callers treat an empty list the
                // same way as a user cancel.
                return DialogResult.Cancel;
            }

            if (m_RefDialogEx.ShowDialog(this) == DialogResult.OK)
            {
                SetSelectedItem(m_RefDialogEx.SelectedItem, CodeSetTypeEnum.Kmk, drCrMode);
            }

            // After ShowDialog the form's DialogResult equals the value ShowDialog returned. Only
            // an OK result writes the selection back to the code setting.
            return m_RefDialogEx.DialogResult;
        }

        /// <summary>補助科目選択ダイアログを表示し、補助科目をコードセットに設定して返す。</summary>
        /// <param name="drCrMode">借方/貸方の区別</param>
        /// <param name="popupLocation">表示位置</param>
        /// <returns>補助科目選択ダイアログの結果。表示できるデータがない場合は<see cref="DialogResult.Cancel"/>。</returns>
        private DialogResult ShowHojoDialog(DrCrMode drCrMode, Point popupLocation)
        {
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCrMode);
            m_RefDialogEx.Location = popupLocation;
            // The Hojo list is narrowed to the entries whose parent is the account currently
            // selected on the same side, found through GetKmkId.
            m_RefDialogEx.ExtensionSetting = CreateExtensionSetting(EntityType.Hojo, GetKmkId(drCrMode));

            if (!m_RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return DialogResult.Cancel;
            }

            if (m_RefDialogEx.ShowDialog(this) == DialogResult.OK)
            {
                SetSelectedItem(m_RefDialogEx.SelectedItem, CodeSetTypeEnum.Hojo, drCrMode);
            }

            return m_RefDialogEx.DialogResult;
        }

        /// <summary>中科目選択ダイアログを表示し、中科目をコードセットに設定して返す。</summary>
        /// <param name="drCrMode">借方/貸方の区別</param>
        /// <param name="popupLocation">表示位置</param>
        /// <returns>中科目選択ダイアログの結果。表示できるデータがない場合は<see cref="DialogResult.Cancel"/>。</returns>
        private DialogResult ShowCyuDialog(DrCrMode drCrMode, Point popupLocation)
        {
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCrMode);
            m_RefDialogEx.Location = popupLocation;
            // Cyu entries are also filtered by the account id, because GetSelectedEntity gives a
            // Cyu the Kmk as its parent, the same as a Hojo.
            m_RefDialogEx.ExtensionSetting = CreateExtensionSetting(EntityType.Cyu, GetKmkId(drCrMode));

            if (!m_RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return DialogResult.Cancel;
            }

            if (m_RefDialogEx.ShowDialog(this) == DialogResult.OK)
            {
                SetSelectedItem(m_RefDialogEx.SelectedItem, CodeSetTypeEnum.Cyu, drCrMode);
            }

            return m_RefDialogEx.DialogResult;
        }

        /// <summary>小科目選択ダイアログを表示し、小科目をコードセットに設定して返す。</summary>
        /// <param name="drCrMode">借方/貸方の区別</param>
        /// <param name="popupLocation">表示位置</param>
        /// <returns>小科目選択ダイアログの結果。表示できるデータがない場合は<see cref="DialogResult.Cancel"/>。</returns>
        private DialogResult ShowShoDialog(DrCrMode drCrMode, Point popupLocation)
        {
            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCrMode);
            m_RefDialogEx.Location = popupLocation;
            // Sho entries are filtered by the selected Hojo/Cyu id, which matches
            // GetSelectedEntity, where a Sho's ParentId is its CyuId.
            m_RefDialogEx.ExtensionSetting = CreateExtensionSetting(EntityType.Sho, GetHojoId(0, drCrMode));

            if (!m_RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return DialogResult.Cancel;
            }

            if (m_RefDialogEx.ShowDialog(this) == DialogResult.OK)
            {
                SetSelectedItem(m_RefDialogEx.SelectedItem, CodeSetTypeEnum.Sho, drCrMode);
            }

            return m_RefDialogEx.DialogResult;
        }

        /// <summary>
        /// ダイアログで選択されたアイテムを設定する
        /// </summary>
        /// <param name="selectedKmk">選択された科目</param>
        /// <param name="codeSetType">コードセットの種類</param>
        /// <param name="drCrMode">貸借モード</param>
        private void SetSelectedItem(BERefEntityEx selectedKmk, CodeSetTypeEnum codeSetType, DrCrMode drCrMode)
        {
            // A null or None selection clears only the requested level and returns, leaving the
            // other levels as they are.
            var codeSetting = GetCodeSetting(drCrMode);
            if (selectedKmk == null || selectedKmk.EntityType == EntityType.None)
            {
                codeSetting.SetSelectedData(codeSetType, 0, false);
                return;
            }

            var kmkId = 0;
            var hojoId = 0;
            var cyuId = 0;
            // The previous account id is captured before any SetSelectedData call, so the check at
            // the end can tell whether the account changed. It is 0 when no account was selected.
            var oldSelectKmkId = codeSetting.SelectedKmk?.Id ?? 0;
            BEKmk kmk;
            switch (selectedKmk.EntityType)
            {
                case EntityType.Kmk:
                    // If Target is not a BEKmk, the method returns without changing anything on
                    // the code setting.
                    var kmkEntity = selectedKmk.Target as BEKmk;
                    if (kmkEntity == null)
                    {
                        return;
                    }

                    kmkId = kmkEntity.Id;

                    // 科目に補助/中科目が1つしか存在しない場合は、その補助/中科目を選択状態にする
                    if (kmkEntity.HojoCount == 1 || kmkEntity.CyuCount == 1)
                    {
                        var hojoList = Controller.JournalMasters.GetHojoListByKmkId(kmkId);
                        if (hojoList != null && hojoList.Count == 1)
                        {
                            hojoId = hojoList[0].Id;

                            // 小科目が1つしか存在しない場合は、さらにその小科目を選択状態にする
                            if (hojoList[0].ShoCount == 1)
                            {
                                var cyuList = Controller.JournalMasters.GetShoListByCyuId(hojoId);
                                if (cyuList != null && cyuList.Count == 1)
                                {
                                    cyuId = cyuList[0].Id;
                                }
                            }
                        }
                    }

                    break;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    // Hojo and Cyu selections are both BEHojo records, so one branch serves both
                    // types and takes the account from the record's KmkId.
                    var hojoEntity = selectedKmk.Target as BEHojo;
                    if (hojoEntity == null)
                    {
                        return;
                    }

                    kmkId = hojoEntity.KmkId;
                    hojoId = hojoEntity.Id;

                    if (hojoEntity.ShoCount == 1)
                    {
                        var cyuList = Controller.JournalMasters.GetShoListByCyuId(hojoId);
                        if (cyuList != null && cyuList.Count == 1)
                        {
                            // Here the Sho id is stored in cyuId, which is the value written to
                            // the Sho slot further down.
                            cyuId = cyuList[0].Id;
                        }
                    }

                    break;

                case EntityType.Sho:
                    // A Sho is also a BEHojo. Its CyuId becomes hojoId and its own Id becomes
                    // cyuId, so all three levels are restored from the one record.
                    var shoEntity = selectedKmk.Target as BEHojo;
                    if (shoEntity == null)
                    {
                        return;
                    }

                    kmkId = shoEntity.KmkId;
                    hojoId = shoEntity.CyuId;
                    cyuId = shoEntity.Id;
                    break;

                default:
                    // An entity type not listed above leaves the code setting unchanged.
                    return;
            }

            // The account is looked up only to decide which second-level slot gets hojoId. The Kmk
            // slot is always set first, before the lower levels.
            kmk = Controller.JournalMasters.GetKmk(kmkId, false);
            codeSetting.SetSelectedData(CodeSetTypeEnum.Kmk, kmkId, false);

            // If CombineType is Hojo, the id goes to the Hojo slot. In every other case it goes to
            // the Cyu slot, and that includes the case where the account was not found.
            if (kmk != null && kmk.CombineType == KmkCombineMode.Hojo)
            {
                codeSetting.SetSelectedData(CodeSetTypeEnum.Hojo, hojoId, false);
            }
            else
            {
                codeSetting.SetSelectedData(CodeSetTypeEnum.Cyu, hojoId, false);
            }

            // The Sho slot is always written, so a 0 left over when nothing was picked
            // automatically clears any earlier Sho selection.
            codeSetting.SetSelectedData(CodeSetTypeEnum.Sho, cyuId, false);
            codeSetting.ClearNameText();

            // The journal check runs only for a user-driven change of account. It is skipped while
            // initializing, during automatic entity setting, and when the same Kmk id is chosen
            // again.
            if (!Controller.IsInitializing && !m_IsAutoEntitySetting && kmkId != oldSelectKmkId)
            {
                // The check uses the accounts of both the debit and the credit side. On failure,
                // focus returns to the side that was just changed.
                if (!JournalCommonTools.CheckInputJournal(CodeSettingDr.SelectedKmk, CodeSettingCr.SelectedKmk))
                {
                    ShowInformationMessage("仕訳を確認してください。");
                    ActiveControl = codeSetting;
                }
            }
        }

        /// <summary>選択された共通参照エンティティ情報を取得する。</summary>
        /// <param name="drCrMode">借方/貸方の区別</param>
        /// <returns>共通参照エンティティ情報インスタンス</returns>
        private BERefEntityEx GetSelectedEntity(DrCrMode drCrMode)
        {
            // Returns the deepest level selected on the side: Sho first, then Hojo or Cyu
            // according to HojoType, then Kmk. A Hojo record of any other HojoType falls through
            // to the Kmk. It returns null when nothing is selected.
            var codeSetting = GetCodeSetting(drCrMode);
            var sho = codeSetting.SelectedSho;
            if (sho != null)
            {
                return new BERefEntityEx
                {
                    Id = sho.Id,
                    EntityType = EntityType.Sho,
                    ParentId = sho.CyuId,
                    ParentEntityType = EntityType.Cyu,
                    Target = sho
                };
            }

            var hojo = codeSetting.SelectedHojo;
            if (hojo != null)
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    return new BERefEntityEx
                    {
                        Id = hojo.Id,
                        EntityType = EntityType.Hojo,
                        ParentId = hojo.KmkId,
                        ParentEntityType = EntityType.Kmk,
                        Target = hojo
                    };
                }

                if (hojo.HojoType == HojoType.Cyu)
                {
                    return new BERefEntityEx
                    {
                        Id = hojo.Id,
                        EntityType = EntityType.Cyu,
                        ParentId = hojo.KmkId,
                        ParentEntityType = EntityType.Kmk,
                        Target = hojo
                    };
                }
            }

            var kmk = codeSetting.SelectedKmk;
            if (kmk != null)
            {
                // ParentId 0 matches the filter that CreateExtensionSetting(EntityType.Kmk, 0)
                // applies, so the preselected account can be found in the top-level list.
                return new BERefEntityEx
                {
                    Id = kmk.Id,
                    EntityType = EntityType.Kmk,
                    ParentId = 0,
                    ParentEntityType = EntityType.Kmk,
                    Target = kmk
                };
            }

            return null;
        }

        #endregion

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 指定されたコードセットの次の要素にフォーカスを移動させる
        /// </summary>
        private void SelectNextControl(AccLabeledCodeSetting codeSetting)
        {
            // The loop walks outward through the ancestors of the code setting. In each ancestor
            // it follows GetNextControl forward from the code setting until it finds a control
            // that can take focus and is a tab stop. GetNextControl returns null at the end of
            // that container's tab order, and the search then moves to the next ancestor out.
            Control next = null;
            for (Control parent = codeSetting.Parent; parent != null; parent = parent.Parent)
            {
                Control target = parent.GetNextControl(codeSetting, true);
                while (target != null)
                {
                    if (target.CanFocus && target.TabStop)
                    {
                        next = target;
                        break;
                    }
                    target = parent.GetNextControl(target, true);
                }
                if (next != null) break;
            }

            // If no ancestor has a focusable control after the code setting, focus goes to the
            // form itself.
            if (next == null)
            {
                next = this;
            }
            next.Select();
            next.Focus();
        }

        /// <summary>
        /// 参照ダイアログを破棄する
        /// </summary>
        private void DisposeRefDialogEx()
        {
            // The Disposing and IsDisposed checks make a second call do nothing. The field still
            // refers to the disposed dialog afterwards.
            if (m_RefDialogEx != null && !m_RefDialogEx.Disposing && !m_RefDialogEx.IsDisposed)
            {
                m_RefDialogEx.Dispose();
            }
        }

        #endregion

        #region 画面イベント

        /// <summary>編集データを登録する。</summary>
        private bool OnSave()
        {
            // Saving from the command requires the "save" permission for this program. Without it
            // the method returns false and nothing is saved.
            if (!Controller.VerifyPermission("save", this.ProgramId, true))
            {
                return false;
            }

            // The command path always shows messages and asks for asynchronous processing.
            return this.OnSave(true, true);
        }

        /// <summary>編集データを登録する。</summary>
        /// <param name="isShowMessage">メッセージの表示可否</param>
        /// <param name="tryAsyncResult">非同期処理を行うか</param>
        private bool OnSave(bool isShowMessage, bool tryAsyncResult)
        {
            // 伝票番号が未設定の場合
            if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually
                && this.Controller.JournalNumber == 0)
            {
                // In manual numbering mode, a journal number of 0 is replaced by the next number
                // for the entered date. A result of -1 resets the number to 0 and cancels the
                // save. A result of 0 becomes 1. Any other value is kept; for example, 15 is shown
                // as "15" in the text box.
                this.Controller.JournalNumber =
                    this.Controller.GetNextJournalNumber(this.LabeledDate.Date);

                if (this.Controller.JournalNumber == -1)
                {
                    this.Controller.JournalNumber = 0;
                    return false;
                }
                else if (this.Controller.JournalNumber == 0)
                {
                    // 次期が戻らないため、伝票番号は最初の番号に置き換える
                    this.Controller.JournalNumber = 1;
                }

                this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
            }

            if (Controller != null)
            {
                bool result = false;

                // Save runs under the wait cursor, and its result is passed out of the lambda
                // through the captured local.
                this.WaitCursorScope(() =>
                {    
                    result = Controller.Save(isShowMessage, tryAsyncResult);
                });
                
                if (result)
                {
                    // After a successful save in Normal state, the screen is reset while
                    // IsInitializing is true. The CodeSetService selection is cleared only when
                    // code text is present, and each side's account is cleared only when one is
                    // selected. Focus then goes to the first control, and the table is scrolled
                    // only when it has both columns and rows.
                    if (Controller.State == JournalClientState.Normal)
                    {
                        // 登録後の後処理
                        Controller.IsInitializing = true;
                        // コードは未検証扱いとみなし、表示用データはクリアする。
                        if (!string.IsNullOrEmpty(this.CodeSetService.CodeText))
                        {
                            // コードセットの選択をクリアする。
                            this.CodeSetService.SetSelectedData(0, false);
                        }
                        if (CodeSettingDr.SelectedKmk != null)
                        {
                            CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Kmk, 0, false);
                        }
                        if (CodeSettingCr.SelectedKmk != null)
                        {
                            CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Kmk, 0, false);
                        }

                        this.FocusFirst();
                        Controller.IsInitializing = false;

                        // ソート順の一番最初の行を表示する。
                        if (this.Table.TableControl.BodyColumns.Count > 0 && this.Table.TableControl.DataRowCount > 0)
                        {
                            this.Table.TableControl.EnsureColumnVisible(new Point(0,0));
                        }
                    }
                    else
                    {
                        // In any other state after a successful save, focus leaves the input while
                        // IsInitializing is true, and the fields are not cleared.
                        Controller.IsInitializing = true;
                        FocusOut();
                        Controller.IsInitializing = false;
                    }
                }

                // The method returns the Save result whatever the post-processing did.
                return result;
            }

            return true;
        }

        /// <summary>検索条件で、現在受取済の仕訳を絞り込む。</summary>
        private void OnSearch()
        {
            // エンティティの検索条件をクリア
            this.Controller.InitSearchCondition();

            // 非検索モードから検索モードへ移行。
            if (!this.Controller.IsSearchModeOn)
            {
                // The focus position is backed up before LeaveInput, and only in Normal or Search
                // state, the same states in which it is restored below.
                if (Controller.State == JournalClientState.Normal ||
                    Controller.State == JournalClientState.Search)
                {
                    // フォーカス最終位置を記録
                    this.BackupLastFocus();
                }

                // 編集検索モードの場合
                if (this.Controller.State == JournalClientState.Normal ||
                    this.Controller.State == JournalClientState.Search)
                {
                    // If LeaveInput refuses, the switch to search mode is cancelled. The search
                    // condition has already been cleared by InitSearchCondition at the top, and
                    // the editing flags below are not reset.
                    if (this.Controller.LeaveInput(false, LeaveInputCause.Search) == false)
                    {
                        return;
                    }
                }

                bool result = false;

                this.WaitCursorScope(() =>
                {
                    // BeginSearch runs under the wait cursor. A false result means the first
                    // search condition was not entered, and focus is then restored.
                    result = Controller.BeginSearch();
                });

                // 初期検索条件の入力に失敗した場合、メイン画面へフォーカスを戻す。
                if (!result)
                {
                    // 編集検索モードの場合
                    if (this.Controller.State == JournalClientState.Normal ||
                        this.Controller.State == JournalClientState.Search)
                    {
                        this.RestoreLastFocus();
                    }
                }
            }
            // 検索モードから編集モードへ移行。
            else
            {
                // 編集検索モードの場合
                if (this.Controller.State == JournalClientState.Normal ||
                    this.Controller.State == JournalClientState.Search)
                {
                    // Leaving search mode also asks LeaveInput first, with the EndSearch cause,
                    // and returns early if it refuses.
                    if (this.Controller.LeaveInput(false, LeaveInputCause.EndSearch) == false)
                    {
                        return;
                    }
                }

                Controller.EndSearch();

                // コードは未検証扱いとみなし、表示用データもクリアする。
                if (!string.IsNullOrEmpty(CodeSetService.CodeText))
                {
                    // m_Bu is reset only when CodeSetService holds code text, together with that
                    // code set's selection.
                    this.m_Bu = null;

                    // コードセットの選択をクリアする。
                    this.CodeSetService.SetSelectedData(0, false);
                }

                // Each side's account is cleared only when one is selected, so the code settings
                // are left alone when they are already empty.
                if (this.CodeSettingDr.SelectedKmk != null)
                {
                    CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Kmk, 0, false);
                }

                if (this.CodeSettingCr.SelectedKmk != null)
                {
                    CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Kmk, 0, false);
                }
            }

            // 行確定
            Controller.IsEditing = false;
            // Both branches end here, but the early returns above skip these resets.
            Controller.EndChanged();
        }

        /// <summary>新規入力状態に変更する。</summary>
        private void OnNew()
        {
            // Leaving the current input must succeed before the form switches to new entry. Search
            // mode is ended first if it is on.
            if (Controller.LeaveInput(true, LeaveInputCause.New) == false)
            {
                return;
            }

            if (Controller.IsSearchModeOn)
            {
                Controller.EndSearch();
            }

            ChangeNewState();

            // The form fields are refreshed from m_BEInputSlip after ChangeNewState, and then the
            // editing state is cleared.
            UpdateFormItems(this.m_BEInputSlip);

            Controller.IsEditing = false;
            Controller.EndChanged();

            this.FocusFirst();
        }

        /// <summary>編集状態に変更する。</summary>
        private void OnModify()
        {
            // Nothing happens unless the current entity can be modified. Focus moves to the first
            // control only when EnterInput succeeds.
            if (!Controller.ModifiableEntity)
            {
                return;
            }

            if (Controller.EnterInput())
            {
                FocusFirst();
            }
        }

        /// <summary>編集データを元に戻す。</summary>
        private void OnUndo()
        {
            // Undo(true) must report success before focus leaves the input, the editing flags are
            // reset and focus returns to the first control. With no Controller, nothing happens.
            if (Controller != null && Controller.Undo(true))
            {
                FocusOut();
                Controller.IsEditing = false;
                Controller.EndChanged();

                FocusFirst();
            }
        }

        /// <summary>画面を閉じる。</summary>
        private void OnClose()
        {
            this.Close();
        }

        /// <summary>画面を更新する。 </summary>
        private void OnReload()
        {
            if (Controller == null)
            {
                return;
            }

            // フォーカス最終位置を記録
            if (Controller.State == JournalClientState.Normal ||
                Controller.State == JournalClientState.Search)
            {
                // The focus backup and the restore after the reload both use the same
                // Normal/Search condition.
                this.BackupLastFocus();
            }

            this.WaitCursorScope(() =>
            {
                // m_IsUpdating stays true while the cache and masters reload. The two error exits
                // show the business error, close the form and return before it is reset.
                m_IsUpdating = true;

                // The cache is synchronised first and the masters are loaded second. Each result
                // stops the reload only when it is non-null and has Error status.
                Controller.SyncCacheMaster(false);
                if (Controller.SyncMasterResult != null
                    && Controller.SyncMasterResult.Status == BusinessStatus.Error)
                {
                    // キャッシュＤＢの同期取込に失敗した場合は、終了する。
                    TormetoBusinessErrorBox.Show(this, Controller.SyncMasterResult, this.ProgramName);

                    this.Close();
                    return;
                }

                Controller.LoadMaster(false);
                if (Controller.LoadMasterResult != null
                    && Controller.LoadMasterResult.Status == BusinessStatus.Error)
                {
                    // キャッシュＤＢのマスター読み込みに失敗した場合は、終了する。
                    TormetoBusinessErrorBox.Show(this, Controller.LoadMasterResult, this.ProgramName);

                    this.Close();
                    return;
                }

                // The manager is looked up by the logged-on user's MgrId; Find gives null when
                // none matches, and that value is passed on as it is.
                var mgr = Controller.MgrList.Find(m => m.Id == Controller.LogOnUser.MgrId);
                CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
                // The reference dialog items and the Kmk lock are rebuilt from the reloaded
                // masters before Controller.Refresh runs.
                InitRefDialogItem();
                UpdateKmkWindLock();

                Controller.Refresh();
                m_IsUpdating = false;
            });

            if (Controller.State == JournalClientState.Normal ||
                Controller.State == JournalClientState.Search)
            {
                this.RestoreLastFocus();
            }
        }

        /// <summary>
        /// 伝票複写を行う
        /// </summary>
        private void OnJournalCopy()
        {
            if (Controller != null)
            {
                // The copy needs a Controller, but the form fields are refreshed from
                // m_BEInputSlip and focus moves to FirstFocusControl in every case.
                Controller.JournalCopy();
            }

            this.UpdateFormItems(this.m_BEInputSlip);

            this.FirstFocusControl.Focus();
        }

        /// <summary>
        /// 税額を計算し、確認画面を表示する。
        /// </summary>
        private void OnTax(TaxCalcMode mode, bool isNeedCalc)
        {
            // Each calculation mode is mapped to its command item and passed to the OnTax overload
            // with the caller's isNeedCalc. NoAssign passes a null item and forces isNeedCalc to
            // false. Any other value does nothing.
            switch (mode)
            {
                case TaxCalcMode.TaxNo:
                    OnTax(CommandItemTaxNo, isNeedCalc);
                    break;
                case TaxCalcMode.TaxIn:
                    OnTax(CommandItemTaxIn, isNeedCalc);
                    break;
                case TaxCalcMode.TaxOut:
                    OnTax(CommandItemTaxOut, isNeedCalc);
                    break;
                case TaxCalcMode.NoAssign: // 別記（Separate）はこの版の TaxCalcMode では外税の別名のため、指定なしをここで扱う
                    OnTax((TormetoCommandItem)null, false);
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
