/*
 * Parses a trimmed item as a decimal in the invariant culture and checks it in a fixed order
 * (sign, integer digits, then range and allowed values), returning the first failure as an error.
 * By default no digit, range or value limit applies and negatives are refused; the properties and
 * setters must be set before Validate is called.
 */
using System.Collections.Generic;
using System.Globalization;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>項目が数値で、整数部の桁数、符号、範囲、許された値に合うことを検証します。</summary>
    public class NumericValidator : TextItemValidator
    {
        /// <summary>
        /// Null until SetValidFlags is called; while null, any value passes this check.
        /// </summary>
        private List<int> m_ValidFlags;

        public NumericValidator()
        {
        }

        public NumericValidator(int integerDigit)
        {
            this.IntegerDigit = integerDigit;
        }

        /// <summary>整数部の桁数の上限（0 は制限なし）</summary>
        public int IntegerDigit { get; set; }

        /// <summary>負の値の整数部の桁数の上限（0 は IntegerDigit と同じ）</summary>
        public int MinusIntegerDigit { get; set; }

        public bool AllowMinus { get; set; }

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }

        /// <summary>MaxValue で検証するか</summary>
        public bool MaxIsValid { get; set; }

        /// <summary>MinValue で検証するか</summary>
        public bool MinIsValid { get; set; }

        /// <summary>許す値を validFlags に限ります。</summary>
        public void SetValidFlags(List<int> validFlags)
        {
            // Copies the list, so later changes to the caller's list do not change the allowed
            // values.
            m_ValidFlags = new List<int>(validFlags);
        }

        /// <summary>下限を決めます。isValid が false のときは下限で検証しません。</summary>
        public void SetMinValue(decimal minValue, bool isValid)
        {
            this.MinValue = minValue;
            this.MinIsValid = isValid;
        }

        protected override TextFileError ValidateCore(string value)
        {
            decimal number;
            // Only a leading sign and a decimal point are accepted; '1,000' or '1e3' counts as
            // non-numeric.
            if (!decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                return CreateError(TextErrorCodeItem.Nnumeric, "({0})'{1}'に数値以外の文字が入力されています。");
            }
            if (number < 0 && !this.AllowMinus)
            {
                return CreateError(TextErrorCodeItem.Minus, "({0})'{1}'にマイナスは入力できません。");
            }
            // Negative values use MinusIntegerDigit when it is set; with IntegerDigit 3 and
            // MinusIntegerDigit 2, '-123.5' has integer part '123', length 3 > 2, a digit error.
            int limit = number < 0 && this.MinusIntegerDigit > 0 ? this.MinusIntegerDigit : this.IntegerDigit;
            string integerPart = decimal.Truncate(System.Math.Abs(number)).ToString(CultureInfo.InvariantCulture);
            if (limit > 0 && integerPart.Length > limit)
            {
                return CreateError(TextErrorCodeItem.IntDigit, "({0})'{1}'の桁数が不正です。");
            }
            // With allowed values set, a fractional number fails before the int cast, so 2.5 can
            // never match 2.
            if ((this.MaxIsValid && number > this.MaxValue) || (this.MinIsValid && number < this.MinValue)
                || (m_ValidFlags != null && (decimal.Truncate(number) != number || !m_ValidFlags.Contains((int)number))))
            {
                return CreateError(TextErrorCodeItem.Range, "({0})'{1}'の値が不正です。");
            }
            return null;
        }
    }
}
