/*
 * Wraps a BES6800 record as one row of report output. The constructor copies the source record
 * into this instance, so inherited values come from the record passed in. The bookmark interface
 * members return constant empty strings, so every row reports the same blank bookmark. The extra
 * output properties below are public settable values that the constructor does not assign itself.
 * Until a caller sets them, the strings stay null and Seikyubi stays 0.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework.Search;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// 抽出リスト情報の出力クラスです。
    /// </summary>
    class S6800OutputEntity : BES6800, IPelrinixBookMarkOutputEntity
    {

        /********************************************************************
         * コンストラクタ                                                   *
         ********************************************************************/

        /// <summary>
        /// コンストラクタです。対象情報をコピーし、出力用のプロパティに設定します。
        /// </summary>
        /// <param name="target">対象情報</param>
        public S6800OutputEntity(BES6800 target)
        {
            // The copy runs from the given record into this new instance, so the two objects hold
            // the same inherited values at this point. The output-only properties declared below
            // are not touched here and must be filled by whoever builds the row.
            target.CopyTo(this);
        }


        /********************************************************************
         * IPelrinixBookMarkOutputEntityインターフェースの実装                   *
         ********************************************************************/

        /// <summary>
        /// 抽出コードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            // Returns an empty string rather than null, so code reading the bookmark through the
            // interface gets a usable value. Because it ignores the copied data, all rows share
            // this one code.
            get { return string.Empty; }
        }

        /// <summary>
        /// 抽出名1を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            // Constant empty string, the same for every row and independent of the copied record.
            get { return string.Empty; }
        }

        /// <summary>
        /// 抽出名2を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            // Constant empty string like the other bookmark members, so neither bookmark name
            // carries row data.
            get { return string.Empty; }
        }

        /********************************************************************
         * 出力用プロパティ                                                 *
         ********************************************************************/

        /// <summary>
        /// 1:対象 0:最終行を取得、設定します。
        /// </summary>
        public string RowType { get; set; }
        /// <summary>
        /// 取扱金融機関名を取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanMei { get; set; }
        /// <summary>
        /// 取扱金融機関支店名を取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanShitenMei { get; set; }
        /// <summary>
        /// 金融機関支店コードを取得、設定します。
        /// </summary>
        public string KinyukikanShitenCode { get; set; }
        /// <summary>
        /// 支払先コードカナを取得、設定します。
        /// </summary>
        public string ShiharaisakiCodeKana { get; set; }
        /// <summary>
        /// 請求日を取得、設定します。
        /// </summary>
        public int Seikyubi { get; set; }
        /// <summary>
        /// 取扱金融機関コードを取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanCode { get; set; }
        /// <summary>
        /// 取扱金融機関店舗番号を取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanMiseBango { get; set; }
        /// <summary>
        /// 取扱金融機関金融機関カナを取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanKinyukikanKana { get; set; }
        /// <summary>
        /// 取扱金融機関支店カナを取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanShitenKana { get; set; }
        /// <summary>
        /// 取扱金融機関預金種目名を取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanYokinSyumokuMei { get; set; }
        /// <summary>
        /// 取扱金融機関口座番号を取得、設定します。
        /// </summary>
        public string ToriatsukaiKinyukikanKozaBango { get; set; }
        /// <summary>
        /// 自社利用者番号を取得、設定します。
        /// </summary>
        public string JisyaRiyosyaBango { get; set; }
    }
}
