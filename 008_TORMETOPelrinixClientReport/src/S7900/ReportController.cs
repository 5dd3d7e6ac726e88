/*
 * Drives the 仕訳集計表 report on the client side. It gives the base report controller its layout,
 * colours, Key1 choices and output-setting storage, and it produces the report data. On load, any
 * saved condition whose date range touches the deletion date has that range cleared. During
 * output, ExecuteOutputHelper asks the S7900 service for calculated rows, wraps each row in an
 * S7900OutputEntity and runs ReportOutputDocument over them. It checks for cancellation between
 * steps. Service errors go back through the worker state instead of cancelling the engine.
 */
using System.Collections.Generic;
using System.ComponentModel;

using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>
    /// 仕訳集計表 コントローラー
    /// </summary>
    internal class ReportController : PelrinixReportOutputControllerBase<BES7900Condition>
    {
        #region プロパティ
        /// <summary>
        /// 色設定項目名
        /// </summary>
        public override string ColorItemName
        {
            // Comma-separated colour item names. Their positions are the indexes SetColor reads
            // from ColorSetting: 0 is the rule line, 1 the title row, 2 detail rows, 5 the Key1
            // colour and 8 negative values. SetColor does not read the empty slots.
            get { return "罫線,タイトル行,明細行,,,毎名,,,マイナス値,,,,,,,"; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportController( MainForm mainForm, IContainer container )
            : base( mainForm, container )
        {
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 読み込み
        /// </summary>
        public override bool Load()
        {
            // The base load runs first so that ConditionCollection holds the saved conditions
            // before the date check below.
            bool result = base.Load();

            // 削除年月日以前の日付範囲はクリアする
            this.ConditionCollection.ForEach( delegate( BES7900Condition condition )
            {
                // If either bound falls on or before SysInfo.DelYMD, both bounds are emptied
                // together, so no half-range is left. The IsEmpty test skips empty bounds. The
                // return skips the second check once the range has already been cleared.
                if ( !condition.CalcDateFrom.IsEmpty() && condition.CalcDateFrom <= this.SysInfo.DelYMD )
                {
                    condition.CalcDateFrom = IntDate.Empty;
                    condition.CalcDateTo = IntDate.Empty;
                    return;
                }
                if ( !condition.CalcDateTo.IsEmpty() && condition.CalcDateTo <= this.SysInfo.DelYMD )
                {
                    condition.CalcDateFrom = IntDate.Empty;
                    condition.CalcDateTo = IntDate.Empty;
                }
            } );

            return result;
        }

        /// <summary>
        /// 出力条件の設定
        /// </summary>
        protected override void SetOutputCondition( OutputConditionEx OutputCondition )
        {
            base.OutputCondition.ExcelVisible = false;
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.PreviewVisible = false;
            base.OutputCondition.TabularEnabled = false;
            base.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        /// <summary>
        /// 出力設定の取得
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Output settings are loaded here and written back by SaveAMC through the S7900
            // service, keyed by CallerId.
            return CPS7900Factory.Create().LoadPelrinixApp( this.CallerId );
        }

        /// <summary>
        /// 出力設定の保存
        /// </summary>
        protected override void SaveAMC( List<BEAMC> amcList )
        {
            CPS7900Factory.Create().SavePelrinixApp( this.CallerId, amcList );
        }

        /// <summary>
        /// キー１の項目リストの取得
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 choices offered for grouping: KomokuID.Null is the company-wide total, then
            // department group, responsible department and main responsible department.
            // ReportOutputDocument branches on these same values for titles and bookmarks.
            return new List<KomokuID>()
            {
                KomokuID.Null,
                KomokuID.Bumon_Group,
                KomokuID.TantoBumon,
                KomokuID.MainTantoBumon
            };
        }

        /// <summary>
        /// 出力処理状態の作成
        /// </summary>
        protected override PelrinixReportControllerBase<BES7900Condition>.OutputWorkerStateBase CreateDisplayViewState( BES7900Condition condition, OutputConditionEx outputCondition )
        {
            // The base worker state is used unchanged and carries only the condition and the
            // output settings.
            return new PelrinixReportControllerBase<BES7900Condition>.OutputWorkerStateBase( condition, outputCondition );
        }

        /// <summary>
        /// 出力ドキュメントの取得
        /// </summary>
        protected override OutputDocument GetOutputDocument( OutputConditionEx OutputCondition )
        {
            return new ReportOutputDocument();
        }

        /// <summary>
        /// 出力処理
        /// </summary>
        protected override void ExecuteOutputHelper( WaitContext context, PelrinixReportControllerBase<BES7900Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine )
        {
            BES7900Condition condition = workerState.Condition;

            // Cancellation is checked before the service call, after it and after printing. A
            // cancel at any of these points sets the engine's Cancel flag and stops.
            if ( context.Cancel )
            {
                outputEngine.Cancel = true;
                return;
            }

            BusinessEntityResult<List<BES7900CL>> result = CPS7900Factory.Create().CalculateOutput( this.CallerId, condition );

            if ( context.Cancel )
            {
                outputEngine.Cancel = true;
                return;
            }

            // Success with a null Target prints nothing and falls through to the last cancel
            // check. A status that is neither Success nor Error also falls through.
            if ( result.Status == BusinessStatus.Success )
            {
                if ( result.Target != null )
                {
                    // If running the document fails, the engine is cancelled.
                    if ( !this.AddEntityList( outputEngine, result.Target ) )
                    {
                        outputEngine.Cancel = true;
                        return;
                    }
                }
            }
            else if ( result.Status == BusinessStatus.Error )
            {
                // The error result is kept in ErrorInfo for the caller, and the engine is not
                // cancelled on this path.
                workerState.ErrorInfo = result;
                return;
            }

            if ( context.Cancel )
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 出力レイアウトの取得
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // The layout is built by LayoutEditorS7900 under this fixed layout name for the
            // current caller.
            string layoutName = "TORMETO.Pelrinix.S7900.OutputDesign";
            LayoutEditorS7900 editor = new LayoutEditorS7900();
            return editor.Edit( this.CallerId, layoutName );
        }

        /// <summary>
        /// 色の設定
        /// </summary>
        protected override void SetColor( OutputEngine outputEngine )
        {
            // These indexes must stay aligned with the positions in ColorItemName. The pen Line
            // and the colour types Title, Meisai, Key1 and Minus are looked up by name in the
            // design layout.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Meisai"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel 出力レイアウトの取得
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // This report supplies no Excel layout.
            return null;
        }

        /// <summary>
        /// 電子文書の概要の作成
        /// </summary>
        protected override string MakeEDocSummary( BES7900Condition condition )
        {
            // The electronic-document summary is this fixed report title, whatever the condition.
            return "仕訳集計表";
        }
        #endregion

        #region 内部処理
        /// <summary>
        /// 出力エンティティーを追加して出力します
        /// </summary>
        private bool AddEntityList( OutputEngine engine, List<BES7900CL> addList )
        {
            // Each service row is copied into an S7900OutputEntity so the document can attach row
            // types and bookmark data. A null list still runs the document, with no records.
            List<S7900OutputEntity> outputTarget = new List<S7900OutputEntity>();
            if ( addList != null )
            {
                addList.ForEach( delegate( BES7900CL target )
                {
                    outputTarget.Add( new S7900OutputEntity( target ) );
                } );
            }

            engine.Document.AddRecords( outputTarget );
            // Returns true only when executing the current document reports Success.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Success;
        }
        #endregion
    }
}
