using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>出力先に分割 PDF（伝票ごとのファイル）を出すなら true</summary>
        public bool SplitPdfVisible { get; set; }

        /// <summary>出力先に納品書発行（配信）を出すなら true</summary>
        public bool DeliveryVisible { get; set; }

        /// <summary>納品書発行（配信）を選べるなら true</summary>
        public bool DeliveryEnabled { get; set; } = true;

        /// <summary>PDF の後処理（画像だけにするなど）</summary>
        public OptionalPdfProcessingType OptionalPdfProcessingType { get; set; }
    }
}
