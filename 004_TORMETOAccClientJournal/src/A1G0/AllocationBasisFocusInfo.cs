using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準情報フォーム作成情報クラス
    /// </summary>
    internal class AllocationBasisFocusInfo
    {
        #region プロパティ

        /// <summary>
        /// フォーカスを持つコントロール
        /// </summary>
        public Control FocusedControl { get; set; }

        /// <summary>
        /// テーブルコントロールの追加を行ったか
        /// </summary>
        public bool IsTable { get; set; }

        /// <summary>
        /// 事業テーブルコントロールの追加を行ったか
        /// </summary>
        public bool IsBuTable { get; set; }

        /// <summary>
        /// レコードを挿入したか
        /// </summary>
        public bool IsInsert { get; set; }

        /// <summary>
        /// フォーカスを持つセルの名前
        /// </summary>
        public string FocusCellName { get; set; }

        /// <summary>
        /// フォーカスを持つ事業テーブルの事業ID情報
        /// </summary>
        public PTuple<int, int> MgrBuId { get; set; }

        /// <summary>
        /// Holds three int ids, one more than MgrBuId, for the account cell that has focus.
        /// </summary>
        public PTuple<int, int, int> KmkId { get; set; }

        #endregion

        #region 初期化処理

        /// <summary>
        /// <see cref="AllocationBasisFocusInfo"/>のインスタンスを初期化します。
        /// </summary>
        public AllocationBasisFocusInfo()
        {
            // The defaults are no table added and the business table assumed, with an empty cell
            // name rather than null.
            IsTable = false;
            IsBuTable = true;
            FocusCellName = string.Empty;
        }

        #endregion
    }
}
