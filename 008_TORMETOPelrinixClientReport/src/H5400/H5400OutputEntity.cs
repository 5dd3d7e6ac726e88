using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// マスタメンテ通信_帳票ヘッダ部取込アウトプットエンティティを扱うクラスです
    /// </summary>
    public class H5400OutputEntity : BEH5400, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// 初期化を行います
        /// </summary>
        /// <param name="target">元エンティティ</param>
        public H5400OutputEntity(BEH5400 target)
        {
            // Fills the inherited BEH5400 state from the source entity, so Key1Code and Key1Mei1
            // used by the bookmark properties come from it; the properties declared here are not
            // copied and start as null until set.
            target.CopyTo(this);
        }

        /// <summary>
        /// 得意先コード名
        /// </summary>
        public string TokuisakiCodeMei { get; set; }

        /// <summary>
        /// 小計列キャプションを設定/取得します
        /// </summary>
        public string Key2Title
        {
            // Key2Title, Key2TotalCaption and Key1TotalCaption are plain caption holders with no
            // defaults, so a report that leaves one unset shows it as null.
            get;
            set;
        }

        /// <summary>
        /// 合計(1)のキャプションを設定/取得します
        /// </summary>
        public string Key2TotalCaption
        {
            // Key2TotalCaption is the caption for total (1) and Key1TotalCaption for total (2), so
            // the Key number does not follow the total number.
            get;
            set;
        }

        /// <summary>
        /// 合計(2)キャプションを設定/取得します
        /// </summary>
        public string Key1TotalCaption { get; set; }

        /// <summary>
        /// 現金金額を設定/取得します
        /// </summary>
        public decimal? GenkinKingaku { get; set; }

        /// <summary>
        /// 小切手金額を設定/取得します
        /// </summary>
        public decimal? KogiteKingaku { get; set; }

        /// <summary>
        /// 振込金額を設定/取得します
        /// </summary>
        public decimal? FurikomiKingaku { get; set; }

        /// <summary>
        /// 手形金額を設定/取得します
        /// </summary>
        public decimal? TegataKingaku { get; set; }

        /// <summary>
        /// 相殺金額を設定/取得します
        /// </summary>
        public decimal? SosaiKingaku { get; set; }

        /// <summary>
        /// 電子記録債権を設定/取得します
        /// </summary>
        public decimal? DensaiKingaku { get; set; }

        /// <summary>
        /// 回収入力区分値
        /// </summary>
        public string KaisyuSyubetsuText { get; set; }

        /// <summary>
        /// 内訳リストを設定/取得します
        /// </summary>
        public List<H5400UchiwakeEntity> UchiwakeList { get; set; }

        /// <summary>
        /// 回収入力区分値
        /// </summary>
        public string KaisyuHohoText { get; set; }

        /// <summary>
        /// ROWタイプを設定/取得します
        /// </summary>
        public string RowType { get; set; }

        #region IPelrinixBookMarkOutputEntity Members

        /// <summary>
        /// ブックマーク Code
        /// </summary>
        public string BookMarkCode { get { return base.Key1Code; } }

        /// <summary>
        /// ブックマーク Mei1
        /// </summary>
        public string BookMarkMei1 { get { return base.Key1Mei1; } }

        /// <summary>
        /// ブックマーク Mei2
        /// </summary>
        public string BookMarkMei2 { get { return null; } }
        #endregion
    }
}
