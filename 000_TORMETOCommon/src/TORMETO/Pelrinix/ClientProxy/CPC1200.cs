/*
 * Reads the company name for a report type. Receipts are sent to BCH6200, which supplies the
 * company's name and phone number, and every other type goes to BCC1200.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 社名登録のクライアントプロキシです。
    /// </summary>
    public class CPC1200 : CPPelrinixBase
    {
        /// <summary>
        /// 帳票の種類の社名を読みます。
        /// </summary>
        public virtual BusinessEntityResult<BESyamei> Find(string callerId, BESyameiCondition condition)
        {
            // The condition is cloned before dispatch, so neither business component gets the
            // caller's object.
            BESyameiCondition target = (BESyameiCondition)condition.Clone();
            if (target.Type == BESyameiCondition.SyameiType.Ryosyusyo)
            {
                // 領収書の社名は会社の情報（社名・電話番号）です
                return this.Invoke(callerId, () => new BCH6200().FindSyamei(target));
            }
            // Every type other than receipts reads the registered company name.
            return this.Invoke(callerId, () => new BCC1200().Find(target));
        }
    }
}
