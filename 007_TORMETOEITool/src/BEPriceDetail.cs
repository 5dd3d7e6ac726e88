/*
 * Holds the unit price details of an invoice line item: net and gross price, the discount between
 * them, the base quantity the price applies to, and that quantity's unit with its code. The unit
 * enum and its string code are kept in step by the BaseQuantityUnit setter and the two setter
 * methods. Validate throws if EInvoiceEnumTool rejects the pair. Price and quantity range failures
 * come back as error results rather than exceptions, and Validate stops at the first one.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Entity;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 品目の単価の情報を保持するEntityクラス
    /// </summary>
    public class BEPriceDetail : BusinessEntityBase, ICloneable
    {
        #region 項目名称用定数

        /// <summary>項目名：品目単価基準数量の数量単位</summary>
        public const string BaseQuantityUnitCaption = "品目単価基準数量の数量単位";

        #endregion
        #region プロパティ

        /// <summary>
        /// 値引/割引後の品目単価（税抜）(BT-146)
        /// </summary>
        public decimal NetPrice { get; set; }

        /// <summary>
        /// 値引/割引後の単価に紐づく値引/割引の金額 (BT-147)
        /// </summary>
        public decimal PriceDiscount { get; set; }

        /// <summary>
        /// 値引/割引前の品目単価（税抜）(BT-148)
        /// </summary>
        public decimal GrossPrice { get; set; }

        /// <summary>
        /// 品目単価基準数量(BT-149)
        /// </summary>
        public decimal PriceBaseQuantity { get; set; } = 1m;

        /// <summary>
        /// 品目単価基準数量の数量単位(BT-150)
        /// </summary>
        public Unit BaseQuantityUnit
        {
            get { return _baseQuantityUnit; }
            set
            {
                // The enum is always stored, but the code is refreshed only for a supported unit.
                // Assigning NotSupported keeps the previous code, which SetBaseQuantityUnitCode
                // then overwrites with the raw code.
                _baseQuantityUnit = value;
                if (value != Unit.NotSupported)
                {
                    BaseQuantityUnitCode = EInvoiceEnumTool.GetUnitCode(value).BusinessValue;
                }
            }
        }
        /// <summary>
        /// Defaults to Piece, matching the initial BaseQuantityUnitCode.
        /// </summary>
        private Unit _baseQuantityUnit = Unit.Piece;

        /// <summary>
        /// 品目単価基準数量の数量単位(BT-150)
        /// </summary>
        public string BaseQuantityUnitCode { get; private set; } = EInvoiceEnumTool.GetUnitCode(Unit.Piece).BusinessValue;

        #endregion

        #region 入力チェック

        /// <summary>入力チェック</summary>
        public BusinessResult Validate()
        {
            // Checks run in list order and return the first result that did not succeed. The unit
            // combination check comes last and throws instead of returning.
            foreach (var validator in new List<Func<BusinessResult>> {
                () => ValidateNetPrice(NetPrice, true, NetPrice),
                () => ValidatePriceDiscount(PriceDiscount, true, PriceDiscount),
                () => ValidateGrossPrice(GrossPrice, true, GrossPrice),
                () => ValidatePriceBaseQuantity(PriceBaseQuantity, true, PriceBaseQuantity),
                () => ValidateBaseQuantityUnit(BaseQuantityUnit, BaseQuantityUnitCode, true, BaseQuantityUnit),
            })
            {
                var result = validator.Invoke();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        #region 個別のプロパティチェック
        private static BusinessResult ValidateNetPrice(decimal target, bool throwOnError, object tag)
        {
            const string PropertyName = "";
            const string ErrorMessage = "取引価格詳細の値引/割引後の品目単価（税抜）に負の値を指定することはできません。";

            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });

            // Zero is allowed; only a negative net price sets an error on the result. For example,
            // -1 fails and 0 passes.
            if (target < 0)
            {
                result.SetErrorInfo(PropertyName, ErrorMessage);
            }
            return result;
        }

        private static BusinessResult ValidatePriceDiscount(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });
            return result;
        }

        private static BusinessResult ValidateGrossPrice(decimal target, bool throwOnError, object tag)
        {
            const string PropertyName = "";
            const string ErrorMessage = "取引価格詳細の値引/割引前の品目単価（税抜）に負の値を指定することはできません。";

            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });

            // Same range rule as the net price: any negative value sets an error, and zero passes.
            if (target < 0)
            {
                result.SetErrorInfo(PropertyName, ErrorMessage);
            }
            return result;
        }

        private static BusinessResult ValidatePriceBaseQuantity(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });

            // The base quantity must be strictly positive. The default 1 passes, while 0 or any
            // negative value sets an error.
            if (target <= 0)
            {
                const string PropertyName = "";
                const string ErrorMessage = "品目単価基準数量は0より大きい値を指定してください。";

                result.SetErrorInfo(PropertyName, ErrorMessage);
            }
            return result;
        }

        private static BusinessResult ValidateBaseQuantityUnit(Unit target, string targetCode, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, BaseQuantityUnitCaption, tag);
                EntityValidator.CheckEnum(target, typeof(Unit), BaseQuantityUnitCaption, tag);
                return;
            });

            // Runs outside ValidateItemHelper, so a unit/code pair that ValidateUnitCombination
            // rejects throws whatever throwOnError is.
            if (!EInvoiceEnumTool.ValidateUnitCombination(target, targetCode))
            {
                throw new EInvoiceException("想定外の値が指定されています。");
            }
            return result;
        }
        #endregion
        #endregion

        #region セッター
        /// <summary>
        /// 品目単価基準数量の数量単位(BT-150)を設定する
        /// </summary>
        public void SetBaseQuantityUnit(Unit target)
        {
            // NotSupported is ignored, so the current unit and code stay as they are.
            if (target == Unit.NotSupported)
            {
                return;
            }

            BaseQuantityUnit = target;
            BaseQuantityUnitCode = EInvoiceEnumTool.GetUnitCode(target).BusinessValue;
        }

        /// <summary>
        /// 品目単価基準数量の数量単位(BT-150)をコードで設定する
        /// </summary>
        /// <param name="targetCode"></param>
        internal void SetBaseQuantityUnitCode(string targetCode)
        {
            // A lookup that does not succeed leaves both the unit and its code unchanged.
            var result = EInvoiceEnumTool.GetUnit(targetCode);
            if (result.Status != BusinessStatus.Succeeded)
            {
                return;
            }
            BaseQuantityUnit = result.BusinessValue;
            // For a code whose lookup succeeds with NotSupported, the property setter stores
            // NotSupported but leaves the old code, and this line then stores the raw targetCode
            // so it is kept. For a known unit, the code is rebuilt from the enum.
            BaseQuantityUnitCode = result.BusinessValue == Unit.NotSupported
                ? targetCode
                : EInvoiceEnumTool.GetUnitCode(result.BusinessValue).BusinessValue;
        }
        #endregion
    }
}
