/*
 * Decides which row subtypes make up each record of the normal (non-list) stock breakdown report,
 * fills its data items, and adds separator and blank rows around records. SetAnyRowType is called
 * once per row kind of a record: the first call only stores that kind as the record's primary
 * GyoKubun, and each later call appends the kind to AnyGyoTypes and usually a matching subtype to
 * AnyRowTypes. SetAnyRowTypes then runs the base logic and adds a fallback row for
 * store/department keys when nothing was collected. The first header condition and the line count
 * m_Gyosu, fixed at construction, choose the layout. Export-table output skips all of this and
 * keeps the base behaviour.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 在庫内訳作成 通常帳票出力用ドキュメントです。
    /// </summary>
    internal class S4D00OutputDocumentNormal : S4D00OutputDocumentBase
    {
        #region - field -
        /// <summary>行数を保持します。</summary>
        private readonly int m_Gyosu;
        #endregion

        #region - constructor -
        /// <summary>
        /// 新たに <see cref="S4D00OutputDocumentNormal"/> クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="gyosu">行数です。</param>
        public S4D00OutputDocumentNormal(int gyosu)
        {
            // Only the values 1 and 2 have their own branches for product-category keys; with any
            // other value, SetAnyRowType adds no subtype for data rows under that key.
            this.m_Gyosu = gyosu;
        }
        #endregion

        #region - protected override -
        #region protected override void SetAnyRowTypes(DocumentContext context)

        /// <summary>
        /// 明細部の１行を構成する可能性がある行見出しサブタイプを設定します。
        /// </summary>
        /// <param name="context">構造体です。</param>
        protected override void SetAnyRowTypes(DocumentContext context)
        {
            // The base logic runs first, so the fallback below only sees the subtypes already
            // collected for this record.
            base.SetAnyRowTypes(context);
            if (context.OutputType == OutputType.ExportTable)
            {
                return;
            }
            // The layout is driven by the first condition only, which assumes Header is a
            // non-empty List<BES4D00Condition>.
            var condition = (context.Header as List<BES4D00Condition>)[0];
            var outputEntity = context.Record as S4D00OutputEntity;
            // When a store/department key produced no extra subtypes, kind 0 and
            // "RowDefault_Key2Mei2" are added together, so the record still gets one extra row and
            // both lists stay the same length.
            if (condition.Key2 == KomokuID.TenBumonID && outputEntity.AnyRowTypes.Count == 0)
            {
                outputEntity.AnyGyoTypes.Add(0);
                outputEntity.AnyRowTypes.Add("RowDefault_Key2Mei2");
            }
        }
        #endregion
        #region protected override void SetAnyRowType(DocumentContext context, BES4D00.GyoKubunType gyoKubun)

        /// <summary>
        /// 明細部の１行を構成する可能性がある行見出しサブタイプを設定します。
        /// </summary>
        /// <param name="context">構造体です。</param>
        /// <param name="gyoKubun">行区分です。</param>
        protected override void SetAnyRowType(DocumentContext context, BES4D00.GyoKubunType gyoKubun)
        {
            if (context.OutputType == OutputType.ExportTable)
            {
                // In export-table output, the base class decides everything and none of the
                // subtype logic below runs.
                base.SetAnyRowType(context, gyoKubun);
                return;
            }
            var condition = (context.Header as List<BES4D00Condition>)[0];
            var outputEntity = context.Record as S4D00OutputEntity;
            // データ行
            if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun10)
            {
                // Data rows (10) and opening-stock rows (15) share the same head-row subtype, and
                // it is set on every call.
                outputEntity.RowType = "RowDefault_Key2Mei1";
            }
            // 期首在庫
            if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun15)
            {
                outputEntity.RowType = "RowDefault_Key2Mei1";
            }
            // A GyoKubun of zero means no primary kind has been stored yet; the first call claims
            // it and returns, so only the second and later kinds add extra rows.
            if (outputEntity.GyoKubun == 0)
            {
                outputEntity.GyoKubun = gyoKubun;
                return;
            }
            // Every later kind is recorded, including those of total rows, which keeps AnyGyoTypes
            // in call order.
            outputEntity.AnyGyoTypes.Add(gyoKubun);
            // データ行で登録される
            if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun15 || outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun10)
            {
                // Both checks are computed once and are reused by every layout branch below.
                var kikakuExists = this.HasKikakuRow(condition, outputEntity);
                var syohinMei2Exists = this.HasSyohinMei2Row(condition, outputEntity.SyohinMei2);
                if (condition.Key2 == KomokuID.SyohinBunruiID)
                {
                    // In one-line mode, each available extra line gets its own subtype. If both
                    // exist, two subtypes were added, and appending kind 0 makes AnyGyoTypes grow
                    // by two as well: for example, kind A gives [A, 0] against [RowSyohinMei2,
                    // RowKikakuKataban].
                    if (this.m_Gyosu == 1)
                    {
                        if (syohinMei2Exists)
                        {
                            outputEntity.AnyRowTypes.Add("RowSyohinMei2");
                        }

                        if (kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowKikakuKataban");
                        }

                        // With neither extra line available, a plain default row keeps the kind
                        // visible.
                        if (!syohinMei2Exists && !kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowDefault");
                        }

                        if (syohinMei2Exists && kikakuExists)
                        {
                            outputEntity.AnyGyoTypes.Add(0);
                            return;
                        }
                    }
                    else if (this.m_Gyosu == 2)
                    {
                        // In two-line mode, both extra lines stack under one kind, so kind 0 is
                        // appended to pair with the second subtype. Each other case adds a single
                        // subtype.
                        if (syohinMei2Exists && kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowSyohinMei2");
                            outputEntity.AnyRowTypes.Add("RowKikakuKataban");
                            outputEntity.AnyGyoTypes.Add(0);
                            return;
                        }

                        if (syohinMei2Exists && !kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowSyohinMei2");
                            return;
                        }

                        if (!syohinMei2Exists && kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowKikakuKataban");
                            return;
                        }

                        if (!syohinMei2Exists && !kikakuExists)
                        {
                            outputEntity.AnyRowTypes.Add("RowDefault");
                            return;
                        }
                    }
                }
                else
                {
                    if (condition.Key2 == KomokuID.TenBumonID)
                    {
                        // For store/department keys, only the first extra kind gets the two-name
                        // row; each later kind falls through to "RowDefault".
                        if (outputEntity.AnyRowTypes.Any() == false)
                        {
                            outputEntity.AnyRowTypes.Add("RowDefault_Key2Mei2");
                            return;
                        }
                    }
                    outputEntity.AnyRowTypes.Add("RowDefault");
                }
            }
            else
            {
                // 合計行
                if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun30)
                {
                    // Code totals (30) and period totals (40) each add one subtype per extra kind.
                    // Any other DataKubun adds a kind to AnyGyoTypes with no matching subtype.
                    outputEntity.AnyRowTypes.Add("RowKey1Total2");
                }
                else if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun40)
                {
                    outputEntity.AnyRowTypes.Add("RowKikanTotal2");     // 全商品合計
                }
            }
        }
        #endregion
        #region protected override void OnBeginItemPrint(DocumentContext context)

        /// <summary>
        /// アイテム出力前の共通処理です
        /// </summary>
        /// <param name="context">構造体です。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // Only detail items whose Name contains "Data" are filled. The column number comes
            // from the item name, and the value is printed using the record's primary GyoKubun.
            if (context.Item.OutputClass == OutputClass.Detail && context.Item.Name.Contains("Data"))
            {
                // データ明細に表示
                var outputEntity = context.Record as S4D00OutputEntity;
                var data = DataHelper.GetData(outputEntity, GetRetsuNo(outputEntity, context.Item.Name));
                this.SetValue(context, data, outputEntity.GyoKubun);
            }
        }
        #endregion
        #region protected override void OnBeforeRecordOutput(DocumentContext context)

        /// <summary>
        /// １コード集計行(期間集計行も含む)出力の前の共通処理です。
        /// </summary>
        /// <param name="context">構造体です。</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            var outputEntity = context.Record as S4D00OutputEntity;
            if (context.OutputType != OutputType.ExportTable)
            {
                // Before a code total or period total is output, a copy of it with subtype
                // "RowTotalLine" is inserted, so every total gets a rule line.
                if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun30 || outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun40)
                {
                    this.InsertRow(new S4D00OutputEntity(outputEntity) { RowType = "RowTotalLine" });
                }
            }
        }
        #endregion
        #region protected override void OnAfterRecordOutput(DocumentContext context)

        /// <summary>
        /// レコード出力後の共通処理です。
        /// </summary>
        /// <param name="context">構造体です。</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // After the base logic runs, a blank separator row is added between consecutive data
            // or opening-stock records.
            base.OnAfterRecordOutput(context);
            if (context.OutputType == OutputType.ExportTable)
            {
                return;
            }
            // データ行のみ対象
            var condition = (context.Header as List<BES4D00Condition>)[0];
            var outputEntity = context.Record as S4D00OutputEntity;
            if (outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun15 || outputEntity.DataKubun == BES4D00.DataKubunType.DataKubun10)
            {
                // One-line layouts with a store/department key get no blank separator.
                if (condition.Key2 == KomokuID.TenBumonID && this.m_Gyosu == 1)
                {
                    return;
                }

                if (condition.Key2 == KomokuID.SyohinBunruiID && this.m_Gyosu == 1)
                {
                    // In one-line mode for product categories, records that already carry an extra
                    // name or specification line get no blank row.
                    if (outputEntity.AnyRowTypes.Contains("RowSyohinMei2") || outputEntity.AnyRowTypes.Contains("RowKikakuKataban"))
                    {
                        return;
                    }
                }
                // The next record is only peeked at, not taken. At the end of the data it is null,
                // so no blank row is added after the last record.
                var nextEntity = context.PeekNextRecord() as S4D00OutputEntity;
                if (nextEntity != null)
                {
                    // 次のレコードがデータ行もしくは期首在庫の場合のみ空行挿入処理を行う。
                    if (nextEntity.DataKubun == BES4D00.DataKubunType.DataKubun10 || nextEntity.DataKubun == BES4D00.DataKubunType.DataKubun15)
                    {
                        // 空行を挿入
                        this.InsertRow(new S4D00OutputEntity(outputEntity) { RowType = "RowBlank" });
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
