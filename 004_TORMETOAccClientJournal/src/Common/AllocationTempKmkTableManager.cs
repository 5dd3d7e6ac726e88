/*
 * Builds the settings table for allocation partner temporary accounts and drives its cells, with
 * one management/department block and one From and one To block of account, sub-account (Hojo or
 * Cyu) and Sho cells. InitializeTable must run first, because it rebuilds every column and then
 * locks the sub-code cells until a row supplies its state. After that, the table asks
 * DemandCellData for display text, SetCellsEnabled follows each row's KmkState, and GetEnabledCell
 * and GetNextCell pick focus targets. GetKmk, GetHojo and GetSho resolve typed codes down the Kmk
 * → Hojo/Cyu → Sho chain. Every cell name is built and decoded through
 * AllocationTempKmkCellDefine, so layout, data supply and navigation agree on names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦設定情報テーブルマネージャークラス
    /// </summary>
    internal static class AllocationTempKmkTableManager
    {
        #region フィールド

        // 列タイトル用
        private const float Margin = 2;
        /// <summary>
        /// Padding added after computed header and code widths in InitializeTable.
        /// </summary>
        private const float Space = 2;

        #endregion

        #region パブリックメソッド

        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        public static void InitializeTable(TormetoTable table, BEComp beComp, bool isShikin)
        {
            // Both column sets are cleared so that calling this again rebuilds the layout instead
            // of appending duplicate columns.
            table.HeadColumns.Clear();
            table.BodyColumns.Clear();

            // スタイル
            table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.HeadColumns.DefaultStyle.BackColor = isShikin ? DefaultLabelStyle.TitleAltBackColor1 : DefaultLabelStyle.TitleAltBackColor2;
            table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            table.BodyColumns.DefaultAltStyle.BackColor = isShikin ? DefaultLabelStyle.TotalRowAltBackColor1 : DefaultLabelStyle.TotalRowAltBackColor2;

            // The department block's width comes from the display length of the two terms joined
            // by a full-width space.
            int buHeaderLength = StringTool.GetStringLength(TermTool.会計区分 + "　" + TermTool.事業);
            // Math.Max(3, 6) is always 6, so this width is 6 + Space = 8; it is used as the x
            // offset of the management and department name cells.
            float widthAccountCode = Math.Max(3, 6) + Space;
            // One code width serves every code level on both sides: the longest of the four
            // configured lengths plus Space. For example, lengths 5, 4, 3 and 2 give 7.
            float widthMasterCode = new List<int>() { beComp.KmkCodeLength, beComp.HojoCodeLength, beComp.CyuCodeLength, beComp.ShoCodeLength }.Max() + Space;
            // Both arguments are equal, so the text width is always 16.
            float widthMasterText = Math.Max(16f, 16f);

            // Header columns are added in the same order and with the same widths as the body
            // columns added below. Each allocation column is code width plus text width.
            table.HeadColumns.Add(GetHeaderColumnBu(beComp.BuManageMode, buHeaderLength + Space));
            table.HeadColumns.Add(GetHeaderColumnAllocationFrom(widthMasterCode + widthMasterText));
            table.HeadColumns.Add(GetHeaderColumnAllocationTo(widthMasterCode + widthMasterText));

            // The department body column reuses the header width, and widthAccountCode becomes the
            // x position of its name cells.
            table.BodyColumns.Add(GetBodyColumnBu(buHeaderLength + Space, widthAccountCode, beComp.BuCodeLength));
            // true builds the From side and false builds the To side; both use identical widths.
            table.BodyColumns.Add(GetBodyColumnAllocation(true, widthMasterCode, widthMasterText, beComp));
            table.BodyColumns.Add(GetBodyColumnAllocation(false, widthMasterCode, widthMasterText, beComp));
            // The layout is committed before SetCellsEnabled, which looks up body cells by name
            // and needs them to exist.
            table.UpdateTable();

            // Passing null disables the Hojo, Cyu and Sho code cells on both sides until row data
            // is supplied.
            SetCellsEnabled(table, null);
        }

        #endregion

        #region セル・イベント

        /// <summary>
        /// セル内容取得イベントの実処理
        /// </summary>
        /// <param name="args">イベント引数</param>
        /// <param name="rowData">データ</param>
        public static void DemandCellData(DemandCellEventArgs args, AllocationTempKmkRowData rowData)
        {
            // The department and management cells are tried first. GetStringBuCell returns null
            // only for names outside that block, so null here means the name belongs to another
            // cell, while an empty string means the cell matched but has no department.
            string stringValue = null;
            stringValue = GetStringBuCell(args.Name, rowData);
            if (stringValue != null)
            {
                args.NewValue = stringValue;
                return;
            }

            // The requested cell name is decoded back into entity type, side and code-or-text.
            // These are the same three values used to build it.
            EntityType entytyType = AllocationTempKmkCellDefine.GetEntityType(args.Name);
            bool isFrom = AllocationTempKmkCellDefine.IsFrom(args.Name);
            bool isText = AllocationTempKmkCellDefine.isText(args.Name);
            // A null result leaves args.NewValue untouched, so the table keeps its own value for
            // cells that neither lookup recognises.
            stringValue = GetStringAllocationCell(entytyType, isFrom, isText, rowData);
            if (stringValue != null)
            {
                args.NewValue = stringValue;
                return;
            }
        }

        /// <summary>
        /// 科目セルの値をセット
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        /// <param name="isFrom"></param>
        /// <param name="rowData"></param>
        public static void SetKmkCellValue(TormetoTable table, int rowIndex, bool isFrom, AllocationTempKmkRowData rowData)
        {
            // All code and text cells of one side are listed so that changing an account refreshes
            // its whole chain. There is no Cyu text cell, because the Hojo text cell shows the
            // name of whichever Hojo or Cyu entry the row holds.
            List<string> cellNameList = new List<string>();
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, false, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, false, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, isFrom));
            cellNameList.Add(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, false, isFrom));
            foreach (string cellName in cellNameList)
            {
                EntityType entytyType = AllocationTempKmkCellDefine.GetEntityType(cellName);
                bool isText = AllocationTempKmkCellDefine.isText(cellName);
                string value = GetStringAllocationCell(entytyType, isFrom, isText, rowData);
                // Empty strings are written as well, which clears values left over from the
                // previous account on that side.
                table.SetCellValue(rowIndex, cellName, value);
            }
        }

        /// <summary>
        /// 補助・枝番の入力可否設定
        /// </summary>
        /// <remarks>入力された情報から自動的に入力不可にします。</remarks>
        public static void SetCellsEnabled(TormetoTable table, AllocationTempKmkRowData rowData)
        {
            // With no row, every sub-code cell on both sides is disabled. The account code cells
            // are never touched here.
            if (rowData == null)
            {
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, true)).Enabled = false;
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, true)).Enabled = false;
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, true)).Enabled = false;
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, false)).Enabled = false;
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, false)).Enabled = false;
                table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, false)).Enabled = false;
                return;
            }

            // The Hojo and Cyu code cells of a side are enabled only when KmkState equals Hojo or
            // Cyu respectively, so at most one of them is editable and KmkState.None disables
            // both. The Sho cell follows its own flag.
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, true)).Enabled = rowData.FromKmkState == KmkState.Hojo;
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, true)).Enabled = rowData.FromKmkState == KmkState.Cyu;
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, true)).Enabled = rowData.FromShoEnabled;
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, false)).Enabled = rowData.ToKmkState == KmkState.Hojo;
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, false)).Enabled = rowData.ToKmkState == KmkState.Cyu;
            table.BodyColumns.GetCell(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, false)).Enabled = rowData.ToShoEnabled;
        }

        /// <summary>
        /// 入力可能なセル名を取得
        /// </summary>
        /// <remarks>指定タイプのセル名を判定し、ない場合は前のセル名を返します。</remarks>
        public static string GetEnabledCell(EntityType entityType, bool isFrom, AllocationTempKmkRowData rowData)
        {
            // Returns the code cell where input for the requested level can actually go, falling
            // back to a parent level when that level is unavailable.
            EntityType enabledType = entityType;
            // Hojo and Cyu are interchangeable here, and the side's KmkState decides which one is
            // returned. For example, asking for Hojo while the state is Cyu returns the Cyu code
            // cell, and state None falls back to the Kmk code cell.
            if (entityType == EntityType.Hojo || entityType == EntityType.Cyu)
            {
                switch (isFrom ? rowData.FromKmkState : rowData.ToKmkState)
                {
                    case KmkState.None:
                        enabledType = EntityType.Kmk;
                        break;
                    case KmkState.Hojo:
                        enabledType = EntityType.Hojo;
                        break;
                    case KmkState.Cyu:
                        enabledType = EntityType.Cyu;
                        break;
                }
            }
            else if (entityType == EntityType.Sho)
            {
                // When Sho is disabled, the request is retried as Cyu, so the result becomes the
                // Cyu, Hojo or Kmk code cell depending on KmkState. Any other case keeps the
                // requested type.
                if (!(isFrom ? rowData.FromShoEnabled : rowData.ToShoEnabled))
                {
                    return GetEnabledCell(EntityType.Cyu, isFrom, rowData);
                }
            }
            return AllocationTempKmkCellDefine.GetCellName(enabledType, true, isFrom);
        }

        /// <summary>
        /// 次のセルを取得
        /// </summary>
        /// <remarks>指定タイプの次に入力可能なセル名を返します。ない場合は相手側の科目セル名を返します。</remarks>
        public static string GetNextCell(EntityType entityType, bool isFrom, AllocationTempKmkRowData rowData)
        {
            // Zero means that no further cell exists on this side. Leaving Hojo, or leaving Sho,
            // always keeps zero and moves to the opposite side.
            EntityType nextType = 0;
            if (entityType == EntityType.Kmk)
            {
                // From the account cell, the next cell is Hojo or Cyu according to KmkState. With
                // state None, nothing follows on this side.
                switch (isFrom ? rowData.FromKmkState : rowData.ToKmkState)
                {
                    case KmkState.Hojo:
                        nextType = EntityType.Hojo;
                        break;
                    case KmkState.Cyu:
                        nextType = EntityType.Cyu;
                        break;
                }
            }
            else if (entityType == EntityType.Cyu)
            {
                // From Cyu, the Sho cell follows only when Sho input is enabled for this side.
                if (isFrom ? rowData.FromShoEnabled : rowData.ToShoEnabled)
                {
                    nextType = EntityType.Sho;
                }
            }
            if (nextType != 0)
            {
                // When the current level has exactly one child, that next cell is skipped and
                // navigation continues from it. For example, Kmk with state Cyu and one child
                // recurses with Cyu, which returns Sho if enabled (unless Cyu also has one child)
                // or else the other side's Kmk.
                if (rowData.GetChildCount(entityType, isFrom) == 1)
                {
                    return GetNextCell(nextType, isFrom, rowData);
                }
                return AllocationTempKmkCellDefine.GetCellName(nextType, true, isFrom);
            }
            // !isFrom moves to the opposite side's account code cell. Leaving the To side
            // therefore wraps back to the From side.
            return AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, !isFrom);
        }

        /// <summary>
        /// 科目取得
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="isFrom"></param>
        /// <param name="code"></param>
        /// <param name="rowData"></param>
        /// <param name="beKmkList"></param>
        /// <param name="collation"></param>
        /// <returns></returns>
        public static BEKmk GetKmk(EntityType entityType, bool isFrom, string code, AllocationTempKmkRowData rowData, List<BEKmk> beKmkList, DatabaseCollationType collation)
        {
            // Only a typed account code is looked up, using the database collation. Find yields
            // null when no code matches. Input on the lower levels keeps the row's current
            // account.
            switch (entityType)
            {
                case EntityType.Kmk:
                    return beKmkList.Find(kmk => StringTool.Equals(kmk.Code, code, collation));
                case EntityType.Hojo:
                case EntityType.Cyu:
                case EntityType.Sho:
                    return rowData.GetKmk(isFrom);
            }
            // Any other entity type is treated as a programming error.
            throw new TormetoException("想定していないエンティティタイプが設定されています。");
        }

        /// <summary>
        /// 補助取得
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="isFrom"></param>
        /// <param name="code"></param>
        /// <param name="parentKmk"></param>
        /// <param name="rowData"></param>
        /// <param name="beHojoList"></param>
        /// <param name="collation"></param>
        /// <returns></returns>
        public static BEHojoSimple GetHojo(EntityType entityType, bool isFrom, string code, BEKmk parentKmk, AllocationTempKmkRowData rowData, List<BEHojoSimple> beHojoList, DatabaseCollationType collation)
        {
            // With no parent account, no Hojo or Cyu entry can be resolved.
            if (parentKmk == null)
            {
                return null;
            }

            switch (entityType)
            {
                // When input is on the account cell and the resolved account has the same Id as
                // the row's current one, the row keeps its existing sub-account. A different
                // account gets its single child from GetHojoOnly, or null.
                case EntityType.Kmk:
                    int parentKmkId = AllocationTempKmkTool.GetId(rowData.GetKmk(isFrom));
                    if (parentKmk.Id == parentKmkId)
                    {
                        return rowData.GetHojo(isFrom);
                    }
                    return GetHojoOnly(parentKmk, beHojoList);
                case EntityType.Hojo:
                    // Hojo and Cyu lookups are limited to the parent's children of the matching
                    // type, so the same code under another account, or of the other type, is not
                    // found.
                    return beHojoList.Find(hojo => hojo.KmkId == parentKmk.Id && hojo.HojoType == HojoType.Hojo && StringTool.Equals(hojo.Code, code, collation));
                case EntityType.Cyu:
                    return beHojoList.Find(hojo => hojo.KmkId == parentKmk.Id && hojo.HojoType == HojoType.Cyu && StringTool.Equals(hojo.Code, code, collation));
                case EntityType.Sho:
                    // Input on the Sho cell does not change the sub-account.
                    return rowData.GetHojo(isFrom);
            }
            throw new TormetoException("想定していないエンティティタイプが設定されています。");
        }

        /// <summary>
        /// 枝番取得
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="isFrom"></param>
        /// <param name="code"></param>
        /// <param name="parentHojo"></param>
        /// <param name="rowData"></param>
        /// <param name="beHojoList"></param>
        /// <param name="collation"></param>
        /// <returns></returns>
        public static BEHojoSimple GetSho(EntityType entityType, bool isFrom, string code, BEHojoSimple parentHojo, AllocationTempKmkRowData rowData, List<BEHojoSimple> beHojoList, DatabaseCollationType collation)
        {
            // With no parent sub-account, no Sho entry can be resolved.
            if (parentHojo == null)
            {
                return null;
            }

            switch (entityType)
            {
                case EntityType.Kmk:
                case EntityType.Hojo:
                case EntityType.Cyu:
                    // For input at any level above Sho, an unchanged parent Id keeps the row's
                    // current Sho. Otherwise only a single child is taken over, through
                    // GetShoOnly.
                    int parentHojoId = AllocationTempKmkTool.GetId(rowData.GetHojo(isFrom));
                    if (parentHojo.Id == parentHojoId)
                    {
                        return rowData.GetSho(isFrom);
                    }
                    return GetShoOnly(parentHojo, beHojoList);
                case EntityType.Sho:
                    // Sho entries are tied to their parent through CyuId, not KmkId.
                    return beHojoList.Find(sho => sho.CyuId == parentHojo.Id && sho.HojoType == HojoType.Sho && StringTool.Equals(sho.Code, code, collation));
            }
            throw new TormetoException("想定していないエンティティタイプが設定されています。");
        }

        /// <summary>
        /// 補助・中分類（一意である場合のみ）を取得
        /// </summary>
        /// <param name="parentKmk"></param>
        /// <param name="beHojoList"></param>
        /// <returns></returns>
        public static BEHojoSimple GetHojoOnly(BEKmk parentKmk, List<BEHojoSimple> beHojoList)
        {
            if (parentKmk == null)
            {
                return null;
            }

            // A count of exactly one in either Hojo or Cyu is enough. The first entry of either
            // type under the account is then returned in list order. Zero or several children give
            // null.
            if (parentKmk.HojoCount == 1 || parentKmk.CyuCount == 1)
            {
                return beHojoList.Find(hojo => hojo.KmkId == parentKmk.Id && (hojo.HojoType == HojoType.Cyu || hojo.HojoType == HojoType.Hojo));
            }
            return null;
        }

        /// <summary>
        /// 枝番（一意である場合のみ）を取得
        /// </summary>
        /// <param name="parentHojo"></param>
        /// <param name="beHojoList"></param>
        /// <returns></returns>
        public static BEHojoSimple GetShoOnly(BEHojoSimple parentHojo, List<BEHojoSimple> beHojoList)
        {
            if (parentHojo == null)
            {
                return null;
            }
            // A Sho entry is returned only when the parent has exactly one. Find returns the first
            // match by CyuId in list order.
            if (parentHojo.ShoCount == 1)
            {
                return beHojoList.Find(sho => sho.CyuId == parentHojo.Id && sho.HojoType == HojoType.Sho);
            }
            return null;
        }

        #endregion

        #endregion

        #region プライベートメソッド

        #region 列

        #region ヘッダー列作成

        /// <summary>
        /// The header and body department columns share the name "Bu" and both allow resizing.
        /// </summary>
        private static TormetoColumn GetHeaderColumnBu(BuManageMode buManageMode, float width)
        {
            TormetoColumn column = new TormetoColumn("Bu", width)
            {
                CanResize = true
            };
            // When departments are not managed, the header shows the management-only caption;
            // otherwise it shows the combined caption.
            column.Cells.Add(new TormetoCell(
                buManageMode == BuManageMode.NotManage ? AccCommonTableDefine.HeaderString.MgrText : AccCommonTableDefine.HeaderString.MgrAndBuText,
                CellType.Area)
            {
                CellStyle = { Alignment = System.Drawing.StringAlignment.Center }
            });
            return column;
        }

        private static TormetoColumn GetHeaderColumnAllocationFrom(float width)
        {
            // The column name comes from the same GetColumnName call as the body column, so the
            // header and body columns for a side share a name.
            TormetoColumn savedColumn = new TormetoColumn(AllocationTempKmkCellDefine.GetColumnName(true), width);
            savedColumn.Cells.Add(new TormetoCell("配賦元相手仮科目", CellType.Area) { CellStyle = { Alignment = System.Drawing.StringAlignment.Center } });
            return savedColumn;
        }

        private static TormetoColumn GetHeaderColumnAllocationTo(float width)
        {
            TormetoColumn savedColumn = new TormetoColumn(AllocationTempKmkCellDefine.GetColumnName(false), width);
            savedColumn.Cells.Add(new TormetoCell("配賦先相手仮科目", CellType.Area) { CellStyle = { Alignment = System.Drawing.StringAlignment.Center } });
            return savedColumn;
        }

        #endregion

        #region ボディー列作成

        /// <summary>
        /// The department block holds management code and name on row 0 and department code and
        /// name on row 1. Every cell is partnered with the literal name "FromKmkCode".
        /// </summary>
        private static TormetoColumn GetBodyColumnBu(float width, float widthCode, short buCodeLength)
        {
            // 列
            TormetoColumn column = new TormetoColumn("Bu", width)
            {
                CanResize = true
            };
            // The code cells are built read-only, and their text comes from GetStringBuCell.
            column.Cells.Add(GetCellMgrCode("MgrCode", "FromKmkCode"));
            column.Cells.Add(GetCellMgrText("MgrName", "FromKmkCode", widthCode));
            column.Cells.Add(GetCellBuCode("BuCode", "FromKmkCode", buCodeLength));
            column.Cells.Add(GetCellBuText("BuName", "FromKmkCode", widthCode));
            // GetCellBlank sets a text height of 1, and this blank is overridden to 0 and given no
            // border.
            TormetoCell blankCell = GetCellBlank(0, column.Name, "FromKmkCode", false);
            blankCell.TextHeight = 0;
            column.Cells.Add(blankCell);
            return column;
        }

        private static TormetoColumn GetBodyColumnAllocation(bool isFrom, float widthCode, float widthText, BEComp beComp)
        {
            // 列
            TormetoColumn column = new TormetoColumn(AllocationTempKmkCellDefine.GetColumnName(isFrom), widthCode + widthText);

            // rowIndex numbers the three blank cells 0, 1 and 2, one for each row of the column.
            // The first row is partnered with the Kmk code cell, the second with the Cyu code cell
            // and the third with the Sho code cell.
            int rowIndex = 0;
            column.Cells.Add(GetCellBlank(rowIndex++, column.Name, AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, isFrom), true));
            column.Cells.Add(GetCellBlank(rowIndex++, column.Name, AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, isFrom), true));
            column.Cells.Add(GetCellBlank(rowIndex++, column.Name, AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, isFrom), true));
            column.Cells.Add(GetCellKmkCode(AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, isFrom), beComp));
            // The Hojo and Cyu code cells are both created at x 0 on row 1. SetCellsEnabled allows
            // at most one of them per side.
            column.Cells.Add(GetCellHojoCode(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, isFrom), beComp));
            column.Cells.Add(GetCellCyuCode(AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, true, isFrom), beComp));
            column.Cells.Add(GetCellShoCode(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, isFrom), beComp));
            column.Cells.Add(GetCellKmkText(AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, false, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Kmk, true, isFrom), widthCode));
            // A single text cell on row 1, partnered with the Cyu code cell, shows the sub-account
            // name for both Hojo and Cyu.
            column.Cells.Add(GetCellHojoText(AllocationTempKmkCellDefine.GetCellName(EntityType.Hojo, false, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Cyu, true, isFrom), widthCode));
            column.Cells.Add(GetCellShoText(AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, false, isFrom), AllocationTempKmkCellDefine.GetCellName(EntityType.Sho, true, isFrom), widthCode));
            return column;
        }

        #endregion

        #endregion

        #region セル

        private static TormetoCell GetCellBlank(int rowIndex, string columnName, string partner, bool border = true)
        {
            // The name joins "Blank", the column name and the row index, so for example column
            // "Bu" row 0 gives "BlankBu0", which stays unique within the table.
            var cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + columnName + rowIndex, 0, rowIndex);
            // Borders are kept by default. Passing false removes them on every side.
            if (!border)
            {
                cell.CellStyle.BorderSide = CellBorderSide.None;
            }
            cell.Partner = partner;
            cell.TextHeight = 1;
            return cell;
        }

        private static TormetoCell GetCellMgrCode(string cellName, string partnerCellName)
        {
            var cell = JournalCommonTools.CreateBodyCell_MgrCode(cellName, 0, 0);
            // Management and department codes are display-only, and EditMode is switched off for
            // them.
            cell.EditMode = false;
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellMgrText(string cellName, string partnerCellName, float x)
        {
            var cell = JournalCommonTools.CreateBodyCell_MgrText(cellName, x, 0);
            // TextWidth is cleared and CanResize is set on the name cells, which differ here from
            // the code cells.
            cell.TextWidth = 0;
            cell.CanResize = true;
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellBuCode(string cellName, string partnerCellName, short buCodeLength)
        {
            // The department code cell is placed at x 2 on row 1, and its length comes from
            // BEComp.
            var cell = JournalCommonTools.CreateBodyCell_BuCode(cellName, 2, 1, buCodeLength);
            cell.EditMode = false;
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellBuText(string cellName, string partnerCellName, float x)
        {
            // The department name cell is shifted by the same 2 as the department code cell.
            var cell = JournalCommonTools.CreateBodyCell_BuText(cellName, x + 2, 1);
            cell.TextWidth = 0;
            cell.CanResize = true;
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellKmkCode(string cellName, BEComp beComp)
        {
            // The code length and zero-fill flag come from the company settings. Unlike the other
            // cells, this code cell gets no partner.
            return JournalCommonTools.CreateBodyCell_KmkCode(cellName, 0, 0, beComp.KmkCodeLength, beComp.KmkCodeFillZero);
        }

        private static TormetoCell GetCellKmkText(string cellName, string partnerCellName, float x)
        {
            var cell = JournalCommonTools.CreateBodyCell_KmkText(cellName, x, 0);
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellHojoCode(string cellName, string partnerCellName, BEComp beComp)
        {
            // Hojo and Cyu code cells each take their own configured length and zero-fill flag.
            var cell = JournalCommonTools.CreateBodyCell_HojoCode(cellName, 0, 1, beComp.HojoCodeLength, beComp.HojoCodeFillZero);
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellCyuCode(string cellName, string partnerCellName, BEComp beComp)
        {
            var cell = JournalCommonTools.CreateBodyCell_CyuCode(cellName, 0, 1, beComp.CyuCodeLength, beComp.CyuCodeFillZero);
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellHojoText(string cellName, string partnerCellName, float x)
        {
            var cell = JournalCommonTools.CreateBodyCell_HojoText(cellName, x, 1);
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellShoCode(string cellName, string partnerCellName, BEComp beComp)
        {
            // The Sho code cell sits on row 2 at x 0, below the Hojo and Cyu cells.
            var cell = JournalCommonTools.CreateBodyCell_ShoCode(cellName, 0, 2, beComp.ShoCodeLength, beComp.ShoCodeFillZero);
            cell.Partner = partnerCellName;
            return cell;
        }

        private static TormetoCell GetCellShoText(string cellName, string partnerCellName, float x)
        {
            // Name cells are placed at x equal to the code width, on the same row as their code
            // cell.
            var cell = JournalCommonTools.CreateBodyCell_ShoText(cellName, x, 2);
            cell.Partner = partnerCellName;
            return cell;
        }

        #endregion

        #region テーブル関連

        private static string GetStringBuCell(string cellName, AllocationTempKmkRowData rowData)
        {
            // Rows are expected to always carry a management entry, because Mgr is read without a
            // null check. A missing department gives empty text instead.
            switch (cellName)
            {
                case "MgrCode":
                    return rowData.Mgr.Code;
                case "MgrName":
                    return rowData.Mgr.Name;
                case "BuCode":
                    if (rowData.Bu == null)
                    {
                        return string.Empty;
                    }
                    return rowData.Bu.Code;
                case "BuName":
                    if (rowData.Bu == null)
                    {
                        return string.Empty;
                    }
                    return rowData.Bu.Name;
            }
            // Null tells DemandCellData that the name is not a department or management cell.
            return null;
        }

        private static string GetStringAllocationCell(EntityType entityType, bool isFrom, bool isText, AllocationTempKmkRowData rowData)
        {
            // KmkState is read for the requested side and decides whether the Hojo or the Cyu cell
            // shows the shared sub-account code.
            KmkState kmkState = isFrom ? rowData.FromKmkState : rowData.ToKmkState;
            switch (entityType)
            {
                case EntityType.Kmk:
                    BEKmk kmk = rowData.GetKmk(isFrom);
                    if (kmk == null)
                    {
                        return string.Empty;
                    }
                    // A missing account shows as empty text, never null.
                    return isText ? kmk.Name : kmk.Code;
                case EntityType.Hojo:
                    BEHojoSimple hojo = rowData.GetHojo(isFrom);
                    if (hojo == null)
                    {
                        return string.Empty;
                    }
                    // The name always shows when present, but the code shows only in the Hojo cell
                    // while the state is Hojo. Under state Cyu, the code moves to the Cyu cell.
                    if (isText)
                    {
                        return hojo.Name;
                    }
                    else if (kmkState == KmkState.Hojo)
                    {
                        return hojo.Code;
                    }
                    return string.Empty;
                case EntityType.Cyu:
                    BEHojoSimple cyu = rowData.GetHojo(isFrom);
                    // The Cyu cell returns text only for a code request while the state is Cyu.
                    // Name requests always get empty text, so only the code is returned below.
                    if (cyu == null || isText || kmkState != KmkState.Cyu)
                    {
                        return string.Empty;
                    }
                    return isText ? cyu.Name : cyu.Code;
                case EntityType.Sho:
                    // Sho reads from its own slot, separate from the Hojo/Cyu entry.
                    BEHojoSimple sho = rowData.GetSho(isFrom);
                    if (sho == null)
                    {
                        return string.Empty;
                    }
                    return isText ? sho.Name : sho.Code;
            }
            // Null is returned for entity types not handled above, and the caller then leaves the
            // cell value unchanged.
            return null;
        }

        #endregion

        #endregion
    }
}
