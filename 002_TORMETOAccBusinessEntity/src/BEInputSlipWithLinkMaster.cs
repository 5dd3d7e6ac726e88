/*
 * Pairs an input slip with a list of BEEDocLink entries and validates the pair. Validate gathers
 * every check failure into one message instead of stopping at the first, GetInvalidMessage returns
 * that text afterwards, and Clone and CopyTo defer to BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Text;

    public class BEInputSlipWithLinkMaster : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Text from the last failing Validate call; empty until one fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        public BEInputSlip InputSlip
        {
            get; set;
        }

        /// <summary>
        /// Starts as an empty list and is not examined by Validate.
        /// </summary>
        public List<BEEDocLink> EDocLinkList { get; set; } = new List<BEEDocLink>();

        /// <summary>
        /// 入力チェックエラーメッセージを取得
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// インスタンスの入力チェック
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // 入力チェックNG理由格納用文字列
            StringBuilder invalidReasons = new StringBuilder();

            // InputSlip
            try
            {
                // A TormetoBEException here is recorded as one line rather than propagated, so the
                // remaining checks still run.
                EntityValidator.CheckNull(this.InputSlip);
            }
            catch (TormetoBEException ex)
            {
                invalidReasons.AppendLine(ex.Message);
            }

            if (null != this.InputSlip)
            {
                // InputSlipの入力チェック
                if (!this.InputSlip.Validate())
                {
                    invalidReasons.AppendLine(this.InputSlip.GetInvalidMessage());
                }
            }

            // Any collected line makes the instance invalid; e.g. an InputSlip failing its own
            // Validate leaves its message here and false is returned.
            if (0 < invalidReasons.Length)
            {
                this.m_InvalidMessage = invalidReasons.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// インスタンス生成(値のコピー)
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEInputSlipWithLinkMaster obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// インスタンス生成(値のコピー)
        /// </summary>
        /// <returns></returns>
        public new BEInputSlipWithLinkMaster Clone()
        {
            return (BEInputSlipWithLinkMaster)base.Clone();
        }
    }
}
