namespace TORMETO.OutputTools
{
    public partial class PrintCondition
    {
        /// <summary>この印刷条件の PDF の出力の部分（用紙・余白・書体。自分自身です）</summary>
        public PdfCondition PdfCondition
        {
            get { return this; }
        }
    }
}
