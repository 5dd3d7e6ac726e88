/*
 * Customises how the H7500 document is rendered. SetRowType picks a row type from each record's
 * DataKubun, and the item hooks fill the title date and the Excel data-kind cell.
 * OnAfterRecordOutput inserts one or two address rows after each customer record when address
 * printing is used outside Excel and tabular output. Records are the H7500OutputEntity objects
 * built by ReportController, and the header is the condition list whose first element supplies
 * CalcDate and IsJyusyo. The output condition given at construction is kept only so that its
 * tabular flag can be read during record output.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 帳票印刷クラスです。
    /// </summary>
    public class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH7500Condition>
    {
        //出力条件
        private readonly OutputConditionEx m_OutputCondition;

        /// <summary>
        /// 帳票印刷クラスのコンストラクタ
        /// </summary>
        /// <param name="outputCondition">出力条件クラス</param>
        public ReportOutputDocument(OutputConditionEx outputCondition)
            : base()
        {
            // Kept for OnAfterRecordOutput, which reads OtherOutputCondition.IsTabular for every
            // record.
            this.m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// ページ出力直前に発生するイベント
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            List<BEH7500Condition> condition = context.Header as List<BEH7500Condition>;
            H7500OutputEntity entity = context.Record as H7500OutputEntity;

            // Excel output gets a fixed sheet name, set before the base handler runs.
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "売掛金の明細表";
            }
            base.OnBeginPage(context);
        }

        /// <summary>
        /// 行タイプ設定
        /// </summary>
        /// <param name="context">Documentコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            List<BEH7500Condition> condition = context.Header as List<BEH7500Condition>;
            H7500OutputEntity entity = context.Record as H7500OutputEntity;

            // Maps each data kind to one of the H7500RowType names; any other value leaves RowType
            // as it was.
            switch (entity.DataKubun)
            {
                case BEH7500.DataKubunType.Tokuisaki:
                    entity.RowType = H7500RowType.RowDefault;
                    break;

                case BEH7500.DataKubunType.Sonota:
                    entity.RowType = H7500RowType.RowSonota;
                    break;

                case BEH7500.DataKubunType.Total:
                    entity.RowType = H7500RowType.RowTotal;
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// 項目印刷直前に発生するイベント
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // 項目名が無いものは制御類とみなして何もしない。
            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // 項目クラスを取得
            OutputClass _outputClass = context.Item.OutputClass;
            // 帳票情報のみ処理を行う
            if (_outputClass != OutputClass.Report)
            {
                return;
            }

            // Only the TitleOther item is filled here, with the first condition's CalcDate, and
            // this assignment comes after the base handler has run.
            switch (context.Item.Name)
            {
                //検索日付
                case "TitleOther":
                    List<BEH7500Condition> header = context.Header as List<BEH7500Condition>;
                    context.Item.Value = header[0].CalcDate;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 項目印刷直前に発生するイベント
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            //項目名が無いものは制御類とみなして何もしない。
            if (String.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // 項目クラスを取得
            OutputClass _outputClass = context.Item.OutputClass;
            // Excel帳票情報のみ処理を行う
            if (_outputClass != OutputClass.Excel)
            {
                return;
            }

            switch (context.Item.Name)
            {
                //データ区分
                case "DataKubun":
                    H7500OutputEntity entity = context.Record as H7500OutputEntity;
                    // The Excel DataKubun cell receives the enum's integer value, not its name.
                    context.Item.Value = (int)entity.DataKubun;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 帳票の文字の間隔を調整します。
        /// </summary>
        /// <param name="context">文書作成の状態変数</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Extra rows are inserted only for non-Excel, non-tabular output with IsJyusyo set,
            // after a Tokuisaki record; every other record returns with nothing inserted.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
            List<BEH7500Condition> condition = context.Header as List<BEH7500Condition>;
            H7500OutputEntity entity = context.Record as H7500OutputEntity;

            if (m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                return;
            }
            if (!(condition[0].IsJyusyo && entity.DataKubun == BEH7500.DataKubunType.Tokuisaki))
            {
                return;
            }

            // The first inserted row is a new entity built from the record and marked RowJyusyo.
            this.InsertRow(new H7500OutputEntity(entity) { RowType = H7500RowType.RowJyusyo });
            if (!PelrinixStringTool.IsNullOrEmpty(entity.TokuisakiMei2)
                && !PelrinixStringTool.IsNullOrEmpty(entity.Jyusyo2))
            {
                H7500OutputEntity entity2 = new H7500OutputEntity(entity) { RowType = H7500RowType.RowJyusyo };
                entity2.Tokuisaki3 = entity.Tokuisaki4;

                this.InsertRow(entity2);
            }
        }

        /// <summary>
        /// 行タイプ定義
        /// </summary>
        protected static class H7500RowType
        {
            /// <summary>デフォルト行</summary>
            public const string RowDefault = "RowDefault";
            /// <summary>住所行</summary>
            public const string RowJyusyo = "RowJyusyo";
            /// <summary>その他行</summary>
            public const string RowSonota = "RowSonota";
            /// <summary>合計行</summary>
            public const string RowTotal = "RowTotal";
        }
    }
}
