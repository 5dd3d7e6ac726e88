namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>正式印刷（専用用紙）の設定を使うか</summary>
        public bool UseFormalPrinterSettings { get; set; }

        /// <summary>正式印刷の前に設定画面（恒等印字をするか）を出すか</summary>
        public bool StartUpFormalSetting { get; set; } = true;
    }
}
