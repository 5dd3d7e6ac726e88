/*
 * Lets the user pick an account (Kmk) or one of its Hojo, Cyu or Sho sub-entries from one
 * reference dialog built on BERefEntityEx entries, and reports the pick through
 * ClosedByItemSelecting. The constructor configures the inner AccRefDialog and then calls
 * UpdateDisplayItems, which stores the master in m_RelationalMaster and loads the items. Every
 * later lookup in ShowRefDialog (preselection, parent id, code lengths) reads that stored master,
 * so it must be set before the dialog is shown. The items are the Kmk entries that are in use and
 * unlocked, plus the unlocked Hojo entries that belong to one of those Kmk entries. ShowRefDialog
 * turns a KmkHojoRefDialogCondition into a preselected entry and an extension filter, then shows
 * the dialog modally.
 */
namespace TORMETO.Acc.Client.Journal.AB61
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.BaseFramework;
    using TORMETO.UITools;

    /// <summary>
    /// 科目補助参照ダイアログ
    /// </summary>
    internal class KmkHojoRefDialog:IRefDialog
    {
        #region "フィールド"
        /// <summary>
        /// 補助科目マスターのI/Fインスタンス
        /// </summary>
        protected IRelationalMaster m_RelationalMaster;

        /// <summary>
        /// 参照ダイアログ
        /// </summary>
        private AccRefDialog<BERefEntityEx> m_RefDialog;

        /// <summary>
        /// Dispose呼び出し状態
        /// </summary>
        private bool m_Disposed = false;
        #endregion

        #region "イベント"
        /// <summary>
        /// 項目選択によって参照ダイアログが閉じられた時のイベント
        /// </summary>
        public event RefDialogClosedEventHandler ClosedByItemSelecting;

        /// <summary>
        /// 破棄された時のイベント
        /// </summary>
        public event EventHandler Disposed;
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientProcess">プロセスオブジェクト</param>
        /// <param name="relationalMaster">科目補助マスター情報</param>
        /// <param name="showUnspecifiedItem">「指定なし」のTreeViewアイテムの表示</param>
        public KmkHojoRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster, bool showUnspecifiedItem = false)
        {
            // Both arguments are checked before the inner dialog is created, so a failed check
            // leaves nothing to dispose.
            ObjectNullValidator.ExecuteThrowException(
                NullExceptionType.ArgumentNull,
                clientProcess,
                relationalMaster);

            // 参照ダイアログの初期化
            this.m_RefDialog = new AccRefDialog<BERefEntityEx>(clientProcess);
            // Turns on the extension button, whose behaviour is the ExtensionSetting that
            // ShowRefDialog builds fresh for each display.
            this.m_RefDialog.EnableExtension = true;
            this.m_RefDialog.SortColumnType = RefColumnType.Name;
            // Manual start position, with automatic positioning off, makes the dialog open at the
            // Location that ShowRefDialog copies from the condition rather than at a position
            // WinForms picks.
            this.m_RefDialog.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.m_RefDialog.AutoStartPosition = false;
            // Closing the dialog runs RefDialog_FormClosed, which turns an OK close into the
            // ClosedByItemSelecting event.
            this.m_RefDialog.FormClosed += this.RefDialog_FormClosed;
            this.m_RefDialog.ShowUnspecifiedItem = showUnspecifiedItem;     // 「指定なし」のListViewアイテム
            this.m_RefDialog.UseUnspecifiedTreeItem = showUnspecifiedItem;  // 「指定なし」のTreeViewアイテム

            // 指定なし用のアイテムを作成
            this.m_RefDialog.UnspecifiedTreeItem = new BERefEntityEx()
            {
                Id = 0,
                EntityType = EntityType.Kmk,
                Target = new BEKmk() { Name = "指定なし" },
            };

            // Runs last because it writes into m_RefDialog, which must already be configured; it
            // also sets m_RelationalMaster, which every other method reads.
            this.UpdateDisplayItems(relationalMaster);
        }
        #endregion

        #region "IRefDialogメンバ"

        /// <summary>
        /// 参照ダイアログの種別
        /// </summary>
        public RefDialgType Type
        {
            get
            {
                return RefDialgType.KmkHojo;
            }
        }

        /// <summary>
        /// TreeView形式に切り替わっているかどうか
        /// </summary>
        public bool IsTree
        {
            get
            {
                // Reflects the inner dialog's current view mode, so the value can change while the
                // dialog is open.
                return this.m_RefDialog.IsTreeViewMode;
            }
        }

        /// <summary>
        /// The <see cref="T:System.ComponentModel.ISite"/> associated with the <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.ComponentModel.ISite"/> object associated with the component; or null, if the component does not have a site.
        /// </returns>
        public ISite Site
        {
            get
            {
                return this.m_RefDialog.Site;
            }

            set
            {
                this.m_RefDialog.Site = value;
            }
        }

        /// <summary>
        /// 参照ダイアログの表示データを更新する
        /// </summary>
        /// <param name="relationalMaster">マスター情報</param>
        /// <param name="condition">フィルタリング条件</param>
        public void UpdateDisplayItems(IRelationalMaster relationalMaster, RefDialogCondition condition = null)
        {
            // Checked here as well as in the constructor, because callers may call this method
            // again later to swap in a different master.
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            // Must be stored before the filter helpers run, because they read the master from this
            // field instead of taking it as a parameter.
            this.m_RelationalMaster = relationalMaster;

            // The Hojo filter keys on the ids of the filtered Kmk list. For example, if Kmk id 10
            // is locked or not in use, every Hojo with KmkId 10 is dropped as well.
            var kmkCollection = this.GetFilteredKmkList();
            var hojoCollection = this.GetFilteredHojoCollection(kmkCollection);

            // The Kmk list and the attribute-group filter are pushed to the dialog only when the
            // master has attribute groups; otherwise only the combined item list below is updated.
            if (this.m_RelationalMaster.KmkAttributeGroups != null)
            {
                this.m_RefDialog.UpdateKmk(this.GetFilteredKmkList());
                this.m_RefDialog.UpdateKmkFilter(this.m_RelationalMaster.KmkAttributeGroups.ToList());
            }

            // Replaces the whole item list, so calling this method again does not add duplicate
            // entries.
            this.UpdateRefDialogItems(kmkCollection, hojoCollection);
        }

        /// <summary>
        /// 参照ダイアログを表示する
        /// </summary>
        /// <param name="condition">表示する補助科目 or 科目のコード</param>
        public void ShowRefDialog(RefDialogCondition condition)
        {
            // 科目補助参照ダイアログ条件にキャストを試みる
            KmkHojoRefDialogCondition kmkHojoCondition = condition as KmkHojoRefDialogCondition;

            // The cast yields null both for a null condition and for a condition of another type,
            // so both cases reach this check with the Other exception type.
            ObjectNullValidator.ExecuteThrowException(
                NullExceptionType.Other,
                kmkHojoCondition);

            // 参照ダイアログのアイテムが0では表示しない
            if (this.m_RefDialog.Items.Count == 0)
            {
                // With no items, the user gets an information box titled with the owner form's
                // text, and the dialog is not opened.
                TormetoMessageBox.ShowInformation(condition.OwnerForm, "表示できるデータがありません。", condition.OwnerForm.Text);
                return;
            }

            // Takes effect because the start position was set to Manual in the constructor.
            this.m_RefDialog.Location = condition.Location;
            this.m_RefDialog.UpdateKmkWindLock(kmkHojoCondition.WindLockMgrId);
            // Preselects the entry that matches the codes in the condition, falling back to its
            // parent when the exact entry is not found.
            this.m_RefDialog.SelectedItem = this.GetSelectedEntity(kmkHojoCondition);
            // Restricts the extension view to entries of the requested type under the same parent
            // id.
            this.m_RefDialog.ExtensionSetting = this.CreateExtensionSetting(kmkHojoCondition.EntityType, this.GetParentId(kmkHojoCondition));

            // Modal; RefDialog_FormClosed runs when the user closes it.
            this.m_RefDialog.ShowDialog(kmkHojoCondition.OwnerForm);
        }

        /// <summary>
        /// 参照ダイアログクローズ時イベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void RefDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Only an OK result raises the event; any other close ends silently. The sender passed
            // to handlers is the inner AccRefDialog, not this wrapper.
            if (this.m_RefDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // 項目選択によるダイアログのクローズの時のみイベントハンドラを呼び出す
                this.ClosedByItemSelecting?.Invoke(
                    this.m_RefDialog,
                    new RefDialogClosedEventArgs(
                        this.Type,
                        this.m_RefDialog.SelectedItem));
            }
        }
        #endregion
        #region "ユーティリティ"

        /// <summary>
        /// 上部科目IDを取得する
        /// </summary>
        /// <param name="condition">科目補助参照ダイアログ条件</param>
        /// <returns>条件で指定された科目コードに対する科目ID</returns>
        private int GetParentId(KmkHojoRefDialogCondition condition)
        {
            // Maps the requested entity type to the id of its parent level. Kmk sits at the top
            // and gets 0. Hojo and Cyu hang off a Kmk, and Sho hangs off a Cyu.
            switch (condition.EntityType)
            {
                case EntityType.Kmk:
                    {
                        return 0;
                    }

                case EntityType.Hojo:
                case EntityType.Cyu:
                    {
                        var kmk = this.m_RelationalMaster.GetKmk(condition.KmkCode);
                        // An unknown KmkCode gives 0, the same id used for the top level.
                        return kmk?.Id ?? 0;
                    }

                case EntityType.Sho:
                    {
                        var kmk = this.m_RelationalMaster.GetKmk(condition.KmkCode);
                        // Finds the Cyu by CyuCode under the Kmk found from KmkCode; if the Kmk
                        // lookup fails, 0 is passed as the Kmk id. If either lookup returns null,
                        // the result is 0.
                        var hojo = this.m_RelationalMaster.GetHojo(kmk?.Id ?? 0, condition.CyuCode, HojoType.Cyu);
                        return hojo?.Id ?? 0;
                    }

                default:
                    {
                        // Any other entity type, such as None, cannot be shown in this dialog and
                        // raises an invalid-enum exception.
                        throw AccExceptionFactory.CreateInvalidEnumException("EntityType");
                    }
            }
        }

        /// <summary>
        /// 参照ダイアログの拡張ボタンの設定を作成する
        /// </summary>
        /// <param name="entityType">エンティティの種別</param>
        /// <param name="parentId">親アイテムのID</param>
        /// <returns>参照ダイアログの拡張ボタンクリック時の動作に対する設定</returns>
        private ExtensionSetting CreateExtensionSetting(EntityType entityType, int parentId)
        {
            // Code lengths come from the company settings in the current master, so they follow
            // the most recent UpdateDisplayItems call.
            return new ExtensionSetting()
            {
                KmkCodeLength = this.m_RelationalMaster.Comp.KmkCodeLength,
                HojoCodeLength = this.m_RelationalMaster.Comp.HojoCodeLength,
                CyuCodeLength = this.m_RelationalMaster.Comp.CyuCodeLength,
                ShoCodeLength = this.m_RelationalMaster.Comp.ShoCodeLength,

                Type = entityType,
                ListViewFilter = (entity) => entity.ParentId == parentId && entity.EntityType == entityType,
            };
        }

        /// <summary>
        /// 参照ダイアログで選択されるアイテムを検索する
        /// </summary>
        /// <param name="condition">参照ダイアログの条件</param>
        /// <returns>参照ダイアログで選択されるエンティティ</returns>
        private BERefEntityEx GetSelectedEntity(KmkHojoRefDialogCondition condition)
        {
            // Stays 0 when the KmkCode lookup fails, which is then passed on as the Kmk id.
            int kmkId = 0;

            switch (condition.EntityType)
            {
                case EntityType.Kmk:
                    {
                        // Returns null, meaning nothing is selected, when InputCode matches no
                        // Kmk.
                        return this.ConvertKmkToRefEntityEx(this.m_RelationalMaster.GetKmk(condition.InputCode));
                    }

                case EntityType.Hojo:
                    {
                        kmkId = this.m_RelationalMaster.GetKmk(condition.KmkCode)?.Id ?? 0;
                        var hojo = this.ConvertHojoToRefEntityEx(this.m_RelationalMaster.GetHojo(kmkId, condition.InputCode, HojoType.Hojo));
                        // If no Hojo matches InputCode under the Kmk, the Kmk itself is selected
                        // instead. For example, KmkCode found as id 7 with an unknown InputCode
                        // selects Kmk 7; if the Kmk is unknown too, the result is null.
                        return hojo ?? this.ConvertKmkToRefEntityEx(this.m_RelationalMaster.GetKmk(kmkId));
                    }

                case EntityType.Cyu:
                    {
                        kmkId = this.m_RelationalMaster.GetKmk(condition.KmkCode)?.Id ?? 0;
                        var hojo = this.ConvertHojoToRefEntityEx(this.m_RelationalMaster.GetHojo(kmkId, condition.InputCode, HojoType.Cyu));
                        // Same fallback as the Hojo case, but it looks up the Cyu kind of Hojo.
                        return hojo ?? this.ConvertKmkToRefEntityEx(this.m_RelationalMaster.GetKmk(kmkId));
                    }

                case EntityType.Sho:
                    {
                        var kmkData = this.m_RelationalMaster.GetKmk(condition.KmkCode);
                        var cyuData = this.m_RelationalMaster.GetHojo(kmkData?.Id ?? 0, condition.CyuCode, HojoType.Cyu);
                        var shoData = this.ConvertShoToRefEntityEx(this.m_RelationalMaster.GetSho(cyuData?.Id ?? 0, condition.InputCode));

                        // The fallback runs from Sho to its Cyu and then to its Kmk, and yields
                        // null if the Kmk lookup failed as well.
                        return shoData ?? (cyuData != null ? this.ConvertHojoToRefEntityEx(cyuData) : this.ConvertKmkToRefEntityEx(kmkData));
                    }

                default:
                    {
                        throw AccExceptionFactory.CreateInvalidEnumException("EntityType");
                    }
            }
        }

        /// <summary>
        /// BEKmkをBERefEntityExに変換する
        /// </summary>
        /// <param name="kmk">科目</param>
        /// <returns>変換後のBERefEntityEx</returns>
        private BERefEntityEx ConvertKmkToRefEntityEx(BEKmk kmk)
        {
            // Returning null for null input lets callers chain the fallbacks with ?? without extra
            // checks.
            if (kmk == null)
            {
                return null;
            }

            return new BERefEntityEx
            {
                Id = kmk.Id,
                EntityType = EntityType.Kmk,
                ParentId = 0,   // 親が「指定なし」なので0を設定する
                ParentEntityType = EntityType.None,
                Target = kmk
            };
        }

        /// <summary>
        /// BEHojoSimpleをBERefEntityExに変換する
        /// </summary>
        /// <param name="hojo">補助</param>
        /// <returns>変換後のBERefEntityEx</returns>
        private BERefEntityEx ConvertHojoToRefEntityEx(BEHojoSimple hojo)
        {
            if (hojo == null)
            {
                return null;
            }

            // Any HojoType other than Hojo is mapped to Cyu, so one converter serves both kinds.
            return new BERefEntityEx
            {
                Id = hojo.Id,
                EntityType = hojo.HojoType == HojoType.Hojo ? EntityType.Hojo : EntityType.Cyu,
                ParentId = hojo.KmkId,
                ParentEntityType = EntityType.Kmk,
                Target = hojo
            };
        }

        /// <summary>
        /// BEHojoSimpleをBERefEntityExに変換する
        /// </summary>
        /// <param name="sho">小補助</param>
        /// <returns>変換後のBERefEntityEx</returns>
        private BERefEntityEx ConvertShoToRefEntityEx(BEHojoSimple sho)
        {
            if (sho == null)
            {
                return null;
            }

            // A Sho's parent is its Cyu, linked by CyuId, unlike Hojo and Cyu, whose parent is a
            // Kmk.
            return new BERefEntityEx
            {
                Id = sho.Id,
                EntityType = EntityType.Sho,
                ParentId = sho.CyuId,
                ParentEntityType = EntityType.Cyu,
                Target = sho
            };
        }

        /// <summary>
        /// 表示対象の科目のコレクションを取得する
        /// </summary>
        /// <returns>表示対象の科目のコレクション</returns>
        private List<BEKmk> GetFilteredKmkList()
        {
            // 使用する科目を抽出します
            return this.m_RelationalMaster.Kmks.Where(kmk => kmk.UseMode && kmk.KmkLockType == MasterLockType.None).ToList();
        }

        /// <summary>
        /// 表示対象の補助のコレクションを取得する
        /// </summary>
        /// <param name="kmks">表示対象の科目群</param>
        /// <returns>表示対象の補助のコレクション</returns>
        private List<BEHojoSimple> GetFilteredHojoCollection(IEnumerable<BEKmk> kmks)
        {
            // A set of the allowed Kmk ids makes the membership test per Hojo a lookup instead of
            // a scan of the Kmk list.
            var kmkHashSet = new HashSet<int>(kmks.Select(kmk => kmk.Id));

            // ロックされている補助 or 参照元科目がロックされている補助を弾く
            return this.m_RelationalMaster.Hojos.Where(hojo => (hojo.KmkLockType == MasterLockType.None) && (kmkHashSet.Contains(hojo.KmkId))).ToList();
        }

        /// <summary>
        /// 科目補助参照ダイアログのアイテムを更新する
        /// </summary>
        /// <param name="kmkCollection">更新する科目のコレクション</param>
        /// <param name="hojoCollection">更新する補助のコレクション</param>
        private void UpdateRefDialogItems(IEnumerable<BEKmk> kmkCollection, IEnumerable<BEHojoSimple> hojoCollection)
        {
            // Kmk entries are added before Hojo entries, and the conversion of each is left to
            // RefDialogCommonTools.
            List<BERefEntityEx> entities = new List<BERefEntityEx>();

            entities.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkCollection));
            entities.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoCollection));

            // Cleared first so the new list replaces the old one instead of being appended to it.
            this.m_RefDialog.Items.Clear();
            this.m_RefDialog.Items.AddRange(entities);
        }
        #endregion

        #region "IDisposableメンバ"
        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            // The Disposed event is raised on every call, including repeated ones, because the
            // once-only guard sits inside Dispose(bool).
            this.Dispose(true);
            // Stops the finalizer from running later, since cleanup has already been done here.
            GC.SuppressFinalize(this);
            this.Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing">マネージリソースも解放するかどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated disposal a no-op for the inner dialog and the event list.
            if (this.m_Disposed)
            {
                return;
            }

            // On the finalizer path (disposing false), no managed objects are touched; only the
            // flag is set.
            if (disposing)
            {
                this.m_RefDialog.Dispose();
                // Dropping the subscribers keeps this wrapper from holding references to their
                // handlers after disposal.
                this.ClosedByItemSelecting = null;
            }

            this.m_Disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~KmkHojoRefDialog()
        {
            // Passes false so the finalizer does not touch the inner dialog, which may already
            // have been collected.
            this.Dispose(false);
        }
        #endregion
    }
}
