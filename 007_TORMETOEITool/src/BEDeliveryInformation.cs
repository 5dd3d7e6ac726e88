/*
 * Describes the delivery of an invoice: recipient name, location id, actual delivery date,
 * invoicing period and postal address, and validates them. Validate calls one validator per
 * property in order and stops at the first result whose status is not Succeeded. Nested entities
 * are validated through their own Validate methods, and a null nested entity is skipped by
 * returning a new BusinessResult.
 */
#nullable enable
using System;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 配送情報。
    /// </summary>
    public class BEDeliveryInformation : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 配送先の法人名。
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// 配送先ID。
        /// </summary>
        public BEICDIdInfo? Id { get; set; }   // ibt-71

        /// <summary>
        /// デリバリー実施の実日付。
        /// </summary>
        public IntDate ActualDeliveryDate { get; set; } = IntDate.Empty;   // ibt-72

        /// <summary>
        /// 請求対象期間。
        /// </summary>
        public BEPeriod? InvoicingPeriod { get; set; }

        /// <summary>
        /// 配送先の住所。
        /// </summary>
        public BEAddress? PostalAddress { get; set; }   // ibg-15

        /// <summary>
        /// バリデートを行う。
        /// </summary>
        /// <returns></returns>
        public BusinessResult Validate()
        {
            Func<BusinessResult>[] validations = new Func<BusinessResult>[]
            {
                () => ValidateName(this.Name, true, this.Name),
                () => ValidateId(this.Id, true, this.Id),
                () => ValidateActualDeliveryDate(this.ActualDeliveryDate, true, this.ActualDeliveryDate),
                () => ValidateInvoicingPeriod(this.InvoicingPeriod, true, this.InvoicingPeriod),
                () => ValidatePostalAddress(this.PostalAddress, true, this.PostalAddress)
            };

            foreach (Func<BusinessResult> validation in validations)
            {
                BusinessResult result = validation();
                // The first failing result is returned. For example, a failing Id result comes
                // back before ActualDeliveryDate, InvoicingPeriod or PostalAddress are looked at.
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        static BusinessResult ValidateName(string? target, bool throwOnError, object? tag)
        {
            BusinessResult managedResult = new BusinessResult();

            // Name and ActualDeliveryDate pass no checks to ValidateItemHelper.
            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateId(BEICDIdInfo? target, bool throwOnError, object? tag)
        {
            // A null Id is treated as absent, so ?? supplies a new BusinessResult. A present Id is
            // validated with a fixed false argument; this method's throwOnError and tag are not
            // forwarded.
            return target?.Validate(false) ?? new BusinessResult();
        }

        static BusinessResult ValidateActualDeliveryDate(IntDate target, bool throwOnError, object? tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateInvoicingPeriod(BEPeriod? target, bool throwOnError, object? tag)
        {
            // Handled the same way as Id: null yields a new result, and otherwise the period
            // validates itself with false.
            return target?.Validate(false) ?? new BusinessResult();
        }

        static BusinessResult ValidatePostalAddress(BEAddress? target, bool throwOnError, object? tag)
        {
            // The address is validated with BEAddress.UseType.Delivery as its use.
            return target?.Validate(BEAddress.UseType.Delivery) ?? new BusinessResult();
        }
    }
}
