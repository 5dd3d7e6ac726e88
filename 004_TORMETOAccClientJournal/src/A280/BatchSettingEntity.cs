/*
 * Keeps the batch allocation settings that apply to all rows, plus one row per management unit or
 * per division. Initialize sets the date and clears the rows before building them. UpdateMaster
 * rebuilds the rows on its own and keeps the flag, ratio and summary of any earlier row with the
 * same unit and division ids. Rows built from divisions put a division-0 row for each management
 * unit ahead of that unit's divisions. Clone copies the rows too, so editing a copy leaves the
 * original rows unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦内容の一括設定（日付・配賦基準・摘要と、会計区分／事業ごとの比率・摘要の行）です。
    /// 行は会計区分（MgrOnly）または事業から作り、事業から作るときは会計区分ごとに BuId が 0 の行が先に立ちます。
    /// </summary>
    public class BatchSettingEntity
    {
        /// <summary>日付</summary>
        public IntDate Date { get; set; }

        /// <summary>配賦の摘要</summary>
        public string RemBatchAllocation { get; set; }

        /// <summary>配賦基準</summary>
        public AllocationBasis SelectedAllocationBasis { get; set; }

        /// <summary>配賦基準マスタID</summary>
        public int AllocationBasisId { get; set; }

        /// <summary>実績の科目ID</summary>
        public int CalcKmkId { get; set; }

        /// <summary>実績の補助ID</summary>
        public int CalcHojoId { get; set; }

        /// <summary>実績の小科目ID</summary>
        public int CalcShoId { get; set; }

        /// <summary>計算式コード</summary>
        public string CalculationCode { get; set; }

        /// <summary>配賦元の会計区分ID</summary>
        public int MgrId { get; set; }

        /// <summary>配賦元の事業ID</summary>
        public int BuId { get; set; }

        public bool BatchReflectDate { get; set; }
        public bool BatchReflectAllocationBasis { get; set; }
        public bool BatchReflectAllocationRem { get; set; }
        public bool BatchReflectBuSource { get; set; }
        public bool BatchReflectBuDestination { get; set; }

        /// <summary>行を会計区分だけから作ったか（事業を管理しない）</summary>
        public bool MgrOnly { get; private set; }

        /// <summary>会計区分／事業ごとの行</summary>
        public List<BatchSettingDataEntity> BatchSettingDataEntityList { get; private set; }

        public BatchSettingEntity()
        {
            this.RemBatchAllocation = string.Empty;
            this.CalculationCode = string.Empty;
            this.BatchSettingDataEntityList = new List<BatchSettingDataEntity>();
        }

        /// <summary>日付と会計区分の行で始めます。</summary>
        public void Initialize(IntDate date, List<BEMgr> mgrList)
        {
            this.Date = date;
            // Clearing first means Rebuild finds no earlier rows, so every row starts with the
            // flag off, ratio 0 and an empty summary.
            this.BatchSettingDataEntityList.Clear();
            this.UpdateMaster(mgrList);
        }

        /// <summary>日付と事業の行で始めます。</summary>
        public void Initialize(IntDate date, List<BEBu> buList)
        {
            this.Date = date;
            this.BatchSettingDataEntityList.Clear();
            this.UpdateMaster(buList);
        }

        /// <summary>行を会計区分から作り直します（同じ会計区分の行は設定を引き継ぎます）。</summary>
        public void UpdateMaster(List<BEMgr> mgrList)
        {
            // MgrOnly records which overload built the current rows.
            this.MgrOnly = true;
            this.Rebuild(mgrList.Select(mgr => new BatchSettingDataEntity { MgrId = mgr.Id }));
        }

        /// <summary>行を事業から作り直します（会計区分ごとに BuId 0 の行を先に置き、同じ行は設定を引き継ぎます）。</summary>
        public void UpdateMaster(List<BEBu> buList)
        {
            this.MgrOnly = false;
            var rows = new List<BatchSettingDataEntity>();
            // GroupBy keeps the order in which each unit first appears and gathers its divisions
            // even if they are scattered. For example, divisions 11 (unit 1), 21 (unit 2) and 12
            // (unit 1) give rows (1,0), (1,11), (1,12), (2,0), (2,21).
            foreach (var group in buList.GroupBy(bu => bu.MgrId))
            {
                // The unit row has BuGroupId and BuId both 0, which separates it from the division
                // rows of the same unit.
                rows.Add(new BatchSettingDataEntity { MgrId = group.Key });
                rows.AddRange(group.Select(bu => new BatchSettingDataEntity
                {
                    MgrId = bu.MgrId,
                    BuGroupId = bu.BuGroup != null ? bu.BuGroup.Id : 0,
                    BuId = bu.Id,
                }));
            }
            this.Rebuild(rows);
        }

        private void Rebuild(IEnumerable<BatchSettingDataEntity> rows)
        {
            // The old list is read while the new one is built. Rows match on MgrId and BuId only,
            // so a division whose group changed still keeps its settings.
            var previous = this.BatchSettingDataEntityList;
            this.BatchSettingDataEntityList = rows.Select(row =>
            {
                var old = previous.Find(target => target.MgrId == row.MgrId && target.BuId == row.BuId);
                if (old != null)
                {
                    row.BatchReflect = old.BatchReflect;
                    row.Ratio = old.Ratio;
                    row.Summary = old.Summary;
                }
                return row;
            }).ToList();
        }

        /// <summary>行まで複製して返します。</summary>
        public BatchSettingEntity Clone()
        {
            // MemberwiseClone alone would share the row list, so the list is replaced with clones
            // of each row.
            var clone = (BatchSettingEntity)this.MemberwiseClone();
            clone.BatchSettingDataEntityList = this.BatchSettingDataEntityList.Select(row => row.Clone()).ToList();
            return clone;
        }
    }
}
