/*
 * Keeps the allocation-destination table of the entry form in step with the allocation being
 * edited, from footer layout and cell factories to the handling of typed master codes. Each
 * Validate method looks up a code through Controller.Masters, returns false when the code is
 * unknown, not allowed or a duplicate, and otherwise calls a SetMaster method. A SetMaster method
 * first clears the levels below it, then writes the entity id into
 * m_SelectedAllocationInfomation.InputingDestination and its code and name into the row, and may
 * auto-fill a child that is the only one. Changes to mgr or bu rebuild the rows that share the
 * same mgr/bu pair, spread the shared bu ratio to them and refresh the footer totals and
 * percentages. While a row is being inserted, list indices after the insert position are one ahead
 * of table row indices, so several methods shift them by one.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A160 {

    public partial class InputForm : EntityInputForm {

        /// <summary>配賦先科目一覧の表のフッターを初期化します。</summary>
        /// <remarks>フッターの表示は科目-補助-仕訳帳入力の月別合計と同様に行う。</remarks>
        private void InitializeTableFooter() {
            // useBu is false only when BuManageMode is NotManage; it feeds both the width
            // calculation and the text of the bu total cell.
            bool useBu = Controller.Comp.BuManageMode != BuManageMode.NotManage;

            // 列幅計算
            int mgr_code_length = ColumnWidthDefine.GetMaxAllocationBuCodeLength(Controller.Comp, useBu);
            int mgr_name_length = ColumnWidthDefine.GetMaxAllocationBuNameLength(useBu);
            int kmk_code_length = ColumnWidthDefine.GetMaxAllocationKmkCodeLength(Controller.Comp);
            int kmk_name_length = ColumnWidthDefine.GetMaxAllocationKmkNameLength();

            // The destination column fits bu code plus name plus 4, with 26 as the minimum, or has
            // width 0 when both lengths are 0; e.g. code 6 and name 10 give 20, so 26 is used,
            // while code 10 and name 20 give 34.
            float destination_list_width = mgr_code_length > 0 || mgr_name_length > 0 ? Math.Max(26, mgr_code_length + mgr_name_length + 4) : 0;
            // Kmk code and name each get 2 extra units; e.g. code 5 and name 20 give 5 + 2 + 20 +
            // 2 = 29.
            float destination_kmk_width = kmk_code_length + 2 + kmk_name_length + 2;

            // Footer cells default to the title colors; the ratio cells below set Style to row
            // colors so their values read like body data.
            Table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            TormetoColumn column;
            TormetoCell cell;

            // 行番号
            column = new TormetoColumn("RowNumber", 5);
            // Blank cell names get the shared m_BlankNum counter as a suffix, and the counter is
            // bumped after each use, so each blank name stays distinct.
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
            ++m_BlankNum;
            column.Cells.Add(cell);
            Table.FootColumns.Add(column);

            // 按分基準が「部門」の場合のみ
            if (SelectedSource == null || SelectedSource.AllocationBasis == AllocationBasis.Manual) {
                // 配賦先
                column = new TormetoColumn("AllocationDestination", destination_list_width);
                // 合計
                cell = CreateBodyCell_Total(ControlTextDefine.GetTotalRateBuCellText(useBu), destination_kmk_width);
                // This branch runs when no source is selected or its basis is Manual, which are
                // the only cases where the footer gets a bu total; UpdateTotal writes
                // "TotalRatioBu" under the same condition.
                column.Cells.Add(cell);
                // 割合
                cell = JournalCommonTools.CreateFooterCell_Rate("TotalRatioBu", destination_kmk_width, 0);
                // The bu ratio total takes what remains of the destination column after the label,
                // which is as wide as the kmk column; e.g. 34 − 29 = 5.
                cell.TextWidth = destination_list_width - destination_kmk_width;
                cell.CellStyle.Border = BorderStyle.FixedSingle;
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                column.Cells.Add(cell);
                Table.FootColumns.Add(column);
            } else {
                // Without a bu total, the destination column keeps its width but holds only a
                // blank cell, so the later footer columns still line up with the body columns.
                column = new TormetoColumn("AllocationDestination", destination_list_width);
                cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                ++m_BlankNum;
                column.Cells.Add(cell);
                Table.FootColumns.Add(column);
            }

            // 配賦先科目
            column = new TormetoColumn("AllocationDestinationKmk", destination_kmk_width);
            // Only the kmk column of the footer is marked resizable.
            column.CanResize = true;
            column.Cells.Add(CreateBodyCell_Total(ControlTextDefine.GetTotalRateKmkCellText(), 0));
            Table.FootColumns.Add(column);
            // 割合
            column = new TormetoColumn("Ratio", 17);
            // The ratio column uses row colors with no gradient, so the kmk total reads as a value
            // and not as a heading.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.Gradient = GradientEnabled.None;
            // The name "TotalRatioKmk" must match the name UpdateTotal passes to SetFootCellValue.
            cell = JournalCommonTools.CreateFooterCell_Rate("TotalRatioKmk", 0, 0);
            // The total's text length is limited to 5, or 4 when the value is negative.
            cell.LimitLength = 5;
            cell.MinusLimitLength = 4;
            column.Cells.Add(cell);
            Table.FootColumns.Add(column);
        }

        /// <summary>配賦先科目一覧の空白ドットセルを作成します。</summary>
        /// <param name="cellName">セル名</param>
        /// <param name="x">横座標</param>
        /// <param name="y">縦座標</param>
        /// <returns></returns>
        private TormetoCell CreateBlankDotCell(string cellName, float x, float y) {
            // A blank cell one text line high with a dotted border on all four sides; no width is
            // set here.
            TormetoCell cell = new TormetoCell(cellName, CellType.Blank, x, y);
            cell.CellStyle.Border = BorderStyle.FixedSingle;
            cell.CellStyle.BorderEx = CellBorderStyle.Dotted;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextHeight = 1;
            return cell;
        }

        /// <summary>配賦先科目一覧の割合変更日付入力セルのスタイルを作成します。</summary>
        /// <param name="cellName">セル名</param>
        /// <param name="width">セル幅</param>
        /// <param name="x">横座標</param>
        /// <param name="y">縦座標</param>
        /// <returns></returns>
        private TormetoCell CreateBodyCell_RateChangedCellStyle(string cellName, float width, float x, float y) {
            // A read-only label in title colors; AltStyle is given the same colors, so alternate
            // row styling does not change its look.
            TormetoCell cell = new TormetoCell(cellName, CellType.Label, x, y);
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.FixedSingle;
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
            cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
            cell.TextWidth = width;
            cell.TextHeight = 1;
            cell.EditMode = false;
            return cell;
        }

        /// <summary>配賦先科目一覧のセル"科目"に使用する括弧のセルを作成します。</summary>
        /// <param name="cellName">セル名</param>
        /// <param name="fixText">テキスト</param>
        /// <param name="x">横座標</param>
        /// <param name="y">縦座標</param>
        /// <returns></returns>
        private TormetoCell CreateBodyCell_Bracket(string cellName, string fixText, float x, float y) {
            // A fixed label 2 units wide that shows fixText centered.
            TormetoCell cell = new TormetoCell(cellName, CellType.Label, x, y);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextWidth = 2;
            cell.TextHeight = 1;
            cell.CellStyle.FixText = fixText;
            return cell;
        }

        /// <summary>配賦先科目一覧の"合計"表示セルを作成します。</summary>
        /// <param name="cellName">セル名</param>
        /// <param name="width">セル幅</param>
        /// <returns>"合計"表示セル</returns>
        private TormetoCell CreateBodyCell_Total(string cellName, float width) {
            // Unlike the other factories, this label gets no position and no height;
            // InitializeTableFooter passes 0 as the width for the kmk total label.
            TormetoCell cell = new TormetoCell(cellName, CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextWidth = width;
            return cell;
        }

        /// <summary>
        /// A centered, read-only number cell with no border; AllowTextFlags.None and ImeMode.Off
        /// keep typed input out of it.
        /// </summary>
        private TormetoCell CreateBodyCell_RowNumber(string cellName, float width, float x, float y) {
            TormetoCell cell = new TormetoCell(cellName, CellType.Number, x, y);
            cell.TextWidth = width;
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.EditMode = false;
            cell.AllowTextFlags = AllowTextFlags.None;
            cell.ImeMode = ImeMode.Off;
            return cell;
        }

        /// <summary>科目を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">科目コード</param>
        /// <returns>成否</returns>
        private bool ValidateKmk(int row, string code) {
            // Rejects an unknown kmk, one CanSetMasterKmk refuses, or one whose duplicate check
            // fails, and on success stores it with auto-fill on.
            BEKmk kmk = null;

            kmk = Controller.Masters.GetKmk(code, true);
            if (kmk == null) {
                return false;
            }

            // 指定してはならない科目か?
            if (!CanSetMasterKmk(kmk)) {
                return false;
            }

            // 登録済み科目を入力していないか?
            bool exists = false;
            // 科目、補助科目、枝番科目
            if ((kmk.HojoCount == 0) && (kmk.CyuCount == 0)) {
                // With no hojo and no cyu, the kmk alone identifies the destination; e.g.
                // HojoCount 0 and CyuCount 0 check (kmk, null, null).
                exists = ExistsEntryedKmk(kmk, null, null);
            }
            // 科目、内訳科目、枝番科目で内訳科目が1つしかない場合
            else if ((kmk.HojoCount == 1) || (kmk.CyuCount == 1)) {
                // 科目において
                if (kmk.ShoCount == 0) {
                    // With a single hojo or cyu and no sho, the duplicate check includes that only
                    // child, because SetMasterKmk will fill it in automatically; the count of 1 is
                    // what makes [0] valid here.
                    BEHojoSimple hojoCyuEntity = Controller.Masters.GetHojoListByKmkId(kmk.Id)[0];
                    exists = ExistsEntryedKmk(kmk, hojoCyuEntity, null);
                } else if ((kmk.CyuCount == 1) && (kmk.ShoCount == 1)) {
                    BEHojoSimple hojoCyuEntity = Controller.Masters.GetHojoListByKmkId(kmk.Id)[0];
                    if (hojoCyuEntity != null) {
                        // With one cyu that has one sho, both are auto-filled later, so the check
                        // includes the pair. Other count combinations, such as HojoCount 2, leave
                        // exists false, and the duplicate test waits until the lower level is
                        // entered.
                        BEHojoSimple entity = Controller.Masters.GetShoListByCyuId(hojoCyuEntity.Id)[0];
                        exists = ExistsEntryedKmk(kmk, hojoCyuEntity, entity);
                    } else {
                        exists = ExistsEntryedKmk(kmk, hojoCyuEntity, null);
                    }
                }
            }
            // On a duplicate, ExistsEntryedKmk has already shown the warning, so only false is
            // returned here.
            if (exists) {
                return false;
            }

            // 登録内容を更新
            SetMasterKmk(row, kmk, true);
            // Passing true to SetMasterKmk above lets it auto-fill the single hojo or cyu that the
            // duplicate check assumed.
            return true;
        }

        /// <summary>補助科目を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">補助科目コード</param>
        /// <returns>成否</returns>
        private bool ValidateHojo(int row, string code) {
            BEHojoSimple hojo = null;

            // A hojo can only be validated after a kmk has been set on the inputting destination;
            // KmkId 0 means no kmk has been set yet.
            int kmkId = m_SelectedAllocationInfomation.InputingDestination.KmkId;
            if (kmkId == 0) {
                return false;
            }

            BEKmk kmk = Controller.Masters.GetKmk(kmkId, false);

            // The hojo is looked up under the chosen kmk, so the same code under another kmk is
            // not found.
            hojo = Controller.Masters.GetHojo(code, kmk.Id);
            if (hojo == null) {
                return false;
            }

            // 登録済み科目を入力していないか?
            if (ExistsEntryedKmk(kmk, hojo, null)) {
                return false;
            }

            // 登録内容を更新
            SetMasterHojo(row, hojo);

            return true;
        }

        /// <summary>内訳科目を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">内訳科目コード</param>
        /// <returns>成否</returns>
        private bool ValidateCyu(int row, string code) {
            // Same lookup as ValidateHojo, but here a kmk that cannot be found returns false
            // instead of a KmkId check.
            BEKmk kmk = Controller.Masters.GetKmk(m_SelectedAllocationInfomation.InputingDestination.KmkId, false);
            if (kmk == null) {
                return false;
            }

            BEHojoSimple hojoCyu = Controller.Masters.GetHojo(code, kmk.Id);
            if (hojoCyu == null) {
                return false;
            }

            BEHojoSimple sho = null;
            // When the cyu has exactly one sho, SetMasterHojo will auto-fill it, so the duplicate
            // check includes that sho.
            if (hojoCyu.ShoCount == 1) {
                sho = Controller.Masters.GetShoListByCyuId(hojoCyu.Id)[0];
            }

            // 登録済み科目を入力していないか?
            if (ExistsEntryedKmk(kmk, hojoCyu, sho)) {
                return false;
            }

            // SetMasterHojo writes a Cyu-type entity into the CyuCode cell and records its id in
            // HojoId.
            SetMasterHojo(row, hojoCyu);
            return true;
        }

        /// <summary>枝番科目を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">枝番科目コード</param>
        /// <returns>成否</returns>
        private bool ValidateSho(int row, string code) {
            BEAllocationDestination target = this.m_SelectedAllocationInfomation.InputingDestination;

            // A sho needs both a kmk and a parent cyu already set on the inputting destination.
            if (target.KmkId == 0 || target.HojoId == 0) {
                return false;
            }

            // 親内訳科目
            BEHojoSimple hojoCyu = Controller.Masters.GetHojo(target.HojoId);
            // The parent stored in HojoId must be of Cyu type, because sho entries exist only
            // under a cyu.
            if (hojoCyu == null || (hojoCyu.HojoType != HojoType.Cyu)) // (0:補助科目 1:内訳科目 2:枝番科目)
            {
                return false;
            }

            // The sho is looked up under that parent and must itself be of Sho type.
            BEHojoSimple sho = Controller.Masters.GetSho(code, hojoCyu.Id);
            if (sho == null || sho.HojoType != HojoType.Sho) {
                return false;
            }

            // The kmk is fetched only so that the duplicate check can compare the full kmk/cyu/sho
            // triple.
            BEKmk kmk = Controller.Masters.GetKmk(target.KmkId, false);
            if (kmk == null) {
                return false;
            }

            // 登録済み科目を入力していないか?
            if (ExistsEntryedKmk(kmk, hojoCyu, sho)) {
                return false;
            }

            // Only the sho level changes here; kmk and cyu are left as they were.
            SetMasterSho(row, sho);

            return true;
        }

        /// <summary>部門を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">部門コード</param>
        /// <returns>成否</returns>
        private bool ValidateBu(int row, string code) {
            // A bu can only be validated once a mgr is set; the bu is looked up under that mgr.
            BEMgr mgr = Controller.Masters.GetMgr(m_SelectedAllocationInfomation.InputingDestination.MgrId, true);
            if (mgr == null) {
                return false;
            }

            BEBu bu = Controller.Masters.GetBu(code, true, mgr.Id);
            if (bu == null) {
                return false;
            }

            // 登録内容を更新
            SetMasterBu(row, bu, true);
            return true;
        }

        /// <summary>管理部門を検証します。</summary>
        /// <param name="row">行</param>
        /// <param name="code">管理部門コード</param>
        /// <returns>成否</returns>
        private bool ValidateMgr(int row, string code) {
            // The mgr is resolved by code only, with no dependency on other levels.
            BEMgr mgr = Controller.Masters.GetMgr(code, true);
            if (mgr == null) {
                return false;
            }

            // 登録内容を更新
            SetMasterMgr(row, mgr, true);
            // Passing true to SetMasterMgr above lets it pick a bu automatically when the mgr has
            // only one.
            return true;
        }

        /// <summary>登録しようとしている科目が、すでにその行に登録されているかを判定します。</summary>
        /// <param name="kmk">勘定科目</param>
        /// <param name="hojoCyu">補助科目</param>
        /// <param name="sho">枝番科目</param>
        /// <returns>成否</returns>
        private bool ExistsEntryedKmk(BEKmk kmk, BEHojoSimple hojoCyu, BEHojoSimple sho) {
            // A null kmk is never reported as a duplicate.
            if (kmk == null) {
                return false;
            }

            // GetTargetId turns a missing level into 0, so e.g. (kmk 12, none, none) is compared
            // as (12, 0, 0).
            bool result = m_SelectedAllocationInfomation.ExistsSameDestinationKmk(
                GetTargetId(kmk),
                GetTargetId(hojoCyu),
                GetTargetId(sho));

            // The warning is shown here, so callers only need to return false.
            if (result) {
                ShowExclamation(MessageDefine.GetExistsEntryedMgrBuMessage("科目"));
            }
            return result;
        }

        /// <summary>科目をセットできるかを判定します。</summary>
        /// <remarks>
        /// 事業管理が使用しない以外の場合、登録する事のできる科目のパターンに違反していないかをチェックします。
        /// 事業管理が「貸借対照表科目」の場合、事業管理が共通の部門以外は、貸借対照表科目は登録できないものとする。
        /// 貸借対照表科目…貸借対照表科目のチェックは、科目属性CGが資産負債の貸借可能科目と資本科目
        /// </remarks>
        /// <returns>成否</returns>
        private bool CanSetMasterKmk(BEKmk kmk) {
            // Checks two rules in order, showing a message and returning false at the first one
            // broken.
            BEAllocationDestination target = this.m_SelectedAllocationInfomation.InputingDestination;
            // 共通の部門のみを取得する
            BEBu commonBu = Controller.Masters.GetCommonBu(target.MgrId, false);

            // 貸借対照表科目が登録される部門
            if (Controller.Comp.BuManageMode == BuManageMode.PLKmk && commonBu != null && commonBu.Id != target.BuId) {
                // 科目属性CGが資産負債の貸借科目か資本科目
                if (kmk.IsGroupType(Controller.BSKmkAttributeGroupType))
                {
                    // This applies in PLKmk mode when the mgr has a common bu and the
                    // destination's bu is not that common bu; a kmk in the BS attribute group is
                    // then refused.
                    ShowExclamation(string.Format("{0}が [{1}] のため、貸借対照表科目を指定できません。", TermTool.事業管理, TermTool.GetEnumFieldText(BuManageMode.PLKmk)));
                    return false;
                }
            }

            // In every mode the kmk must also pass the tax class rule for the selected source's
            // TaxClassId, so SelectedSource must be set when this runs.
            if (!Controller.ValidateKmkWhenUnrelatedConsumptionTaxClass(SelectedSource.TaxClassId, kmk.Id)) {
                ShowExclamation("税区分を使用できない科目のため、指定できません。");
                return false;
            }

            return true;
        }

        /// <summary>科目補助エンティティの名称をテーブルにセットします。</summary>
        /// <typeparam name="T">科目補助エンティティ</typeparam>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="codeCellName">コードセル名</param>
        /// <param name="nameCellName">名称セル名</param>
        /// <param name="entity">科目補助エンティティ</param>
        private void SetEntityToTable<T>(int rowIndex, string codeCellName, string nameCellName, T entity) where T : class, IMasterCode, IMasterName {
            // A null entity clears both the code cell and the name cell to empty strings.
            if (entity != null) {
                this.SetCellValue(rowIndex, codeCellName, entity.Code);
                this.SetCellValue(rowIndex, nameCellName, entity.Name);
            } else {
                this.SetCellValue(rowIndex, codeCellName, string.Empty);
                this.SetCellValue(rowIndex, nameCellName, string.Empty);
            }
        }

        /// <summary>対象Idを取得します。</summary>
        /// <typeparam name="T">科目補助エンティティ</typeparam>
        /// <param name="entity">科目補助エンティティ</param>
        /// <returns>対象Id</returns>
        private int GetTargetId<T>(T entity) where T : IEntityId {
            // 0 is the value used throughout InputingDestination to mean "not set", so a null
            // entity maps to it.
            if (entity == null) {
                return 0;
            }

            return entity.Id;
        }

        /// <summary>配賦先セルの値を取得します。</summary>
        /// <param name="destination">配賦先</param>
        /// <returns>配賦先セル値</returns>
        private int GetImageCellValue(BEAllocationDestination destination) {
            // -1 means the destination cell shows no icon.
            if (destination == null) {
                return -1;
            }

            // A destination that fails either the kmk/bu-manage-mode check or the tax class check
            // gets the last image in the table's image list.
            if (!this.Controller.ValidateDestinationFromKmkAndBuManageMode(destination.MgrId, destination.BuId, destination.KmkId) ||
                !Controller.ValidateKmkWhenUnrelatedConsumptionTaxClass(SelectedSource.TaxClassId, destination.KmkId)) {
                return Table.CellIamgeList.Images.Count - 1;
            }
            return -1;
        }

        /// <summary>配賦先科目マスタ情報を変更します。</summary>
        /// <param name="row">行</param>
        /// <param name="kmk">科目エンティティ</param>
        /// <param name="setAutoHojo">補助自動セットの可否</param>
        private void SetMasterKmk(int row, BEKmk kmk, bool setAutoHojo) {
            // 科目指定後、他情報をクリアする
            SetMasterHojo(row, null);
            // Setting a kmk first clears sho and ratio (SetMasterHojo above clears hojo and sho),
            // so no child of the previous kmk is left behind.
            SetMasterSho(row, null);
            SetRatioKmk(row, 0);

            // 科目が空の場合
            if (kmk == null) {
                // A null kmk clears the code and name cells and sets KmkId back to 0.
                this.SetEntityToTable(row, "KmkCode", "KmkText", kmk);
                this.m_SelectedAllocationInfomation.InputingDestination.KmkId = 0;
            } else {
                this.SetEntityToTable(row, "KmkCode", "KmkText", kmk);
                this.m_SelectedAllocationInfomation.InputingDestination.KmkId = kmk.Id;
                // 科目に補助科目が１つしかない場合は、補助科目の登録を自動で行う
                if ((kmk.HojoCount == 1 || kmk.CyuCount == 1) && setAutoHojo) {
                    // A kmk with exactly one hojo or cyu gets it filled in automatically;
                    // SetMasterBu passes false, but since it also passes a null kmk, no auto-fill
                    // can happen there.
                    BEHojoSimple hojoSimple = Controller.Masters.GetHojoListByKmkId(kmk.Id)[0];
                    SetMasterHojo(row, hojoSimple);
                }
            }

            // 配賦先セルの値をセット
            this.SetIcon(row);
        }

        /// <summary>配賦先科目の補助科目のデータをセットします。</summary>
        /// <param name="row">行</param>
        /// <param name="hojo">補助科目エンティティ</param>
        private void SetMasterHojo(int row, BEHojoSimple hojo) {
            // 枝番科目をクリア
            SetMasterSho(row, null);

            // Hojo and cyu share the HojoText name cell, so clearing writes empty strings to both
            // code cells and to that shared name.
            if (hojo == null) {
                this.SetEntityToTable(row, "HojoCode", "HojoText", hojo);
                this.SetEntityToTable(row, "CyuCode", "HojoText", hojo);
                this.m_SelectedAllocationInfomation.InputingDestination.HojoId = 0;
                return;
            } else {
                // The HojoType decides which code cell receives the entity; an entity of another
                // type writes no cell but still sets HojoId.
                if (hojo.HojoType == HojoType.Hojo) {
                    this.SetEntityToTable(row, "HojoCode", "HojoText", hojo);
                } else if (hojo.HojoType == HojoType.Cyu) {
                    this.SetEntityToTable(row, "CyuCode", "HojoText", hojo);
                }
                this.m_SelectedAllocationInfomation.InputingDestination.HojoId = hojo.Id;
            }

            // 補助科目が内訳科目で枝番科目が1件しかない場合は枝番科目を自動で登録
            if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1) {
                // A cyu with exactly one sho gets that sho filled in, so ValidateCyu's duplicate
                // check matches what is stored.
                var shoList = Controller.Masters.GetShoListByCyuId(hojo.Id);
                SetMasterSho(row, shoList[0]);
            }
        }

        /// <summary>配賦先科目の部門マスタ情報を変更します。</summary>
        /// <param name="row">行</param>
        /// <param name="bu">部門エンティティ</param>
        /// <param name="isEnabledBu">部門をセットするか</param>
        private void SetMasterBu(int row, BEBu bu, bool isEnabledBu) {
            // 無関係の値をクリアする
            SetMasterKmk(row, null, false);
            // Changing the bu invalidates the kmk and everything below it, and resets the kmk
            // ratio.
            SetMasterHojo(row, null);
            SetMasterSho(row, null);
            SetRatioKmk(row, 0);

            // A null bu clears the bu cells and sets BuId to 0.
            if (bu == null) {
                this.SetEntityToTable(row, "BuCode", "BuName", bu);
                this.m_SelectedAllocationInfomation.InputingDestination.BuId = 0;
            }
            // 共通の部門は設定できない
            else if (isEnabledBu) {
                // When isEnabledBu is false and bu is not null, nothing here changes, and BuId
                // keeps its previous value.
                this.SetEntityToTable(row, "BuCode", "BuName", bu);
                this.m_SelectedAllocationInfomation.InputingDestination.BuId = bu.Id;
            }

            // The rows are rebuilt for the resulting mgr/bu pair first, then the shared bu ratio
            // is recomputed and written into every row of that pair, and the totals are refreshed
            // last.
            int mgrId = this.m_SelectedAllocationInfomation.InputingDestination.MgrId;
            int buId = this.m_SelectedAllocationInfomation.InputingDestination.BuId;
            SetTormetoRow(row, mgrId, buId, true);
            SetRelatedRatioBu(row, mgrId, buId);

            // 合計を更新
            this.UpdateTotal();
        }

        /// <summary>配賦先科目の管理部門マスタ情報を変更します。</summary>
        /// <param name="row">行</param>
        /// <param name="mgr">管理部門エンティティ</param>
        /// <param name="setAutoBu">部門自動セットの可否</param>
        private void SetMasterMgr(int row, BEMgr mgr, bool setAutoBu) {
            // 無関係の値をクリアする
            SetMasterBu(row, null, false);

            // 管理部門のセット
            this.m_SelectedAllocationInfomation.InputingDestination.MgrId = GetTargetId(mgr);
            // MgrId and the mgr cells are set before the bu is handled, because SetMasterBu and
            // GetBuList read MgrId.
            this.SetEntityToTable(row, "MgrCode", "MgrName", mgr);

            // When bu is not managed, the mgr's common bu is stored straight away and the method
            // returns, so setAutoBu has no effect in this mode.
            if (Controller.Comp.BuManageMode == BuManageMode.NotManage) {
                // とりあえず共通の部門をセットしておく
                BEBu commonBu = Controller.Masters.GetCommonBu(mgr.Id, true);
                this.m_SelectedAllocationInfomation.InputingDestination.BuId = GetTargetId(commonBu);
                SetTormetoRow(row, mgr.Id, commonBu.Id, true);
                this.SetRelatedRatioBu(row, mgr.Id, commonBu.Id);

                // 合計を更新
                this.UpdateTotal();
                return;
            }

            // Without auto-fill, the bu is left empty for the user to enter.
            if (!setAutoBu) {
                return;
            }

            // 事業管理が使用されていて、入力した部門に事業が１つしかなければその事業で登録しておく
            var buList = Controller.Masters.GetBuList(m_SelectedAllocationInfomation.InputingDestination.MgrId);
            // With more than one bu, the rows are grouped under mgr with bu 0; isClearRows false
            // makes SetTormetoRow rebuild only that group instead of the whole table. With a
            // single bu, SetMasterBu stores it.
            if (buList.Count > 1) {
                // 事業行を追加する

                SetTormetoRow(row, mgr.Id, 0, false);
                SetRelatedRatioBu(row, mgr.Id, 0);

                // 合計を更新
                this.UpdateTotal();
            } else {
                BEBu bu = buList[0];
                SetMasterBu(row, bu, true);
            }
        }

        /// <summary>配賦先科目の枝番科目マスタ情報を変更します。</summary>
        /// <param name="row">行</param>
        /// <param name="sho">枝番科目エンティティ</param>
        private void SetMasterSho(int row, BEHojoSimple sho) {
            // Both the id and the cells are cleared when sho is null.
            this.m_SelectedAllocationInfomation.InputingDestination.ShoId = GetTargetId(sho);
            this.SetEntityToTable(row, "ShoCode", "ShoText", sho);
        }

        /// <summary>科目の按分比率をセットします。</summary>
        /// <param name="row">行</param>
        /// <param name="value">比率</param>
        private void SetRatioKmk(int row, decimal value) {
            // The kmk ratio is kept in the model and in the row's "RatioKmk" cell together.
            this.m_SelectedAllocationInfomation.InputingDestination.Ratio = value;
            SetCellValue(row, "RatioKmk", value);
        }

        /// <summary>部門の按分比率をセットします。</summary>
        /// <param name="row">行</param>
        /// <param name="value">比率</param>
        private void SetRatioBu(int row, decimal value) {
            // The bu ratio is shared by every destination with the same mgr/bu, so after the model
            // is updated the value is copied to all of those rows.
            this.m_SelectedAllocationInfomation.SetRatioBu(value);

            // 同じ管理部門／部門が登録されているセルを加工して、値をセットする
            ReflectSameMgrBuSettingValue(row, "RatioBu", value);
        }

        /// <summary>同じ管理部門／部門が登録されているセルに値を設定します。</summary>
        /// <param name="row">行インデックス</param>
        /// <param name="cellName">セル名</param>
        /// <param name="value">値</param>
        private void ReflectSameMgrBuSettingValue(int row, string cellName, decimal value) {
            // Translates list indices to table rows: e.g. while inserting at row 2, list index 2
            // goes to the insert row, list index 4 goes to table row 3, and list index 1 stays row
            // 1.
            var destination = this.m_SelectedAllocationInfomation.InputingDestination;
            this.m_SelectedAllocationInfomation.GetSameMgrBuDestinationKmkIndexList(destination.MgrId, destination.BuId)
                .ForEach(rowIndex => {
                    if (this.Table.IsInsertingRow && rowIndex == row) {
                        this.Table.SetInsertCellValue(cellName, value);
                    } else if (this.Table.IsInsertingRow && rowIndex > row) {
                        this.Table.SetCellValue(rowIndex - 1, cellName, value);
                    } else {
                        this.Table.SetCellValue(rowIndex, cellName, value);
                    }
                });
        }

        /// <summary>配賦先一覧を元に、同じ管理部門／部門の行の按分比率を更新します。</summary>
        /// <remarks>
        /// 部門入力時の遅延バインドの場合に使用
        /// </remarks>
        /// <param name="row">行</param>
        /// <param name="mgrId">管理部門Id</param>
        /// <param name="buId">部門Id</param>
        private void SetRelatedRatioBu(int row, int mgrId, int buId) {
            // The model adjusts its destinations for the pair first; only then is the bu ratio
            // read back and pushed to the rows.
            this.m_SelectedAllocationInfomation.AdjustDestinationBu(mgrId, buId);
            decimal ratioBu = this.m_SelectedAllocationInfomation.GetRatioBu(mgrId, buId);
            this.SetRatioBu(row, ratioBu);
        }

        /// <summary>テーブル内の比率の合計を更新します。</summary>
        private void UpdateTotal() {
            // Without a selected source there is nothing to total.
            if (SelectedSource == null) {
                return;
            }

            // 按分基準が部門の場合
            if (SelectedSource.AllocationBasis == AllocationBasis.Manual) {
                // The bu total is written only in Manual basis, the case where
                // InitializeTableFooter created the "TotalRatioBu" cell.
                decimal totalBu = this.m_SelectedAllocationInfomation.GetTotalRaitoBu();
                this.Table.SetFootCellValue("TotalRatioBu", totalBu);
            }

            decimal totalKmk = this.m_SelectedAllocationInfomation.GetTotalRatioKmk();
            this.Table.SetFootCellValue("TotalRatioKmk", totalKmk);

            // Percentages are refreshed after every total update, so amounts and totals stay
            // consistent.
            ReflectParcent();
        }

        /// <summary>配賦入力テーブルの割合を反映させます。</summary>
        private void ReflectParcent() {
            // The model computes each destination's Parcent from the ratios before it is copied to
            // the table.
            AllocationPatternCalculationTool.CalcMoneyByRatio(this.m_SelectedAllocationInfomation);

            var row = this.Table.InsertRowIndex;
            // isLast is true only while inserting above the last list item; e.g. count 5 and
            // insert row 2 give true, so list items 3 and 4 go to table rows 2 and 3.
            var isLast = this.Table.IsInsertingRow &&
                row < this.m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.Count - 1;
            for (int i = 0; i < this.m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.Count; i++) {
                var destination = this.m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList[i];
                // The item at the insert position is written to the insert row; items outside the
                // insert case keep the same index.
                if (this.Table.IsInsertingRow && this.Table.InsertRowIndex == i) {
                    this.Table.SetInsertCellValue("Percent", destination.Parcent);
                } else if (isLast && i > this.Table.InsertRowIndex) {
                    this.Table.SetCellValue(i - 1, "Percent", destination.Parcent);
                } else {
                    this.Table.SetCellValue(i, "Percent", destination.Parcent);
                }
            }
        }

        /// <summary>配賦先セルのアイコンをセットします。</summary>
        /// <param name="row">行</param>
        private void SetIcon(int row) {
            // The icon index follows GetImageCellValue, so it uses -1 for a valid destination and
            // the last image for an invalid one.
            int image = this.GetImageCellValue(this.m_SelectedAllocationInfomation.InputingDestination);
            this.SetCellValue(row, "Icon", image);
        }

        /// <summary>入力内容と比較して、対象行を変更すべき状態なら、対象行を再作成します。</summary>
        /// <param name="rowIndex">対象行</param>
        private void SetTormetoRow(int rowIndex, int mgrId, int buId, bool isClearRows) {
            // 新規入力行じゃないとき、
            // もしくは、すでに新規入力行になっているけど、追加行にしたくないときは、直接、対象行を作成する
            if (((rowIndex == this.Table.InsertRowIndex) && !this.Table.IsInsertingRow) || !isClearRows) {
                // A direct rebuild of only the mgr/bu group happens when the row is the insert
                // position but no insert is in progress, or when the caller asks not to clear
                // rows; otherwise every row is rebuilt.
                SetTormetoRowCore(mgrId, buId);
                return;
            }

            // 新規入力行が追加行に含まれていない場合
            UpdateTormetoRow();
        }

        /// <summary>配賦先科目一覧の対象行を、再作成します。</summary>
        /// <param name="mgrId">管理部門Id</param>
        /// <param name="buId">部門Id</param>
        private void SetTormetoRowCore(int mgrId, int buId) {
            // The list indices of all destinations sharing the pair, in list order; the first of
            // them is treated differently from the rest.
            List<int> indeces = this.m_SelectedAllocationInfomation.GetSameMgrBuDestinationKmkIndexList(mgrId, buId);
            int count = 1;
            indeces.ForEach(sameBuRowIndex => {
                if (count == 1) {
                    // 実際のテーブルと同期
                    var rowIndex = indeces[0];
                    if (rowIndex == this.Table.InsertRowIndex) {
                        // The first row of the group is reset to null, in the insert row or in
                        // Rows, and redrawn.
                        this.Table.InsertRow = null;
                    } else {
                        this.Table.Rows[rowIndex] = null;
                    }

                    // 対象行を再描画
                    this.Table.RedrawRow(rowIndex, true);

                    // count only marks that the first index has been handled; the return skips to
                    // the next index, as continue would.
                    count++;
                    return;
                }

                // Every later row of the group gets a new row whose RatioBu cell is gray.
                var row = CreateTormetoRow();

                // 実際のテーブルと同期
                if (sameBuRowIndex == this.Table.InsertRowIndex) {
                    this.Table.InsertRow = row;
                } else {
                    // この処理が走る段階で画面のテーブルはまだDataSourceとは同期していないので行インデックスがずれている。
                    // ずれた行インデックスで先にテーブルに値をセットして強制的に同期しておく
                    if (this.Table.IsInsertingRow && sameBuRowIndex >= this.Table.InsertRowIndex) {
                        --sameBuRowIndex;
                    }

                    // Only an empty slot receives the new row; a row already present is kept, and
                    // it is still redrawn below.
                    if (this.Table.Rows[sameBuRowIndex] == null) {
                        this.Table.Rows[sameBuRowIndex] = row;
                    }
                }

                // 対象行を再描画
                this.Table.RedrawRow(sameBuRowIndex, true);
            });
        }

        /// <summary>
        /// Clears all rows and rebuilds group by group; a group with several destinations is
        /// processed once for each of its members.
        /// </summary>
        private void UpdateTormetoRow() {
            // 一度テーブルに登録された行をクリアして、再度全行作成する
            this.Table.Rows.Clear();
            // The rebuild follows the model's destination list order.
            this.m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.ForEach(destinationInfo => {
                var selectedDestination = destinationInfo.AllocationDestination;
                SetTormetoRowCore(selectedDestination.MgrId, selectedDestination.BuId);
            });
        }

        /// <summary>TormetoRowを作成する</summary>
        /// <returns>TormetoRow</returns>
        private TormetoRow CreateTormetoRow() {
            // The row carries only the RatioBu cell of the AllocationDestination column, styled as
            // a new row in gray, so a repeated bu ratio appears dimmed.
            TormetoRow row = new TormetoRow();
            TormetoRowColumn tormetoRowColumn = new TormetoRowColumn("AllocationDestination");
            TormetoRowCell tormetoRowCell = new TormetoRowCell("RatioBu");
            tormetoRowColumn.Cells.Add(tormetoRowCell);
            row.Columns.Add(tormetoRowColumn);

            tormetoRowCell.Style = TormetoColumnStyle.NewRowStyle();
            tormetoRowCell.Style.ForeColor = Color.Gray;

            return row;
        }

        /// <summary>配賦先科目セルのEnabledプロパティを制御する</summary>
        private void ControlCellsEnabled() {
            // Enabling cascades down the levels: bu when a mgr is set and bu is managed, kmk when
            // the needed upper levels are set, hojo and cyu according to the kmk entity, and sho
            // only when cyu is enabled.
            if (this.m_SelectedAllocationInfomation == null) {
                return;
            }

            var destination = m_SelectedAllocationInfomation.InputingDestination;
            // e.g. in NotManage mode with MgrId 3, the bu cell is disabled while the kmk cell is
            // enabled.
            bool buExists = (destination.MgrId != 0) && (this.Controller.Comp.BuManageMode != BuManageMode.NotManage);

            var buCodeCell = Table.BodyColumns.GetCell("BuCode");
            if (buCodeCell != null) {
                buCodeCell.Enabled = buExists;
            }

            bool kmkCellEnabled = destination.MgrId != 0;
            if (buExists) {
                kmkCellEnabled = (destination.MgrId != 0) && (destination.BuId != 0);
            }

            var kmkEntity = this.Controller.Masters.GetKmk(destination.KmkId, true);
            // The entity is fetched by KmkId; JournalCommonTools uses it to decide whether the
            // hojo and cyu cells are enabled.
            Table.BodyColumns.GetCell("KmkCode").Enabled = kmkCellEnabled;

            bool hojoCellEnabled = false;
            bool cyuCellEnabled = false;
            bool shoCellEnabled = false;
            if (kmkCellEnabled) {
                hojoCellEnabled = JournalCommonTools.GetHojoEnabled(kmkEntity);
                cyuCellEnabled = JournalCommonTools.GetCyuEnabled(kmkEntity);
                if (cyuCellEnabled) {
                    // The sho cell's state comes from the cyu entity stored in HojoId.
                    var hojoCyuEntity = Controller.Masters.GetHojo(destination.HojoId);
                    shoCellEnabled = JournalCommonTools.GetShoEnabled(hojoCyuEntity);
                } else {
                    shoCellEnabled = false;
                }
            }

            Table.BodyColumns.GetCell("HojoCode").Enabled = hojoCellEnabled;
            Table.BodyColumns.GetCell("CyuCode").Enabled = cyuCellEnabled;
            Table.BodyColumns.GetCell("ShoCode").Enabled = shoCellEnabled;
        }

        /// <summary>配賦先科目セルのEnabledプロパティを制御する</summary>
        private void ControlCellsEnabled(int rowIndex) {
            // Same cascade as the overload above, but for a committed list row; an index at or
            // past the list count, such as a row not yet added, changes nothing.
            if (this.m_SelectedAllocationInfomation == null || this.m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.Count <= rowIndex) {
                return;
            }

            // Reads the destination of the given list row instead of the inputting destination.
            var destination = m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList[rowIndex].AllocationDestination;
            bool buExists = (destination.MgrId != 0) && (this.Controller.Comp.BuManageMode != BuManageMode.NotManage);

            var buCodeCell = Table.BodyColumns.GetCell("BuCode");
            if (buCodeCell != null) {
                buCodeCell.Enabled = buExists;
            }

            bool kmkCellEnabled = destination.MgrId != 0;
            if (buExists) {
                kmkCellEnabled = (destination.MgrId != 0) && (destination.BuId != 0);
            }

            var kmkEntity = this.Controller.Masters.GetKmk(destination.KmkId, true);
            Table.BodyColumns.GetCell("KmkCode").Enabled = kmkCellEnabled;

            bool hojoCellEnabled = false;
            bool cyuCellEnabled = false;
            bool shoCellEnabled = false;
            if (kmkCellEnabled) {
                hojoCellEnabled = JournalCommonTools.GetHojoEnabled(kmkEntity);
                cyuCellEnabled = JournalCommonTools.GetCyuEnabled(kmkEntity);
                if (cyuCellEnabled) {
                    var hojoCyuEntity = Controller.Masters.GetHojo(destination.HojoId);
                    shoCellEnabled = JournalCommonTools.GetShoEnabled(hojoCyuEntity);
                } else {
                    shoCellEnabled = false;
                }
            }

            Table.BodyColumns.GetCell("HojoCode").Enabled = hojoCellEnabled;
            Table.BodyColumns.GetCell("CyuCode").Enabled = cyuCellEnabled;
            Table.BodyColumns.GetCell("ShoCode").Enabled = shoCellEnabled;
        }
    }
}
