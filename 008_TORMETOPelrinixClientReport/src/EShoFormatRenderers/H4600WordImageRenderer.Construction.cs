using System;

//::::::::::::::::::::::::::::::::::::::::
//出力イメージレンダラー
//::::::::::::::::::::::::::::::::::::::::
using TORMETO.OutputTools.WordImageRendering;
//::::::::::::::::::::::::::::::::::::::::
//帳票定義ランタイム
//::::::::::::::::::::::::::::::::::::::::
using TORMETO.OutputTools.ReportDesignRuntime.Parts;
using TORMETO.OutputTools.ReportDesignRuntime;
using TORMETO.OutputTools;
//--------------------------------------------------------------------------------------
//部品定義クラスは以下の名前空間で定義しています
//--------------------------------------------------------------------------------------
using BaseParts = TORMETO.OutputTools.ReportDesignRuntime.Parts;
//--------------------------------------------------------------------------------------
//このファイル内でのみ使用する他の名前空間の定義
//--------------------------------------------------------------------------------------
using DataDef = TORMETO.Pelrinix.Client.Report.H4600.DataDefinition;


namespace EShoFormatRenderers
{
    [Serializable]
    public partial class H4600WordImageRenderer : TORMETO.Pelrinix.Client.Report.H4600.PelrinixReportWordSelfRenderingBase
    {


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="boundDataSet">使用データセット</param>
        /// <param name="templateDataSet">SPREADのテンプレートデータ</param>
        public H4600WordImageRenderer(EShoFormats.H4600.EShoFormatDataSet boundDataSet, byte[] templateDataSet)
            : base(boundDataSet, templateDataSet)
        {
        }

        #endregion
        #region コンポーネント初期化
        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        /// <param name="logRect">描画する空間情報</param>
        /// <param name="intPrintDpi">プリンタ側dpiの数値</param>
        /// <param name="dblScale">動的にスプレッド側を作る場合の拡大率</param>
        protected override void InitializeComponent(LogRectangle logRect, int intPrintDpi, double dblScale)
        {
            base.InitializeComponent(logRect, intPrintDpi, dblScale);

            //SPREAD描画オブジェクト設定
            DataFiller dFunc = new DataFiller(DataFiller_Fill);
            SetSheetView("大判千太郎（納品書）", dFunc);

            //バインドデータセット初期化
            EShoFormats.H4600.EShoFormatDataSetInitializer.Initialize((EShoFormats.H4600.EShoFormatDataSet)_dataSet);

            //テンプレート参照先設定
            byte[] templateDataSet = (byte[])CoreDataSet;
            reportSource = GetReferObject(templateDataSet);

            //範囲クリア
            SetPageNumber(-1);
        }
        #endregion

    }
}
