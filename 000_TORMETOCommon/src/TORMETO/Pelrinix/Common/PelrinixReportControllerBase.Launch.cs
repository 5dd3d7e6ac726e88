/*
 * Gives other code the current condition and a pass-through to the launcher. GetCurrentCondition
 * returns the live object held in ConditionCollection, so changes made through it change the
 * selected title's condition.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票から他のプログラム（元の伝票の入力など）を起動する窓口と、画面の固有キーです。
    /// </summary>
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>画面の場所などを覚えるフォルダの名前（画面の固有キー）</summary>
        public string InitialDirectoryKey { get; set; }

        /// <summary>選んでいるタイトルの印刷条件</summary>
        public T GetCurrentCondition()
        {
            return this.CurrentCondition;
        }

        /// <summary>
        /// ランチャーから他のプログラムを起動し、キー（伝票のIDなど）を渡します。
        /// </summary>
        /// <param name="programId">プログラムID</param>
        /// <param name="invocationState">渡すキー</param>
        /// <param name="chained">呼び出し元と連動させるなら true</param>
        public ClientLaunchResult CallLaunchClient(string programId, object invocationState, bool chained)
        {
            // Each call builds a new ClientInfo from the main form before launching.
            return this.ClientInfo.LaunchClient(programId, invocationState, chained);
        }
    }
}
