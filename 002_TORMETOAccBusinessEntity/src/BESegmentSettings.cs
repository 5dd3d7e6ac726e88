/*
 * Holds the settings for segments 1 to 3. Each one is created up front, so none is null unless a
 * caller replaces it with null.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 会社のセグメント１～３の設定です。
    /// </summary>
    [Serializable]
    public class BESegmentSettings
    {
        public BESegmentSetting Segment1Setting { get; set; } = new BESegmentSetting();

        public BESegmentSetting Segment2Setting { get; set; } = new BESegmentSetting();

        public BESegmentSetting Segment3Setting { get; set; } = new BESegmentSetting();
    }
}
