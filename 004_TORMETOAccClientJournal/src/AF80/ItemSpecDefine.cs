/*
 * Defines two text file column layouts, PTH and PTD, and turns each column's spec into a
 * TextItemSchema carrying the validators that check that column. Each layout is an
 * ItemSpecCollection built on first access through a static property and then kept in a static
 * field. CreateTextItemSchemaList walks a layout in order and passes each item name to
 * CreateTextItemSchema. That method looks the spec up again by name and picks required, date,
 * numeric, string and regex validators from the spec's type and flags and from the item name
 * itself. Any FileType other than PTH or PTD yields an empty schema list.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AF80
{
    internal static class ItemSpecDefine
    {
        /// <summary>
        /// Null until the PTH layout is first read through PTHItemSpecCollection or
        /// InitializePTHSpecCollection is called; each call of that method replaces it with a new
        /// collection.
        /// </summary>
        private static ItemSpecCollection s_PTHItemSpecCollection;
        private static ItemSpecCollection s_PTDItemSpecCollection;

        public static ItemSpecCollection PTHItemSpecCollection
        {
            get
            {
                // The null check builds the layout only once; later reads return the same
                // collection instance until an Initialize method is called again.
                if (s_PTHItemSpecCollection == null)
                {
                    InitializePTHSpecCollection();
                }
                return s_PTHItemSpecCollection;
            }
        }

        public static ItemSpecCollection PTDItemSpecCollection
        {
            get
            {
                if (s_PTDItemSpecCollection == null)
                {
                    InitializePTDSpecCollection();
                }
                return s_PTDItemSpecCollection;
            }
        }

        #region データ仕様設定

        public static void InitializePTHSpecCollection()
        {
            // Column numbers come from a counter that starts at 1 and goes up by one per item, so
            // they follow list order: 法人コード is column 1 and アプリケーション識別 is column 8. Inserting or
            // moving an entry shifts every column after it.
            int i = 1;
            // Items given only a name and a column (オペレーションコード, 伝票番号, 入力プログラム区分) just reserve a
            // position; CreateTextItemSchema attaches no validators to them.
            s_PTHItemSpecCollection = new ItemSpecCollection
            {
                new ItemSpec { ItemName = "法人コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Must, RegexPattern = @"^[0-9]{4}$", AllowEmpty = false }
                , new ItemSpec { ItemName = "法人名", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Must, MaxLength1 = 60, AllowEmpty = false }
                , new ItemSpec { ItemName = "オペレーションコード", ColumnNumber = i++ }
                , new ItemSpec { ItemName = "伝票日付", ColumnNumber = i++, TextItemType = TextItemType.Date, RequiredType = RequiredType.Must, AllowEmpty = false }
                , new ItemSpec { ItemName = "伝票番号", ColumnNumber = i++ }
                , new ItemSpec { ItemName = "伝票内桁数", ColumnNumber = i++, TextItemType = TextItemType.Number, RequiredType = RequiredType.Must, AllowEmpty = false }
                , new ItemSpec { ItemName = "入力プログラム区分", ColumnNumber = i++ }
                , new ItemSpec { ItemName = "アプリケーション識別", ColumnNumber = i++, TextItemType = TextItemType.Number, RequiredType = RequiredType.Must, AllowEmpty = false }
            };
        }

        /// <summary>
        /// Rebuilds the detail layout on every call and replaces the cached field, so any earlier
        /// reference to the old collection is no longer the one returned.
        /// </summary>
        public static void InitializePTDSpecCollection()
        {
            int i = 1;
            // Detail columns run from 行番号 (1) to 税計算モード (4), then a debit block of nine columns (5
            // to 13), a credit block mirroring it (14 to 22) and 摘要文 as column 23. Must items
            // later get a required check; Zantei items do not, and they allow empty values.
            s_PTDItemSpecCollection = new ItemSpecCollection
            {
                new ItemSpec { ItemName = "行番号", ColumnNumber = i++, TextItemType = TextItemType.Number, RequiredType = RequiredType.Must, MaxValue=100, MinValue=1, AllowEmpty = false}
                , new ItemSpec { ItemName = "会計区分コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Must, RegexPattern = @"^[0-9]+$", MaxLength1 = 3, AllowEmpty = false }
                , new ItemSpec { ItemName = "事業コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Must, RegexPattern = @"^[a-zA-Z_0-9｡-ﾟ ]*$", AllowEmpty = false }
                , new ItemSpec { ItemName = "税計算モード", ColumnNumber = i++, TextItemType = TextItemType.Number, RequiredType = RequiredType.Must, RegexPattern = DataAcceptanceDefine.RegexString.GetEnumRegex(typeof(TaxCalcMode), (int)TaxCalcMode.External), AllowEmpty = false}

                , new ItemSpec { ItemName = "借方主科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[a-zA-Z_0-9]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "借方主科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "借方補助・中科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[!-~｡-ﾟ]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "借方補助・中科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "借方小科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[!-~｡-ﾟ]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "借方小科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "借方税区分コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[A-Zｦ-ﾟ0-9]*$", MaxLength1 = 2, AllowEmpty = true }
                , new ItemSpec { ItemName = "借方税込金額", ColumnNumber = i++, TextItemType = TextItemType.Money, RequiredType = RequiredType.Zantei, MaxLength1 = ItemMaxLengthDefine.Money, AllowEmpty = true, AllowMinus = true }
                , new ItemSpec { ItemName = "借方消費税額", ColumnNumber = i++, TextItemType = TextItemType.Money, RequiredType = RequiredType.Zantei, MaxLength1 = ItemMaxLengthDefine.TaxMoney, AllowEmpty = true, AllowMinus = true }

                , new ItemSpec { ItemName = "貸方主科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[a-zA-Z_0-9]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "貸方主科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "貸方補助・中科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[!-~｡-ﾟ]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "貸方補助・中科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "貸方小科目コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[!-~｡-ﾟ]*$", AllowEmpty = true }
                , new ItemSpec { ItemName = "貸方小科目名", ColumnNumber = i++}
                , new ItemSpec { ItemName = "貸方税区分コード", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, RegexPattern = @"^[A-Zｦ-ﾟ0-9]*$", MaxLength1 = 2, AllowEmpty = true }
                , new ItemSpec { ItemName = "貸方税込金額", ColumnNumber = i++, TextItemType = TextItemType.Money, RequiredType = RequiredType.Zantei, MaxLength1 = ItemMaxLengthDefine.Money, AllowEmpty = true, AllowMinus = true }
                , new ItemSpec { ItemName = "貸方消費税額", ColumnNumber = i++, TextItemType = TextItemType.Money, RequiredType = RequiredType.Zantei, MaxLength1 = ItemMaxLengthDefine.TaxMoney, AllowEmpty = true, AllowMinus = true }
                , new ItemSpec { ItemName = "摘要文", ColumnNumber = i++, TextItemType = TextItemType.String, RequiredType = RequiredType.Zantei, MaxLength1 = 256, AllowEmpty = true }
            };
        }

        /// <summary>
        /// Returns the spec at the given position in the chosen layout; for any other FileType it
        /// returns a fresh default ItemSpec.
        /// </summary>
        public static ItemSpec GetItemSpec(FileType fileType, int itemIndex)
        {
            switch (fileType)
            {
                case FileType.PTH:
                    return PTHItemSpecCollection[itemIndex];
                case FileType.PTD:
                    return PTDItemSpecCollection[itemIndex];
                default:
                    return new ItemSpec();
            }
        }

        /// <summary>
        /// Same lookup by item name; CreateTextItemSchema uses this overload, so the names it
        /// receives must match the ItemName strings exactly.
        /// </summary>
        public static ItemSpec GetItemSpec(FileType fileType, string itemName)
        {
            switch (fileType)
            {
                case FileType.PTH:
                    return PTHItemSpecCollection[itemName];
                case FileType.PTD:
                    return PTDItemSpecCollection[itemName];
                default:
                    return new ItemSpec();
            }
        }
        #endregion

        #region TextItemSchema作成
        /// <summary>
        /// 項目スキーマを作成
        /// </summary>
        private static TextItemSchema CreateTextItemSchema(FileType fileType, string itemName)
        {
            // 項目の仕様を取得
            var itemSpec = GetItemSpec(fileType, itemName);
            // スキーマ生成
            var schema = new TextItemSchema(itemName, itemSpec.TextItemType) { ColumnNumber = itemSpec.ColumnNumber };
            // These nine names are exactly the entries defined with only a name and a column
            // number, so their schema maps the column but has no validators. A new unchecked
            // column must be added here too, or it falls through to the checks below with whatever
            // defaults ItemSpec has.
            if (itemName == "オペレーションコード" || itemName == "伝票番号" || itemName == "入力プログラム区分" || itemName == "借方主科目名"
                || itemName == "借方補助・中科目名" || itemName == "貸方主科目名" || itemName == "貸方補助・中科目名" || itemName == "借方小科目名"
                || itemName == "貸方小科目名")
            {
                return schema;
            }
            // 必須ならバリデータ追加
            if (itemSpec.RequiredType == RequiredType.Must)
            {
                // Only Must items get this validator; Zantei items skip it, so an empty debit or
                // credit code is accepted here.
                var requiredValidator = new RequiredValidator();
                requiredValidator.PrepareCustomErrorMessage(TextErrorCodeItem.Required, "({0})'{1}'は必須です。");
                schema.Validators.Add(requiredValidator);
            }
            // 伝票日付 is matched by name and returns early, so although its type is Date it never
            // reaches the numeric or regex validators below.
            if (itemName == "伝票日付")
            {
                var dateValidator = new DateValidator(true, true, true);
                dateValidator.AllowEmpty = itemSpec.AllowEmpty;
                schema.Validators.Add(dateValidator);
                return schema;
            }
            // 項目の種類を調べてバリデータを追加
            if (itemSpec.TextItemType == TextItemType.Number || itemSpec.TextItemType == TextItemType.Date || itemSpec.TextItemType == TextItemType.Money)
            {
                // Example: for 行番号 this validator gets MinValue 1, MaxValue 100 and AllowEmpty
                // false, so a line number outside that range is reported here after the required
                // check. IntegerDigit comes from MaxLength1, which 行番号 leaves unset.
                var numericValidator = new NumericValidator
                {
                    IntegerDigit = itemSpec.MaxLength1,
                    MaxValue = itemSpec.MaxValue,
                    MinValue = itemSpec.MinValue,
                    MaxIsValid = true,
                    MinIsValid = true,
                    AllowEmpty = itemSpec.AllowEmpty,
                    AllowMinus = itemSpec.AllowMinus,
                };
                // Only the four money columns get a separate digit limit for negative values.
                // Amounts use MinusMoney and tax amounts use MinusTaxMoney, alongside the Money or
                // TaxMoney limit their specs pass through MaxLength1.
                if (itemName == "借方税込金額" || itemName == "貸方税込金額")
                {
                    numericValidator.MinusIntegerDigit = ItemMaxLengthDefine.MinusMoney;
                }
                else if (itemName == "借方消費税額" || itemName == "貸方消費税額")
                {
                    numericValidator.MinusIntegerDigit = ItemMaxLengthDefine.MinusTaxMoney;
                }
                // Non-numeric characters and a misplaced minus sign share one message, so the user
                // sees the same invalid-character text for both.
                numericValidator.PrepareCustomErrorMessage(TextErrorCodeItem.IntDigit, "({0})'{1}'の桁数が不正です。");
                numericValidator.PrepareCustomErrorMessage(TextErrorCodeItem.Nnumeric, "({0})'{1}'に不正な文字が入力されています。");
                numericValidator.PrepareCustomErrorMessage(TextErrorCodeItem.Minus, "({0})'{1}'に不正な文字が入力されています。");
                schema.Validators.Add(numericValidator);
            }
            else if (itemSpec.TextItemType == TextItemType.String)
            {
                // Lengths come from MaxLength1 and MinLength1. For example, 会計区分コード passes 3 as
                // the maximum, and its digits-only pattern is added below as a separate regex
                // validator.
                var stringValidator = new StringValidator(itemSpec.MaxLength1, itemSpec.MinLength1);
                stringValidator.PrepareCustomErrorMessage(TextErrorCodeItem.Length, "({0})'{1}'の桁数が不正です。");
                schema.Validators.Add(stringValidator);
            }
            // 正規表現が指定されていれば、正規表現チェックを追加
            if (!string.IsNullOrEmpty(itemSpec.RegexPattern))
            {
                // On string items a regex failure reads as invalid characters. On numeric items
                // such as 税計算モード, whose pattern comes from GetEnumRegex, it reads as an invalid
                // value.
                string errorMessage = itemSpec.TextItemType == TextItemType.String ? "({0})'{1}'に不正な文字が入力されています。" : "({0})'{1}'が不正です。";
                var regexValidator = new RegexValidator(itemSpec.RegexPattern);
                regexValidator.PrepareCustomErrorMessage(TextErrorCodeItem.Regex, errorMessage);
                schema.Validators.Add(regexValidator);
            }
            // Validators are added in a fixed order: required first, then the type check, then the
            // regex.
            return schema;
        }
        /// <summary>
        /// Builds one schema per item, in the layout's order; an unrecognised FileType leaves the
        /// list empty.
        /// </summary>
        public static List<TextItemSchema> CreateTextItemSchemaList(FileType fileType)
        {
            var schemaList = new List<TextItemSchema>();
            switch (fileType)
            {
                case FileType.PTH:
                    // Each item's name is passed rather than the item itself, so
                    // CreateTextItemSchema fetches the spec again through the lazily built
                    // collection.
                    PTHItemSpecCollection.ForEach(item => schemaList.Add(CreateTextItemSchema(fileType, item.ItemName)));
                    break;
                case FileType.PTD:
                    PTDItemSpecCollection.ForEach(item => schemaList.Add(CreateTextItemSchema(fileType, item.ItemName)));
                    break;
            }
            return schemaList;
        }
        #endregion

    }
}
