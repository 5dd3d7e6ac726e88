/*
 * Creates a new CPProgramConfiguration on every Create call; no instance is cached or shared.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [プログラム構成] のクライアント プロキシを作成します。
    /// </summary>
    public class CPProgramConfigurationFactory
    {
        public static CPProgramConfiguration Create()
        {
            return new CPProgramConfiguration();
        }
    }
}
