/*
 * Maps a sub-account BEHojo entity to and from the integration payload serialized under the XML
 * type name BEHojo. It carries the widest member set of the three BEHojo-based payloads: address,
 * contact, closing and payment days, bank transfer mode and the invoice fields. SetEntity copies
 * the entity into flat properties and stamps BEVersion from ApiBEVersion.BEHojo. Enum-typed
 * members are narrowed to short along the way. ConvertEntity reverses the mapping into a new
 * BEHojo, casting each short back to its enum without range checks. Members not listed on both
 * sides are not carried across.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using System;

namespace TORMETO.Acc.BusinessEntity
{
    #region BEHojoForApi

    /// <summary>
    /// Integration連携用BE[補助科目]
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType("BEHojo")]  //場所移動しないこと
    public class BEHojoForApi : IEntityConversionForIntegration<BEHojo>
    {
        /// <summary>BEバージョン</summary>
        public int BEVersion { get; set; }
        /// <summary>ID</summary>
        public int Id { get; set; }
        /// <summary>コード</summary>
        public string Code { get; set; }
        /// <summary>補助科目結合ID</summary>
        public int UnionId { get; set; }
        /// <summary>科目ID</summary>
        public int KmkId { get; set; }
        /// <summary>借方貸方モード</summary>
        public short DrCrMode { get; set; }
        /// <summary>カナ</summary>
        public string Kana { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>正式カナ</summary>
        public string FormalKana { get; set; }
        /// <summary>正式名称</summary>
        public string FormalName { get; set; }
        /// <summary>借方課税区分ID</summary>
        public int DrTaxClassId { get; set; }
        /// <summary>貸方課税区分ID</summary>
        public int CrTaxClassId { get; set; }
        /// <summary>課税計算モード</summary>
        public short TaxCalcMode { get; set; }
        /// <summary>課税丸め</summary>
        public short TaxRoundMode { get; set; }
        /// <summary>振込モード</summary>
        public short BankTransferMode { get; set; }
        /// <summary>郵便番号</summary>
        public string ZipCode { get; set; }
        /// <summary>住所１</summary>
        public string Address1 { get; set; }
        /// <summary>住所２</summary>
        public string Address2 { get; set; }
        /// <summary>電話番号</summary>
        public string Tel { get; set; }
        /// <summary>FAX番号</summary>
        public string Fax { get; set; }
        /// <summary>締日</summary>
        public int CloseDay { get; set; }
        /// <summary>支払日</summary>
        public int PayDay { get; set; }
        /// <summary>法人番号</summary>
        public string CorporateMyNumber { get; set; }
        /// <summary>予備1</summary>
        public int Reserve1 { get; set; }
        /// <summary>予備2</summary>
        public int Reserve2 { get; set; }
        /// <summary>予備3</summary>
        public int Reserve3 { get; set; }

        /// <summary>更新日。通信ログ等で使用。</summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>マスタロックタイプ</summary>
        public short KmkLockType { get; set; }
        /// <summary>事業者区分</summary>
        public short InvoiceIssuerType { get; set; }
        /// <summary>適格請求書発行事業者登録番号</summary>
        public string RegistrationNumber { get; set; }
        /// <summary>デジタルインボイス受信モード</summary>
        public bool EInvoiceReceiveMode { get; set; }

        /// <summary>
        /// エンティティを取り込みます。
        /// </summary>
        /// <param name="entity"></param>
        public void SetEntity(BEHojo entity)
        {
            // BEVersion comes from the BEHojo entry of ApiBEVersion, so this payload is versioned
            // separately from the BECyu and BESho payloads.
            this.BEVersion = ApiBEVersion.BEHojo.Newest;
            // entity must not be null; this first member access would throw
            // NullReferenceException.
            this.Id = entity.Id;
            this.Code = entity.Code;

            // HojoUnionId is exposed as UnionId in the payload. ConvertEntity assigns it back to
            // HojoUnionId.
            this.UnionId = entity.HojoUnionId;
            this.KmkId = entity.KmkId;
            this.DrCrMode = (short)entity.DrCrMode;
            this.Kana = entity.Kana;
            this.Name = entity.Name;
            // FormalKana is mapped only in this class; the middle and small account payloads omit
            // it.
            this.FormalKana = entity.FormalKana;
            this.FormalName = entity.FormalName;
            this.DrTaxClassId = entity.DrTaxClassId;
            this.CrTaxClassId = entity.CrTaxClassId;
            this.TaxCalcMode = (short)entity.TaxCalcMode;
            this.TaxRoundMode = (short)entity.TaxRoundMode;
            // BankTransferMode is an enum on the entity, narrowed to short here. ConvertEntity
            // restores it with a (BankTransferMode) cast.
            this.BankTransferMode = (short)entity.BankTransferMode;
            this.ZipCode = entity.ZipCode;
            this.Address1 = entity.Address1;
            this.Address2 = entity.Address2;
            this.Tel = entity.Tel;
            this.Fax = entity.Fax;
            // CloseDay and PayDay are copied as plain int with no range check. A day outside 1 to
            // 31, or zero, passes through unchanged in both directions.
            this.CloseDay = entity.CloseDay;
            this.PayDay = entity.PayDay;
            // CorporateMyNumber is copied as held, with no trimming or format check in this
            // mapping.
            this.CorporateMyNumber = entity.CorporateMyNumber;
            this.Reserve1 = entity.Reserve1;
            this.Reserve2 = entity.Reserve2;
            this.Reserve3 = entity.Reserve3;
            this.UpdateTime = entity.UpdateTime;
            // KmkLockType and InvoiceIssuerType are enums narrowed to short. On the way back they
            // become MasterLockType and InvoiceIssuerType.
            this.KmkLockType = (short)entity.KmkLockType;
            this.InvoiceIssuerType = (short)entity.InvoiceIssuerType;
            this.RegistrationNumber = entity.RegistrationNumber;
            // EInvoiceReceiveMode is a bool and is copied directly. It is the last member in both
            // SetEntity and ConvertEntity.
            this.EInvoiceReceiveMode = entity.EInvoiceReceiveMode;
        }

        /// <summary>
        /// エンティティに変換します。
        /// </summary>
        /// <returns></returns>
        public BEHojo ConvertEntity()
        {
            // Builds a new BEHojo, so setters on the entity run for each listed member. CyuId and
            // ShoCount are absent from this payload and keep their initial values on the result.
            // For example, a payload with DrCrMode 0 and InvoiceIssuerType 1 gives (DrCrMode)0 and
            // (InvoiceIssuerType)1.
            return new BEHojo()
            {
                Id = this.Id,
                Code = this.Code,

                HojoUnionId = this.UnionId,
                KmkId = this.KmkId,
                DrCrMode = (DrCrMode)this.DrCrMode,
                Kana = this.Kana,
                Name = this.Name,
                FormalKana = this.FormalKana,
                FormalName = this.FormalName,
                DrTaxClassId = this.DrTaxClassId,
                CrTaxClassId = this.CrTaxClassId,
                TaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.TaxCalcMode,
                TaxRoundMode = (TORMETO.BaseFramework.TaxRoundType)this.TaxRoundMode,
                BankTransferMode = (BankTransferMode)this.BankTransferMode,
                ZipCode = this.ZipCode,
                Address1 = this.Address1,
                Address2 = this.Address2,
                Tel = this.Tel,
                Fax = this.Fax,
                CloseDay = this.CloseDay,
                PayDay = this.PayDay,
                CorporateMyNumber = this.CorporateMyNumber,
                Reserve1 = this.Reserve1,
                Reserve2 = this.Reserve2,
                Reserve3 = this.Reserve3,
                UpdateTime = this.UpdateTime,
                KmkLockType = (MasterLockType)this.KmkLockType,
                InvoiceIssuerType = (InvoiceIssuerType)this.InvoiceIssuerType,
                RegistrationNumber = this.RegistrationNumber,
                EInvoiceReceiveMode = this.EInvoiceReceiveMode,
            };
        }
    }
    #endregion
}
