using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300出力Entity。
    /// </summary>
    internal class H5300OutputEntity : BEH5300, TORMETO.Pelrinix.Common.IPelrinixOutputEntity
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public H5300OutputEntity()
        {
        }

        /// <summary>
        /// ラベル１。
        /// </summary>
        public H5300LabelEntity Label1 { get; set; }

        /// <summary>
        /// ラベル２。
        /// </summary>
        public H5300LabelEntity Label2 { get; set; }

        /// <summary>
        /// ラベル３。
        /// </summary>
        public H5300LabelEntity Label3 { get; set; }

        /// <summary>
        /// ラベル４。
        /// </summary>
        public H5300LabelEntity Label4 { get; set; }

        /// <summary>
        /// 行タイプ。
        /// </summary>
        public string RowType { get; set; }
    }
}
