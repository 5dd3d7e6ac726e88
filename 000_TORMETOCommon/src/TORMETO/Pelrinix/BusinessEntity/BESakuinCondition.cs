using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 索引（締日・締日の期間の履歴）の検索条件です。
    /// </summary>
    [Serializable]
    public class BESakuinCondition : BusinessEntityBase
    {
        /// <summary>業務（売上・支払）</summary>
        public PelrinixKanApplicationType SystemKubun { get; set; }

        /// <summary>締日</summary>
        public short Shimebi { get; set; }

        /// <summary>読む件数（0 なら全件）</summary>
        public int HyojiKensu { get; set; }

        /// <summary>部門の参照の制限の扱い</summary>
        public BumonOutputType BumonOutputType { get; set; }
    }
}
