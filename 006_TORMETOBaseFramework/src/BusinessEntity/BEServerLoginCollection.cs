using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>データベースサーバーのログインの並びです。</summary>
    [Serializable]
    public class BEServerLoginCollection : List<BEServerLogin>
    {
    }
}
