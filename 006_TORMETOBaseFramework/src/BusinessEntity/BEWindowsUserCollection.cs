using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>Windows のユーザーの一覧です。</summary>
    [Serializable]
    public class BEWindowsUserCollection : List<BEWindowsUser>
    {
    }
}
