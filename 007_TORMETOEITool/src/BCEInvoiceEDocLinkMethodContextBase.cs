/*
 * Shared base for the e-doc link method contexts. It ties this record type to the master-context
 * framework by supplying its name and lock literal, and it gives typed views of the framework's
 * untyped Target, Source and Condition slots. Retrieve loads a single row by id through the
 * data-access factory for the Get path. The logging helpers build the pieces of an operation-log
 * summary from the linked received e-invoice, and derived contexts call them and set the method
 * code through the two-argument constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// EDocLinkビジネスコンポーネントメソッドコンテキスト基底クラス
    /// </summary>
    internal class BCEInvoiceEDocLinkMethodContextBase : BCMasterMethodContext, ICollectionMethodContext<BEEInvoiceEDocLink>
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCEInvoiceEDocLinkMethodContextBase()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCEInvoiceEDocLinkMethodContextBase(BusinessResult result) : base(result)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCEInvoiceEDocLinkMethodContextBase(BusinessResult result, string methodCode) : base(result)
        {
            MethodCode = methodCode;
        }

        #endregion

        #region BCMasterMethodContextの実装

        /// <summary>
        /// 名称を取得
        /// </summary>
        public override string MasterName
        {
            get { return BCEInvoiceEDocLink.Info; }
        }

        /// <summary>
        /// ロック用リテラルを取得
        /// </summary>
        public override string LockName
        {
            // Fixed literal used as the lock name for this record type, separate from MasterName.
            get { return "EInvoiceEDocLink"; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Targetをキャストして取得（入力データ）
        /// </summary>
        public BEEInvoiceEDocLink Target
        {
            // Casting wrappers over the base slots: if base code has stored a different type in a
            // slot, these getters throw InvalidCastException.
            get { return (BEEInvoiceEDocLink)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// 複数のTargetを取得（入力データ）
        /// </summary>
        public List<BEEInvoiceEDocLink> Targets { get; set; }

        /// <summary>
        /// Sourceをキャストして取得（取得データ）
        /// </summary>
        public BEEInvoiceEDocLink Source
        {
            get { return (BEEInvoiceEDocLink)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// Conditionをキャストして取得
        /// </summary>
        public BEEInvoiceEDocLinkCondition Condition
        {
            get { return (BEEInvoiceEDocLinkCondition)base.Condition; }
            set { base.Condition = value; }
        }

        #endregion

        #region Getメソッドで使う処理

        /// <summary>
        /// eDOC連動情報をIDで取得
        /// </summary>
        public override bool Retrieve(int id, bool forUpdate)
        {
            // Only Id is set, so the select filters on id alone; forUpdate is passed straight
            // through to the data-access select.
            var condition = new BEEInvoiceEDocLinkCondition { Id = id };

            var daUserSetting = DAFactory.Instance.CreateDAEDocLink();

            var items = daUserSetting.Select(condition, forUpdate);
            // When rows come back only the first is kept; with none, Source is left as it was and
            // false is returned.
            if (0 < items.Count)
            {
                Source = items[0];
                return true;
            }
            return false;
        }

        #endregion

        #region ログ関連の処理

        /// <summary>
        /// 実施名を取得する。
        /// </summary>
        protected string GetProcessingName(BEEInvoiceEDocLink target)
        {
            // 現状、当機能を利用するのは受信データ連動だけ。
            // そのため、受信データ関係の名称固定とする。
            return "受信デジタルインボイス";
        }

        /// <summary>
        /// 連動URLのアドレスを調整する。
        /// </summary>
        protected static string AdjustEdocLinkUrl(string url)
        {
            // Length is measured by StringTool, so the 200 limit is in its units. Example: a
            // 250-unit URL becomes its first 200 units plus "...", 203 in all, while a 200-unit
            // URL is returned unchanged.
            if (StringTool.GetStringLength(url) <= 200)
            {
                return url;
            }
            return StringTool.GetSubString(url, 0, 200) + "...";
        }

        /// <summary>
        /// ログの要素一覧を作成する。
        /// 戻り値がnullの場合はログの書き込みをしない。
        /// </summary>
        protected string[] CreateLogElements(BEEInvoiceEDocLink target)
        {
            // Reads the received e-invoice whose id is target.LinkId, without a lock (forUpdate
            // false).
            var receivedEInvoice = new BCReceivedEInvoice().Get(target.LinkId, false);

            // 受信データが取得できない場合はログを書き込まない
            if (receivedEInvoice.Status == BusinessStatus.Error || receivedEInvoice.Target == null)
            {
                // Only an Error status or a missing record stops logging; any other non-OK status
                // still produces elements.
                return null;
            }
            // An empty claim date becomes an empty string rather than a formatted date, leaving
            // that element blank.
            var claimDateText = receivedEInvoice.Target.ClaimDate.IsEmpty()
                ? string.Empty : receivedEInvoice.Target.ClaimDate.ToSeirekiString("yyyy/MM/dd");
            // The order is sender registration number, claim date, then amount with tax. "N0"
            // gives group separators and no decimals, so 1234567 becomes "1,234,567" under a
            // culture that uses comma separators.
            return new string[] {
                receivedEInvoice.Target.SenderBusinessRegistrationNumber
                , claimDateText
                , receivedEInvoice.Target.AmountWithTax.ToString("N0") };
        }

        #endregion
    }
}
