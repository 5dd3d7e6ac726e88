using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票プログラム（Pelrinix）の出力ドキュメントが読み書きする出力情報です。
    /// </summary>
    public partial class DocumentContext
    {
        private OutputType m_OutputType = OutputType.Pdf;

        /// <summary>
        /// 出力の種類を取得または設定します。このエンジンは PDF を描くので（プレビューも印刷も PDF を通ります）、既定は Pdf です。
        /// </summary>
        public OutputType OutputType
        {
            get { return m_OutputType; }
            set { m_OutputType = value; }
        }

        /// <summary>
        /// Excel 出力のときのシート名を取得または設定します。
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 出力中のレコードの次にレコードを差し込みます。次のレコードとして出力されます。
        /// </summary>
        public void InsertRecord(object record)
        {
            m_OutputEngine.m_Output.DocumentReader.InsertNextRecord(record);
        }

        /// <summary>
        /// 出力中のレコードの前にレコードを差し込みます。差し込んだレコードをこの行で出力し、元のレコードはその次に出力されます。
        /// </summary>
        public void InsertCurrentRecord(object record)
        {
            m_OutputEngine.m_Output.DocumentReader.InsertCurrentRecord(record);
            this.Record = record;
        }
    }
}
