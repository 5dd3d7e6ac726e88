using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    public partial class TormetoOutputConditionDialog
    {
        /// <summary>
        /// 出力方法ごとの出力方法の欄（画面・プリンター・プレビュー・PDF・テキスト・Excel）。プリンターは通常の印刷の欄です。
        /// </summary>
        public IDictionary<OutputMethodType, OutputMethod> OutputMethods
        {
            get
            {
                Dictionary<OutputMethodType, OutputMethod> methods = new Dictionary<OutputMethodType, OutputMethod>();
                foreach (OutputMethod method in new[] { this.OutputMethodScreen, this.OutputMethodNormalPrint, this.OutputMethodPreviewDialog,
                    this.OutputMethodPdfFile, this.OutputMethodTextFile, this.OutputMethodExcelFile })
                {
                    if (!methods.ContainsKey(method.Type))
                    {
                        methods.Add(method.Type, method);
                    }
                }
                return methods;
            }
        }
    }
}
