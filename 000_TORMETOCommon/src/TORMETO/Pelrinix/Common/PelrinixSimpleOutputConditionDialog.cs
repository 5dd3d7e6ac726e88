using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の出力条件画面です。帳票が渡す出力条件（どの出力方法を選べるか）に合わせて、選べる出力方法を出します。
    /// </summary>
    public class PelrinixSimpleOutputConditionDialog : TormetoOutputConditionDialog
    {
        private OutputConditionEx m_OutputCondition;

        /// <summary>出力条件（テキストファイル出力を選べるかをこの画面に写します）</summary>
        public OutputConditionEx OutputCondition
        {
            get { return this.m_OutputCondition; }
            set
            {
                this.m_OutputCondition = value;
                if (value != null)
                {
                    this.TextFileVisible = value.TextFileVisible;
                }
            }
        }
    }
}
