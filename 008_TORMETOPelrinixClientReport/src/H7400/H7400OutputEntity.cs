/*
 * A report detail row that extends BEH7400 and can also serve as a bookmark entry through
 * IPelrinixBookMarkOutputEntity. The constructor takes its inherited values from an existing
 * BEH7400 by calling that object's CopyTo. Callers then set the extra captions, receipt breakdown
 * amounts, tax-rate rows and row type. The bookmark members are read-only views over the Key1
 * fields.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 月報 明細出力クラス
    /// </summary>
    public class H7400OutputEntity : BEH7400 , IPelrinixBookMarkOutputEntity
    {
        #region -- コンストラクタ --
        public H7400OutputEntity(BEH7400 target)
        {
            // The cast picks the BEH7400 overload of CopyTo, so only the base-class part of this
            // object is filled; every property declared here keeps its default until it is set.
            target.CopyTo((BEH7400)(this));
        }
        #endregion

        #region -- プロパティ --
        /// <summary>
        /// KEY2科目名称
        /// </summary>
        public string Key2Title
        {
            get;
            set;
        }

        /// <summary>
        /// Code_明細１
        /// </summary>
        public string Code_Mei1
        {
            get;
            set;
        }

        /// <summary>
        /// 名称＿明細
        /// </summary>
        public new string Mei2
        {
            // Because of new, this is a separate value that starts as null. Code that reads Mei2
            // through a BEH7400-typed reference gets the base member instead.
            get;
            set;
        }

        /// <summary>
        /// うち消費税額　対応
        /// </summary>
        public new decimal UchiSyohizeiTo
        {
            // This has no setter and returns the inherited SyohizeiTo. It hides any base
            // UchiSyohizeiTo, so a caller holding a BEH7400 reference does not reach this getter.
            get { return base.SyohizeiTo; }
        }

        /// <summary>
        /// KEY2合計ｷｰｷｬﾌﾟｼｮﾝ
        /// </summary>
        public string Key2TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// KEY1合計ｷｰｷｬﾌﾟｼｮﾝ
        /// </summary>
        public string Key1TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// 授入内訳値1
        /// </summary>
        public decimal NyukinUchiwake1
        {
            get;
            set;
        }

        /// <summary>
        /// 授入内訳値2
        /// </summary>
        public decimal NyukinUchiwake2
        {
            get;
            set;
        }

        /// <summary>
        /// 授入内訳値3
        /// </summary>
        public decimal NyukinUchiwake3
        {
            get;
            set;
        }

        /// <summary>
        /// 授入値内訳4
        /// </summary>
        public decimal NyukinUchiwake4
        {
            get;
            set;
        }

        /// <summary>
        /// 授入値内訳5
        /// </summary>
        public decimal NyukinUchiwake5
        {
            get;
            set;
        }

        /// <summary>
        /// 授入値内訳6
        /// </summary>
        public decimal NyukinUchiwake6
        {
            get;
            set;
        }

        /// <summary>
        /// 授入値内訳7
        /// </summary>
        public decimal NyukinUchiwake7
        {
            get;
            set;
        }

        /// <summary>
        /// 授入値内訳8
        /// </summary>
        public decimal NyukinUchiwake8
        {
            get;
            set;
        }

        /// <summary>
        /// 税率内訳
        /// </summary>
        public List<H7400ZeiritsuUchiwakeOutputEntity> ZeiritsuUchiwake
        {
            // The list is not created here and stays null until a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// 行種別
        /// </summary> 
        public string RowType { get; set; }


        #region #### ＢｏｏｋＭａｒｋ用Property ####

        public string BookMarkCode
        {
            // The bookmark code follows Key1Code, so bookmarks are keyed by the first key.
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        public string BookMarkMei2
        {
            // Always null, so a bookmark carries only the code and the first name.
            get { return null; }
        }





        #endregion
        #endregion

    }
}
