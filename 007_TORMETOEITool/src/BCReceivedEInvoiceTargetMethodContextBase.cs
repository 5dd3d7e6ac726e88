/*
 * Shared base for the received e-invoice target method contexts, built on the multiple-key entity
 * context. It stores the method code and supplies the entity name and the lock name. Retrieve
 * loads the stored row for a key by selecting on the registration number taken from the key's
 * first string and the area user id taken from its first int. It sets Source to the first row
 * found and reports whether any row matched.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象ビジネスコンポーネント：メソッドコンテキスト基底クラス
    /// </summary>
    internal class BCReceivedEInvoiceTargetMethodContextBase : BCMultipleKeyEntityMethodContext
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="result"></param>
        /// <param name="methodCode"></param>
        public BCReceivedEInvoiceTargetMethodContextBase(BusinessResult result, string methodCode)
            : base(result)
        {
            this.MethodCode = methodCode;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "受信対象デジタルインボイス";
            }
        }

        /// <summary>
        /// ロック名称
        /// </summary>
        public override string LockName
        {
            get
            {
                return "ReceivedEInvoiceTarget";
            }
        }

        /// <summary>
        /// 主キービジネスコンポーネント取得用クラスに会社IDがありません
        /// 引き数から生成しています。
        /// </summary>
        public override bool Retrieve(MultipleKey multipleKey, bool forUpdate)
        {
            // A missing IntKey1 becomes 0 through GetValueOrDefault, so the lookup then searches
            // with area user id 0.
            List<BEReceivedEInvoiceTarget> businessList = DAFactory.Instance.CreateDAReceivedEInvoiceTarget().Select(new BEReceivedEInvoiceTargetCondition()
            {
                BusinessRegistrationNumber = multipleKey.StringKey1,
                AreaUserId = multipleKey.IntKey1.GetValueOrDefault()
            }, forUpdate);
            if (businessList.Count < 1)
                return false;
            // If several rows match, only the first is kept as Source.
            this.Source = businessList[0];
            return true;
        }

        /// <summary>
        /// ロック取得ミス詳細取得
        /// </summary>
        /// <returns></returns>
        public override string GetLockDetails()
        {
            // When Target is null or is not a BEReceivedEInvoiceTarget, the null-conditional
            // yields null, and the text is just the entity name followed by a space.
            return "受信対象デジタルインボイス " + (this.Target as BEReceivedEInvoiceTarget)?.BusinessRegistrationNumber;
        }

        protected class DbConstraints
        {
            /// <summary>
            /// This is the name of the primary-key constraint that the create context compares
            /// against DuplicateKeyConstraintException.Constraint.
            /// </summary>
            public const string PK_ReceivedEInvoiceTarget = "PK_ReceivedEInvoiceTarget";
        }
    }
}
