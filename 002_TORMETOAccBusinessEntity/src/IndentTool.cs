/*
 * Does arithmetic on IndentCount levels by turning them into integers, combining the integers and
 * turning the result back. None maps to 0 and Indent1 to Indent9 map to 1 to 9. Any other enum
 * value, or any sum or difference outside 0 to 9, raises TormetoException rather than being
 * clamped.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// インデント計算クラス
    /// </summary>
    public static class IndentTool
    {
        /// <summary>
        /// インデント計算を行います
        /// </summary>
        public static IndentCount Sum(IndentCount baseCount, IndentCount addedCount)
        {
            // Example: Indent2 plus Indent3 gives 5, returned as Indent5; Indent8 plus Indent3
            // gives 11 and throws.
            return Sum(baseCount, ConvertIndentCount(addedCount));
        }

        public static IndentCount Sum(IndentCount baseCount, int addedCount)
        {
            return ConvertIndentCount(ConvertIndentCount(baseCount) + addedCount);
        }

        public static IndentCount Deduct(IndentCount baseCount, IndentCount deductedCount)
        {
            return Deduct(baseCount, ConvertIndentCount(deductedCount));
        }

        public static IndentCount Deduct(IndentCount baseCount, int deductedCount)
        {
            // Deducting more than the base, such as Indent1 minus 2, gives -1 and throws rather
            // than returning None.
            return ConvertIndentCount(ConvertIndentCount(baseCount) - deductedCount);
        }

        public static int Compare(IndentCount indentCount1, IndentCount indentCount2)
        {
            // Returns the signed difference, not only -1, 0 or 1: Indent2 against Indent5 gives
            // -3, negative when the first level is shallower.
            var indentCount = ConvertIndentCount(indentCount1) - ConvertIndentCount(indentCount2);
            return indentCount;
        }

        public static int ConvertIndentCount(IndentCount indentCount)
        {
            switch (indentCount)
            {
                case IndentCount.Indent1:
                    return 1;
                case IndentCount.Indent2:
                    return 2;
                case IndentCount.Indent3:
                    return 3;
                case IndentCount.Indent4:
                    return 4;
                case IndentCount.Indent5:
                    return 5;
                case IndentCount.Indent6:
                    return 6;
                case IndentCount.Indent7:
                    return 7;
                case IndentCount.Indent8:
                    return 8;
                case IndentCount.Indent9:
                    return 9;
                case IndentCount.None:
                    return 0;
            }

            // Reached for any enum value other than None and Indent1 to Indent9, including
            // undefined values cast to IndentCount.
            throw new TormetoException("想定していないインデントが指定されました。");
        }

        public static IndentCount ConvertIndentCount(int indentCount)
        {
            if (indentCount == 0)
            {
                return IndentCount.None;
            }

            if (indentCount == 1)
            {
                return IndentCount.Indent1;
            }

            if (indentCount == 2)
            {
                return IndentCount.Indent2;
            }

            if (indentCount == 3)
            {
                return IndentCount.Indent3;
            }

            if (indentCount == 4)
            {
                return IndentCount.Indent4;
            }

            if (indentCount == 5)
            {
                return IndentCount.Indent5;
            }

            if (indentCount == 6)
            {
                return IndentCount.Indent6;
            }

            if (indentCount == 7)
            {
                return IndentCount.Indent7;
            }

            if (indentCount == 8)
            {
                return IndentCount.Indent8;
            }

            if (indentCount == 9)
            {
                return IndentCount.Indent9;
            }
            throw new TormetoException("想定していないインデントが指定されました。");
        }
    }
}
