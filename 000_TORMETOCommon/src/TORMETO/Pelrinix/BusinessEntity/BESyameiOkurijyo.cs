using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状に依頼主として印字する社名（５行）です。
    /// </summary>
    [Serializable]
    public class BESyameiOkurijyo : BESyameiDetail
    {
    }
}
