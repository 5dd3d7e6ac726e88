using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先マスターの検索条件です（IsWith… は付けて読む情報の指定）。
    /// </summary>
    [Serializable]
    public class BEMasterRmsCondition : BusinessEntityBase
    {
        /// <summary>仕入先コード</summary>
        public string TorihikisakiCode { get; set; }

        /// <summary>仕入先コードの比べ方（None なら全件）</summary>
        public WhereQueryOperator TorihikisakiCodeOperator { get; set; }

        /// <summary>部門の参照の制限の扱い</summary>
        public BumonOutputType BumonOutputType { get; set; }

        /// <summary>履歴を付ける</summary>
        public OnOffType IsWithHistory { get; set; }
        /// <summary>金融機関を付ける</summary>
        public OnOffType IsWithKinyuKikan { get; set; }
        /// <summary>休日を付ける</summary>
        public OnOffType IsWithKyujitsu { get; set; }
        /// <summary>請求先名を付ける</summary>
        public OnOffType IsWithSeikyusakiMei { get; set; }
        /// <summary>先方担当者を付ける</summary>
        public OnOffType IsWithSenpoTantosya { get; set; }
        /// <summary>締日名を付ける</summary>
        public OnOffType IsWithShimebiMei { get; set; }
        /// <summary>仕入先残高を付ける</summary>
        public OnOffType IsWithShiresakiZandaka { get; set; }
        /// <summary>主担当者名を付ける</summary>
        public OnOffType IsWithSyuTantosyaMei { get; set; }
        /// <summary>取引先区分名を付ける</summary>
        public OnOffType IsWithTorihikisakiKubunMei { get; set; }
        /// <summary>更新者名を付ける</summary>
        public OnOffType IsWithUpdateUserName { get; set; }
        /// <summary>予備項目を付ける</summary>
        public OnOffType IsWithYobiKomoku { get; set; }
    }
}
