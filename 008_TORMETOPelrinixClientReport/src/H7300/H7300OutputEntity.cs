namespace TORMETO.Pelrinix.Client.Report.H7300
{
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 出力用エンティティ
    /// </summary>
    public class H7300OutputEntity : BEH7300, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// The list is created once per entity and handed out by reference through AnyRowTypes, so
        /// callers add to it in place rather than replacing it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">コンバート元エンティティ</param>
        public H7300OutputEntity(BEH7300 target)
        {
            // Copies the converted entity's values into this instance. The printing-only
            // properties declared below are not part of that copy and stay unset until assigned.
            target.CopyTo(this);
        }

        /// <summary>
        /// ブックマーク用請求先コード
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark members only expose the billing customer code and names, so bookmarks
            // always follow SeikyusakiCode, SeikyusakiMei1 and SeikyusakiMei2.
            get { return this.SeikyusakiCode; }
        }
        /// <summary>
        /// ブックマーク用請求先名１
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.SeikyusakiMei1; }
        }
        /// <summary>
        /// ブックマーク用請求先名２
        /// </summary>
        public string BookMarkMei2
        {
            get { return this.SeikyusakiMei2; }
        }
        /// <summary>
        /// 納入先コード＋納入先名
        /// </summary>
        public string NonyusakiCodeMei { get; set; }
        /// <summary>
        /// 入金名称
        /// </summary>
        public string NyukinMei { get; set; }
        /// <summary>
        /// 入金種別
        /// </summary>
        public string NyukinSyubetsu { get; set; }
        /// <summary>
        /// 売上摘要2
        /// </summary>
        public string UriageMei2 { get; set; }
        /// <summary>
        /// 売上摘要3
        /// </summary>
        public string UriageMei3 { get; set; }
        /// <summary>
        /// 売上商品摘要2
        /// </summary>
        public string UriageSyohinMei2 { get; set; }
        /// <summary>
        /// 消費税摘要名称
        /// </summary>
        public string SyohizeiMei { get; set; }
        /// <summary>
        /// 手形番号
        /// </summary>
        public string TegataNo { get; set; }
        /// <summary>
        /// ヘッダー部の日付
        /// </summary>
        public IntDate HeadHizuke { get; set; }
        /// <summary>
        /// 決済手数料の文字
        /// </summary>
        public string KessaiFeeCaption { get; set; }
        /// <summary>
        /// 決済会社名
        /// </summary>
        public string KessaikaisyaMei { get; set; }
        /// <summary>
        /// 決済手数料の文字＋決済会社名
        /// </summary>
        public string KessaiFeeCaptionAndKaisyaMei { get; set; }
        /// <summary>
        /// 決済摘要名
        /// </summary>
        public string KessaiTekiyoMei { get; set; }
        /// <summary>
        /// 差引入金額の文字+決済日
        /// </summary>
        public string SashihikiNyukingakuCaptionAndKessaibi { get; set; }
        /// <summary>
        /// 内訳の文字
        /// </summary>
        public string ZeiUchiwakeCaption { get; set; }
        /// <summary>
        /// 内訳
        /// </summary>
        public string ZeiUchiwake { get; set; }
        /// <summary>
        /// 内訳
        /// </summary>
        public string ZeiUchiwake2 { get; set; }
        /// <summary>
        /// 内訳
        /// </summary>
        public string ZeiUchiwake3 { get; set; }
        /// <summary>
        /// RowType
        /// </summary>
        public string RowType { get; set; }
        /// <summary>
        /// 任意行になっているロウタイプのリストを返却する
        /// </summary>
        internal List<string> AnyRowTypes
        {
            // Returns the same list instance on every call, so a change made through one caller is
            // seen by all others.
            get { return this.m_AnyRowTypes; }
        }
    }
}
