/*
 * Supplies the fixed names for the debit side of a journal entry: grid column names and header
 * captions, plus the names of the detail-table columns for codes, remarks, tax and amounts. Every
 * member returns a literal that starts with Dr or a caption that contains 借. It matches
 * CrDefineClass member for member, so code working through IDrCrDefine gets the other side by
 * using this instance instead.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity.Entities;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.N310
{
    internal class DrDefineClass : IDrCrDefine
    {
        #region コンストラクタ
        /// <summary>
        /// The single instance returned by Instance; it remains null until the first read.
        /// </summary>
        private static DrDefineClass s_Instance;
        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private DrDefineClass()
        {
        }
        #endregion
        #region プロパティ
        public static DrDefineClass Instance
        {
            get
            {
                // Creates the object on first access; later reads return the stored one.
                if (s_Instance == null)
                {
                    s_Instance = new DrDefineClass();
                }
                return s_Instance;
            }
        }
        /// <summary>
        /// 税区分コード列の列名を取得します。
        /// </summary>
        public string ColumnNameTax
        {
            // Grid column name for the tax column; the detail table stores the tax class code
            // under DrTaxClassCode instead.
            get { return "DrTax"; }
        }
        /// <summary>
        /// 税区分列ヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextTax
        {
            get { return "借税"; }
        }

        /// <summary>
        /// 摘要／補助科目コード列の補助科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndHojo
        {
            // These captions share the remarks prefix and vary only in the account level named
            // after the slash.
            get { return "摘　要／借方補助科目"; }
        }
        /// <summary>
        /// 摘要／補助科目コード列の中科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndCyu
        {
            get { return "摘　要／借方中科目"; }
        }
        /// <summary>
        /// 摘要／小科目コード列の小科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndSho
        {
            get { return "摘　要／借方小科目"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの補助科目コード列名を取得します。
        /// </summary>
        public string BodyNameHojoCode
        {
            get { return "DrHojoCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの中科目コード列名を取得します。
        /// </summary>
        public string BodyNameCyuCode
        {
            get { return "DrCyuCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの補助科目摘要列名を取得します。
        /// </summary>
        public string BodyNameHojoText
        {
            get { return "DrHojoText"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの小科目コード列名を取得します。
        /// </summary>
        public string BodyNameShoCode
        {
            get { return "DrShoCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの小科目摘要列名を取得します。
        /// </summary>
        public string BodyNameShoText
        {
            get { return "DrShoText"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの課税区分コード列名を取得します。
        /// </summary>
        public string BodyNameTaxClassCode
        {
            get { return "DrTaxClassCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの金額列名を取得します。
        /// </summary>
        public string BodyNameMoney
        {
            // The amount, its calculation mode and its tax amount each map to a separate Dr
            // column.
            get { return "DrMoney"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの金額計算区分列名を取得します。
        /// </summary>
        public string BodyNameTaxCalcMode
        {
            get { return "DrTaxCalcMode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの消費税額列名を取得します。
        /// </summary>
        public string BodyNameTaxMoney
        {
            get { return "DrTaxMoney"; }
        }

        /// <summary>
        /// 金額列のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextMoney
        {
            get { return "借方金額"; }
        }
        #endregion
    }
}
