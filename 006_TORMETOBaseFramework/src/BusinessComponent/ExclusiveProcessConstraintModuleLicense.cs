/*
 * Stops a program from starting when the number of users of its module would exceed the module's
 * licensed count. It looks up the program in ProgramDictionary and exits early when the program
 * has no module or when the system info lacks either the ModuleRequired or the ModuleCal option.
 * It then sums the CAL counts of valid entries for that module. Distinct user and computer pairs
 * are counted across running processes of the same module, together with the caller's own
 * temporary process. Error 303 is set when that count exceeds the CAL count.
 */
using System;
using System.IO;
using System.Linq;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.BaseFramework.BusinessComponent
{
    // モジュールライセンス違反チェック
    internal class ExclusiveProcessConstraintModuleLicense : IBusinessConstraint
    {

        private const string ErrorCode = "303";

        //************************************************************
        /// <summary>
        /// 個々の制約内容について、その制約の条件に該当するかを検査するメソッドです。
        /// 全体業務が　IBCProcCondition を実装する場合は
        /// 下記内容を参考として、制約チェック内容を実装します。
        /// </summary>
        //************************************************************
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // A context of any other type becomes null here, which leads to the missing-program
            // exception below.
            var context = methodContext as BCExclusiveProcessMethodContext;

            // 指定された処理
            var programId = context?.Target?.ProgramId;
            if (string.IsNullOrEmpty(programId))
            {
                throw new TormetoBCException("処理IDが不明です。");
            }

            // 指定された処理のディクショナリ情報を取得
            var beProgram = ProgramDictionary.Find(programId);
            if (string.IsNullOrEmpty(beProgram?.Module))
            {
                // Programs that belong to no module are never restricted by this check.
                return;
            }

            // システム情報を取得
            var response = BCCommonFactory.Instance.CreateBCCommonSystem().GetSystemInfo();
            if (response.Status == BusinessStatus.Error)
            {
                throw new TormetoBCException("システム情報の取得に失敗しました。");
            }
            var beSystemInfo = response.Target;

            // モジュールライセンス判定のオプションが有効でない場合はエラーにしない
            if (!beSystemInfo.ContainsAppOption("ModuleRequired") ||
                !beSystemInfo.ContainsAppOption("ModuleCal"))
            {
                // Both options must be present for the check to apply.
                return;
            }

            // モジュールのCAL数（なかったら0）
            var calCount = beSystemInfo.AppModules
                .Where(x => x.ModuleName == beProgram.Module && x.Status == EditionStatus.Valid)
                .Sum(x => x.CalCount);
            // Starts at 1 for the caller, so a module with a CAL count of 0 always fails the check
            // below.
            var usingUsers = 1;
            if (0 < calCount)
            {
                // 非限定モジュールライセンスで有効期限切れ前の場合は、指定されたモジュールを使用している他ユーザーを取得
                var beProcesses = context.FindAll();
                var beTempProcess = context.CreateTempProcess(programId);
                // ブラウザタブ単位の排他をしないため、処理単位でユーザーをカウント
                usingUsers = beProcesses
                    .Where(x => ProgramDictionary.Find(x.ProgramId)?.IsSameModule(beProgram) ?? false)
                    .Select(x => new { x.UserId, x.ComputerName })
                    .Union(new[] { new { beTempProcess.UserId, beTempProcess.ComputerName } })
                    .Count();
            }
            // For example, a CAL count of 2 with 3 counted users sets the error.
            if (calCount < usingUsers)
            {
                // Falls back to the generic text when no caption can be found.
                string moduleCaption = GetModuleCaption(beProgram.AppId, beProgram.Module) ?? "このモジュール";

                methodContext.SetConstraintError(
                    ErrorCode,
                    string.Format("{0} ライセンスを超えるユーザーは、'{1}' 固有の処理を起動できません。", calCount, moduleCaption));
            }
        }

        /// <summary>
        /// 指定アプリケーションのメニュー定義ファイルから
        /// 指定モジュールのキャプションを取得します。
        /// </summary>
        protected virtual string GetModuleCaption(string appId, string module)
        {
            var directory = Tool.FindScriptDirectory(null);
            // Reads "TORMETO.Menu.config" from the application's subfolder under the script
            // directory. A null directory gives a relative path.
            var path = System.IO.Path.Combine(directory ?? string.Empty, appId, "TORMETO.Menu.config");
            if (!File.Exists(path))
            {
                return null;
            }

            var reader = new MenuConfigReader(path);
            // Returns the caption of the first module with a matching name, or null if there is
            // none.
            return reader.LoadApplicationInfo().AppModules
                .FirstOrDefault(x => x.Name == module)
                ?.Caption;
        }
    }
}
