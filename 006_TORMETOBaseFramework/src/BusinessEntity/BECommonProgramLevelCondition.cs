/*
 * Holds the criteria for searching program levels: an optional ID and level number, lists of
 * permission types and program IDs, a user ID and two switches. Only UserId is checked, against a
 * limit of 90 characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevelCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public bool AppUserRequired { get; set; }
        /// <summary>
        /// Id and Level are nullable, so an unset value can be told apart from 0.
        /// </summary>
        public int? Id { get; set; }
        public int? Level { get; set; }
        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public List<string> PermTypeList { get; set; } = new List<string>();
        public List<string> ProgramIdList { get; set; } = new List<string>();
        public string UserId { get; set; }
        public bool WithoutPerms { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The entries of PermTypeList and ProgramIdList are not length-checked here.
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
