namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積書（H2200）のクライアントプロキシです（保存条件の読み書き）。
    /// </summary>
    public class CPH2200 : CPPelrinixBase
    {
    }
}
