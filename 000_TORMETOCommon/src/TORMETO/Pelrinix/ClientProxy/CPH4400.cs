using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 納品書発行（H4400）の印刷条件のクライアントプロキシ（保存条件はこのプログラムのもの）
    /// </summary>
    public class CPH4400 : CPPelrinixBase
    {
    }
}
