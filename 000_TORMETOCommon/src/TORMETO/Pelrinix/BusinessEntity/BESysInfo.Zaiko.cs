using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>在庫期間の開始</summary>
        public IntDate ZaiYMDFrom { get; set; }

        /// <summary>在庫期間の終了</summary>
        public IntDate ZaiYMDTo { get; set; }

        /// <summary>在庫を計算した日（処理日）</summary>
        public IntDate ZaikoYMDDate { get; set; }

        /// <summary>在庫を計算した時刻</summary>
        public HourMinute ZaikoYMDTime { get; set; }
    }
}
