/*
 * Turns the budget report's subject list into tree-table rows and keeps their cells in step with
 * the entities. CreateDisplayTreeData walks BudgetKmkList, which is the IE or NV list depending on
 * IsIeBudgetKmk. It sends each entry, by DisplayItemType, to a row builder that fills named cells,
 * picks a CustomRowName and lets CreateCellStyle add a left-aligned name style. AdjustCellDatas
 * later rewrites money, distribution, details and notes cells of an existing row from its Tag, so
 * rows must first come from CreateDisplayTreeData, which sets Tag. ConvertView does nothing; data
 * comes from BudgetReport and the settings properties.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.N940;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算・執行一覧の出力データクラス
    /// <para>費目名出力対応（「正式名表示」に対応）</para>
    /// <para>部門・負担部署ごとの費目調製一覧表の金額不一致値による網掛け対応</para>
    /// </summary>
    public class ViewDocument : ReportViewDocument<List<BEPastZanReport>>
    {
        /// <summary>
        /// 予算表のエンティティ
        /// </summary>
        /// <value>予算表のエンティティを設定します。</value>
        /// <returns>予算表のエンティティを返します。</returns>
        public BEBudgetReport BudgetReport { get; set; }

        /// <summary>
        /// IEの予算科目リストか
        /// </summary>
        /// <value>IEの予算科目リストを使用するならTrueを、NVとIEのリストを使用するならFalseを設定します。</value>
        /// <returns>IEの予算科目リストを使用するならTrue、NVとIEのリストを使用するならFalseを返します。</returns>
        public bool IsIeBudgetKmk { get; set; }

        /// <summary>
        /// 予算使用科目リスト
        /// </summary>
        public List<BEBudgetKmk> BudgetKmkList
        {
            get
            {
                // BudgetReport must not be null here; the constructor supplies an empty one and
                // defaults to the IE list.
                if (IsIeBudgetKmk)
                {
                    return BudgetReport.IeBudgetKmkList;
                }
                
                return BudgetReport.NvBudgetKmkList;
            }            
        }

        /// <summary>
        /// 行で使用する色や値は
        /// </summary>
        /// <value>印刷時にロックした科目がすべて印刷する場合のみ、入力不可を設定します。</value>
        /// <returns>印刷時にロックした科目がすべて印刷する場合のみ、入力不可を返します。</returns>
        public bool IsAllNotEdit { get; set; }

        /// <summary>
        /// 金額単位
        /// </summary>
        public MonetaryUnitType MonetaryUnitType { get; set; }

        /// <summary>
        /// 正式名称の出力区分
        /// </summary>
        public FormalNameOutputMode FormalNameOutputMode { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ViewDocument()
        {
            // Starts with an empty report so BudgetKmkList and DataRowCount reach a report object
            // before the caller assigns one.
            this.BudgetReport = new BEBudgetReport();
            this.IsIeBudgetKmk = true;
        }

        /// <remarks/>
        protected override void ConvertView(Queue<List<BEPastZanReport>> queuedEntities)
        {
        }

        /// <summary>
        /// セルに値・スタイル属性を修正する
        /// </summary>
        /// <param name="treeData">行</param>
        public void AdjustCellDatas(AccTreeData treeData)
        {
            // Tag holds the entity stored by CreateDisplayTreeData. Headline and other rows carry
            // only a name cell, so they leave before any cell indexer is used.
            var beBudgetKmk = treeData.Tag as BEBudgetKmk;
            if (beBudgetKmk.DisplayItemType != DisplayItemType.Calculation && beBudgetKmk.DisplayItemType != DisplayItemType.Kmk)
            {
                return;
            }

            this.SetNormalRowDatas(beBudgetKmk, treeData);
        }

        /// <summary>
        /// 配賦項目行制御用情報セット
        /// </summary>
        /// <param name="beBudgetKmk">更新対象のエンティティ</param>
        /// <param name="treeData">行</param>
        private void SetNormalRowDatas(BEBudgetKmk beBudgetKmk, AccTreeData treeData)
        {
            // Each total is rounded to the monetary unit before zan is derived. With a Money total
            // of 1000 and MoneyResult total of 300, SubsidySetting gives zan 700; any other type
            // gives 1300.
            decimal kingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money), this.MonetaryUnitType);
            decimal jissekiKingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.MoneyResult), this.MonetaryUnitType);
            decimal zan = (this.BudgetReport.NpcBudgetType == NpcBudgetType.SubsidySetting) ? kingaku - jissekiKingaku : jissekiKingaku + kingaku;
            // The indexer expects cells added at creation; both CreateKmkRow and
            // CreateCalculationRow add CellMoney.
            treeData.CellDatas["CellMoney"].Value = kingaku;

            // Matches the creation condition, so the before/after cells exist whenever they are
            // written here.
            if (this.BudgetReport.NpcBudgetType != NpcBudgetType.None)
            {
                treeData.CellDatas["CellBeforeMoney"].Value = jissekiKingaku;
                treeData.CellDatas["CellAfterMoney"].Value = zan;
            }

            // Calculation rows only carry money cells, so they stop after the totals.
            if (beBudgetKmk.DisplayItemType != DisplayItemType.Kmk)
            {
                return;
            }

            // Fixed, group and other named rows keep their creation values. Only unnamed rows and
            // MismatchKmkNormalRow pass. CreateKmkRow gives those names only to non-group,
            // unlocked input items, which always received a CellDistributionType cell.
            if (!string.IsNullOrEmpty(treeData.CustomRowName) && treeData.CustomRowName != "MismatchKmkNormalRow")
            {
                return;
            }

            // A new DistributionItemInfo replaces the cell value instead of changing the old
            // object.
            treeData.CellDatas["CellDistributionType"].Value = new DistributionItemInfo { DistributionMode = beBudgetKmk.DistributionMode };
            treeData.CellDatas["CellDetails"].Value = this.GetDetailsCount(beBudgetKmk);

            string foot = string.Empty;
            if (beBudgetKmk.FootNotes != null)
            {
                // Only Environment.NewLine sequences are removed, so multi-line notes collapse
                // into one line in the cell.
                foot = beBudgetKmk.FootNotes.Text.Replace(Environment.NewLine, string.Empty) ;
            }

            treeData.CellDatas["CellNotes"].Value = foot;
        }

        /// <summary>
        /// 表示用データを作成する
        /// </summary>
        /// <returns>表示用データ</returns>
        public List<AccTreeData> CreateDisplayTreeData()
        {
            var treeDataList = new List<AccTreeData>();
            AccTreeData treeData = null;
            // Rows follow the list order one to one, so the row count equals DataRowCount.
            this.BudgetKmkList.ForEach(kmk =>
            {
                treeData = this.CreateTreeData(kmk);
                // ViewLevel comes from IndentCount, and every node starts expanded.
                treeData.ViewLevel = (int)kmk.IndentCount;
                treeData.IsOpen = true;
                // Tag lets AdjustCellDatas find the entity behind a row later.
                treeData.Tag = kmk;
                treeDataList.Add(treeData);
            });
            return treeDataList;
        }

        /// <summary>
        /// TreeDataを作成する
        /// </summary>
        /// <param name="beBudgetKmk">予算科目用DTO</param>
        /// <returns>AccTreeDataクラス</returns>
        private AccTreeData CreateTreeData(BEBudgetKmk beBudgetKmk)
        {
            if (beBudgetKmk.DisplayItemType == DisplayItemType.Kmk)
            {
                return CreateKmkRow(beBudgetKmk);
            }
            else if (beBudgetKmk.DisplayItemType == DisplayItemType.Calculation)
            {
                return CreateCalculationRow(beBudgetKmk);
            }
            else if (beBudgetKmk.DisplayItemType == DisplayItemType.HeadLine)
            {
                return CreateHeadLineRow(beBudgetKmk);
            }

            // Any other DisplayItemType yields an empty row with no cells, name or style.
            return new AccTreeData();
        }

        /// <summary>
        /// 科目行を作成する
        /// </summary>
        /// <param name="beBudgetKmk">予算科目用DTO</param>
        /// <returns>AccTreeDataクラス</returns>
        private AccTreeData CreateKmkRow(BEBudgetKmk beBudgetKmk)
        {
            AccTreeData treeData = new AccTreeData();
            // The same totals and zan rule as SetNormalRowDatas, so values built here and values
            // adjusted later agree.
            decimal kingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money), this.MonetaryUnitType);
            decimal jissekiKingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.MoneyResult), this.MonetaryUnitType);
            decimal zan = (this.BudgetReport.NpcBudgetType == NpcBudgetType.SubsidySetting) ? kingaku - jissekiKingaku : jissekiKingaku + kingaku;
            string foot = string.Empty;
            // A local copy lets a custom account override the mode for this row without touching
            // the report-wide setting.
            FormalNameOutputMode formalNameOutputMode = this.FormalNameOutputMode;

            // A group level other than None sends the row to the KmkGroupRow branch below.
            if (beBudgetKmk.Kmk.KmkGroupLevel == KmkGroupLevel.None)
            {
                // Naming table: locked or IsAllNotEdit with InputItem gives FixNormalRow. Any
                // non-input item gives FixKmkRow. An unlocked input item stays unnamed and is the
                // only editable case.
                if (this.IsAllNotEdit || beBudgetKmk.KmkLockType != MasterLockType.None)
                {
                    if (beBudgetKmk.InputItem)
                    {
                        treeData.CustomRowName = "FixNormalRow";
                    }
                    else
                    {
                        treeData.CustomRowName = "FixKmkRow";
                    }
                }
                else
                {
                    if (!beBudgetKmk.InputItem)
                    {
                        treeData.CustomRowName = "FixKmkRow";
                    }
                }

                // The mismatch flag overlays the lock name: unnamed becomes MismatchKmkNormalRow,
                // FixNormalRow becomes FixMismatchKmkNormalRow, and FixKmkRow becomes
                // FixMismatchKmkRow.
                if (beBudgetKmk.IsMismatchKmk)
                {
                    if (string.IsNullOrEmpty(treeData.CustomRowName))
                    {
                        treeData.CustomRowName = "MismatchKmkNormalRow";
                    }
                    else if (treeData.CustomRowName == "FixNormalRow")
                    {
                        treeData.CustomRowName = "FixMismatchKmkNormalRow";
                    }
                    else
                    {
                        treeData.CustomRowName = "FixMismatchKmkRow";
                    }
                }

                // With no Hojo, the row shows the Kmk itself with prefix, item name and code. With
                // a Hojo, only the Hojo formal name is shown and no code cell is added.
                if (beBudgetKmk.Hojo == null)
                {
                    // Forcing Normal keeps the name unpadded and unstripped. CreateCellStyle then
                    // left-aligns it when the report mode is ReadableWithPunctuation.
                    if (beBudgetKmk.Kmk.IsExpansionType(KmkExpansionFlags.CustomAccount))
                    {
                        formalNameOutputMode = FormalNameOutputMode.Normal;
                    }

                    if (formalNameOutputMode == FormalNameOutputMode.ReadableWithPunctuation)
                    {
                        // Four trailing spaces are added only when ItemName is empty. Prefix "A"
                        // and formal name "B" give "AB    ", while a non-empty ItemName is
                        // appended with no padding.
                        if (string.IsNullOrEmpty(beBudgetKmk.ItemName))
                        {
                            treeData.CellDatas.Add(new AccCellData("CellName", string.Format("{0}{1}    ", beBudgetKmk.ItemNamePrefix, beBudgetKmk.Kmk.FormalName)));
                        }
                        else
                        {
                            treeData.CellDatas.Add(new AccCellData("CellName", string.Format("{0}{1}{2}", beBudgetKmk.ItemNamePrefix, beBudgetKmk.Kmk.FormalName, beBudgetKmk.ItemName)));
                        }
                    }
                    else
                    {
                        string formalName;
                        if (formalNameOutputMode == FormalNameOutputMode.ReadableWithoutPunctuation)
                        {
                            // \s matches every Unicode whitespace character, so all spaces inside
                            // the formal name are removed, not only the ends.
                            Regex reg = new Regex(@"\s");
                            formalName = reg.Replace(beBudgetKmk.Kmk.FormalName, string.Empty);
                        }
                        else
                        {
                            formalName = beBudgetKmk.Kmk.FormalName;
                        }
                        treeData.CellDatas.Add(new AccCellData("CellName", string.Format("{0}{1}{2}", beBudgetKmk.ItemNamePrefix, formalName, beBudgetKmk.ItemName)));

                    }

                    treeData.CellDatas.Add(new AccCellData("CellCode", beBudgetKmk.Kmk.Code));
                }
                else
                {
                    // Hojo rows are always padded in this mode, whatever ItemName holds, and never
                    // get ItemNamePrefix.
                    if (formalNameOutputMode == FormalNameOutputMode.ReadableWithPunctuation)
                    {
                        treeData.CellDatas.Add(new AccCellData("CellName", string.Format("{0}    ", beBudgetKmk.Hojo.FormalName)));
                    }
                    else
                    {
                        string formalName;
                        if (formalNameOutputMode == FormalNameOutputMode.ReadableWithoutPunctuation)
                        {
                            Regex reg = new Regex(@"\s");
                            formalName = reg.Replace(beBudgetKmk.Hojo.FormalName, string.Empty);
                        }
                        else
                        {
                            formalName = beBudgetKmk.Hojo.FormalName;
                        }
                        treeData.CellDatas.Add(new AccCellData("CellName", formalName));
                    }
                }

                treeData.CellDatas.Add(new AccCellData("CellMoney", kingaku));

                if (this.BudgetReport.NpcBudgetType != NpcBudgetType.None)
                {
                    treeData.CellDatas.Add(new AccCellData("CellBeforeMoney", jissekiKingaku));
                    treeData.CellDatas.Add(new AccCellData("CellAfterMoney", zan));
                }

                // The distribution cell exists only for input items; fixed non-input rows have
                // none.
                if (beBudgetKmk.InputItem)
                {
                    DistributionItemInfo distItem = new DistributionItemInfo();
                    distItem.DistributionMode = beBudgetKmk.DistributionMode;
                    treeData.CellDatas.Add(new AccCellData("CellDistributionType", distItem));
                }

                // Non-input items get an empty details string.
                treeData.CellDatas.Add(new AccCellData("CellDetails", this.GetDetailsCount(beBudgetKmk)));

                if (beBudgetKmk.FootNotes != null)
                {
                    foot = beBudgetKmk.FootNotes.Text.Replace(Environment.NewLine, string.Empty);
                }
                treeData.CellDatas.Add(new AccCellData("CellNotes", foot));
            }
            else
            {
                // Group rows always get KmkGroupRow and no distribution cell. Their lock and
                // mismatch state does not change the name.
                treeData.CustomRowName = "KmkGroupRow";

                // Same three name modes as a plain Kmk row, without prefix, item name or the
                // custom-account override.
                if (formalNameOutputMode == FormalNameOutputMode.ReadableWithPunctuation)
                {
                    treeData.CellDatas.Add(new AccCellData("CellName", string.Format("{0}    ", beBudgetKmk.Kmk.FormalName)));
                }
                else
                {
                    string formalName;
                    if (formalNameOutputMode == FormalNameOutputMode.ReadableWithoutPunctuation)
                    {
                        Regex reg = new Regex(@"\s");
                        formalName = reg.Replace(beBudgetKmk.Kmk.FormalName, string.Empty);
                    }
                    else
                    {
                        formalName = beBudgetKmk.Kmk.FormalName;
                    }
                    treeData.CellDatas.Add(new AccCellData("CellName", formalName));
                }
                treeData.CellDatas.Add(new AccCellData("CellCode", beBudgetKmk.Kmk.Code));
                treeData.CellDatas.Add(new AccCellData("CellMoney", kingaku));

                if (this.BudgetReport.NpcBudgetType != NpcBudgetType.None)
                {
                    treeData.CellDatas.Add(new AccCellData("CellBeforeMoney", jissekiKingaku));
                    treeData.CellDatas.Add(new AccCellData("CellAfterMoney", zan));
                }

                treeData.CellDatas.Add(new AccCellData("CellDetails", this.GetDetailsCount(beBudgetKmk)));

                if (beBudgetKmk.FootNotes != null)
                {
                    foot = beBudgetKmk.FootNotes.Text.Replace(Environment.NewLine, string.Empty);
                }
                treeData.CellDatas.Add(new AccCellData("CellNotes", foot));
            }

            // A 10% lock on the entity, MgrLockType or BuLockType locks the whole row. Resetting
            // to the report mode undoes the custom-account override, so a locked row is not
            // left-aligned under ReadableWithPunctuation.
            if (beBudgetKmk.KmkLockType == MasterLockType.Lock10Percent || this.BudgetReport.MgrLockType == MasterLockType.Lock10Percent || this.BudgetReport.BuLockType == MasterLockType.Lock10Percent)
            {
                treeData.RowStyle = new TormetoRow();
                treeData.RowStyle.Locked = true;
                formalNameOutputMode = this.FormalNameOutputMode;
            }

            this.CreateCellStyle(treeData, formalNameOutputMode);
            return treeData;
        }

        /// <summary>
        /// 計算式行を作成する
        /// </summary>
        /// <param name="beBudgetKmk">予算科目用DTO</param>
        /// <returns>AccTreeDataクラス</returns>
        private AccTreeData CreateCalculationRow(BEBudgetKmk beBudgetKmk)
        {
            AccTreeData treeData = new AccTreeData();
            treeData.CustomRowName = "CalculationRow";

            decimal kingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money), this.MonetaryUnitType);
            decimal jissekiKingaku = MoneyTool.RoundOffUnit(beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.MoneyResult), this.MonetaryUnitType);
            decimal zan = (this.BudgetReport.NpcBudgetType == NpcBudgetType.SubsidySetting) ? kingaku - jissekiKingaku : jissekiKingaku + kingaku;
            // Calculation rows show prefix plus ItemName and have no code, distribution, details
            // or notes cells.
            treeData.CellDatas.Add(new AccCellData("CellName", beBudgetKmk.ItemNamePrefix + beBudgetKmk.ItemName));
            treeData.CellDatas.Add(new AccCellData("CellMoney", kingaku));

            if (this.BudgetReport.NpcBudgetType != NpcBudgetType.None)
            {
                treeData.CellDatas.Add(new AccCellData("CellBeforeMoney", jissekiKingaku));
                treeData.CellDatas.Add(new AccCellData("CellAfterMoney", zan));
            }

            // Normal means an unlocked calculation row is left-aligned when the report mode is
            // ReadableWithPunctuation, because its name is never padded.
            FormalNameOutputMode formalNameOutputMode = FormalNameOutputMode.Normal;
            // Same lock rule as CreateKmkRow: a locked row takes the report mode, and
            // CreateCellStyle then adds no alignment.
            if (beBudgetKmk.KmkLockType == MasterLockType.Lock10Percent || this.BudgetReport.MgrLockType == MasterLockType.Lock10Percent || this.BudgetReport.BuLockType == MasterLockType.Lock10Percent)
            {
                treeData.RowStyle = new TormetoRow();
                treeData.RowStyle.Locked = true;
                formalNameOutputMode = this.FormalNameOutputMode;
            }
            this.CreateCellStyle(treeData, formalNameOutputMode);
            return treeData;
        }

        /// <summary>
        /// 見出し計算行を作成する
        /// </summary>
        /// <param name="beBudgetKmk">予算科目用DTO</param>
        /// <returns>AccTreeDataクラス</returns>
        private AccTreeData CreateHeadLineRow(BEBudgetKmk beBudgetKmk)
        {
            AccTreeData treeData = new AccTreeData();
            treeData.CustomRowName = "HeadLineRow";
            // Headline rows carry only the name cell; AdjustCellDatas skips them for that reason.
            treeData.CellDatas.Add(new AccCellData("CellName", beBudgetKmk.ItemNamePrefix + beBudgetKmk.ItemName));

            // Passing Normal makes headlines left-aligned under ReadableWithPunctuation.
            this.CreateCellStyle(treeData, FormalNameOutputMode.Normal);
            return treeData;
        }

        /// <summary>
        /// セルのスタイルを作成する
        /// </summary>
        /// <param name="treeData">AccTreeDataクラス</param>
        /// <param name="formalNameOutputMode">正式名称の出力区分</param>
        private void CreateCellStyle(AccTreeData treeData, FormalNameOutputMode formalNameOutputMode)
        {
            //科目費目印刷指定が正式名のみの場合は左寄せにする
            if (FormalNameOutputMode != FormalNameOutputMode.ReadableWithPunctuation)
            {
                // The property is the report-wide mode and the parameter is the row's effective
                // mode. Alignment is added only when the report uses ReadableWithPunctuation and
                // the row did not pad its name.
                return;
            }

            if (formalNameOutputMode == FormalNameOutputMode.ReadableWithPunctuation)
            {
                // Padded names keep the default alignment.
                return;
            }

            // An existing RowStyle from a locked row is reused, so its Locked flag survives.
            if (treeData.RowStyle == null)
            {
                treeData.RowStyle = new TormetoRow();
            }
            TormetoRowColumn rowColumn = new TormetoRowColumn("ColumnName");
            TormetoRowCell Cell = new TormetoRowCell("CellName");
            Cell.CellStyle.AlignmentEx = StringAlignmentEx.Near;
            rowColumn.Cells.Add(Cell);
            treeData.RowStyle.Columns.Add(rowColumn);
        }

        /// <summary>
        /// 表示件数を得る
        /// </summary>
        public override int DataRowCount
        {
            get
            {
                // Counts every entry of the selected list, headlines and unknown types included,
                // so it equals the number of built rows.
                return this.BudgetKmkList.Count;
            }
        }

        /// <summary>
        /// 科目が科目マスターの正式名称と費目リストでマスター設定にない科目のリストを取得します。
        /// </summary>
        public List<BEKmk> GetMismatchKmkList()
        {
            var mismatchKmkList = new List<BEKmk>();

            // Both lists are scanned whatever IsIeBudgetKmk says: NV entries first, then IE.
            // Duplicates are kept.
            var targetBEBudgetKmkList = this.GetMismatchKmkList(this.BudgetReport.NvBudgetKmkList);

            // A null list adds nothing rather than failing.
            if (targetBEBudgetKmkList != null)
            {
                mismatchKmkList.AddRange(targetBEBudgetKmkList.Select(target => target.Kmk));
            }

            targetBEBudgetKmkList = this.GetMismatchKmkList(this.BudgetReport.IeBudgetKmkList);

            if(targetBEBudgetKmkList != null)
            {
                mismatchKmkList.AddRange(targetBEBudgetKmkList.Select(target => target.Kmk));
            }

            return mismatchKmkList;
        }

        /// <summary>
        /// 科目が科目マスターの正式名称と費目リストでマスター設定にない科目のリストを取得します。
        /// </summary>
        /// <param name="beBudgetKmkList">確認対象の科目リスト</param>
        /// <returns>不一致の予算科目のリストを返します。</returns>
        private List<BEBudgetKmk> GetMismatchKmkList(List<BEBudgetKmk> beBudgetKmkList)
        {
            // A null input returns null instead of an empty list; the caller checks for it.
            if (beBudgetKmkList == null)
            {
                return null;
            }

            // Narrower than the naming in CreateKmkRow, which also marks Hojo rows as mismatches.
            // Here only plain Kmk rows without Hojo and outside a group are returned.
            return beBudgetKmkList.FindAll(target => target.IsMismatchKmk
                && target.DisplayItemType == DisplayItemType.Kmk
                && target.Hojo == null
                && target.Kmk.KmkGroupLevel == KmkGroupLevel.None);
        }
        
        /// <summary>
        /// 予実明細ありを表示する為に行数と予実行数を出力する書式で結果を返す
        /// </summary>
        /// <param name="beBudgetKmk">対象科目データ</param>
        /// <returns>予実明細あり</returns>
        private string GetDetailsCount(BEBudgetKmk beBudgetKmk)
        {
            string detailsCount = string.Empty;
            // Non-input items return an empty string, so their details cell stays blank.
            if (beBudgetKmk.InputItem)
            {
                int cnt = 0;
                int recordCnt = 0;
                // A null itemize list counts as zero and gives "0(0)".
                if (beBudgetKmk.BudgetItemizeItemList != null)
                {
                    cnt = beBudgetKmk.BudgetItemizeItemList.Count;
                    // recordCnt counts only entries whose InTranType is not None.
                    recordCnt = beBudgetKmk.BudgetItemizeItemList.Count(target => target.InTranType != InTranType.None);
                }

                // Counts above 999 show as "###", so the thousands separator in the format never
                // appears. Twelve entries with five typed give "12(5)"; 1200 entries with 40 typed
                // give "###(40)".
                detailsCount = String.Format(
                    "{0}({1})",
                    (999 < cnt) ? new String('#', 3) : String.Format("{0:#,##0}", cnt),
                    (999 < recordCnt) ? new String('#', 3) : String.Format("{0:#,##0}", recordCnt));
            }

            return detailsCount;
        }
    }
}
