/*
 * Holds a single settable flag that tells whether a given history entry is included in the output.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H6200
{
    /// <summary>
    /// 履歴の選択状況を格納するクラスです。
    /// </summary>
    class BEIsOutput
    {
        /// <summary>
        /// 指定した履歴が出力対象かどうかを取得／設定します。
        /// </summary>
        public bool IsOutput
        {
            get;
            set;
        }
    }
}
