/*
 * Reads and updates program configuration rows through DAProgramConfiguration. Each method opens a
 * data session before any data access and wraps its outcome in a BusinessEntityResult. Find reads
 * from the session's own data area. FindPrevious first reads the company row in the current
 * session, and only then opens a new session on the area named by PreviousAreaName. Modify runs
 * inside a transaction and reports a lost update as an error status instead of throwing.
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
    /// [プログラム構成] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCProgramConfiguration : BusinessComponentBase
    {
        /// <summary>ログオン中のデータ領域のプログラム構成を検索します。</summary>
        public virtual BusinessEntityResult<List<BEProgramConfiguration>> Find(BEProgramConfigurationCondition beCondition)
        {
            var result = new BusinessEntityResult<List<BEProgramConfiguration>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAProgramConfiguration().Select(beCondition);
            return result;
        }

        /// <summary>前年度領域（会社情報の前年度領域名）のプログラム構成を検索します。前年度領域がないときは空です。</summary>
        public virtual BusinessEntityResult<List<BEProgramConfiguration>> FindPrevious(BEProgramConfigurationCondition beCondition)
        {
            var result = new BusinessEntityResult<List<BEProgramConfiguration>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The company row is read in the session opened above, and the area name it holds is
            // the one the new session is opened on.
            BEComp beComp = new DAComp().Select(false, false).FirstOrDefault();
            // A missing company row or an empty area name gives an empty list, not an error, so
            // callers treat "no previous area" like "no rows".
            if (beComp == null || string.IsNullOrEmpty(beComp.PreviousAreaName))
            {
                result.Target = new List<BEProgramConfiguration>();
                return result;
            }

            // AlwaysNewOpen opens a fresh session on the named area even though one is already
            // open. No transaction is started because only a read follows.
            OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None, beComp.PreviousAreaName);
            result.Target = new DAProgramConfiguration().Select(beCondition);
            return result;
        }

        /// <summary>プログラム構成を更新します。更新日時が変わっていたときはエラーです。</summary>
        public virtual BusinessEntityResult<BEProgramConfiguration> Modify(BEProgramConfiguration beProgramConfiguration)
        {
            var result = new BusinessEntityResult<BEProgramConfiguration>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            result.Target = new DAProgramConfiguration().Update(beProgramConfiguration, out updatedCount);
            // Zero updated rows means the row was changed or removed elsewhere. Target has already
            // been set from Update in that case too.
            if (updatedCount == 0)
            {
                result.Status = BusinessStatus.Error;
                result.ErrorMessage = "プログラム構成は他の処理で更新または削除されています。";
            }
            return result;
        }
    }
}
