namespace TORMETO.OutputTools
{
    public partial class TextItem
    {
        /// <summary>値の書式（string.Format の書式。例 "{0:f0}"）。あれば桁数の指定より先に使います。</summary>
        public string Format { get; set; }
    }
}
