/*
 * Helpers shared by master business components. Lock asks BCExclusiveRecord for an exclusive
 * record. Each error helper sets Error status, builds the error code from the function, the error
 * type and the component code, and writes a message with the master's name. They return the same
 * result object, so callers can return the helper call directly.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// マスタのビジネス コンポーネントが共通で使う、レコードのロックとエラーの結果です。
    /// </summary>
    internal static class MasterRecordTools
    {
        /// <summary>マスタのレコードをロックして、結果（ロックした排他制御レコード、他でロック中なら null）を返します。</summary>
        public static BIExclusiveRecordResult Lock(string name, int id)
        {
            // A new BCExclusiveRecord is created on each call; the record key is the master name
            // with the target id.
            return new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = name, TargetId = id });
        }

        /// <summary>他のユーザーが削除した（見つからない）ことの結果です。</summary>
        public static T HasBeenDeleted<T>(T result, FunctionType function, string code, string masterName) where T : BusinessResult
        {
            // Mutates and returns the given result; Target and other fields are left as they were.
            result.Status = BusinessStatus.Error;
            result.ErrorCode = ErrorCode.GetErrorCodeString(function, ErrorType.Exist, code);
            result.ErrorMessage = string.Format("指定した{0}は他のユーザーによって削除されています。", masterName);
            return result;
        }

        /// <summary>他のユーザーが変更した（更新できなかった）ことの結果です。</summary>
        public static T HasBeenEdit<T>(T result, FunctionType function, string code, string masterName) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            // Differs from HasBeenDeleted only by ErrorType.NotUpdate and the message, so callers
            // can tell an update conflict from a deleted record.
            result.ErrorCode = ErrorCode.GetErrorCodeString(function, ErrorType.NotUpdate, code);
            result.ErrorMessage = string.Format("指定した{0}は他のユーザーによって変更されています。", masterName);
            return result;
        }

        /// <summary>他のロックのため取得できないことの結果です。</summary>
        public static T Locked<T>(T result, FunctionType function, string code, string masterName) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            // Uses ErrorType.Lock, which separates a record held elsewhere from one changed or
            // deleted.
            result.ErrorCode = ErrorCode.GetErrorCodeString(function, ErrorType.Lock, code);
            result.ErrorMessage = string.Format("指定した{0}は他で変更中です。", masterName);
            return result;
        }

        /// <summary>コードが他と重なることの結果です。</summary>
        public static T CodeNotUnique<T>(T result, FunctionType function, string code, string masterName) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            // Uses ErrorType.CodeUnique; the code argument is the component code, not the
            // duplicated master code.
            result.ErrorCode = ErrorCode.GetErrorCodeString(function, ErrorType.CodeUnique, code);
            result.ErrorMessage = string.Format("このコードの{0}はすでに登録されています。", masterName);
            return result;
        }
    }
}
