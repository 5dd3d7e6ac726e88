using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の出力条件（色・その他の出力条件、出力方法ごとの条件（選んだ選択肢：０はモノクロ、ファイルの場所など））を保存するものです。
    /// </summary>
    [Serializable]
    public class BEPelrinixOutputCondition : OutputConditionEx
    {
    }
}
