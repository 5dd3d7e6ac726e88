/*
 * Static helpers that turn a control name into a column number and find that column's data in a
 * BES4D00 result. They also choose the value, the suffix and the value mode for a row type.
 * GetValueMode combines the null checks, the data's IsEmpty flag and CheckOutput to decide whether
 * a cell shows a value.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    static class DataHelper
    {
        /// <summary>
        /// Strips the listed tokens and parses what is left, so "Data15" gives 15 and "Col3Cell1"
        /// gives 3. A name that leaves no number gives 0, because TryParse sets its out value to 0
        /// when parsing fails. A null name throws.
        /// </summary>
        public static int GetRetsuNo(string name)
        {
            int retsuNo = -1;

            int.TryParse(name.Replace("Col", "")
                            .Replace("Cell1", "")
                            .Replace("Cell2", "")
                            .Replace("Data", "")
                            .Replace("Caption1", "")
                            .Replace("Caption2", "")
                            .Replace("Caption", ""), out retsuNo);
            return retsuNo;
        }

        /// <summary>
        /// Only numbers from 1 to 100 give a name: 7 gives "Data7", while 0 or 101 give an empty
        /// string.
        /// </summary>
        public static string GetDataName(int retsuNo)
        {
            if (retsuNo < 1 || retsuNo > 100)
            {
                return string.Empty;
            }

            return "Data" + retsuNo.ToString();
        }

        /// <summary>
        /// Returns null when s4D00 is null or when no entry in AllData has the given column number;
        /// otherwise returns the first match.
        /// </summary>
        public static BES4D00Data GetData(BES4D00 s4D00, int restuNo)
        {
            BES4D00Data ret = null;

            if (s4D00 == null)
            {
                return ret;
            }

            return s4D00.AllData.Find(data => data.RetsuNo == restuNo);
        }

        /// <summary>
        /// Gives a closing parenthesis only for a SaisiBango row when printing; every other case
        /// gets a single space.
        /// </summary>
        public static string GetSuffix(BES4D00.GyoKubunType gyoType, bool forPrint)
        {
            string ret = " ";

            if ((gyoType == BES4D00.GyoKubunType.SaisiBango) && forPrint)
            {
                ret = ")";
            }

            return ret;
        }

        /// <summary>
        /// Null data, or any row type other than the two handled below, gives 0. For ShiireKingaku,
        /// the result is KingakuZeikomi when the flag is Komi and KingakuZeinuki otherwise.
        /// </summary>
        public static decimal GetValue(BES4D00Data data, BES4D00.GyoKubunType gyoType, InKomiFlg inKomiFlg)
        {
            decimal ret = 0M;

            if (data == null)
            {
                return ret;
            }

            switch (gyoType)
            {
                // 数量行
                case BES4D00.GyoKubunType.SaisiBango:
                    ret = data.Suryo;
                    break;
                // 仕管行
                case BES4D00.GyoKubunType.ShiireKingaku:
                    if (inKomiFlg == InKomiFlg.Komi)
                    {
                        ret = data.KingakuZeikomi;
                    }
                    else
                    {
                        ret = data.KingakuZeinuki;
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// s4D00 must not be null here; any row type other than the two handled returns false.
        /// </summary>
        public static bool CheckOutput(BES4D00 s4D00, BES4D00.GyoKubunType gyoType)
        {
            bool ret = false;
            switch (gyoType)
            {
                // 数量行
                case BES4D00.GyoKubunType.SaisiBango:
                    ret = s4D00.HasSuryoGyo;
                    break;
                // 仕管行
                case BES4D00.GyoKubunType.ShiireKingaku:
                    ret = s4D00.HasShireGyo;
                    break;
            }
            return ret;
        }

        public static ValueMode GetValueMode(BES4D00 s4D00, BES4D00Data data, BES4D00.GyoKubunType gyoType)
        {
            if (s4D00 == null || data == null || gyoType == BES4D00.GyoKubunType.None)
            {
                return ValueMode.None;
            }

            if (data.IsEmpty)
            {
                return ValueMode.None;
            }

            if (!CheckOutput(s4D00, gyoType))
            {
                return ValueMode.None;
            }

            return ValueMode.Value;
        }
    }
}
