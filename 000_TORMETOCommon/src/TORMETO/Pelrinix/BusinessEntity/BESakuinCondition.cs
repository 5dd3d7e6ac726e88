using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 索引（締日・締日の履歴）を読む条件です。
    /// </summary>
    [Serializable]
    public class BESakuinCondition : BusinessEntityBase
    {
        /// <summary>締日のシステム（得意先・仕入先）</summary>
        public PelrinixKanApplicationType SystemKubun { get; set; }

        /// <summary>締日</summary>
        public short Shimebi { get; set; }

        /// <summary>部門の絞り込み</summary>
        public BumonOutputType BumonOutputType { get; set; }

        /// <summary>読む件数（0 なら全部）。締日の履歴は新しい順です。</summary>
        public int HyojiKensu { get; set; }
    }
}
