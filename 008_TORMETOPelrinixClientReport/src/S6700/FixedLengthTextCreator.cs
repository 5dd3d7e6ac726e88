/*
 * Builds the fixed-length Zengin transfer request text from the request forms, own bank account,
 * designated date, system info and total amount held by the base TransferDataCreator.
 * ValidateTransferRequestForm checks each form's payee bank, branch, account number and kana
 * fields in turn, and stops at the first failure. It returns that failure's message, or an empty
 * string when every form passes. CreateTransferData then writes one header record, one data record
 * per form in list order, a trailer record and an end record. The bank account's Separator setting
 * decides whether CRLF follows each record and whether a trailing EOF character closes the text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// 全銀形式の振込希望データを作成する処理。
    /// </summary>
    /// <remarks>全銀手順：固定長データレコード形式のデータを作成</remarks>
    class FixedLengthTextCreator : TransferData.TransferDataCreator
    {
        /// <summary>改行文字。</summary>
        private const string CRLF = "\r\n";
        /// <summary>最終行の文字。</summary>
        private const char EOF = '\x1A';

        /// <summary>
        /// 全銀形式を作成。
        /// </summary>
        /// <param name="requestFormList">振込依頼書</param>
        /// <param name="bankAccountInfo">自社口座情報</param>
        /// <param name="date">振込指定日</param>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="totalMoney">合計金額</param>
        public FixedLengthTextCreator(List<BES6700> requestFormList, BEBankAccountInformation bankAccountInfo, DateTime date, BESysInfo sysInfo, decimal totalMoney)
            : base(requestFormList, bankAccountInfo, date, sysInfo, totalMoney)
        {
        }

        /// <summary>
        /// 固定長形式のエンコード方式。
        /// </summary>
        public override Encoding Encoding
        {
            // Returns Encoding.Default, whose code page depends on the runtime and the machine's
            // settings rather than being fixed here.
            get { return Encoding.Default; }
        }

        /// <summary>
        /// 行区切り設定
        /// </summary>
        private bool IsCRFL
        {
            get
            {
                // CRLF and CRLFEOF give line breaks; None, EOF and any other value give none, so
                // every record runs straight into the next.
                switch (m_BankAccountInfo.BankAccount.Separator)
                {
                    case BankSeparator.CRLF:
                    case BankSeparator.CRLFEOF:
                        return true;

                    case BankSeparator.None:
                    case BankSeparator.EOF:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// 行区切り設定
        /// </summary>
        private bool NeedEOF
        {
            get
            {
                // Together with IsCRFL this gives four layouts: None adds nothing, CRLF adds only
                // line breaks, EOF adds only the trailing EOF character, and CRLFEOF adds both.
                switch (m_BankAccountInfo.BankAccount.Separator)
                {
                    case BankSeparator.CRLFEOF:
                    case BankSeparator.EOF:
                        return true;

                    case BankSeparator.None:
                    case BankSeparator.CRLF:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// 振込依頼書チェック。
        /// </summary>
        protected override string ValidateTransferRequestForm()
        {
            string error = string.Empty;
            string kanamei = string.Empty;

            // Exists stops at the first form whose delegate returns true, so error holds only the
            // first failing check of the first failing form, and later forms are not examined.
            m_S6700Collection.Exists(delegate(BES6700 item)
            {
                //１－－金融機関フリガナチェック--１
                if (string.IsNullOrEmpty(item.KinyukikanCode.TrimEnd()))
                {
                    // A bank code that is empty or only trailing spaces counts as not registered.
                    error = "振込先の金融機関コードが登録されていません。";
                    return true;
                }
                //２－－金融機関フリガナチェック--２
                if (string.IsNullOrEmpty(item.KinyukikanKana.TrimEnd()))
                {
                    error = "振込先の金融機関名ﾌﾘｶﾞﾅが登録されていません。";
                    return true;
                }
                //３－－金融機関フリガナチェック--３
                kanamei = ZenginkyoTool.ToZenginkyoChar(item.KinyukikanKana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right);
                if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(kanamei, ZenginkyoItemType.All))
                {
                    error = "振込先の金融機関名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                    return true;
                }

                //１－－支店フリガナチェック--１
                if (string.IsNullOrEmpty(item.MiseBango.TrimEnd()))
                {
                    // The checks run in a fixed order: bank code, bank kana, branch number, branch
                    // kana, account number, then payee kana. Only the first failing one reports.
                    error = "振込先の店番号が登録されていません。";
                    return true;
                }
                //２－－支店フリガナチェック--２
                if (string.IsNullOrEmpty(item.ShitenKana.TrimEnd()))
                {
                    error = "振込先の支店名ﾌﾘｶﾞﾅが登録されていません。";
                    return true;
                }
                //３－－支店フリガナチェック--３
                kanamei = ZenginkyoTool.ToZenginkyoChar(item.ShitenKana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right);
                if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(kanamei, ZenginkyoItemType.All))
                {
                    error = "振込先の支店名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                    return true;
                }

                //１－－口座番号チェック--１
                int intKozaBango;
                // TryParse leaves intKozaBango at 0 when the text is not an integer. For example,
                // "12A4567" fails the zero check below with the "not correct" message, while
                // "0001234" parses to 1234 and passes.
                int.TryParse(item.KozaBango, out intKozaBango);
                // Trailing-space-only text such as "   " counts as unregistered and gets this
                // message rather than the "not correct" one.
                if (string.IsNullOrEmpty(item.KozaBango.TrimEnd()))
                {
                    error = "振込先の口座番号が登録されていません。";
                    return true;
                }
                //２－－口座番号チェック--２
                if (intKozaBango == 0)
                {
                    // An account number made only of zeros, such as "0000000", parses to 0 and is
                    // rejected here too.
                    error = "振込先の口座番号が正しくありません。";
                    return true;
                }

                //１－－支払先フリガナチェック--１
                if (string.IsNullOrEmpty(item.ShiharaisakiKana.TrimEnd()))
                {
                    error = "振込先のﾌﾘｶﾞﾅが登録されていません。";
                    return true;
                }
                //２－－支払先フリガナチェック--２
                kanamei = ZenginkyoTool.ToZenginkyoChar(item.ShiharaisakiKana, 30, ZenginkyoItemType.All, ZenginkyoPaddingType.Right);
                if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(kanamei, ZenginkyoItemType.All))
                {
                    error = "振込先のﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                    return true;
                }

                // All checks passed for this form, so Exists moves on to the next one.
                return false;
            });

            // An empty string means every form passed, and the caller can go on to
            // CreateTransferData.
            return error;
        }

        /// <summary>
        /// 全銀形式のデータを作成。
        /// </summary>
        /// <returns>全銀形式のデータ</returns>
        public override string CreateTransferData()
        {
            // 行区切りの設定を行う
            // falseの場合  1行毎の区切り文字が入らない
            bool separatorCRLF = this.IsCRFL;

            // The separator choice is read once, and the records are appended in a fixed order:
            // header, data, trailer, end.
            StringBuilder builder = new StringBuilder(string.Empty);

            // ヘッダレコード作成
            builder.Append(this.CreateHeader());
            if (separatorCRLF)
            {
                builder.Append(CRLF);
            }

            // データレコード作成
            this.m_S6700Collection.ForEach(delegate(BES6700 item)
            {
                // One data record is written per form in list order. An empty list still yields a
                // header, trailer and end record.
                builder.Append(this.CreateData(item));
                if (separatorCRLF)
                {
                    builder.Append(CRLF);
                }
            });

            // トレーラレコード作成
            builder.Append(this.CreateTrailer());
            if (separatorCRLF)
            {
                builder.Append(CRLF);
            }

            // エンドレコード作成
            builder.Append(this.CreateEnd());
            if (separatorCRLF)
            {
                builder.Append(CRLF);
            }

            // When both options are on, the EOF character comes after the end record's CRLF, so
            // CRLFEOF output finishes with a line break and then EOF.
            if (this.NeedEOF)
            {
                builder.Append(EOF);
            }
            return builder.ToString();
        }

        /// <summary>
        /// ヘッダレコード作成
        /// </summary>
        private string CreateHeader()
        {
            StringBuilder builder = new StringBuilder(string.Empty);
            string standardKana = string.Empty;

            // Ａ．ヘッダーレコードの作成
            builder.Append(ZenginkyoTool.ToZenginkyoChar("1", 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));           // データ区分
            builder.Append(ZenginkyoTool.ToZenginkyoChar("21", 2, ZenginkyoItemType.All, ZenginkyoPaddingType.None));          // 種別コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar("0", 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));           // コード区分

            // The consignor number is given width 10 with Left padding.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankAccount.ConsignmentNumber, 10, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));
            // 委託者コード

            standardKana = m_BankAccountInfo.BankAccount.ConsignmentKana;
            // When the account's consignor kana is null or empty, the company name kana from
            // system info is used instead.
            if (string.IsNullOrEmpty(standardKana))
            {
                standardKana = m_SysInfo.CompanyNameKana;
            }
            builder.Append(ZenginkyoTool.ToZenginkyoChar(standardKana, 40, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 委託者名
            // Only the month and day of the designated date are written. For example, 5 March
            // gives "0305".
            builder.Append(ZenginkyoTool.ToZenginkyoChar(string.Format("{0:MMdd}", m_Date), 4, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // 引き落とし日
            builder.Append(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.Bank.Code, 4, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 仕向け金融機関コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.Bank.Kana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 仕向け金融機関名
            builder.Append(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.BankBranch.Code, 3, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 仕向支店コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.BankBranch.Kana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 仕向支店名
            // The account kind enum is written as its numeric value; for example, a value of 1
            // becomes "1" in a width-1 field.
            standardKana = ((int)m_BankAccountInfo.BankAccount.AccountKind).ToString();
            builder.Append(ZenginkyoTool.ToZenginkyoChar(standardKana, 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // 預金科目
            // The width of the account number comes from ToAccountNumberChar rather than from a
            // width passed here.
            builder.Append(ZenginkyoTool.ToAccountNumberChar(m_BankAccountInfo.BankAccount.AccountNumber));  // 口座番号
            // Requested widths in this record add up to 113 characters, not counting the account
            // number.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(string.Empty, 17, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));

            return builder.ToString();
        }

        /// <summary>
        /// データレコード作成
        /// </summary>
        private string CreateData(BES6700 bankTransferRequestForm)
        {
            StringBuilder builder = new StringBuilder(string.Empty);
            string standardKana = string.Empty;

            // Data kind "2" marks a data record. The payee fields that follow are the ones
            // ValidateTransferRequestForm checked.
            builder.Append(ZenginkyoTool.ToZenginkyoChar("2", 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // データ区分
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.KinyukikanCode, 4, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 被仕向け金融機関コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.KinyukikanKana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 被仕向け金融機関名
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.MiseBango, 3, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 被仕向支店コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.ShitenKana, 15, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 被仕向支店名
            // The clearing house number is always written as "0000".
            builder.Append(ZenginkyoTool.ToZenginkyoChar("0000", 4, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // 手形交換所番号
            standardKana = ((int)bankTransferRequestForm.YokinSyumoku).ToString();
            builder.Append(ZenginkyoTool.ToZenginkyoChar(standardKana, 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // 預金種目
            // The account number string goes through ToAccountNumberChar, the same helper the
            // header uses.
            builder.Append(ZenginkyoTool.ToAccountNumberChar(bankTransferRequestForm.KozaBango));  // 口座番号
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.ShiharaisakiKana, 30, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 受取人名
            // The amount is formatted with no decimal places before being given width 10; for
            // example, 50000 becomes "50000".
            builder.Append(ZenginkyoTool.ToZenginkyoChar(bankTransferRequestForm.FurikomiKingaku.ToString("F0"), 10, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 振込金額
            // Appending the integer 0 adds the single character "0".
            builder.Append(0);  // 新規コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar("0000000000", 10, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 顧客コード１
            builder.Append(ZenginkyoTool.ToZenginkyoChar("0000000000", 10, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 顧客コード２
            // The transfer kind defaults to "8" and becomes "7" only when SokinHoho is Daihuri.
            standardKana = "8";  // コード
            if(bankTransferRequestForm.SokinHoho == RemittanceType.Daihuri)
                standardKana = "7";  // コード
            builder.Append(ZenginkyoTool.ToZenginkyoChar(standardKana, 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // 振込区分
            standardKana = string.Empty;
            // The identification field gets an empty value at width 1 with Right padding.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(standardKana, 1, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));  // 識別表示
            // Requested widths in this record add up to 113 characters, not counting the account
            // number.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(string.Empty, 7, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));

            return builder.ToString();
        }

        /// <summary>
        /// トレーラレコード作成
        /// </summary>
        private string CreateTrailer()
        {
            StringBuilder builder = new StringBuilder(string.Empty);

            builder.Append(ZenginkyoTool.ToZenginkyoChar("8", 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // データ区分
            // The record count comes from the size of the form list; for example, 3 forms give "3"
            // at width 6.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(this.m_S6700Collection.Count.ToString(), 6, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 合計件数
            // The total is the amount passed to the constructor, not a sum of the forms recomputed
            // here, so callers need to pass the amount that matches the data records.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(this.m_TotalMoney.ToString("F0"), 12, ZenginkyoItemType.All, ZenginkyoPaddingType.Left));  // 合計金額
            // Requested widths 1, 6, 12 and 101 add up to 120 characters.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(String.Empty, 101, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));

            return builder.ToString();
        }

        /// <summary>
        /// エンドレコード作成
        /// </summary>
        private string CreateEnd()
        {
            StringBuilder builder = new StringBuilder(string.Empty);

            builder.Append(ZenginkyoTool.ToZenginkyoChar("9", 1, ZenginkyoItemType.All, ZenginkyoPaddingType.None));  // データ区分
            // A "9" plus an empty value at width 119 requests 120 characters in all.
            builder.Append(ZenginkyoTool.ToZenginkyoChar(String.Empty, 119, ZenginkyoItemType.All, ZenginkyoPaddingType.Right));

            return builder.ToString();
        }
    }
}
