using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先マスターを読む条件です。
    /// </summary>
    [Serializable]
    public class BEMasterTmsCondition : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TorihikisakiCode { get; set; } = string.Empty;

        /// <summary>得意先コードの比べ方（いまは一致だけ）</summary>
        public WhereQueryOperator TorihikisakiCodeOperator { get; set; }

        /// <summary>部門の絞り込み</summary>
        public BumonOutputType BumonOutputType { get; set; }

        /// <summary>履歴も読むなら On</summary>
        public OnOffType IsWithHistory { get; set; }

        /// <summary>金融機関も読むなら On</summary>
        public OnOffType IsWithKinyuKikan { get; set; }

        /// <summary>休日も読むなら On</summary>
        public OnOffType IsWithKyujitsu { get; set; }

        /// <summary>請求先名も読むなら On</summary>
        public OnOffType IsWithSeikyusakiMei { get; set; }

        /// <summary>先方担当者も読むなら On</summary>
        public OnOffType IsWithSenpoTantosya { get; set; }

        /// <summary>締日名も読むなら On</summary>
        public OnOffType IsWithShimebiMei { get; set; }

        /// <summary>主担当者名も読むなら On</summary>
        public OnOffType IsWithSyuTantosyaMei { get; set; }

        /// <summary>得意先残高も読むなら On</summary>
        public OnOffType IsWithTokuisakiZandaka { get; set; }

        /// <summary>取引先区分名も読むなら On</summary>
        public OnOffType IsWithTorihikisakiKubunMei { get; set; }

        /// <summary>更新者名も読むなら On</summary>
        public OnOffType IsWithUpdateUserName { get; set; }

        /// <summary>予備項目も読むなら On</summary>
        public OnOffType IsWithYobiKomoku { get; set; }
    }
}
