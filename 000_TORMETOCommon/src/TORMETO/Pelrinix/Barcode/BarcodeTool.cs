/*
 * Converts stored label-layout values into barcode settings, builds a sample code for test
 * printing, and turns a code into a row of bar modules using the ZXing one-dimensional writers.
 * CreateTestPrintData shapes the code by the setting (check digit, start/stop characters), and
 * GetModules accepts that same shape: CODE39 asterisks are trimmed before encoding, and NW-7
 * letters stay in the code. A JAN code whose written check digit is wrong is still drawn, by
 * patching the writer's output.
 */
using TORMETO.Pelrinix.BusinessEntity;
using ZXing.OneD;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベル様式の値（RAY の ray_intg）とバーコードの種類の換算、テスト印刷のラベル、バーの並びを作ります。
    /// </summary>
    public static class BarcodeTool
    {
        /// <summary>様式のバーコードの種類（FF.BarcodeType）から種類を返します。</summary>
        public static PelrinixBarCodeType GetPelrinixBarCodeType(short value)
        {
            // Only 1, 2 and 3 have their own case; 0 and any other value, including out-of-range
            // ones, give JAN.
            switch ((FF.BarcodeType)value)
            {
                case FF.BarcodeType.ITF: return PelrinixBarCodeType.ITF;
                case FF.BarcodeType.NW7: return PelrinixBarCodeType.CODE_NW7;
                case FF.BarcodeType.CODE39: return PelrinixBarCodeType.CODE_39;
                default: return PelrinixBarCodeType.JAN;
            }
        }

        /// <summary>様式の NW-7 のスタートストップ（0～3 が A～D）を返します。</summary>
        public static StartStopType GetStartStopType(short value)
        {
            // A value outside 0–3 becomes A instead of an undefined enum value; for example, 2
            // gives C and 7 gives A.
            return (value >= 0 && value <= 3) ? (StartStopType)value : StartStopType.A;
        }

        /// <summary>様式のバーコードにするコード（0 商品コード・1 商品コード２・2 商品コード３）を返します。</summary>
        public static BEC2B00Condition.TargetBarCodeType GetTargetBarCodeType(short value)
        {
            return (value >= 0 && value <= 2) ? (BEC2B00Condition.TargetBarCodeType)value : BEC2B00Condition.TargetBarCodeType.Bunshubaka;
        }

        /// <summary>分類区分のコンボの位置（0 指定なし、1～5 商品区分）を返します。</summary>
        public static BEC2B00Condition.BunruiType GetBunruiType(int index)
        {
            // Index 0 and any index outside 1–5 both become Syohin.
            return (index >= 1 && index <= 5) ? (BEC2B00Condition.BunruiType)index : BEC2B00Condition.BunruiType.Syohin;
        }

        /// <summary>スタートストップ文字を返します。</summary>
        public static string GetStartStopChar(StartStopType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// テスト印刷のラベルを作ります。コードは 1234567890… を商品コードの桁数（JAN は 12 桁、ITF は偶数桁）にしたものに、
        /// 設定のチェックデジットとスタートストップを加えます。
        /// </summary>
        public static BEC2B00Output CreateTestPrintData(BESysInfo sysInfo, BarCodeSetting setting)
        {
            // A digit count of zero or less falls back to 13.
            int length = sysInfo.SyohinKeta > 0 ? sysInfo.SyohinKeta : 13;
            if (setting.BarcodeType == PelrinixBarCodeType.JAN)
            {
                // JAN keeps only two sizes: up to 8 digits gives a 7-digit body, and anything
                // longer gives a 12-digit body. The check digit added below makes 8 or 13 digits.
                length = length <= 8 ? 7 : 12;
            }
            else if (setting.BarcodeType == PelrinixBarCodeType.ITF && length % 2 != 0)
            {
                // ITF needs an even number of digits, so an odd count is raised by one; for
                // example, 13 becomes 14.
                length++;
            }
            string code = string.Empty;
            for (int i = 0; i < length; i++)
            {
                // Digits run 1…9, 0, 1…, so 12 digits give 123456789012.
                code += ((i + 1) % 10).ToString();
            }
            if (setting.BarcodeType == PelrinixBarCodeType.JAN)
            {
                // Example: 123456789012 gets check digit 8, which gives 1234567890128.
                code += new CheckDigit().Modulus10W3(code);
            }
            else if (setting.BarcodeType == PelrinixBarCodeType.CODE_39)
            {
                code = setting.AddCheckDigit ? code + new CheckDigit().Modulus43(code) : code;
                // The check digit is appended before the asterisks, so it ends up inside them.
                code = setting.AddStartStopCode ? "*" + code + "*" : code;
            }
            else if (setting.BarcodeType == PelrinixBarCodeType.CODE_NW7)
            {
                // NW-7 gets the configured letter on both ends, whatever AddStartStopCode says.
                code = GetStartStopChar(setting.StartStopCode) + code + GetStartStopChar(setting.StartStopCode);
            }
            return new BEC2B00Output() { SyohinCode = code, SyohinMei = "テスト印刷", TargetCode = code, BarcodeType = setting.BarcodeType, OutputCount = 1 };
        }

        /// <summary>
        /// コードのバーの並び（モジュールごとに黒なら true）を ZXing で作ります。印字できないコードなら空の並びを返します。
        /// </summary>
        public static bool[] GetModules(string code, PelrinixBarCodeType type)
        {
            try
            {
                switch (type)
                {
                    case PelrinixBarCodeType.JAN:
                        return GetJanModules(code);
                    case PelrinixBarCodeType.ITF:
                        return new ITFWriter().encode(code);
                    case PelrinixBarCodeType.CODE_39:
                        // Asterisks are trimmed and letters are upper-cased before encoding.
                        return new Code39Writer().encode(code.Trim('*').ToUpperInvariant());
                    default:
                        // NW-7 and any other type go to the CODABAR writer with the start/stop
                        // letters still in the code.
                        return new CodaBarWriter().encode(code);
                }
            }
            catch (System.ArgumentException)
            {
                // Only an ArgumentException from a writer becomes an empty pattern; other
                // exceptions propagate.
                return new bool[0];
            }
        }

        /// <summary>JAN のキャラクタの左側奇数パリティのモジュール（右側のキャラクタはその白黒を逆にしたもの）</summary>
        private static readonly string[] s_JanOddPatterns = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };

        /// <summary>
        /// JAN（8 桁は EAN-8、ほかは EAN-13）のバーの並びを作ります。チェックデジットが合わないコード（チェックデジットを確かめない指定で
        /// 印字するもの）は、前の桁の並びの最後のキャラクタを、書かれたチェックデジットの右側の並びに置き換えます。
        /// </summary>
        private static bool[] GetJanModules(string code)
        {
            // The last character is treated as the written check digit and compared with the one
            // computed from the rest.
            string body = code.Substring(0, code.Length - 1);
            bool checksumOk = new CheckDigit().Modulus10W3(body) == code.Substring(code.Length - 1);
            // When the check digit is wrong, only the body goes to the writer, and the last
            // character of the result is replaced below.
            string target = checksumOk ? code : body;
            // The length of the encoded string picks the writer: 8 or fewer characters use EAN-8.
            bool[] modules = target.Length <= 8 ? new EAN8Writer().encode(target) : new EAN13Writer().encode(target);
            if (!checksumOk)
            {
                string odd = s_JanOddPatterns[code[code.Length - 1] - '0'];
                for (int i = 0; i < 7; i++)
                {
                    // The last character occupies the seven modules just before the three-module
                    // end guard, hence Length − 10. A '0' in the odd pattern becomes black because
                    // right-hand characters are the inverse of it; for example, a written 5 draws
                    // the inverse of 0110001.
                    modules[modules.Length - 10 + i] = odd[i] == '0';
                }
            }
            return modules;
        }
    }
}
