/*
 * Orders database tables by their foreign-key relations. DbTableRelationship keeps one DbTable
 * node per name, links nodes from the rows of a foreign-key DataSet, and then lists every node
 * after the nodes recorded as its parents. SetupRelationships must run before GetSortedTables;
 * without it no links exist and the result follows no relation order.
 */
#region using ...
using System;
using System.Collections.Generic;
#endregion

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal class DbTableRelationship
    {
        /// <summary>
        /// Uses the default case-sensitive string comparer, so names that differ in case or padding
        /// become separate nodes.
        /// </summary>
        private Dictionary<string, DbTable> m_CreatedInstances = new Dictionary<string, DbTable>();

        public DbTableRelationship(List<string> tableNames)
        {
            foreach (string tableName in tableNames)
            {
                Create(tableName);
            }
        }

        // インスタンスを生成する
        private DbTable Create(string name)
        {
            DbTable obj = null;
            // Reusing existing nodes by name is what lets SetupRelationships link nodes that the
            // constructor created.
            if (!this.m_CreatedInstances.ContainsKey(name))
            {
                obj = new DbTable(name);
                this.m_CreatedInstances.Add(name, obj);
            }
            else
                {
                obj = this.m_CreatedInstances[name];
            }
            return obj;
        }

        // テーブル間のリレーションシップを設定する
        public void SetupRelationships(System.Data.DataSet foreignKeysInfo)
        {
            DbTable tableChild;
            string tableNameChild, tableNameParent;

            // Only the first table of the DataSet and its TargetTable and ReferenceTable columns
            // are read; a DBNull value fails the string cast.
            foreach (System.Data.DataRow row in foreignKeysInfo.Tables[0].Rows)
            {
                // データベースから取得したテーブル名前は、sql_variant 型だから Trim を呼び出せない
                tableNameChild = ((string)row["TargetTable"]).Trim();
                tableNameParent = ((string)row["ReferenceTable"]).Trim();

                tableChild = Create(tableNameChild);

                // The referenced table receives the referencing table as its parent. E.g.
                // TargetTable Order with ReferenceTable Customer makes Order a parent of Customer,
                // so Order is listed before Customer.
                Create(tableNameParent).AddParent(tableChild);
            }
        }

        // テーブル名称をリレーションシップの順に並び変える
        public List<DbTable> GetSortedTables()
        {
            List<DbTable> sortedDbTables = new List<DbTable>();

            // A node reached from several others is still added only once, because of the Contains
            // test in LookupRelationshipTables.
            foreach (DbTable dbTable in this.m_CreatedInstances.Values)
            {
                dbTable.LookupRelationshipTables(sortedDbTables);
            }
            return sortedDbTables;
        }
    }

    internal class DbTable
    {
        private string m_Name;
        private List<DbTable> m_Parents = new List<DbTable>();
        private List<DbTable> m_Children = new List<DbTable>();

        public DbTable(string name)
        {
            this.m_Name = name;
        }

        public string Name
        {
            get { return this.m_Name; }
        }

        public bool IsRoot
        {
            get { return this.m_Parents.Count == 0; }
        }

        public List<DbTable> ParentTables
        {
            get { return this.m_Parents; }
        }

        public List<DbTable> ChildTables
        {
            get { return this.m_Children; }
        }

        public void AddParent(DbTable parent)
        {
            if (!this.m_Parents.Contains(parent))
            {
                this.m_Parents.Add(parent);
                // AddParent and AddChild call each other to keep both lists in step; the Contains
                // test on each side stops the exchange after one round.
                parent.AddChild(this);
            }
        }

        public void AddChild(DbTable child)
        {
            if (!this.m_Children.Contains(child))
            {
                this.m_Children.Add(child);
                child.AddParent(this);
            }
        }

        public void LookupRelationshipTables(List<DbTable> sortedDbTables)
        {
            foreach (DbTable parent in this.ParentTables)
            {
                // A table that lists itself as a parent is skipped, so it does not recurse into
                // itself.
                if (parent != this)
                {
                    parent.LookupRelationshipTables(sortedDbTables);
                }
            }

            // The table is added after all its parents, and only the first time it is reached.
            if (!sortedDbTables.Contains(this))
            {
                sortedDbTables.Add(this);
            }
        }
    }
}
