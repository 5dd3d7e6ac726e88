namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>会社名を出すかを選べる</summary>
        public bool CompanyNameEnabled { get; set; } = true;

        /// <summary>出力日を出すかを選べる</summary>
        public bool OutputDateEnabled { get; set; } = true;

        /// <summary>出力者を出すかを選べる</summary>
        public bool OutputUserEnabled { get; set; } = true;
    }
}
