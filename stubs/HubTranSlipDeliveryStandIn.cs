// STAND-IN: the client side of the slip-delivery hub (an outside service that sends sales slips to
// customers who want them in their own CSV layout, こだわり得意先伝票). The service cannot be reached
// from this machine: a data area is never linked to it, so loading the hub settings succeeds with the
// hub inactive, delivery is never offered (ActivatesHubTranSlip stays false), and asking for the
// delivery settings tells the user the hub is not linked and cancels the delivery.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 伝票配信ハブ（こだわり得意先伝票）への伝票の送付を扱う基底です（この環境ではハブにつながりません）。
    /// </summary>
    public abstract class HubTranSlipDeliveryControllerBase
    {
        private readonly Form m_Owner;

        /// <summary>送付を扱う処理を用意します。</summary>
        protected HubTranSlipDeliveryControllerBase(ClientProcessInfo clientInfo, BESysInfo sysInfo, Form owner)
        {
            this.ClientInfo = clientInfo;
            this.SysInfo = sysInfo;
            m_Owner = owner;
        }

        /// <summary>プログラムの情報</summary>
        public ClientProcessInfo ClientInfo { get; private set; }

        /// <summary>システム管理情報</summary>
        public BESysInfo SysInfo { get; private set; }

        /// <summary>送る伝票を求めるとき（送付を始めるとき）に発生します。</summary>
        public event EventHandler<RequireSlipEventArgs> RequireSlip;

        /// <summary>ハブが使えるなら true（この環境では常に false）</summary>
        public bool ActivatesHubTranSlip { get; private set; }

        /// <summary>送付を始めていれば true</summary>
        public bool IsDelivering { get; private set; }

        /// <summary>
        /// ハブの設定を読みます。データ領域はハブにつながっていないため、ハブは使わない設定で成功します。
        /// </summary>
        public BusinessResult LoadHubSetting()
        {
            this.ActivatesHubTranSlip = false;
            return new BusinessResult() { Status = BusinessStatus.Success };
        }

        /// <summary>出力条件の画面の OK のあと、送付の条件を整えます（送付を始める前の状態に戻します）。</summary>
        public void PrepareOutputCondition()
        {
            this.IsDelivering = false;
        }

        /// <summary>
        /// 送付の設定の画面を出します。ハブが使えないときは、つながっていないことを知らせて false を返します。
        /// </summary>
        public bool ShowTranSlipSettingDialog(Form parent)
        {
            if (!this.ActivatesHubTranSlip)
            {
                TormetoMessageBox.ShowExclamation(parent ?? m_Owner, "伝票配信サービスに接続していないため、納品書を配信できません。", "納品書発行");
                return false;
            }
            RequireSlipEventArgs args = new RequireSlipEventArgs();
            EventHandler<RequireSlipEventArgs> handler = this.RequireSlip;
            if (handler != null)
            {
                handler(this, args);
            }
            this.IsDelivering = true;
            return true;
        }

        /// <summary>送付を終えます。</summary>
        public void FinishDelivery()
        {
            this.IsDelivering = false;
        }
    }

    /// <summary>
    /// 納品書（売上伝票）の送付を扱います（この環境ではハブにつながりません）。
    /// </summary>
    public class HubTranSlipDeliverySlipDeliveryController : HubTranSlipDeliveryControllerBase
    {
        /// <summary>納品書の送付を扱う処理を用意します。</summary>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="owner">親の画面</param>
        /// <param name="isInput">伝票入力から送るなら true（帳票からなら false）</param>
        public HubTranSlipDeliverySlipDeliveryController(ClientProcessInfo clientInfo, BESysInfo sysInfo, Form owner, bool isInput)
            : base(clientInfo, sysInfo, owner)
        {
            this.IsInput = isInput;
        }

        /// <summary>伝票入力から送るなら true</summary>
        public bool IsInput { get; private set; }
    }

    /// <summary>
    /// 送る伝票を求めるイベントの引数です。受け取った側が送る伝票を入れます。
    /// </summary>
    public class RequireSlipEventArgs : EventArgs
    {
        /// <summary>送る伝票の一覧（見出しだけ）</summary>
        public List<BEInputSearchResult> OutputSlipList { get; set; }

        /// <summary>送る売上伝票</summary>
        public List<BEInputSYK> OutputSykList { get; set; }
    }
}
