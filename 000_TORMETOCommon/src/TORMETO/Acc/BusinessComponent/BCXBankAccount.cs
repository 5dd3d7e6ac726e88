/*
 * Reads corporate bank accounts, pairing each with its related account record, and starts a sync
 * of the accounts' local cache.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 法人口座とその関連科目（[法人口座]・[法人口座関連科目]）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCXBankAccount : BusinessComponentBase
    {
        /// <summary>条件に合う法人口座を、関連科目（なければ null）と組にして返します。</summary>
        public virtual BusinessEntityResult<List<BEXBankAccount>> Find(BEBankAccountCondition condition)
        {
            var result = new BusinessEntityResult<List<BEXBankAccount>> { Target = new List<BEXBankAccount>() };
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The Japanese dictionary collation type is passed to the select together with the
            // caller's condition.
            List<BEBankAccount> bankAccounts = new DABankAccount().Select(condition, DatabaseCollationType.JapaneseDictionary);
            // All connection records are read once with an empty condition and matched in memory,
            // rather than queried per account.
            List<BEBankAccountConnectionKmk> connectionKmks = new DABankAccountConnectionKmk().Select(new BEBankAccountConnectionKmkCondition());
            foreach (BEBankAccount bankAccount in bankAccounts)
            {
                // List.Find takes the first record with this BankAccountId; with none the pair
                // holds null, and any further matches are ignored.
                result.Target.Add(new BEXBankAccount
                {
                    BankAccount = bankAccount,
                    BankAccountConnectionKmk = connectionKmks.Find(target => target.BankAccountId == bankAccount.Id),
                });
            }
            return result;
        }

        /// <summary>法人口座のローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The returned count comes directly from the data access layer.
            result.BusinessValue = new DABankAccount().SyncCache();
            return result;
        }
    }
}
