/*
 * Constraint for a BCCommonProgramLevelMethodContext that validates ProgramIds before permissions
 * are read. The list must be non-empty, contain no null or empty ids and no duplicates, and each
 * id must be found in ProgramDictionary with target type None, Func or Ploe. The first three
 * failures throw InvalidOperationException. An unknown id or any other target type throws
 * TormetoBCException with the id and the context's error code. The cast to
 * BCCommonProgramLevelMethodContext throws InvalidCastException for any other context type.
 */
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 例外が存在することを確認するチェッククラスです。
    /// </summary>
    internal class ProgramLevelExceptionConstraintExist : IBusinessConstraint
    {
        /// <summary>
        /// {0} is the rejected id and {1} is the method context's ExceptionErrorCode.
        /// </summary>
        const string ErrorMessage = "指定した処理または機能ID '{0}' は登録されていません。({1})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            if (((BCCommonProgramLevelMethodContext)methodContext).ProgramIds.Any() == false)
            {
                throw new System.InvalidOperationException("処理レベルの処理または機能IDが指定されていません。");
            }
            if (((BCCommonProgramLevelMethodContext)methodContext).ProgramIds.Any(x => string.IsNullOrEmpty(x)))
            {
                throw new System.InvalidOperationException("処理レベルの処理または機能IDに、null または空文字列が含まれています。");
            }
            // Duplicates are found by exact string match, so ["A", "A"] fails here before any
            // dictionary lookup, while "A" and "a" pass.
            if (((BCCommonProgramLevelMethodContext)methodContext).ProgramIds.GroupBy(x => x).Where(x => 1 < x.Count()).Any())
            {
                throw new System.InvalidOperationException("処理レベルの処理または機能IDに、重複する値が含まれています。");
            }
            foreach (var programId in ((BCCommonProgramLevelMethodContext)methodContext).ProgramIds)
            {
                var target = TORMETO.BaseFramework.DB.ProgramDictionary.Find(programId);
                // An id missing from the dictionary becomes a null nullable, which matches no case
                // and so falls through to default, the same as an unlisted target type.
                switch (target == null ? (ProgramTargetType?)null : target.TargetType)
                {
                    case ProgramTargetType.None:
                    // 各機能だったら何もしない ２次メニュー以下は不許可を維持
                    case ProgramTargetType.Func:
                    // 機能ID救済括りだったら何もしない
                    case ProgramTargetType.Ploe:
                        break;

                    default:
                        throw new TormetoBCException(string.Format(ErrorMessage, programId, methodContext.ExceptionErrorCode));
                }
            }
        }
    }
}
