/*
 * Holds one billing closing day's values: its closing day number, its display name, and the start
 * and end of its billing period as IntDate values. It only has auto-properties with no validation,
 * so nothing here checks that the start comes before the end.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 請求締日条件クラス
    /// </summary>
    class TMSCondition
    {
        /// <summary>
        /// 請求締日
        /// </summary>
        public int SeikyuShimebi
        {
            get;
            set;
        }

        /// <summary>
        /// 請求締日名
        /// </summary>
        public string SeikyuShimebiMei
        {
            get;
            set;
        }

        /// <summary>
        /// 請求期間（開始）
        /// </summary>
        public IntDate SeikyuKikanFrom
        {
            get;
            set;
        }

        /// <summary>
        /// 請求期間（終了）
        /// </summary>
        public IntDate SeikyuKikanTo
        {
            get;
            set;
        }
    }
}
