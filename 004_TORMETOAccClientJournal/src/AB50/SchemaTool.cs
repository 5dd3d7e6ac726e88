/*
 * Builds TextItemSchema definitions for the items of a text record. Each factory sets the item
 * type, length and column number and attaches validators. Numeric and money items add a
 * RequiredValidator when required, and their NumericValidator allows empty input exactly when the
 * item is not required. Text items treat a minLength above 0 as the required flag.
 */
using TORMETO.BaseFramework.TextFileTools;
using System.Collections.Generic;
using System;

namespace TORMETO.Acc.Client.Journal.AB50
{
    internal static class SchemaTool
    {
        /// <summary>
        /// Shared by CreateShortSchema and CreateIntSchema, which differ only in the TextItemType
        /// they pass. AllowMinus is false, so negative values fail.
        /// </summary>
        private static TextItemSchema CreateNumericSchema(String itemName, TextItemType type, int columnNumber, int itemLength, bool required, List<int> validFlags)
        {
            TextItemSchema item = new TextItemSchema(itemName, type);
            item.ItemLength = itemLength;
            item.ColumnNumber = columnNumber;

            // Optional items get no RequiredValidator; they rely on AllowEmpty instead, so an
            // empty field passes the numeric check.
            if (required) { item.Validators.Add(new RequiredValidator()); }
            NumericValidator numeric = new NumericValidator(itemLength);
            numeric.AllowEmpty = !required;
            numeric.AllowMinus = false;
            // A null or empty validFlags list leaves the validator without flags; the list is
            // passed on only when it has at least one entry.
            if (validFlags != null && validFlags.Count > 0) { numeric.SetValidFlags(validFlags); }
            item.Validators.Add(numeric);
            // The length is also checked as text, with a maximum of itemLength and a minimum of 0,
            // in the same argument order as CreateTextSchema.
            item.Validators.Add(new StringValidator(itemLength, 0));
            return item;
        }

        public static TextItemSchema CreateShortSchema(String itemName, int columnNumber, int itemLength, bool required, List<int> validFlags)
        {
            return CreateNumericSchema(itemName, TextItemType.Short, columnNumber, itemLength, required, validFlags);
        }

        public static TextItemSchema CreateIntSchema(String itemName, int columnNumber, int itemLength, bool required, List<int> validFlags)
        {
            return CreateNumericSchema(itemName, TextItemType.Int, columnNumber, itemLength, required, validFlags);
        }

        public static TextItemSchema CreateHalfNumberSchema(String itemName, int columnNumber, int maxLength, int minLength)
        {
            TextItemSchema item = new TextItemSchema(itemName, TextItemType.Text);
            item.ItemLength = maxLength;
            item.ColumnNumber = columnNumber;
            // Example: minLength 0 lets an empty value through, while minLength 1 adds
            // RequiredValidator and a one-character minimum.
            if (minLength > 0) { item.Validators.Add(new RequiredValidator()); }
            item.Validators.Add(new StringValidator(maxLength, minLength));
            // The pattern also matches an empty string, so emptiness is decided only by the
            // required and length validators. A sign or decimal point fails.
            item.Validators.Add(new RegexValidator("^[0-9]*$"));
            return item;
        }

        public static TextItemSchema CreateDateSchema(String itemName, int columnNumber, int itemLength)
        {
            // Dates are stored as Int items and are always required.
            TextItemSchema item = new TextItemSchema(itemName, TextItemType.Int);
            item.ItemLength = itemLength;
            item.ColumnNumber = columnNumber;
            item.Validators.Add(new RequiredValidator());

            NumericValidator numeric = new NumericValidator(itemLength);
            numeric.AllowEmpty = false;
            numeric.AllowMinus = false;
            // Sets a minimum of 10101 on the validator; no maximum is set here.
            numeric.SetMinValue(10101, true);
            item.Validators.Add(numeric);

            return item;
        }

        public static TextItemSchema CreateMoneySchema(String itemName, int columnNumber, int itemLength, bool required)
        {
            TextItemSchema textItemMoney = new TextItemSchema(itemName, TextItemType.Money);
            textItemMoney.ItemLength = itemLength;
            textItemMoney.ColumnNumber = columnNumber;

            if (required) { textItemMoney.Validators.Add(new RequiredValidator()); }
            NumericValidator textItemMoneyNum = new NumericValidator(itemLength);
            textItemMoneyNum.AllowEmpty = !required;
            // Unlike the short and int schemas, money allows negative values and adds no
            // StringValidator or valid flags.
            textItemMoneyNum.AllowMinus = true;
            textItemMoney.Validators.Add(textItemMoneyNum);

            return textItemMoney;
        }

        public static TextItemSchema CreateMoneySchema(String itemName, int columnNumber, int itemLength)
        {
            // This overload makes the item required.
            return CreateMoneySchema(itemName, columnNumber, itemLength, true);
        }

        public static TextItemSchema CreateTextSchema(String itemName, int columnNumber, int maxLength, int minLength)
        {
            TextItemSchema item = new TextItemSchema(itemName, TextItemType.Text);
            item.ItemLength = maxLength;
            item.ColumnNumber = columnNumber;
            if (minLength > 0) { item.Validators.Add(new RequiredValidator()); }
            item.Validators.Add(new StringValidator(maxLength, minLength));
            return item;
        }
    }
}
