using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 余白グループの種類（どの伝票の様式の組か）です。
    /// </summary>
    public enum YoshiGroupType : short
    {
        /// <summary>納品書・領収書</summary>
        Nohinryosyuusyo = 1,
        /// <summary>請求書</summary>
        Seikyusyo = 2,
    }
}
