/*
 * Pairs a header column with a body column as one table column and gives it value equality. Two
 * instances are equal when both their header names and their body names match under Japanese
 * collation. The hash code is built from the same two names, using a comparer created for that
 * collation.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AB61 {
    internal struct TableColumn {
        public TormetoColumn Header { get; }
        public TormetoColumn Body { get; }

        public TableColumn(TormetoColumn header, TormetoColumn body) {
            // Both columns pass the null validator before they are stored.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, header, body);
            this.Header = header;
            this.Body = body;
        }

        public override bool Equals(object obj) {
            // Null or any other type compares unequal.
            if (!(obj is TableColumn)) {
                return false;
            }

            return TableColumn.Equals(this, (TableColumn)obj);
        }

        public static bool operator ==(TableColumn column1, TableColumn column2) {
            return TableColumn.Equals(column1, column2);
        }

        public static bool operator !=(TableColumn column1, TableColumn column2) {
            return !TableColumn.Equals(column1, column2);
        }

        private static bool Equals(TableColumn column1, TableColumn column2) {
            // Only the two column names are compared, so different column objects with the same
            // names are equal.
            return StringTool.Equals(column1.Header.Name, column2.Header.Name, DatabaseCollationType.Japanese)
                && StringTool.Equals(column1.Body.Name, column2.Body.Name, DatabaseCollationType.Japanese);
        }

        public override int GetHashCode() {
            // XOR of the type hash and both name hashes; swapping the header and body names gives
            // the same hash even though the values are unequal.
            return this.GetType().GetHashCode()
                ^ TableColumn.s_Comparer.GetHashCode(this.Header.Name)
                ^ TableColumn.s_Comparer.GetHashCode(this.Body.Name);
        }

        /// <summary>
        /// Created once for the type and shared by every GetHashCode call.
        /// </summary>
        private static readonly IEqualityComparer<string> s_Comparer = StringTool.CreateEqualityComparer(DatabaseCollationType.Japanese);
    }
}
