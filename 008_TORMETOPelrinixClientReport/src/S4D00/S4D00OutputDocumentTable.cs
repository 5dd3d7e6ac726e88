/*
 * Lays out the list-form stock breakdown report, where each record prints as a single row. Its
 * subtype comes either from the data (SetMeisaiRowType) or from the condition flags alone
 * (SetAnyRowType). Every SetAnyRowType call appends its row kind to AnyGyoTypes. When balance
 * items named "Gyo1" and "Gyo2" are printed, the line count m_Gyosu and those collected kinds
 * decide which kind's values fill each column. Export-table output falls back to the base class
 * for subtype selection.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 在庫内訳作成 帳票文書(リスト形式)です。
    /// </summary>
    internal class S4D00OutputDocumentTable : S4D00OutputDocumentBase
    {
        #region - field -
        /// <summary>行数を保持します。</summary>
        private readonly int m_Gyosu;
        #endregion

        #region - constructor -
        /// <summary>
        /// 新たに <see cref="S4D00OutputDocumentTable"/> クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="gyosu">行数です。</param>
        public S4D00OutputDocumentTable(int gyosu)
        {
            // A value of 1 fills only the "Gyo2" balance column; any larger value fills both
            // columns.
            this.m_Gyosu = gyosu;
        }
        #endregion

        #region - protected override -

        #region protected override void SetMeisaiRowType(DocumentContext context)

        /// <summary>
        /// 明細データから 帳票出力用エンティティの行見出しサブタイプを設定します。
        /// </summary>
        /// <param name="context">構造体です。</param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            var condition = context.Header as List<BES4D00Condition>;
            var outputEntity = context.Record as S4D00OutputEntity;
            var mainCondition = condition[0];
            // Export output, or any Key2 other than product category, always uses the plain row.
            if (context.OutputType == OutputType.ExportTable || mainCondition.Key2 != KomokuID.SyohinBunruiID)
            {
                outputEntity.RowType = "RowDefault";
                return;
            }
            // 部門－商品分類

            const string RowDefault = "RowDefault_Syohin";
            // The checks run in priority order: both extra lines, then product name (2) alone,
            // then specification alone, then the default.
            if (this.HasSyohinMei2Row(mainCondition, outputEntity.SyohinMei2) && this.HasKikakuRow(mainCondition, outputEntity))
            {
                // 規格・型番ＯＮ、商品名(2)ＯＮ
                outputEntity.RowType = RowDefault;
                return;
            }
            if (this.HasSyohinMei2Row(mainCondition, outputEntity.SyohinMei2))
            {
                // 規格・型番ＯＦＦ、商品名(2)ＯＮ
                outputEntity.RowType = "RowSyohinMei2";
                return;
            }

            if (this.HasKikakuRow(mainCondition, outputEntity))
            {
                // 規格・型番ＯＮ、商品名(2)ＯＦＦ
                outputEntity.RowType = "RowKikakuKataban";
                return;
            }
            outputEntity.RowType = "RowDefault";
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
                base.SetAnyRowType(context, gyoKubun);
                return;
            }
            var outputEnitity = context.Record as S4D00OutputEntity;
            var condition = (context.Header as List<BES4D00Condition>)[0];
            // 部門－商品分類が集計コードで、[規格・型番][商品名(2)]は実質１行の扱い
            var hasSyohinKikaku = condition.Key2 == KomokuID.SyohinBunruiID && condition.IsSyohinMei2 && (condition.IsKikaku || condition.IsColor || condition.IsSize);

            // For DataKubun values other than 10, 15, 30 and 40, RowType is left as it was, but
            // the kind is still recorded below.
            switch (outputEnitity.DataKubun)
            {
                case BES4D00.DataKubunType.DataKubun10:   // データ行
                case BES4D00.DataKubunType.DataKubun15:   // 期首在庫
                    if (hasSyohinKikaku)
                    {
                        outputEnitity.RowType = "RowDefault_Syohin";
                    }
                    else
                    {
                        // For example, a product-category key with size on but name (2) off gives
                        // "RowKikakuKataban". With both flags off, it gives "RowDefault".
                        if (condition.Key2 == KomokuID.SyohinBunruiID && (condition.IsKikaku || condition.IsColor || condition.IsSize))
                        {
                            // 規格・型番ＯＮ、商品名(2)ＯＦＦ
                            outputEnitity.RowType = "RowKikakuKataban";
                        }
                        else if (condition.Key2 == KomokuID.SyohinBunruiID && condition.IsSyohinMei2)
                        {
                            // 規格・型番ＯＦＦ、商品名(2)ＯＮ
                            outputEnitity.RowType = "RowSyohinMei2";
                        }
                        else
                        {
                            outputEnitity.RowType = "RowDefault";
                        }
                    }
                    break;
                case BES4D00.DataKubunType.DataKubun30:   // コード別集計行
                    if (hasSyohinKikaku)
                    {
                        outputEnitity.RowType = "RowKey1Total_Syohin";
                    }
                    else
                    {
                        outputEnitity.RowType = "RowKey1Total";
                    }
                    break;
                case BES4D00.DataKubunType.DataKubun40:   // 期間集計行
                    if (hasSyohinKikaku)
                    {
                        outputEnitity.RowType = "RowKikanTotal_Syohin";
                    }
                    else
                    {
                        outputEnitity.RowType = "RowKikanTotal";
                    }
                    break;
            }

            // AnyGyoTypes は、リスト形式では残高１欄または２欄の出力を切り替えるため使用する
            (context.Record as S4D00OutputEntity).AnyGyoTypes.Add(gyoKubun);
        }
        #endregion

        #region protected override void OnBeginItemPrint(DocumentContext context)

        /// <summary>
        /// アイテム出力前の共通処理です
        /// </summary>
        /// <param name="context">構造体です。</param>
        /// <remarks>残高１欄・２欄の値のどちらを表示するか設定します。</remarks>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // Unlike the normal layout, the column number is taken from the item's ColumnName,
            // while the balance slot is chosen from its Name.
            if (context.Item.OutputClass == OutputClass.Detail && context.Item.Name.Contains("Gyo"))  // 行区分
            {
                var outputEntity = context.Record as S4D00OutputEntity;
                var data = DataHelper.GetData(outputEntity, GetRetsuNo(outputEntity, context.Item.ColumnName));
                this.SetGyoData(context, data);
            }
        }

        /// <summary>
        /// 残高１欄・２欄のどちらを表示するか設定します。
        /// </summary>
        /// <param name="context">構造体です。</param>
        /// <param name="data">データ行を保持するエンティティです。</param>
        private void SetGyoData(DocumentContext context, BES4D00Data data)
        {
            // With no data for the column, neither balance column is set.
            if (data == null)
            {
                return;
            }
            var outputEntity = context.Record as S4D00OutputEntity;
            switch (context.Item.Name)
            {
                // With m_Gyosu 2 and AnyGyoTypes [A, B], "Gyo1" shows A and "Gyo2" shows B. With
                // m_Gyosu 1, "Gyo1" is left unset and "Gyo2" shows A.
                case "Gyo1":  // 残高1欄の表示
                    if (this.m_Gyosu > 1)
                    {
                        this.SetValue(context, data, this.GetGyoKubun(outputEntity, 0));
                    }
                    break;
                case "Gyo2":  // 残高2欄の表示
                    if (this.m_Gyosu == 1)
                    {
                        this.SetValue(context, data, this.GetGyoKubun(outputEntity, 0));
                    }
                    else
                    {
                        this.SetValue(context, data, this.GetGyoKubun(outputEntity, 1));
                    }
                    break;
            }
        }

        /// <summary>
        /// 行区分を取得します。
        /// </summary>
        /// <param name="outputEntity">帳票出力用エンティティです。</param>
        /// <param name="dan">段数です。</param>
        /// <returns>該当する行区分を返却します。</returns>
        private BES4D00.GyoKubunType GetGyoKubun(S4D00OutputEntity outputEntity, int dan)
        {
            // A null entity yields kind 0 instead of throwing.
            if (outputEntity == null)
            {
                return 0;
            }
            // An index outside the collected kinds also yields 0. For example, with two-line mode
            // but only one kind collected, "Gyo2" is printed with kind 0.
            if (dan < 0 || dan >= outputEntity.AnyGyoTypes.Count)
            {
                return 0;
            }
            return outputEntity.AnyGyoTypes[dan];
        }
        #endregion

        #endregion
    }
}
