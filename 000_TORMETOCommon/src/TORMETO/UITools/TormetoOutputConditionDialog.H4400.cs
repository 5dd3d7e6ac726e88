namespace TORMETO.UITools
{
    public partial class TormetoOutputConditionDialog
    {
        /// <summary>出力先の一覧（出力方法で引けます）</summary>
        public OutputMethodCollection OutputMethods
        {
            get { return m_OutputHeader.OutputMethods; }
        }
    }
}
