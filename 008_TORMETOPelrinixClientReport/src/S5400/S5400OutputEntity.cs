/*
 * Wraps a BES5400 business entity as a report output row. On top of the inherited data it adds
 * report-only captions, per-payment-method amounts, display texts, a breakdown list and a row
 * type. The constructor pulls the business data in through CopyTo, and the caller then fills the
 * added properties. Through IPelrinixBookMarkOutputEntity it exposes bookmark values taken from
 * the inherited Key1 fields. Those values follow whatever Key1Code and Key1Mei1 hold when they are
 * read.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// 出力用エンティティ。（テンプレートと厳密に関連づいてはいない）
    /// 独自プロパティを追加できる。
    /// </summary>
    public class S5400OutputEntity : BES5400, IPelrinixBookMarkOutputEntity
    {

        /// <summary>
        /// 帳票出力で使うデータ
        /// </summary>
        public S5400OutputEntity(BES5400 target)
        {
            // Nothing here assigns the added properties, so each one stays null until the caller
            // sets it.
            target.CopyTo(this);
        }

        /// <summary>
        /// 支払先コード名称
        /// </summary>
        public string ShiharaisakiCodeMei
        {
            get;
            set;
        }

        /// <summary>
        /// キー２タイトル
        /// </summary>
        public string Key2Title
        {
            get;
            set;
        }

        /// <summary>
        /// 帳票出力項目：支払先合計行タイトル
        /// </summary>
        public string Key2TotalCaption
        {
            get;
            set;
        }
        /// <summary>
        /// 帳票出力項目：総合計行タイトル
        /// </summary>
        public string Key1TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// 現金金額
        /// </summary>
        public decimal? GenkinKingaku
        {
            // These amounts are nullable, so a row can leave a payment method's amount empty
            // instead of showing zero.
            get;
            set;
        }

        /// <summary>
        /// 小切手金額
        /// </summary>
        public decimal? KogiteKingaku
        {
            get;
            set;
        }

        /// <summary>
        /// 振込金額
        /// </summary>
        public decimal? FurikomiKingaku
        {
            get;
            set;
        }

        /// <summary>
        /// 手形金額
        /// </summary>
        public decimal? TegataKingaku
        {
            get;
            set;
        }

        /// <summary>
        /// 相殺金額
        /// </summary>
        public decimal? SosaiKingaku
        {
            get;
            set;
        }

        /// <summary>
        /// 電子記録債権金額
        /// </summary>
        public decimal? DensaiKingaku
        {
            get;
            set;
        }

        /// <summary>
        /// 支払種別テキスト
        /// </summary>
        public string ShiharaiSyubetsuText
        {
            get;
            set;
        }

        /// <summary>
        /// 支払方法テキスト
        /// </summary>
        public string ShiharaiHohoText
        {
            get;
            set;
        }
        /// <summary>
        /// 内訳データ
        /// </summary>
        public List<S5400UchiwakeEntity> UchiwakeList
        {
            // This list is not created here, so it is null until the caller assigns one.
            get;
            set;
        }
        /// <summary>
        /// 行種別。支払先計なら"0" 内訳ありなら"1" 総合計なら"2"
        /// </summary>
        public string RowType
        {
            get;
            set;
        }

        /// <summary>
        /// ブックマークcode
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                // The value is read from the inherited Key1Code each time rather than stored, so a
                // later change to Key1Code also changes the bookmark code.
                return Key1Code;
            }
        }
        /// <summary>
        /// ブックマーク名称1
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }
        /// <summary>
        /// ブックマーク名称2
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                // This is always null, so each bookmark carries only the single name taken from
                // Key1Mei1.
                return null;
            }
        }
    }
}
