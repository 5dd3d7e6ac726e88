/*
 * Supplies the fixed names for the credit side of a journal entry: grid column names and header
 * captions, plus the names of the detail-table columns for codes, remarks, tax and amounts. Each
 * member returns a literal that starts with Cr or a caption that contains 貸. Because the class
 * implements IDrCrDefine, code holding that interface reads these values through the same members
 * that DrDefineClass answers for the other side.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity.Entities;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.N310
{
    internal class CrDefineClass : IDrCrDefine
    {
        #region コンストラクタ
        /// <summary>
        /// The single instance handed out by Instance; it is null until Instance is first read.
        /// </summary>
        private static CrDefineClass s_Instance;
        /// <summary>
        /// Private so that instances come only from Instance.
        /// </summary>
        private CrDefineClass()
        {
        }
        #endregion
        #region プロパティ
        public static CrDefineClass Instance
        {
            get
            {
                // Builds the object on the first read and returns that stored object on later
                // reads.
                if (s_Instance == null)
                {
                    s_Instance = new CrDefineClass();
                }
                return s_Instance;
            }
        }
        /// <summary>
        /// 税区分コード列の列名を取得します。
        /// </summary>
        public string ColumnNameTax
        {
            // This is the grid column name; the detail-table column for the same tax code is
            // CrTaxClassCode, returned by BodyNameTaxClassCode.
            get { return "CrTax"; }
        }
        /// <summary>
        /// 税区分列ヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextTax
        {
            get { return "貸税"; }
        }

        /// <summary>
        /// 摘要／補助科目コード列の補助科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndHojo
        {
            // The three remarks captions share one prefix and differ only in the account level
            // after the slash.
            get { return "摘　要／貸方補助科目"; }
        }
        /// <summary>
        /// 摘要／補助科目コード列の中科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndCyu
        {
            get { return "摘　要／貸方中科目"; }
        }
        /// <summary>
        /// 摘要／小科目コード列の小科目部分のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextRemAndSho
        {
            get { return "摘　要／貸方小科目"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの補助科目コード列名を取得します。
        /// </summary>
        public string BodyNameHojoCode
        {
            get { return "CrHojoCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの中科目コード列名を取得します。
        /// </summary>
        public string BodyNameCyuCode
        {
            get { return "CrCyuCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの補助科目摘要列名を取得します。
        /// </summary>
        public string BodyNameHojoText
        {
            get { return "CrHojoText"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの小科目コード列名を取得します。
        /// </summary>
        public string BodyNameShoCode
        {
            get { return "CrShoCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの小科目摘要列名を取得します。
        /// </summary>
        public string BodyNameShoText
        {
            get { return "CrShoText"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの課税区分コード列名を取得します。
        /// </summary>
        public string BodyNameTaxClassCode
        {
            get { return "CrTaxClassCode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの金額列名を取得します。
        /// </summary>
        public string BodyNameMoney
        {
            // The amount, its calculation mode and its tax amount each have their own column name
            // on this side.
            get { return "CrMoney"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの金額計算区分列名を取得します。
        /// </summary>
        public string BodyNameTaxCalcMode
        {
            get { return "CrTaxCalcMode"; }
        }

        /// <summary>
        /// 仕訳明細テーブルの消費税額列名を取得します。
        /// </summary>
        public string BodyNameTaxMoney
        {
            get { return "CrTaxMoney"; }
        }

        /// <summary>
        /// 金額列のヘッダーの文字列を取得します。
        /// </summary>
        public string ColumnTextMoney
        {
            get { return "貸方金額"; }
        }
        #endregion
    }
}
