using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 「支払承認チェックリスト」出力エンティティクラスです。
    /// </summary>
    public class S7300OutputEntity : BES7300, IPelrinixBookMarkOutputEntity
    {
        #region コンストラクタ

        /// <summary>
        /// 「支払承認チェックリスト」出力エンティティの新しいインスタンスを初期化します。
        /// </summary>
        public S7300OutputEntity(BES7300 target)
        {
            // 継承前の基本情報項目に値をセット！
            target.CopyTo(this);
        }

        #endregion

        #region ブックマーク対応プロパティ
        /// <summary>
        /// 仕入先コードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark code and names come from the payee fields inherited from BES7300, so
            // they only hold values after the constructor's CopyTo has run.
            get { return this.ShiharaisakiCode; }
        }

        /// <summary>
        /// 仕入先名１を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            // This returns the first payee name, not ShireMei2 or ShireMei3, which are separate
            // header properties on this entity.
            get { return this.ShiharaisakiMei1; }
        }

        /// <summary>
        /// 仕入先名２を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            // This can be empty; the header items in the print document test ShiharaisakiMei2 for
            // empty to decide between one-line and two-line payee layouts.
            get { return this.ShiharaisakiMei2; }
        }
        #endregion

        #region 伝票見出し部項目プロパティ

        /// <summary>
        /// 入荷先コード名を取得または設定します。
        /// </summary>
        public string NyukasakiCodeMei { get; set; }

        /// <summary>
        /// 支払い名を取得または設定します。
        /// </summary>
        public string ShiharaiMei { get; set; }

        /// <summary>
        /// 支払金種類を取得または設定します。
        /// </summary>
        public string ShiharaiSyubetsu { get; set; }

        /// <summary>
        /// 仕入先名２を取得または設定します。
        /// </summary>
        public string ShireMei2 { get; set; }

        /// <summary>
        /// 仕入先名３を取得または設定します。
        /// </summary>
        public string ShireMei3 { get; set; }

        /// <summary>
        /// 仕入モード商品名２を取得または設定します。
        /// </summary>
        public string ShireSyohinMei2 { get; set; }

        /// <summary>
        /// 消費税名を取得または設定します。
        /// </summary>
        public string SyohizeiMei { get; set; }

        /// <summary>
        /// 手形番号を取得または設定します。
        /// </summary>
        public string TegataNo { get; set; }

        /// <summary>
        /// 伝票見出し部の伝票先頭日付を取得または設定します。
        /// </summary>
        public IntDate HeadHizuke { get; set; }
        #endregion

        #region 内訳行項目プロパティ

        /// <summary>
        /// 税内訳キャプションを取得または設定します。
        /// </summary>
        public string ZeiUchiwakeCaption { get; set; }

        /// <summary>
        /// 内訳行の左側に表示する文字列を取得または設定します。
        /// </summary>
        public string ZeiUchiwake { get; set; }

        /// <summary>
        /// 内訳行の中央に表示する文字列を取得または設定します。
        /// </summary>
        public string ZeiUchiwake2 { get; set; }

        /// <summary>
        /// 内訳行の右側に表示する文字列を取得または設定します。
        /// </summary>
        public string ZeiUchiwake3 { get; set; }
        #endregion

        #region 内訳行区分プロパティ
        /// <summary>
        /// 行タイプを取得または設定します。
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 行タイプのリスト
        /// </summary>
        internal List<string> AnyRowTypes { get { return this.m_AnyRowTypes; } }
        #endregion

        #region 追加フィールド
        // 行タイプリスト
        readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

    }
}
