/*
 * Handles what happens when the journal-entry form's reference dialogs close, and also covers
 * filtering the remark list, showing segment-group text and saving a single row. Each dialog
 * handler calls its base first and records the active row and cell. On any result other than OK it
 * puts focus back on that cell. Otherwise it reads the dialog's selected item, writes it into
 * m_DisplayEntity through the SetMaster* methods, and picks the next cell to focus. The shared
 * state is m_DisplayEntity, Controller and Table. When a segment is filled in automatically, the
 * code first tries to copy the other side's segment, then falls back to the account's initial
 * segment, and passes each candidate through AdjustAutoSetBu.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;


namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region ダイアログ制御

        /// <summary>
        /// 参照ダイアログの、摘要召喚時の動作。
        /// </summary>
        /// <param name="isChecked"></param>
        protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
            // The list is cleared first so it shows only the set chosen below; without this,
            // toggling the checkbox would keep appending to the old items.
            RefDialogRem.Items.Clear();

            // When checked, the controller's full remark list is shown; when unchecked, the list
            // is narrowed to remarks that match the current account pair.
            if (isChecked)
            {
                //摘要-全てチェック＝ＯＮなら全ての摘要
                RefDialogRem.Items.AddRange(Controller.RemList);
            }
            else
            {
                // A throwaway slip is built only to carry account, sub-account and Sho IDs as the
                // filter key for GetFilteredRemList.
                BEInputSlipData data = new BEInputSlipData();
                // The main account goes on the debit side only in Dr mode; in every other mode,
                // None included, it goes on the credit side and the matching account on the debit
                // side.
                if (m_DisplayEntity.MainDrCrMode == DrCrMode.Dr)
                {
                    //主科目借方
                    data.DrKmkId = m_DisplayEntity.MainKmkId;
                    // Only the matching side carries a Sho ID; the main side sets none in either
                    // branch.
                    data.DrHojoId = m_DisplayEntity.MainHojoId;
                    data.CrKmkId = m_DisplayEntity.MatchKmkId;
                    data.CrHojoId = m_DisplayEntity.MatchHojoId;
                    data.CrShoId = m_DisplayEntity.MatchShoId;
                }
                else
                {
                    //主科目貸方/一行（Dr=Cr）
                    data.CrKmkId = m_DisplayEntity.MainKmkId;
                    data.CrHojoId = m_DisplayEntity.MainHojoId;
                    data.DrKmkId = m_DisplayEntity.MatchKmkId;
                    data.DrHojoId = m_DisplayEntity.MatchHojoId;
                    data.DrShoId = m_DisplayEntity.MatchShoId;
                }

                // The filtered list depends only on the IDs copied into data just above, so it
                // follows the row's current main and matching accounts.
                List<BERem> filterList = Controller.JournalMasters.GetFilteredRemList(data);
                RefDialogRem.Items.AddRange(filterList);
            }

            // Runs after both branches so the dialog reflects the replaced items.
            RefDialogRem.UpdateListEntities();
        }
        #endregion

        #region 計算情報の更新

        /// <summary>
        /// 集計対象出力区分情報の更新
        /// </summary>
        public override void UpdateBuGroup()
        {
            // Only applies when AppId is exactly "Ssc20"; for any other app the calculation info
            // is left untouched.
            if (ApplicationConfig.AppId == "Ssc20") //職員給与の場合のみ
            {
                // ログオン職員の、個人コードに対して集計対象出力区分情報を更新する。
                BEMgr mgr = Controller.MgrList.Find(m => m.Id == Controller.LogOnUser.MgrId);
                // The segment-group text goes into slot 0 of CalculateInfo.
                this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
            }
        }
        #endregion

        #region 保存

        /// <summary>
        /// 保存確認
        /// </summary>
        /// <returns>保存可否</returns>
        public override bool PerformSave()
        {
            // Marks the save as coming from the register function while Save runs; the mark is
            // reset below whether or not the save succeeds.
            m_RegistCause = RegistCause.RegistFunc;
            // Save(false) registers one row, and its result decides all of the follow-up steps.
            bool saved = Save(false);//１行登録

            if (saved)
            {
                // A row still being inserted is committed into the table; an existing row is
                // released by unlocking it through the controller instead.
                if (Table.IsInsertingRow == true)
                {
                    Table.CommitInsertRow();
                }
                else
                {
                    Controller.Unlock();
                }

                // Line totals are updated with the Register type, using the slip at the table's
                // current InputRow.
                UpdateLineTotalMoney(MainForm.UpdateLineTotalMoneyType.Register, Controller.InputSlipList[this.Table.InputRow]);

                // Editing is cleared and change tracking ended only on success, so a failed save
                // leaves the form in its editing state.
                Controller.IsEditing = false;
                Controller.EndChanged();
            }
            m_RegistCause = RegistCause.UnKuown;

            // The caller gets Save's result unchanged.
            return saved;
        }

        #endregion

        #region （テンプレートメソッド）ダイアログ

        /// <summary>
        /// 統合参照ダイアログの直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            // The base handler runs before the row and cell are read.
            base.RefDialogEntityExClosed(dialogResult);

            // These are captured once so that every later step targets the row and cell that were
            // active when the dialog closed.
            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                // Cancel, or any other non-OK result, changes nothing beyond restoring focus.
                return;
            }

            //ダイアログから参照エンティティを取得
            var refEntityExBase = RefDialogEx.SelectedItem;
            // An OK with no selection also returns, but without moving focus.
            if (refEntityExBase == null) return;

            //エンティティ種類によって、相手科目、相手補助、相手税区分を設定する
            BEKmk rel_kmk = null;
            // A Kmk pick fills only the account. A Hojo or Cyu pick fills the sub-account and its
            // parent account. A Sho pick fills the Sho, its account, and the Hojo one level up.
            BEHojo rel_hojo = null;
            BEHojo rel_sho = null;

            JournalMasters master = Controller.JournalMasters;

            switch (refEntityExBase.EntityType)
            {
                //科目参照
                case EntityType.Kmk:
                    rel_kmk = master.GetKmk(refEntityExBase.Id, false);
                    break;
                //補助参照
                case EntityType.Hojo:
                // Cyu is handled the same way as Hojo: it is looked up with GetHojo and its KmkId
                // gives the account.
                case EntityType.Cyu:
                    rel_hojo = master.GetHojo(refEntityExBase.Id);
                    rel_kmk = master.GetKmk(rel_hojo.KmkId, false);
                    break;
                //枝番参照
                case EntityType.Sho:
                    rel_sho = master.GetHojo(refEntityExBase.Id);
                    rel_kmk = master.GetKmk(rel_sho.KmkId, false);
                    // The Sho record also comes from GetHojo, and its CyuId identifies the Hojo
                    // above it.
                    rel_hojo = master.GetHojo(rel_sho.CyuId);
                    break;
                default:
                    // Any other entity type throws, so none of the settings below are applied.
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            //相手科目に科目を設定する
            if (rel_kmk == null || rel_kmk.Id != m_DisplayEntity.MatchKmkId)
            {
                SetMasterMatchKmk(inputRow, rel_kmk, true, true);
            }

            //相手科目に補助を設定する
            if (rel_kmk != null && rel_hojo != null)
            {
                // The sub-account is written only when the account has more than one Hojo or more
                // than one Cyu, or when it equals m_DisplayEntity.MatchKmkId as that value stands
                // after the account write above.
                if (rel_kmk.HojoCount > 1 || rel_kmk.CyuCount > 1 || rel_kmk.Id == m_DisplayEntity.MatchKmkId)
                {
                    if (rel_hojo != null && rel_hojo.Id != m_DisplayEntity.MatchHojoId)
                    {
                        SetMasterMatchHojo(inputRow, rel_hojo, true);
                    }
                }

                //相手科目に枝番を設定する
                if (rel_hojo.HojoType == HojoType.Cyu && rel_sho != null)
                {
                    if (rel_hojo.ShoCount > 1 || rel_hojo.Id == m_DisplayEntity.MatchHojoId)
                    {
                        // The Sho is written only if it differs from the current MatchShoId.
                        if (rel_sho.Id != m_DisplayEntity.MatchShoId)
                        {
                            SetMasterMatchSho(inputRow, rel_sho);
                        }
                    }
                }
            }

            // The debit and credit accounts are re-read from m_DisplayEntity after the writes
            // above, so the input check sees the row as it now stands.
            BEKmk drKmk = null;
            BEKmk crKmk = null;
            switch (m_DisplayEntity.MainDrCrMode)
            {
                case DrCrMode.Cr:
                    //主科目貸方の場合
                    drKmk = master.GetKmk(m_DisplayEntity.MatchKmkId, false);
                    crKmk = master.GetKmk(m_DisplayEntity.MainKmkId, false);
                    break;
                case DrCrMode.Dr:
                    //主科目借方の場合
                    crKmk = master.GetKmk(m_DisplayEntity.MatchKmkId, false);
                    drKmk = master.GetKmk(m_DisplayEntity.MainKmkId, false);
                    break;
                // In None mode both stay null, and both nulls are still passed to
                // CheckInputJournal below.
                case DrCrMode.None:
                    break;
                default:
                    // Any other mode value throws before the check and the focus handling run.
                    throw new TormetoArgumentException("貸借区分が不正です。");
            }

            // The check runs only when the picked account differs from MatchKmkId at this point;
            // the message is informational and does not stop the steps that follow.
            if (rel_kmk != null && rel_kmk.Id != m_DisplayEntity.MatchKmkId)
            {
                //入力間違い確認
                if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                {
                    //メッセージ表示
                    TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", ProgramName);
                }
            }

            //他のセルを制御
            ControlCellsEnabled();

            //エンティティタイプとIDが選択されたアイテムの次にフォーカスするセルを特定します。
            string nextFocusCellName = GetNextFocusCellNameForRefDialogEx();

            //セグメントコードならセグメントを調整
            if (nextFocusCellName == "MainBuCode" || nextFocusCellName == "BuCode")
            {
                BEBu be_bu = null;
                // main is true when the next cell is the main segment and false for the matching
                // segment.
                bool main = (nextFocusCellName == "MainBuCode");

                // With IsMatchBuCopy on, the candidate is the opposite side's segment: MatchBuId
                // when filling main, MainBuId when filling the matching side.
                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    be_bu = Controller.JournalMasters.GetBu(
                        main ? m_DisplayEntity.MatchBuId : m_DisplayEntity.MainBuId, //逆の値設定
                        true);
                }

                // AdjustAutoSetBu receives the candidate by ref and may replace it.
                AdjustAutoSetBu(ref be_bu, main);

                // Falls back to the initial segment of that side's account: MainKmkId for main,
                // MatchKmkId for the matching side.
                if (be_bu == null)
                {
                    be_bu = Controller.JournalMasters.GetBu(
                        Controller.GetInitialBuId(main ? m_DisplayEntity.MainKmkId : m_DisplayEntity.MatchKmkId),
                        true);
                }

                // The fallback is a new value, so it is adjusted again.
                AdjustAutoSetBu(ref be_bu, main);

                if (be_bu != null)
                {
                    // && binds tighter than ||, so this reads as (main and MainBuId is 0) or (not
                    // main and MatchBuId is 0); a segment already set on that side is never
                    // overwritten, though focus still moves on.
                    if (main && m_DisplayEntity.MainBuId == 0 ||
                        !main && m_DisplayEntity.MatchBuId == 0)
                    {
                        SetMasterBu(inputRow, be_bu, false, true, main);
                    }

                    // For main, focus goes back to KmkCode; otherwise it skips past the segment
                    // cell to the next one.
                    nextFocusCellName = main
                        ? "KmkCode" //レイアウト上、左進行で主科目に合わせた
                        : GetNextFocusCellName(nextFocusCellName, true); //次に進む
                }
            }


            //セルを制御
            if (!string.IsNullOrEmpty(nextFocusCellName))
            {
                // An empty name means there is no explicit next cell, so the table advances from
                // the original input cell instead.
                SetCellFocus(inputRow, nextFocusCellName);
            }
            else
            {
                Table.NextInputCell(inputName);
            }
        }

        /// <summary>
        /// 参照ダイアログ_補助の直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogHojoExClosed(DialogResult dialogResult)
        {
            // The base handler runs first; the row and cell are captured after it.
            base.RefDialogHojoExClosed(dialogResult);

            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                return;
            }

            //ダイアログから選択エンティティを取得
            var be_Hojo = RefDialogHojoEx.SelectedItem;

            // An OK with no selection returns without changing the row or moving focus.
            if (be_Hojo == null) return;

            //選択したものを要求に応じて設定する
            string value = string.Empty;

            // SetItemType decides which field of the selected Hojo is inserted; any type not
            // listed leaves value empty.
            switch (RefDialogHojoEx.SetItemType)
            {
                case SetItemType.Adress:
                    // The two address lines are joined with a space, so two empty lines still
                    // produce a single space.
                    value = be_Hojo.Address1 + " " + be_Hojo.Address2;
                    break;
                case SetItemType.Name:
                    value = be_Hojo.Name;
                    break;
                case SetItemType.TelephoneNumber:
                    value = be_Hojo.Tel;
                    break;
                case SetItemType.Fax:
                    value = be_Hojo.Fax;
                    break;
                case SetItemType.CorporateMyNumber:
                    value = be_Hojo.CorporateMyNumber;
                    break;
                case SetItemType.RegistrationNumber:
                    value = be_Hojo.RegistrationNumber;
                    break;
                case SetItemType.ExemptEnterprise:
                    // This type inserts a fixed literal and ignores the selected Hojo's fields.
                    value = "免税事業者等からの仕入れ";
                    break;
                case SetItemType.Memo:
                    // A null Memo leaves value empty.
                    if (be_Hojo.Memo != null)
                    {
                        value = be_Hojo.Memo.Summary;
                    }
                    break;
            }

            //摘要の場合、摘要として挿入する。
            string adjastedText = string.Empty;
            // For RemCode the value is appended to the current Summary (Summary "A" plus value "B"
            // gives "AB"). RemText goes through AdjastRemText with the cell state. Any other cell
            // leaves the text empty.
            if (this.Table.InputName == "RemCode")
            {
                adjastedText = m_DisplayEntity.Summary + value;
            }
            else if (this.Table.InputName == "RemText")
            {
                adjastedText = ClTool.AdjastRemText(this.Table.GetInputCellState(), value);
            }

            // SetMasterRem is called on every path, even with an empty string.
            SetMasterRem(inputRow, adjastedText);

            //デフォルトのフォーカスヌケ位置
            if (inputName != "RemText")
            {
                // In RemText focus stays put; from any other cell it moves to the next cell, or
                // the table advances when there is none.
                string nextFocusCellName = GetNextFocusCellName(inputName, true);
                // 次の項目が無い場合
                if (string.IsNullOrEmpty(nextFocusCellName))
                {
                    // Cell enablement is updated before the table advances, so NextInputCell sees
                    // the new enablement.
                    ControlCellsEnabled();
                    Table.NextInputCell(inputName);
                }
                else
                {
                    SetCellFocus(inputRow, nextFocusCellName);
                }
            }
        }

        /// <summary>
        /// 参照ダイアログ_税区分の直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            // The base handler runs first, and then the cell and row are captured.
            base.RefDialogTaxClassClosed(dialogResult);

            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                return;
            }

            //ダイアログから選択アイテムを取得
            var taxClass = RefDialogTax.SelectedItem;
            // An OK with no selection returns without moving focus.
            if (taxClass == null) return;

            // The tax class is written only for the cell in use and only when its ID changes; true
            // targets the main side and false the matching side.
            if (inputName == "MainTaxClassCode" && taxClass.Id != m_DisplayEntity.MainTaxClassId)
            {
                //主科目の消費税区分コードで実行中
                SetMasterTaxClass(inputRow, taxClass, true);
            }
            else if (inputName == "TaxClassCode" && taxClass.Id != m_DisplayEntity.MatchTaxClassId)
            {
                //相手科目の消費税区分コードで実行中
                SetMasterTaxClass(inputRow, taxClass, false);
            }

            string nextCellName = GetNextFocusCellName(inputName, true);
            // Only "BuCode" starts the segment fill, so main is always false here: the candidate
            // copies MainBuId, and the fallback uses MatchKmkId's initial segment.
            if (nextCellName == "BuCode")
            {
                BEBu be_bu = null;
                bool main = (nextCellName == "MainBuCode");

                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    be_bu = Controller.JournalMasters.GetBu(
                        main ? m_DisplayEntity.MatchBuId : m_DisplayEntity.MainBuId, //逆の値設定
                        true);
                }

                AdjustAutoSetBu(ref be_bu, main);

                if (be_bu == null)
                {//初期値がない場合
                    be_bu = Controller.JournalMasters.GetBu(
                        Controller.GetInitialBuId(main ? m_DisplayEntity.MainKmkId : m_DisplayEntity.MatchKmkId),
                        true);
                }

                AdjustAutoSetBu(ref be_bu, main);

                if (be_bu != null)
                {
                    // Only MatchBuId is checked, which suits this branch because main is false.
                    if (m_DisplayEntity.MatchBuId == 0)
                    {
                        SetMasterBu(inputRow, be_bu, false, true, main);
                    }

                    // Because main is false, focus moves to the cell after BuCode.
                    nextCellName = main
                        ? "KmkCode" //レイアウト上、左進行で主科目に合わせた
                        : GetNextFocusCellName(nextCellName, true); //次に進む
                }
            }

            // 次の項目が無い場合
            if (string.IsNullOrEmpty(nextCellName))
            {
                // With no next cell, enablement is updated first and then the table advances from
                // the tax cell.
                ControlCellsEnabled();
                Table.NextInputCell(inputName);
            }
            else
            {
                SetCellFocus(inputRow, nextCellName);
            }
        }

        /// <summary>
        /// 参照ダイアログ_セグメントの直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogBuClosed(DialogResult dialogResult)
        {
            // The base handler runs first, before the row and cell are read.
            base.RefDialogBuClosed(dialogResult);

            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                return;
            }

            //ダイアログから選択アイテムを取得
            var beEntityEx = RefDialogBu.SelectedItem;
            if (beEntityEx == null) return;
            // The selected wrapper's Target must be a BEBu; any other target returns without
            // moving focus.
            var be_bu = beEntityEx.Target as BEBu;
            if (be_bu == null) return;

            // A segment is written only from its own cell and only when its ID changes; unlike the
            // automatic fills, the second argument is true here.
            if (inputName == "MainBuCode" && be_bu.Id != m_DisplayEntity.MainBuId)
            {
                //主セグメントで実行中
                SetMasterBu(inputRow, be_bu, true, true, true);
            }
            else if (inputName == "BuCode" && be_bu.Id != m_DisplayEntity.MatchBuId)
            {
                //セグメントで実行中
                SetMasterBu(inputRow, be_bu, true, true, false);
            }

            // Focus moves on whether or not a segment was written.
            string nextCellName = GetNextFocusCellName(inputName, true);

            // 次の項目が無い場合
            if (string.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled();
                Table.NextInputCell(inputName);
            }
            else
            {
                SetCellFocus(inputRow, nextCellName);
            }
        }

        /// <summary>
        /// 参照ダイアログ_摘要の直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            // The base handler runs first, before the row and cell are read.
            base.RefDialogRemClosed(dialogResult);

            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                return;
            }

            //ダイアログから選択アイテムを取得
            var rem = RefDialogRem.SelectedItem;
            // An OK with no selection returns without moving focus.
            if (rem == null) return;

            //摘要
            SetMasterRem(inputRow, rem);

            //デフォルトのフォーカスヌケ位置
            if (inputName != "RemText")
            {
                string nextCellName = GetNextFocusCellName(inputName, true);
                if (string.IsNullOrEmpty(nextCellName))
                {
                    ControlCellsEnabled();
                    this.Table.NextInputCell(inputName);
                }
                else
                {
                    SetCellFocus(inputRow, nextCellName);
                }
            }
        }

        /// <summary>
        /// 参照ダイアログ_自動起票の直後
        /// </summary>
        /// <param name="dialogResult">ダイアログの戻り値</param>
        protected override void RefDialogAutoClosed(DialogResult dialogResult)
        {
            // The base handler runs first, before the row and cell are read.
            base.RefDialogAutoClosed(dialogResult);

            string inputName = this.Table.InputName;
            int inputRow = this.Table.InputRow;

            //OK以外なら終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                //セルを正常な位置に戻します。
                SetCellFocus(inputRow, inputName);
                return;
            }

            //ダイアログから自動起票リストを取得
            var be_Auto = this.RefDialogAuto.SelectedItem;
            if (be_Auto == null) return;
            // An automatic entry with more than one line is ignored entirely and the row is left
            // unchanged.
            if (be_Auto.DataList.Count > 0)
            {
                // 複数明細の場合、処理を行わない
                if (be_Auto.DataList.Count > 1)
                {
                    return;
                }
            }
            // Both tax calculation flags are cleared and InTranSetting.Manual is set true; Manual
            // is overwritten later from the entry's InTranType.
            m_DisplayEntity.IsTaxCalcModeManualSetting_Main = false;
            m_DisplayEntity.IsTaxCalcModeManualSetting_Match = false;
            m_DisplayEntity.InTranSetting.Manual = true;

            // Only the entry's first line is used.
            BEAutoEntry entry = be_Auto.DataList[0];

            BEKmk kmk = null;
            BEHojo hojo = null;
            BEBu bu = null;
            BEBu cbu = null;
            BETaxClass tc = null;
            BETaxClass ctc = null;

            // If the entry's debit account equals the main account, the main side becomes debit;
            // otherwise the row is treated as main-on-credit, whatever the entry's CrKmkId is.
            if (entry.DrKmkId == m_DisplayEntity.MainKmkId)
            {//借方(科目一致)
                //借方部門
                bu = Controller.JournalMasters.GetBu(entry.DrBuId, false);
                // The main segment is written only when IsSetMainBu accepts it.
                if (IsSetMainBu(bu))
                {
                    SetMasterBu(inputRow, bu, false, JournalCommonTools.GetBuEnabled(MainKmk, Controller.XComp.Comp), true);
                }

                //借方消費税
                tc = ClCommon.ClTool.SwitchTaxClass(entry.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);

                if (tc == null && MainKmk != null)
                {
                    // 主科目
                    if (MainHojo != null)
                    {
                        tc = ClCommon.ClTool.SwitchTaxClass(MainHojo.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                    else
                    {
                        tc = ClCommon.ClTool.SwitchTaxClass(MainKmk.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                }

                // The tax class is set even when it is null.
                SetMasterTaxClass(inputRow, tc, true);

                //相手科目
                kmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                // The matching account is set with false and false here, where the reference
                // dialog passes true and true.
                SetMasterMatchKmk(inputRow, kmk, false, false);

                //相手補助
                if (kmk != null)
                {
                    hojo = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                    SetMasterMatchHojo(inputRow, hojo, false);

                    //相手枝番
                    if (hojo != null && hojo.ShoCount > 0)
                    {
                        SetMasterMatchSho(inputRow, Controller.JournalMasters.GetHojo(entry.CrShoId));
                    }

                    //貸方部門
                    cbu = Controller.JournalMasters.GetBu(entry.CrBuId, false);
                    SetMasterBu(inputRow, cbu, false, JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp), false);

                    //貸方消費税
                    ctc = ClCommon.ClTool.SwitchTaxClass(entry.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);

                    if (ctc == null && kmk != null)
                    {
                        // 相手科目
                        if (hojo != null)
                        {
                            ctc = ClCommon.ClTool.SwitchTaxClass(hojo.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                        }
                        else
                        {
                            ctc = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                        }
                    }

                    //インボイス対応
                    ctc = SwitchTaxClassForInvoice(ctc);

                    SetMasterTaxClass(inputRow, ctc, false);
                }

                //相手税計算方式
                if (entry.CrTaxCalcMode != TaxCalcMode.Unknown)
                {
                    //貸方税計算方式の実行
                    OnTaxMatch(entry.CrTaxCalcMode, true);
                    // 税計算方式を変更した時にフラグを立てる
                    m_DisplayEntity.IsTaxCalcModeManualSetting_Match = true;// 手動

                }

                //借方金額
                SetMoney(
                    inputRow,
                    entry.DrMoney,
                    DefineLeftRight(DrCrMode.Dr));

                // 主科目を借方に設定
                m_DisplayEntity.MainDrCrMode = DrCrMode.Dr;
            }
            else
            {//貸方(科目不一致)
                //相手科目
                kmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                SetMasterMatchKmk(inputRow, kmk, false, false);

                //相手補助
                hojo = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                SetMasterMatchHojo(inputRow, hojo, false);

                //相手枝番
                if (hojo != null && hojo.ShoCount > 0)
                {
                    SetMasterMatchSho(inputRow, Controller.JournalMasters.GetHojo(entry.DrShoId));
                }

                //貸方部門
                bu = Controller.JournalMasters.GetBu(entry.CrBuId, false);
                if (IsSetMainBu(bu))
                {
                    SetMasterBu(inputRow, bu, false, JournalCommonTools.GetBuEnabled(MainKmk, Controller.XComp.Comp), true);
                }

                //借方部門
                cbu = Controller.JournalMasters.GetBu(entry.DrBuId, false);
                // The matching segment is set whether or not kmk was found.
                SetMasterBu(inputRow, cbu, false, JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp), false);

                //貸方消費税
                tc = ClCommon.ClTool.SwitchTaxClass(entry.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);

                if (tc == null && MainKmk != null)
                {
                    // 主科目
                    if (MainHojo != null)
                    {
                        // The credit-side fallback chain mirrors the debit branch: the entry's tax
                        // class, then MainHojo's, then MainKmk's.
                        tc = ClCommon.ClTool.SwitchTaxClass(MainHojo.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                    else
                    {
                        tc = ClCommon.ClTool.SwitchTaxClass(MainKmk.CrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                }

                SetMasterTaxClass(inputRow, tc, true);

                //相手税計算方式
                if (entry.DrTaxCalcMode != TaxCalcMode.Unknown)
                {
                    //借方税計算方式の実行
                    OnTaxMatch(entry.DrTaxCalcMode, true);
                    // 税計算方式を変更した時のみフラグを立てる
                    m_DisplayEntity.IsTaxCalcModeManualSetting_Match = true;// 手動
                }

                //借方消費税
                ctc = ClCommon.ClTool.SwitchTaxClass(entry.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);

                if (ctc == null && kmk != null)
                {
                    // 相手科目
                    if (hojo != null)
                    {
                        ctc = ClCommon.ClTool.SwitchTaxClass(hojo.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                    else
                    {
                        ctc = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId, m_DisplayEntity.Date, Controller.TaxClassList);
                    }
                }

                //インボイス対応
                ctc = SwitchTaxClassForInvoice(ctc);

                SetMasterTaxClass(inputRow, ctc, false);

                //貸方金額
                SetMoney(
                    inputRow,
                    entry.CrMoney,
                    DefineLeftRight(DrCrMode.Cr));

                // 主科目を貸方に設定
                m_DisplayEntity.MainDrCrMode = DrCrMode.Cr;
            }
            //ラベル関連
            m_DisplayEntity.LabelId = entry.LabelId;
            m_DisplayEntity.LabelString = entry.LabelString;
            UpdateLabelIcon(inputRow);

            //振替伝票関連
            m_DisplayEntity.InTranType = entry.InTranType;
            UpdateInTranIcon(inputRow);

            //振替伝票設定の手動設定
            m_DisplayEntity.InTranSetting.Manual = entry.InTranType != InTranType.DisableHouse;

            // 摘要
            SetMasterRem(inputRow, entry.Summary);

            //各種番号
            SetNumber1(inputRow, entry.Number1);
            SetNumber2(inputRow, entry.Number2);

            // Tax is recalculated once, after every field and the money have been set.
            CalcTax(inputRow);

            //変更フラグ
            if (Controller != null)
            {
                // Starts change tracking, which PerformSave ends after a successful save.
                Controller.BeginChanged();
            }

            //デフォルトのフォーカスヌケ位置
            if (inputName != "Date")
            {
                // Focus moves to Date unless it is already there.
                SetCellFocus(inputRow, "Date");
            }

            // The budget balance is recalculated last, after all of the row's values have been
            // filled in.
            CalculateBudgetBalance();
        }

        /// <summary>
        /// 主セグメントか
        /// </summary>
        /// <param name="beBu">セグメント情報</param>
        /// <returns>主セグメント情報か</returns>
        private bool IsSetMainBu(BEBu beBu)
        {
            // With no main segment set (BuId 0), any segment is accepted, even a null one.
            if (MainBu.BuId == 0)
            {
                return true;
            }

            if (beBu == null) return false;

            // A plain segment must match by ID.
            if (!MainBu.IsGroup)
            {
                //コード比較
                return MainBu.BuId == beBu.Id;
            }

            // For a group, true only if the group exists and its ExpandIdList contains the ID; for
            // example, a group expanding to 3 and 5 accepts 5 but rejects 4.
            BEBuGroup beBuGroup = Controller.BuGroupList.Find(group => group.Id == MainBu.BuId);

            return beBuGroup != null &&
                   beBuGroup.ExpandIdList.Exists(buId => buId == beBu.Id);
        }
        #endregion

    }
}
