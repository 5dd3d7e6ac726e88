using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.ClientProxy;
using TORMETO.EDocIntegration;
using TORMETO.ClientTemplates;

namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 帳票レイアウトエディタ
    /// </summary>
    class LayoutEditorS3A00 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LayoutEditorS3A00()
        {
        }
    }
}
