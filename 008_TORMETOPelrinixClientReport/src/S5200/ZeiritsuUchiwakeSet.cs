/*
 * Holds one tax-rate breakdown row for a report: the settlement period, payee and two aggregation
 * key codes, data category, tax rate and tax kind, and the purchase, tax-inclusive and
 * consumption-tax amounts. All values are public settable properties with no validation, and Clone
 * produces a shallow copy of the whole row.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES5200;
using System;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    #region ZeiritsuUchiwakeSetクラス

    /// <summary>
    /// 税率毎の内訳データを保持するクラスです。
    /// </summary>
    public class ZeiritsuUchiwakeSet : ICloneable
	{
        /// <summary>
        /// 集計期間開始日を取得・設定します。
        /// </summary>
        public IntDate SeisanKikanKaishi { get; set; }


        /// <summary>集計期間終了日を取得・設定します。</summary>
        public IntDate SeisanKikanSyuryo { get; set; }

        /// <summary>支払先コードを取得・設定します。</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>集計キー２ コードを取得・設定します。</summary>
        public string Key2Code { get; set; }

        /// <summary>集計キー１ コードを取得・設定します。</summary>
        public string Key1Code { get; set; }

        /// <summary>データ区分を取得・設定します。</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>
        /// ZeiRitsu
        /// </summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>
        /// ShireZeiSyubetsu
        /// </summary>
        public TaxKind ShireZeiSyubetsu { get; set; }

        /// <summary>
        /// Shiredaka
        /// </summary>
        public decimal Shiredaka { get; set; }

        /// <summary>
        /// 税込額
        /// </summary>
        public decimal ZeikomiShire { get; set; }

        /// <summary>
        /// SyohizeiTo
        /// </summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>
        /// UchiSyohizeiTo
        /// </summary>
        public decimal UchiSyohizeiTo { get; set; }

        /// <summary>
        /// このインスタンスとほぼ同じ参照値を持つ新しいオブジェクトを作成します。
        /// </summary>
        /// <returns>クローン</returns>
        public ZeiritsuUchiwakeSet Clone()
		{
			// MemberwiseClone copies every field, so decimal amounts are independent in the copy,
			// while any reference-type member is shared with the original; reassigning a property
			// on the copy leaves the original untouched.
			return (ZeiritsuUchiwakeSet)this.MemberwiseClone();
		}

		/// <summary>
		/// Explicit ICloneable implementation keeps the strongly typed Clone as the public one, so
		/// direct callers need no cast.
		/// </summary>
		object System.ICloneable.Clone()
		{
			// Delegates to the typed Clone so both entry points return the same kind of shallow
			// copy.
			return this.Clone();
		}
	}

	#endregion
}
