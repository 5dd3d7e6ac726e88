/*
 * Holds one line of the payment or receipt detail list, with a column per payment type, and builds
 * its amounts in two steps. AddKingaku posts single amounts into a row, routing each one to its
 * type column or to Sentakugai according to the print condition's type switches. AddKinds then
 * rolls finished rows up into a total row. Gokei collects only amounts that reached a type column.
 * So if rows start at zero and change only through these two methods, Gokei equals the sum of the
 * eight type columns and Sentakugai stays outside it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細表（S6300）と入金明細表（H6300）の１行に共通の値です（伝票、キー、手形・電子記録の番号、種別ごとの金額）。
    /// </summary>
    [Serializable]
    public abstract class BEPaymentsDetailRowBase : BusinessEntityBase
    {
        /// <summary>科目（支払は買掛・未払・前払、入金は売掛・仮受・前受）</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>伝票のヘッダーID（同じ伝票の行は同じ値）</summary>
        public int HeaderId { get; set; }

        /// <summary>伝票の１行目なら true</summary>
        public bool IsFirstRow { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>手形期日</summary>
        public IntDate TegataKijitsu { get; set; } = IntDate.Empty;

        /// <summary>手形番号</summary>
        public string TegataNo { get; set; }

        /// <summary>支払期日（電子記録債権・債務）</summary>
        public IntDate ShiharaiKijitsu { get; set; } = IntDate.Empty;

        /// <summary>記録番号（電子記録債権・債務）</summary>
        public string KirokuNo { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>プロジェクトコード</summary>
        public string ProCode { get; set; }

        /// <summary>プロジェクト名</summary>
        public string ProMei { get; set; }

        /// <summary>現金</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手</summary>
        public decimal Kogite { get; set; }

        /// <summary>振込</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺</summary>
        public decimal Sosai { get; set; }

        /// <summary>値引</summary>
        public decimal Nebiki { get; set; }

        /// <summary>その他</summary>
        public decimal Sonota { get; set; }

        /// <summary>電子記録債権・債務</summary>
        public decimal Densai { get; set; }

        /// <summary>選択外の種別の金額</summary>
        public decimal Sentakugai { get; set; }

        /// <summary>合計（出力する種別の計）</summary>
        public decimal Gokei { get; set; }

        /// <summary>現金があれば true</summary>
        public bool ExistDataGenkin { get; set; }

        /// <summary>小切手があれば true</summary>
        public bool ExistDataKogite { get; set; }

        /// <summary>振込があれば true</summary>
        public bool ExistDataFurikomi { get; set; }

        /// <summary>手形があれば true</summary>
        public bool ExistDataTegata { get; set; }

        /// <summary>相殺があれば true</summary>
        public bool ExistDataSosai { get; set; }

        /// <summary>値引があれば true</summary>
        public bool ExistDataNebiki { get; set; }

        /// <summary>その他があれば true</summary>
        public bool ExistDataSonota { get; set; }

        /// <summary>電子記録債権・債務があれば true</summary>
        public bool ExistDataDensai { get; set; }

        /// <summary>選択外の種別があれば true</summary>
        public bool ExistDataSentakugai { get; set; }

        /// <summary>
        /// 金額を種別の欄に足し、合計にも足します。条件で出力しない種別（手数料控除など欄のない種別も）は選択外に足し、false を返します。
        /// </summary>
        public bool AddKingaku(PaymentType type, decimal kingaku, BEPaymentsConditionBase condition)
        {
            // Each case has a guard, so a known type whose switch is off does not match its case
            // and drops to default, just like a type with no column. Example: Genkin 1,000 with
            // IsGenkin true adds 1,000 to Genkin and Gokei and returns true. With IsGenkin false
            // it adds 1,000 to Sentakugai only and returns false.
            switch (type)
            {
                case PaymentType.Genkin when condition.IsGenkin: this.Genkin += kingaku; this.ExistDataGenkin = true; break;
                case PaymentType.Kogite when condition.IsKogite: this.Kogite += kingaku; this.ExistDataKogite = true; break;
                case PaymentType.Furikomi when condition.IsFurikomi: this.Furikomi += kingaku; this.ExistDataFurikomi = true; break;
                case PaymentType.Tegata when condition.IsTegata: this.Tegata += kingaku; this.ExistDataTegata = true; break;
                case PaymentType.Sosai when condition.IsSosai: this.Sosai += kingaku; this.ExistDataSosai = true; break;
                case PaymentType.Nebiki when condition.IsNebiki: this.Nebiki += kingaku; this.ExistDataNebiki = true; break;
                case PaymentType.Densai when condition.IsDensai: this.Densai += kingaku; this.ExistDataDensai = true; break;
                case PaymentType.Sonota when condition.IsSonota: this.Sonota += kingaku; this.ExistDataSonota = true; break;
                // Returning here skips the Gokei line below, which keeps unselected amounts out of
                // the total. The flag is set even for a zero amount.
                default: this.Sentakugai += kingaku; this.ExistDataSentakugai = true; return false;
            }
            // Reached only by the eight matched cases. The amount is added as given, so a negative
            // amount lowers both the column and the total.
            this.Gokei += kingaku;
            return true;
        }

        /// <summary>明細の種別ごとの金額・選択外・合計と、その有無を計の行に足します。</summary>
        public void AddKinds(BEPaymentsDetailRowBase detail)
        {
            // Flags are OR-ed, so once any added detail had data for a type, the total row keeps
            // that flag even if the amounts net to zero.
            this.Genkin += detail.Genkin; this.ExistDataGenkin |= detail.ExistDataGenkin;
            this.Kogite += detail.Kogite; this.ExistDataKogite |= detail.ExistDataKogite;
            this.Furikomi += detail.Furikomi; this.ExistDataFurikomi |= detail.ExistDataFurikomi;
            this.Tegata += detail.Tegata; this.ExistDataTegata |= detail.ExistDataTegata;
            this.Sosai += detail.Sosai; this.ExistDataSosai |= detail.ExistDataSosai;
            this.Nebiki += detail.Nebiki; this.ExistDataNebiki |= detail.ExistDataNebiki;
            this.Sonota += detail.Sonota; this.ExistDataSonota |= detail.ExistDataSonota;
            this.Densai += detail.Densai; this.ExistDataDensai |= detail.ExistDataDensai;
            this.Sentakugai += detail.Sentakugai; this.ExistDataSentakugai |= detail.ExistDataSentakugai;
            // The detail's Gokei is added rather than re-summing columns, so Sentakugai stays out
            // of the total here too. A null detail throws NullReferenceException.
            this.Gokei += detail.Gokei;
        }
    }
}
