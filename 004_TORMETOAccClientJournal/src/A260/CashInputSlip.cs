/*
 * Holds one cash receipt slip along with its screen-side state: the slip entity, a status message,
 * a lookup id, flags for a search hit and for errors, and its registration state.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 入金伝票
    /// </summary>
    public class CashInputSlip
    {
        /// <summary>
        /// ステータスメッセージ
        /// </summary>
        public string StatusMessage { get; set; }

        /// <summary>
        /// 入金伝票
        /// </summary>
        public BEInputSlip InputSlip { get; set; }

        public int UniqueId { get; set; }

        public bool HitItemByFind { get; set; }

        public bool HasError { get; set; }

        /// <summary>
        /// 伝票状態
        /// </summary>
        public RegisterState SlipRegisterState { get; set; }

        public CashInputSlip()
        {
            StatusMessage = string.Empty;
            // Starts with an empty message, a new slip entity and no search hit; UniqueId,
            // HasError and SlipRegisterState keep their type defaults.
            InputSlip = new BEInputSlip();
            HitItemByFind = false;
        }
    }
}
