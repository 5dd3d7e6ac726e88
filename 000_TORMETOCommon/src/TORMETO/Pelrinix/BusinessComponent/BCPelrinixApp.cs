/*
 * Loads and saves a report program's saved conditions by caller ID. GetProgramId maps the caller
 * ID to a program ID and passes it to LoadShared or SaveShared, so callers that resolve to the
 * same program ID share one set of saved conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票プログラムの保存条件（共通設定）を読み書きするビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public partial class BCPelrinixApp : ContextBoundObject
    {
        /// <summary>
        /// 呼出元IDの持つプログラムID（なければ呼出元ID そのもの）。保存条件はプログラムごとです。
        /// </summary>
        private static string GetProgramId(string callerId)
        {
            string programId;
            // When the parsed caller settings have no ProgramId entry, the caller ID text itself
            // becomes the key.
            return CallerIdSettings.Parse(callerId).TryGetValue("ProgramId", out programId) ? programId : callerId;
        }

        /// <summary>
        /// プログラムの保存条件を条件番号の順に読みます。保存されていなければ空のリストです。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEAMC>> Load(string callerId)
        {
            return this.LoadShared(GetProgramId(callerId));
        }

        /// <summary>
        /// プログラムの保存条件を置き換えます。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult Save(string callerId, List<BEAMC> amcList)
        {
            return this.SaveShared(GetProgramId(callerId), amcList);
        }
    }
}
