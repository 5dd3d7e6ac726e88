/*
 * Models a tree of programs for permission settings. Each node holds its program, the permission
 * types it offers and its child nodes. FindAllProgramIds walks the tree depth-first, parent before
 * children, to collect program IDs. HasChild tells leaf nodes from branch nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramPermSchema : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Starts empty. HasChild and FindAllProgramIds also accept null here.
        /// </summary>
        public List<BECommonProgramPermSchema> Children { get; set; } = new List<BECommonProgramPermSchema>();
        public short Order { get; set; }
        public string ParentProgramId { get; set; }
        public BEProgram Program { get; set; }
        public string ProgramId { get; set; }
        /// <summary>このプログラムで設定できる権限の種類。</summary>
        public List<BECommonProgramPermType> ProgramPermTypes { get; set; } = new List<BECommonProgramPermType>();
        public string ReferenceProgramId { get; set; }
        public bool ReferredBy { get; set; }

        /// <summary>子のプログラムがあるとき true。</summary>
        public bool HasChild()
        {
            // Returns false both for null and for an empty list.
            return this.Children != null && this.Children.Count != 0;
        }

        /// <summary>この処理と、子孫のすべての処理の処理IDを返します。</summary>
        public List<string> FindAllProgramIds()
        {
            var programIds = new List<string>();
            // A node with no program ID adds nothing itself, but its children are still visited,
            // so an ID-less root can group several programs.
            if (!string.IsNullOrEmpty(this.ProgramId))
            {
                programIds.Add(this.ProgramId);
            }
            if (this.Children != null)
            {
                foreach (BECommonProgramPermSchema child in this.Children)
                {
                    // The recursion gives preorder: for root A with children B (which has child C)
                    // and D, the result is A, B, C, D. Duplicate IDs are kept. The tree must not
                    // contain a cycle, or the recursion never ends.
                    programIds.AddRange(child.FindAllProgramIds());
                }
            }
            return programIds;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // ParentProgramId is checked before ProgramId; ReferenceProgramId is not checked.
            if (this.ParentProgramId != null && 10 < this.ParentProgramId.Length) return "ParentProgramId は 10 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
