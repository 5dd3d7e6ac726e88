/*
 * Static helpers for the allocation grid: getting an id that tolerates null, classifying keys for
 * cell and row movement, and turning a selection from the reference dialog into its Kmk, Hojo and
 * Cyu records. It also builds that reference dialog next to its button, and builds the filter that
 * limits the dialog to one level. For the Hojo, Cyu and Sho levels, the filter also limits entries
 * to one parent, read from the row data. GetKmkFromRefEntityEx uses the caller's dictionaries and
 * throws when an id is missing from them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦仮科目用ツールクラスです。
    /// </summary>
    internal static class AllocationTempKmkTool
    {
        /// <summary>
        /// 渡されたエンティティからIDを取得する
        /// <para>渡されたエンティティがnullの場合、IDに0をセットする</para>
        /// </summary>
        /// <typeparam name="T">ジェネリック型指定パラメータ</typeparam>
        /// <param name="entity">エンティティ</param>
        public static int GetId<T>(T entity) where T : class, IEntityId
        {
            // The static object.Equals compares with null without touching the entity. A missing
            // entity gives 0, so 0 serves as the "not set" id.
            if (Equals(entity, null))
            {
                return 0;
            }
            return entity.Id;
        }

        /// <summary>
        /// 指定されたキーデータが、逆順(Shift+Tab/↑/←)かどうか
        /// </summary>
        /// <param name="keyData">キー情報</param>
        /// <returns>true:逆順キー Or false:それ以外のキー</returns>
        public static bool IsReverseKey(Keys keyData)
        {
            // Masking with KeyCode removes the modifier bits so that Shift+Tab still matches Tab;
            // the modifiers are then tested separately. Shift+Enter gives true, Enter alone gives
            // false, and Ctrl+Shift+Tab gives false because the modifiers must be exactly Shift.
            // Up and Left are reverse whatever the modifiers are.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Tab:
                case Keys.Enter:
                    if ((keyData & Keys.Modifiers) == Keys.Shift) { return true; }
                    break;

                case Keys.Up:
                case Keys.Left:
                    return true;
            }
            return false;

        }

        /// <summary>
        /// 指定されたキーデータが、行移動のキーかどうか
        /// </summary>
        /// <param name="keyData">キー情報</param>
        /// <returns>true:行移動のキー Or false:それ以外のキー</returns>
        public static bool IsNextRowKey(Keys keyData)
        {
            // Only a modifier set equal to exactly Control blocks the move. Ctrl+Up gives false,
            // while Shift+Up and Ctrl+Shift+Up give true.
            if ((keyData & Keys.Modifiers) != Keys.Control)
            {
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 汎用テキスト参照及び科目・補助参照の、BindableSelectColumnから業務エンティティを取得する
        /// </summary>
        /// <param name="refEntityEx">全エンティティ共通の参照情報</param>
        /// <param name="kmkDict">科目辞書</param>
        /// <param name="hojoDict">補助辞書</param>
        /// <returns>科目及び選択行固有のレコード</returns>
        /// <exception cref="TormetoException">想定していない値が渡された場合</exception>
        /// <exception cref="KeyNotFoundException">指定されたキーは、辞書に存在しない場合にスローされます。</exception>
        public static PTuple<BEKmk, BEHojoSimple, BEHojoSimple> GetKmkFromRefEntityEx(BERefEntityEx refEntityEx, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojoSimple> hojoDict)
        {
            // Levels below the selected one stay null, so a Kmk selection returns (kmk, null,
            // null).
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple cyu = null;
            switch (refEntityEx.EntityType)
            {
                case EntityType.Kmk: // 科目階層

                    // The dictionary indexer throws KeyNotFoundException for a missing id; there
                    // is no fallback.
                    kmk = kmkDict[refEntityEx.Id];

                    break;

                case EntityType.Hojo: // 補助階層
                case EntityType.Cyu: // 中分類

                    // For Hojo and Cyu, the selected record goes in the second slot, and its KmkId
                    // finds the Kmk.
                    hojo = hojoDict[refEntityEx.Id];
                    kmk = kmkDict[hojo.KmkId];
                    break;

                case EntityType.Sho: // 小分類

                    // For Sho, the record for the selected id goes in the third slot. Its CyuId
                    // looks up the record for the second slot, whose KmkId then gives the Kmk.
                    // Each lookup can throw when its key is missing.
                    cyu = hojoDict[refEntityEx.Id];
                    hojo = hojoDict[cyu.CyuId];
                    kmk = kmkDict[hojo.KmkId];
                    break;

                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            // Items are in the order Kmk, Hojo, then the third record, matching the type
            // arguments.
            return new PTuple<BEKmk, BEHojoSimple, BEHojoSimple>(kmk, hojo, cyu);
        }

        /// <summary>
        /// 科目参照ダイアログを取得
        /// </summary>
        /// <param name="refButton">プルダウンボタン</param>
        /// <param name="clientInfo">通信用情報</param>
        /// <returns>科目参照ダイアログ</returns>
        public static AccRefDialog<BERefEntityEx> GetAccKmkRefDaialg(Control refButton, IClientProcess clientInfo)
        {
            // The dialog sorts by code and opens at the point ClTool.GetPopupLocation gives for
            // the button. FormStartPosition.Manual makes the form use that Location.
            return new AccRefDialog<BERefEntityEx>(clientInfo)
            {
                EnableExtension = true,
                SortColumnType = RefColumnType.Code,
                StartPosition = FormStartPosition.Manual,
                AutoStartPosition = false,
                Location = ClTool.GetPopupLocation(refButton)
            };
        }

        /// <summary>
        /// 科目参照ダイアログに対して設定する検索条件を取得する
        /// </summary>
        /// <param name="entityType">エンティティ種類</param>
        /// <param name="isFrom">true:配賦元/False:配賦先</param>
        /// <param name="rowData">配賦仮科目行データ</param>
        /// <exception cref="TormetoArgumentException">想定外の値がentityTypeに指定されました。</exception>
        public static Predicate<BERefEntityEx> GetFilter(EntityType entityType, bool isFrom, AllocationTempKmkRowData rowData)
        {
            switch (entityType)
            {
                // 科目
                case EntityType.Kmk:
                    // At the Kmk level only the type is checked; no parent id limits the list.
                    return entity => entity.EntityType == entityType;

                // 補助・中分類・小分類
                case EntityType.Hojo:
                case EntityType.Cyu:
                case EntityType.Sho:
                    // The parent id is read once, when the filter is built, and the lambda holds
                    // that value. Later edits to rowData do not change a filter that already
                    // exists, so the filter must be rebuilt after the parent changes.
                    var parentId = rowData.GetParentId(entityType, isFrom);
                    return entity =>
                        entity.ParentId == parentId &&
                        entity.EntityType == entityType;

                default:
                    // None, or any type not handled above, throws instead of returning a filter.
                    throw new TormetoArgumentException(string.Format("想定外の業務エンティティの種類{0}が指定されています。", entityType.ToString()));
            }

        }
    }
}
