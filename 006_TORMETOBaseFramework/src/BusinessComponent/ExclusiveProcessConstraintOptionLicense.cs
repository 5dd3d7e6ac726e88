/*
 * Stops a program from starting when users of its additional (option) license would exceed that
 * license's CAL count. It looks up the program's option license id and resolves it to an
 * application id and option index through the license template. It then reads the CAL count from
 * the common system component. Distinct user and computer pairs among processes sharing that
 * option are counted, together with the caller's temporary process, and error 302 is set when the
 * count exceeds the CAL count.
 */
using System.Linq;
using System;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 追加ライセンス違反チェック
    /// </summary>
    internal class ExclusiveProcessConstraintOptionLicense : IBusinessConstraint
    {
        private const string ErrorCode = "302";
        private const string ErrorMessage =
            "{0} ライセンスを超えるユーザーは、追加ライセンスにより有効となっている処理を起動できません。";

        //************************************************************
        /// <summary>
        /// 個々の制約内容について、その制約の条件に該当するかを検査するメソッドです。
        /// 全体業務が　IBCProcCondition を実装する場合は
        /// 下記内容を参考として、制約チェック内容を実装します。
        /// </summary>
        /// <remarks>この制約違反チェックでは、処理単位（プログラムIDの単位）でユーザーをカウントします。</remarks>
        //************************************************************
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // A context of another type turns into a missing program id below, which throws.
            var context = methodContext as BCExclusiveProcessMethodContext;

            // 指定された処理
            var programId = context?.Target?.ProgramId;
            if (string.IsNullOrEmpty(programId))
            {
                throw new TormetoBCException("処理IDが不明です。");
            }
            var beProgram = ProgramDictionary.Find(programId);
            // Programs without an option license are not restricted.
            if (string.IsNullOrEmpty(beProgram?.OptionLicenseId))
            {
                return;
            }

            // 追加ライセンステンプレート情報取得
            var templateInfo =
                BECommonEditionInfo.FindOptionLicenseTemplate(beProgram.OptionLicenseId);
            // An option id with no known template is treated as a failure rather than being
            // skipped.
            if (templateInfo == null)
            {
                throw new TormetoBCException("追加ライセンス '" + beProgram.OptionLicenseId + "' は不明です。");
            }
            var appId = templateInfo.Item1;
            var optionIndex = templateInfo.Item2.Index;
            // 指定された処理の追加ライセンスのCAL数を取得
            var response = 
                BCCommonFactory.Instance.CreateBCCommonSystem()
                    .GetOptionCalCount(appId, optionIndex);
            if (response.Status == BusinessStatus.Error)
            {
                throw new TormetoBCException("追加ライセンスCAL数の取得に失敗しました。");
            }

            // 追加ライセンスのCAL数（なかったら0）
            var calCount = response.BusinessValue;

            // 非限定追加ライセンスを使用する場合は、追加ライセンス指定の他ユーザーを取得
            var usingUsers = 1;
            // With a CAL count of 0 the default of 1 user is kept, so the error is always set.
            if (0 < calCount)
            {
                var beProcesses = context.FindAll();
                var beTempProcess = context.CreateTempProcess(programId);
                // ブラウザタブ単位の排他をしないため、処理単位でユーザーをカウント
                usingUsers = beProcesses
                    .Where(x => (ProgramDictionary.Find(x.ProgramId) ?? BEProgram.Null).IsSameOption(beProgram))
                    .Select(x => new { x.UserId, x.ComputerName })
                    .Union(new[] { new { beTempProcess.UserId, beTempProcess.ComputerName } })
                    .Count();
            }
            // 追加ライセンス指定のかかった処理を起動しているユーザー数が CAL 数を超えている場合にエラーとする
            if (calCount < usingUsers)
            {
                // For example, a CAL count of 1 with 2 distinct users in use sets error 302.
                methodContext.SetConstraintError(
                    ErrorCode,
                    string.Format(ErrorMessage, calCount));
            }
        }
    }
}
