using System.Windows.Forms;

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
    public partial class H4600WordImageRenderer
    {
        #region プライベートメソッド

        #endregion
    }
}
