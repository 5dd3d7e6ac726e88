/*
 * Holds the preview data for this report and filters it for display. SetData turns business
 * entities into display rows, moves the added period total rows into their own list, and groups
 * the remaining rows by Key1Code into a dictionary. Either SetDisplayData overload then takes all
 * groups flattened or a single group, and fills base.DisplayEntity and the displayed period total
 * list according to whether zero amounts are output. The row index and data kubun accessors read
 * those two filtered lists, so SetData and then SetDisplayData must run before them; ClearData
 * sets every field back to null.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

using DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH6F00.DataKubunType;

#endregion

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// プレビューに表示するデータです。
    /// </summary>
    public class ViewDocument : PelrinixReportViewDocumentBase<List<DisplayTarget>>
    {
        /// <summary>
        /// 表示する（小計合計以外の）配列
        /// キーは小計合計名称
        /// </summary>
        private Dictionary<string, List<DisplayTarget>> m_DisplayEntityDictionary;
        /// <summary>
        /// 期間小計合計の配列
        /// </summary>
        private List<DisplayTarget> m_KikanTotalList;
        /// <summary>
        /// 表示する期間小計合計の配列
        /// </summary>
        private List<DisplayTarget> m_DisplayKikanTotalList;
        /// <summary>
        /// ビジネスエンティティの出力条件
        /// </summary>
        private BEH6F00Condition m_Condition;

        #region Property

        /// <summary>
        /// データ件数を取得します。
        /// </summary>
        public int DataCount
        {
            get
            {
                // Counts the rows of every group before any zero amount filtering, excluding the
                // period total rows removed in SetData. SelectMany throws if SetData has not run
                // or ClearData has run, because the dictionary is then null.
                return m_DisplayEntityDictionary
                          .SelectMany(pair => pair.Value)
                          .Count();
            }
        }

        /// <summary>
        /// 表示件数を取得します。
        /// </summary>
        public int ViewCount
        {
            get
            {
                // Reads the filtered list that SetDisplayData produced, so the count changes with
                // the zero amount setting and the chosen group.
                return base.DisplayEntity
                           .Count(entity => entity.DataKubun == DataKubunType.Total);
            }
        }

        public int DataRowCount
        {
            get
            {
                // Counts every displayed row except Month and AddKomoku rows; for rows Total,
                // Key1, Month and AddKomoku the result is 2.
                return base.DisplayEntity
                           .Count(entity => entity.DataKubun != DataKubunType.Month &&
                                            entity.DataKubun != DataKubunType.AddKomoku);
            }
        }

        /// <summary>
        /// キー：小計名称、Value：小計コード
        /// </summary>
        public Dictionary<string, string> GetViewNodes
        {
            get
            {
                // Each group comes from GroupBy and is never empty, so First() always finds a row
                // that supplies the names. The code format is chosen by m_Condition, the condition
                // stored by SetData, not by the condition later passed to SetDisplayData.
                return m_DisplayEntityDictionary
                          .ToDictionary(pair => pair.Key,
                                        pair => (m_Condition.Key1 == SortKomokuInfo.Bumon) ?
                                                    KomokuEdit.EditFormBumonGroupCode(m_Condition.SysInfo.BumonKeta, 
                                                                                      pair.Key, 
                                                                                      pair.Value.First().Key1Mei1) :
                                                    KomokuEdit.EditCode(m_Condition.Key1,
                                                                        m_Condition.SysInfo,
                                                                        pair.Key,
                                                                        pair.Value.First().Key1Mei1,
                                                                        pair.Value.First().Key1Mei2));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 格納しているデータを破棄します。
        /// </summary>
        public void ClearData()
        {
            // After this, the property getters and the dictionary-based methods throw until
            // SetData is called again. ExistsDataKubun returns false instead of throwing.
            m_DisplayEntityDictionary = null;
            m_KikanTotalList = null;
            m_DisplayKikanTotalList = null;
            m_Condition = null;
            base.DisplayEntity = null;
        }

        /// <summary>
        /// 表示用データ配列を作成します。
        /// </summary>
        /// <param name="entities">相手先売上データ</param>
        /// <param name="condition">ビジネスエンティティ出力条件</param>
        public void SetData(List<BEH6F00> entities, BEH6F00Condition condition)
        {
            // Stored for GetViewNodes, which formats the group codes from this condition's Key1
            // and SysInfo.
            m_Condition = condition;

            var displayTargets = DisplayTarget.CreateDisplayTargets(entities, condition);

            // ToList materializes the query, so removing rows from displayTargets in the next step
            // does not change a sequence that is still being enumerated.
            m_KikanTotalList = displayTargets
                                .Where(entity => entity.DataKubun == DataKubunType.AddedKikanTotal ||
                                                 entity.DataKubun == DataKubunType.AddedKikanKomokuTotal)
                                .ToList();
            // Takes each period total row out of the main list, so that it appears in no Key1Code
            // group and is reachable only through the period total lists.
            m_KikanTotalList.ForEach(entity => displayTargets.Remove(entity));

            m_DisplayEntityDictionary = new Dictionary<string,List<DisplayTarget>>();
            // GroupBy keeps keys in order of first appearance and rows in their original order
            // within each group. Keys are distinct, so Add cannot hit a duplicate, but a null
            // Key1Code would be rejected by Dictionary.Add.
            foreach (var dispTarget in displayTargets.GroupBy(entity => entity.Key1Code))
            {
                m_DisplayEntityDictionary.Add(dispTarget.Key,dispTarget.ToList());
            }
        }

        /// <summary>
        /// 表示用データを現在の出力条件を元に加工します。
        /// （表示用データ配列はSetDataで作成ずみを前提としている）
        /// </summary>
        /// <param name="currentCondition">出力条件</param>
        public void SetDisplayData(BEH6F00Condition currentCondition)
        {
            // プレビューに表示する（小計分類合計以外の）配列
            SetDisplayDataCore(m_DisplayEntityDictionary
                              .SelectMany(pair => pair.Value)
                              .ToList(), currentCondition);
        }

        /// <summary>
        /// 表示用データを現在の出力条件を元に加工します。
        /// （表示用データ配列はSetDataで作成ずみを前提としている）
        /// </summary>
        /// <param name="key1Mei">小計分類キー（分類名など）</param>
        /// <param name="currentCondition">出力条件</param>
        public void SetDisplayData(string key1Mei, BEH6F00Condition currentCondition)
        {
            // The key must be one of the Key1Code group keys, the same keys GetViewNodes returns;
            // an unknown key makes the indexer throw KeyNotFoundException.
            SetDisplayDataCore(m_DisplayEntityDictionary[key1Mei],
                               currentCondition);
        }

        /// <summary>
        /// 表示用データを現在の出力条件を元に加工する処理
        /// （表示用データ配列はSetDataで作成ずみを前提としている）
        /// 小計分類
        /// </summary>
        /// <param name="displayEntity">表示する配列</param>
        /// <param name="currentCondition">現在の出力条件</param>
        private void SetDisplayDataCore(List<DisplayTarget> displayEntity,
                                        BEH6F00Condition currentCondition)
        {
            // ゼロ額を印刷・画面表示する
            var isOutputZeroGaku = currentCondition.IsOutputZeigaku;
            // プレビューに表示する（小計分類合計以外の）配列
            base.DisplayEntity = isOutputZeroGaku
                                  ? displayEntity
                                  : displayEntity
                                       .Where(target => target.DataKubun != DataKubunType.AddKomoku &&
                                                        target.DataKubun != DataKubunType.AddDept &&
                                                        target.DataKubun != DataKubunType.Key2)
                                       .ToList();

            // プレビューに表示する期間小計合計の配列
            if (isOutputZeroGaku)
            {
                // Shares the same list instance instead of copying it, so both fields refer to one
                // list until SetData replaces it.
                m_DisplayKikanTotalList = m_KikanTotalList;
            }
            else
            {
                // When zero amounts are hidden, only AddedKikanTotal rows remain;
                // AddedKikanKomokuTotal rows are dropped, matching the removal of AddKomoku,
                // AddDept and Key2 rows above.
                m_DisplayKikanTotalList = m_KikanTotalList
                                            .Where(target => target.DataKubun != DataKubunType.AddedKikanKomokuTotal)
                                            .ToList();
            }
        }
        #endregion

        #region GetDisplayValues

        /// <summary>
        /// 行データをコピー用の文字列として取得します。
        /// </summary>
        /// <param name="rowIndex">行のインデックス</param>
        /// <param name="targetItemNames">コピー対象とする項目名の一覧</param>
        /// <returns></returns>
        public List<string> GetRowCopyText(int rowIndex, List<string> targetItemNames)
        {
            // rowIndex counts positions in the filtered display list, not in the full data; an
            // index outside it throws ArgumentOutOfRangeException.
            return base.DisplayEntity[rowIndex].GetRowCopyText(targetItemNames);
        }

        /// <summary>
        /// 項目名を指定して、行データの表示値を取得します。
        /// </summary>
        /// <param name="rowIndex">行のインデックス</param>
        /// <param name="itemName">項目名</param>
        /// <returns>指定項目の値</returns>
        /// <exception cref="TormetoArgumentException">
        /// 名前が無効である場合に発生します
        /// </exception>
        public object GetDisplayValue(int rowIndex, string itemName)
        {
            // Uses the same filtered row positions as GetRowCopyText and GetDataKubun.
            return base.DisplayEntity[rowIndex].GetDisplayValue(itemName);
        }
        
        /// <summary>
        /// データ区分と項目名を指定して、行データの表示値を取得します。
        /// </summary>
        /// <param name="dataKubun">データ区分</param>
        /// <param name="itemName">項目名</param>
        /// <returns>指定項目の値</returns>
        /// <exception cref="TormetoArgumentException">
        /// dataKubunが取り得る値以外の場合に発生します
        /// </exception>
        public object GetDisplayValue(DataKubunType dataKubun, string itemName)
        {
            // Ordinary kinds are looked up in base.DisplayEntity, and the two period total kinds
            // in m_DisplayKikanTotalList. ExistsDataKubun uses the same split, so it can be called
            // first to check that a row exists.
            switch (dataKubun)
            {
                case DataKubunType.Total:
                case DataKubunType.Key1:
                case DataKubunType.Key2:
                case DataKubunType.Dept:
                case DataKubunType.AddDept:
                case DataKubunType.AddKngk:
                case DataKubunType.Month:
                case DataKubunType.AddKomoku:
                    // Only the first row of the requested kind is read. If no such row is
                    // displayed, there is nothing to read the value from, so check with
                    // ExistsDataKubun first.
                    return base.DisplayEntity
                               .Find(entity => entity.DataKubun == dataKubun)
                               .GetDisplayValue(itemName);
                case DataKubunType.AddedKikanTotal:
                case DataKubunType.AddedKikanKomokuTotal:
                    // First throws InvalidOperationException when the kind has been filtered out,
                    // for example AddedKikanKomokuTotal while zero amounts are hidden.
                    return m_DisplayKikanTotalList
                               .First(entity => entity.DataKubun == dataKubun)
                               .GetDisplayValue(itemName);
                // Any DataKubunType value not listed above reaches this branch.
                default:
                    throw new TormetoArgumentException("想定外のdataKubunが渡されました");
            }
        }
        #endregion

        #region DataKubun

        /// <summary>
        /// 行データのデータ区分を取得します。
        /// </summary>
        /// <param name="rowIndex">行のインデックス</param>
        /// <returns>行データのデータ区分</returns>
        public DataKubunType GetDataKubun(int rowIndex)
        {
            // Lets callers pick how to render a row before reading its values with
            // GetDisplayValue.
            return base.DisplayEntity[rowIndex].DataKubun;
        }

        /// <summary>
        /// 指定されたデータ区分の項目がデータに存在するかを確認します。
        /// </summary>
        /// <param name="dataKubun">データ区分</param>
        /// <returns>存在する場合はtrue</returns>
        /// <exception cref="TormetoArgumentException">
        /// dataKubunが取り得る値以外の場合に発生します
        /// </exception>
        public bool ExistsDataKubun(DataKubunType dataKubun)
        {
            switch (dataKubun)
            {
                case DataKubunType.Total:
                case DataKubunType.Key1:
                case DataKubunType.Key2:
                case DataKubunType.Dept:
                case DataKubunType.AddDept:
                case DataKubunType.AddKngk:
                case DataKubunType.Month:
                case DataKubunType.AddKomoku:
                    // The null check makes this return false, instead of throwing, before
                    // SetDisplayData has run or after ClearData.
                    return base.DisplayEntity != null &&
                           base.DisplayEntity.Exists(entity => entity.DataKubun == dataKubun);
                case DataKubunType.AddedKikanTotal:
                case DataKubunType.AddedKikanKomokuTotal:
                    // Reflects the zero amount filter, so AddedKikanKomokuTotal is reported as
                    // missing while zero amounts are hidden.
                    return m_DisplayKikanTotalList != null &&
                           m_DisplayKikanTotalList.Any(entity => entity.DataKubun == dataKubun);
                default:
                    // Rejects the same unlisted values as GetDisplayValue.
                    throw new TormetoArgumentException("想定外のdataKubunが渡されました");
            }
        }
        #endregion
    }
}
