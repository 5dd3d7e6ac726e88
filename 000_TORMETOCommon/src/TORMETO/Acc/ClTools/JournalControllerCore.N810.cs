/*
 * Reads the company ahead of startup so that the startup check, profile loading and form creation
 * can read XComp before the masters load, possibly on another thread. A company already loaded is
 * kept, and a failed read leaves XComp null without any message.
 */
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalControllerCore
    {
        /// <summary>
        /// 起動の確認（ConfirmStartup）、プロファイルの読み込みと画面の作成が会社（XComp）を見るので、
        /// マスタ（非同期のときは別スレッド）を読む前に会社を読みます。読めなければ何もしません（マスタの読み込みで知らせます）。
        /// </summary>
        protected void LoadCompForStartup()
        {
            if (this.XComp != null)
            {
                return;
            }
            var compResult = CPXCompFactory.Create().GetCache(this.ClientInfo.CallerId);
            // The error is dropped here on purpose, because the later master load reads the
            // company again and reports its own failure.
            if (compResult.Status != BusinessStatus.Error)
            {
                this.XComp = compResult.Target;
            }
        }
    }
}
