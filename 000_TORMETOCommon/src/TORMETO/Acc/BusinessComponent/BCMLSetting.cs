/*
 * Reads bank-account and credit-card settings. Both are stored as external master relational
 * settings and are told apart by ExternalMasterType. SelectSettings loads all rows of one type
 * sorted by Id. FindBank and FindCard wrap each row in its typed entity and then filter in memory
 * by the condition. A null condition returns every setting of that type, and each single filter is
 * skipped when its operator is NONE.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [MoneyLook銀行口座設定][MoneyLookクレジットカード設定]（外部マスタ関連設定の MLBank / MLCard）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCMLSetting : BusinessComponentBase
    {
        /// <summary>条件（ID、SystemId、仕訳受入の可否）に合う銀行口座設定を ID 順に返します。</summary>
        public virtual BusinessEntityResult<List<BEMLBankSetting>> FindBank(BEMLBankSettingCondition condition)
        {
            var result = new BusinessEntityResult<List<BEMLBankSetting>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The typed wrapper is built before filtering because Id, MLAccountId.SystemId and
            // UsingJournalReceive are read from it. Any operator other than NONE is treated as an
            // equality test. For example, IdOperator Equal with Id 3 keeps only the setting whose
            // Id is 3, and the other two filters still apply unless their operators are NONE.
            result.Target = SelectSettings(ExternalMasterType.MLBank)
                .Select(setting => new BEMLBankSetting(setting))
                .Where(bank => condition == null
                    || ((condition.IdOperator == WhereQueryOperator.NONE || bank.Id == condition.Id)
                        && (condition.SystemIdOperator == WhereQueryOperator.NONE || bank.MLAccountId.SystemId == condition.SystemId)
                        && (condition.UsingJournalReceiveOperator == WhereQueryOperator.NONE || bank.UsingJournalReceive == condition.UsingJournalReceive)))
                .ToList();
            return result;
        }

        /// <summary>条件（ID、SystemId、仕訳受入の可否）に合うクレジットカード設定を ID 順に返します。</summary>
        public virtual BusinessEntityResult<List<BEMLCardSetting>> FindCard(BEMLCardSettingCondition condition)
        {
            var result = new BusinessEntityResult<List<BEMLCardSetting>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Applies the same filter as FindBank, here to card settings.
            result.Target = SelectSettings(ExternalMasterType.MLCard)
                .Select(setting => new BEMLCardSetting(setting))
                .Where(card => condition == null
                    || ((condition.IdOperator == WhereQueryOperator.NONE || card.Id == condition.Id)
                        && (condition.SystemIdOperator == WhereQueryOperator.NONE || card.MLAccountId.SystemId == condition.SystemId)
                        && (condition.UsingJournalReceiveOperator == WhereQueryOperator.NONE || card.UsingJournalReceive == condition.UsingJournalReceive)))
                .ToList();
            return result;
        }

        /// <summary>
        /// Sorting by Id here gives both Find methods their ID order, because the later Select and
        /// Where keep that order.
        /// </summary>
        private static List<BEExternalMasterRelationalSetting> SelectSettings(ExternalMasterType type)
        {
            return new DAExternalMasterRelationalSetting().Select(new BEExternalMasterRelationalSettingCondition
            {
                ExternalMasterType = type,
                ExternalMasterTypeOperator = WhereQueryOperator.Equal,
            }).OrderBy(setting => setting.Id).ToList();
        }
    }
}
