/*
 * Generates the transfer file as pain.001 XML text in UTF-8. ValidateTransferRequestForm checks
 * the fields each record needs and stops at the first missing or invalid one. CreateTransferData
 * packs the stored records, total, system info, account, date and creation time into a
 * TransferDataMaterial. It wraps that material in a BEPain001_Pelrinix and has Pain001Writer
 * return the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using TORMETO.EBTool;
using TORMETO.EBTool.Agent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.S6700.TransferData.XML;

namespace TORMETO.Pelrinix.Client.Report.S6700.TransferData
{
    /// <summary>
    /// Xmlを作成するクラスです。
    /// </summary>
    internal class XmlCreator : TransferDataCreator
    {
        #region Field

        /// <summary>
        /// Creation time, passed along with the other data into the pain.001 material.
        /// </summary>
        private readonly DateTime m_CreationDateTime;

        #endregion Field

        #region Property

        /// <summary>
        /// 使用するエンコードクラスを取得します。
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// pain.001を取得します
        /// </summary>
        private BEPain001_Pelrinix Pain001
        {
            get
            {
                // A new pain.001 object is built from the current field values on each read.
                return new BEPain001_Pelrinix(
                    new TransferDataMaterial(m_S6700Collection, m_TotalMoney, m_SysInfo, m_BankAccountInfo, m_Date, m_CreationDateTime));
            }
        }

        #endregion Property

        #region Constractor

        /// <summary>
        /// コンストラクタを提供します。
        /// </summary>
        /// <param name="requestFormList"></param>
        /// <param name="bankAccountInfo"></param>
        /// <param name="date"></param>
        /// <param name="sysInfo"></param>
        public XmlCreator(
            List<BES6700> requestFormList,
            BEBankAccountInformation bankAccountInfo,
            System.DateTime date,
            BESysInfo sysInfo,
            decimal totalMoney,
            System.DateTime creationDateTime)
            : base(requestFormList, bankAccountInfo, date, sysInfo, totalMoney)
        {
            m_CreationDateTime = creationDateTime;
        }
        #endregion Constractor

        #region Method

        /// <summary>
        /// Xmlの形式データを検証します。
        /// </summary>
        /// <returns></returns>
        protected override string ValidateTransferRequestForm()
        {
            // Records are checked in list order, and each field in the order below; the first
            // failure returns its message, so one call reports a single problem. Each checked
            // field must be non-null, because TrimEnd is called on it, and values made only of
            // trailing blanks count as missing.
            foreach (var list in this.m_S6700Collection)
            {
                if (string.IsNullOrEmpty(list.KinyukikanCode.TrimEnd()))
                {
                    return "振込先の金融機関コードが登録されていません。";
                }

                if (string.IsNullOrEmpty(list.KinyukikanKana.TrimEnd()))
                {
                    return "振込先の金融機関名ﾌﾘｶﾞﾅが登録されていません。";
                }

                if (string.IsNullOrEmpty(list.MiseBango.TrimEnd()))
                {
                    return "振込先の店番号が登録されていません。";
                }

                if (string.IsNullOrEmpty(list.ShitenKana.TrimEnd()))
                {
                    return "振込先の支店名ﾌﾘｶﾞﾅが登録されていません。";
                }

                int number;
                // When parsing fails, TryParse leaves number at 0, so "12a4", a number beyond the
                // int range, and "0000000" all get the "not correct" message. A blank value is
                // caught first by the emptiness check.
                int.TryParse(list.KozaBango, out number);

                if (string.IsNullOrEmpty(list.KozaBango.TrimEnd()))
                {
                    return "振込先の口座番号が登録されていません。";
                }

                if (number == 0)
                {
                    return "振込先の口座番号が正しくありません。";
                }

                if (string.IsNullOrEmpty(list.ShiharaisakiKana.TrimEnd()))
                {
                    return "振込先のﾌﾘｶﾞﾅが登録されていません。";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 振込ファイルの作成を行います。
        /// </summary>
        /// <returns>TEXTLINE</returns>
        public override string CreateTransferData()
        {
            // Returns the text that Pain001Writer produces from a freshly built pain.001 object.
            return new Pain001Writer().Create(this.Pain001);
        }

        #endregion Method
    }
}
