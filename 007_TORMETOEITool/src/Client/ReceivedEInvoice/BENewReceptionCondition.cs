namespace TORMETO.EITool.Client.ReceivedEInvoice {
    /// <summary>
    /// 新着情報の絞込み条件
    /// </summary>
    public class BENewReceptionCondition {
        /// <summary>
        /// 並び順
        /// </summary>
        public SortOrderType SortType { get; set; }
        /// <summary>
        /// 並び順の種別
        /// </summary>
        public enum SortOrderType {
            /// <summary>
            /// テキスト
            /// </summary>
            Text,
            /// <summary>
            /// 送信日時
            /// </summary>
            SentDate,
            /// <summary>
            /// 登録番号
            /// </summary>
            RegistrationNumber,
        }
    }
    /// <summary>
    /// 設定の対象データの絞込み条件
    /// </summary>
    public class BESettingCondition {
        /// <summary>
        /// 状態
        /// </summary>
        public ProcessState SettingState { get; set; }
    }
}
