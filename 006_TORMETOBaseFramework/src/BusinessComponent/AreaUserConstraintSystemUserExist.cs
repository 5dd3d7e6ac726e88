/*
 * Area-user constraint that looks up the system user whose ID equals Target.UserId and records
 * error 007 when RetrieveSystemUser finds none. The error message includes that ID and a second
 * line. The message is static readonly rather than const because it concatenates
 * Environment.NewLine, which is not a compile-time constant.
 */
using System;
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー情報制約「指定したシステムユーザーが存在する」クラスです。
    /// </summary>
    /// <remarks>
    /// システムユーザーに登録しようとしている領域ユーザーのユーザーIDに対応した
    /// システムユーザーが、領域ユーザーを操作する前に存在しているかどうか
    /// （他の管理者ユーザーによって削除されていないか）をチェックします。
    ///
    /// 「このクラスでは、システムユーザーが存在するかだけをチェックし、
    /// 領域ユーザーを操作する権限があるかどうかはここでは制約を追加しません」
    /// という説明の上で制約をメソッドコンテキストに追加してください。
    /// </remarks>
    internal class AreaUserConstraintSystemUserExist : IBusinessConstraint
    {
        /// <summary>
        /// 背景エラーコードです。
        /// </summary>
        private const string ErrorCode = "007";

        /// <summary>
        /// 領域ユーザーのユーザーIDに対応したシステムユーザーが
        /// 存在していない場合に出力されるエラーメッセージを指定します。
        /// </summary>
        private static readonly string ErrorMessage
            = "ユーザーID '{0}' のシステムユーザーは存在しませんでした。"
            + Environment.NewLine
            + "他の管理者ユーザーによって削除された可能性があります。";

        /// <summary>
        /// 「指定したシステムユーザーが存在する」制約のクラスです。
        /// </summary>
        public AreaUserConstraintSystemUserExist()
            : base()
        {
        }

        /// <summary>
        /// 「指定したシステムユーザーが存在する」をチェックします。
        /// </summary>
        /// <param name="methodContext">制約違反時にエラー情報を登録します。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = methodContext as BCCommonAreaUserMethodContext;

            string userId = context.Target.UserId;
            // The lookup follows the Target being written, not Source. A false return is the only
            // path to the error.
            if (!context.RetrieveSystemUser(userId))
            {
                //指定のユーザーIDに対応したシステムユーザーが存在しない

                string errorMessage = string.Format(ErrorMessage, userId);
                methodContext.SetConstraintError(ErrorCode, errorMessage);
                //Exceptionを送出しない。画面上に制約エラーのメッセージを投げ帰さないといけないので・・
                //処理は中断されないが、メソッド末尾に
                //methodContext.CheckConstraintsメソッドで制約を実行して、
                //エラーだったら、（BusinessResultではなくExceptionを使って画面まで中断させずに）
                //メソッドから基本リターンを返すようにすてください。
            }
        }
    }
}
