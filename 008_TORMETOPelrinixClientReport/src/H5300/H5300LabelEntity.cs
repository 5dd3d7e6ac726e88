using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300ラベル用Entity。
    /// </summary>
    internal class H5300LabelEntity : BEH5300
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="target">H5300Entity。</param>
        public H5300LabelEntity(BEH5300 target)
        {
            // Copies the source record's fields into this label; a null target throws here, so
            // callers must pass an existing record. Mei1 to Mei3 are not part of the copy and stay
            // null.
            target.CopyTo(this);
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public H5300LabelEntity()
        {
        }

        #region プロパティ

        /// <summary>
        /// 名称１。
        /// </summary>
        public string Mei1 { get; set; }

        /// <summary>
        /// 名称２。
        /// </summary>
        public string Mei2 { get; set; }

        /// <summary>
        /// 名称３。
        /// </summary>
        public string Mei3 { get; set; }

        #endregion
    }
}
