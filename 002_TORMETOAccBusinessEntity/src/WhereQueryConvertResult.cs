/*
 * Result of converting an API filter value: an operator plus either a single value or a
 * collection.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System.Collections.Generic;

    public class WhereQueryConvertResult<T>
    {
        /// <summary>
        /// Defaults mean no filter, with a non-null empty Collection.
        /// </summary>
        public WhereQueryConvertResult()
        {
            this.Collection = new List<T>();
            this.Operator = WhereQueryOperator.None;
        }

        public T Single
        {
            get; set;
        }

        public List<T> Collection
        {
            get; set;
        }

        public WhereQueryOperator Operator
        {
            get; set;
        }
    }
}
