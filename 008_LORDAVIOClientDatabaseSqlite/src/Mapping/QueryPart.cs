/*
 * Builds one SELECT statement through a SelectHelper for a root mapped class. Each mapped table
 * gets an alias (T1, T2, …) from a TableAliasHelper and is recorded as a ClassMapTable so result
 * rows can be mapped back to objects. Reference and HasOne relations are joined into the same
 * statement and their columns are selected. HasMany relations are only registered here;
 * CreateListPropertyQueryPart gives them a separate sub-part with its own SelectHelper, which
 * SqliteSession runs afterward. CreateQueryPart and Exists return parts that write into a shared
 * or nested helper, and most public methods return this so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class QueryPart<T> : IQueryPart
    {
        #region Properties and Fields

        /// <summary>
        /// Aliased instance of the root table; every join condition built by GetJoinWrapper is
        /// anchored on this table.
        /// </summary>
        private TableBase _fromTable;
        private ColumnDefinition _fromPrimaryKey;
        private TableAliasHelper _tableAliasHelper;

        public SelectHelper SelectHelper { get; private set; }
        public ICXClassMap FromClassMap { get; private set; }
        public ClassMapTable FromClassMapTable { get; private set; }
        public IList<ClassMapTable> ClassMapTableList { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// With a non-null obj the map is looked up from the object itself, otherwise from T, so a
        /// null argument (as in CreateQuery) still works. The root table takes the first alias, T1,
        /// and all of its columns are selected.
        /// </summary>
        public QueryPart(T obj)
        {
            if (obj != null)
            {
                FromClassMap = CXMappings.Get(obj);
            }
            else
            {
                FromClassMap = CXMappings.Get<T>();
            }

            ClassMapTableList = new List<ClassMapTable>();
            _tableAliasHelper = new TableAliasHelper();
            _fromTable = FromClassMap.Table.NewInstance(_tableAliasHelper.GetNext());
            _fromPrimaryKey = _fromTable.PrimaryKey;
            FromClassMapTable = AddClassMapTable(FromClassMap, _fromTable, null);
            SelectHelper = new SelectHelper(_fromTable);

            AddColumns(_fromTable);
        }

        /// <summary>
        /// Used for HasMany sub-queries. A fresh TableAliasHelper restarts the aliases at T1
        /// because this part becomes its own statement.
        /// </summary>
        public QueryPart(T obj, ClassMapTable classMapTable)
        {
            FromClassMap = classMapTable.ClassMap;
            ClassMapTableList = new List<ClassMapTable>();
            _tableAliasHelper = new TableAliasHelper();
            _fromTable = FromClassMap.Table.NewInstance(_tableAliasHelper.GetNext());
            _fromPrimaryKey = _fromTable.PrimaryKey;
            // Mutates the caller's ClassMapTable so it points at this part's aliased table; its
            // Relationship and SubQueryPartList stay as the parent registered them.
            classMapTable.Table = _fromTable;
            FromClassMapTable = classMapTable;
            ClassMapTableList.Add(classMapTable);
            SelectHelper = new SelectHelper(_fromTable);
            AddColumns(_fromTable);
        }

        /// <summary>
        /// Used by CreateQueryPart and Exists. The SelectHelper and alias counter are shared with
        /// the caller, so the table is not re-aliased and its columns are not selected again here;
        /// Join has already selected them when it built the joined table.
        /// </summary>
        public QueryPart(ClassMapTable classMapTable, SelectHelper selectHelper, TableAliasHelper tableAliasHelper)
        {
            FromClassMap = classMapTable.ClassMap;
            ClassMapTableList = new List<ClassMapTable>();
            _fromTable = classMapTable.Table;
            _fromPrimaryKey = _fromTable.PrimaryKey;
            FromClassMapTable = AddClassMapTable(FromClassMap, _fromTable, classMapTable.Relationship);
            // Shares the same list instance, so objects recorded through this part are visible
            // from the parent's entry as well.
            FromClassMapTable.RelationObjectList = classMapTable.RelationObjectList;
            SelectHelper = selectHelper;
            _tableAliasHelper = tableAliasHelper;
        }

        #endregion

        #region Methods

        private ClassMapTable AddClassMapTable(ICXClassMap classMap, TableBase table, CXRelationship relationship)
        {
            var classMapTable = new ClassMapTable
            {
                ClassMap = classMap,
                Table = table,
                Relationship = relationship
            };

            ClassMapTableList.Add(classMapTable);

            return classMapTable;
        }

        /// <summary>
        /// Adds every column of the table to the select list, in ColumnList order.
        /// </summary>
        private void AddColumns(TableBase table)
        {
            foreach (var column in table.ColumnList)
            {
                SelectHelper.Select(column);
            }
        }

        /// <summary>
        /// Explicit join on caller-supplied columns. The joined table gets a new alias but is
        /// neither registered in ClassMapTableList nor added to the select list.
        /// </summary>
        public QueryPart<T> InnerJoin<TOther>(ColumnDefinition left, ColumnDefinition right)
        {
            var innerJoinWrapper = new JoinWrapper(CXMappings.Get<TOther>().Table.NewInstance(_tableAliasHelper.GetNext()));
            innerJoinWrapper.Add(left, right);

            SelectHelper.InnerJoin(innerJoinWrapper);

            return this;
        }

        /// <summary>
        /// Finds the relationship by type through the root map and joins it; a HasMany relation is
        /// only registered, not joined.
        /// </summary>
        public QueryPart<T> InnerJoin<TOther>()
        {
            var relation = FromClassMap.GetRelationship<TOther>();
            Join<TOther>(relation, JoinType.InnerJoin);

            return this;
        }

        /// <summary>
        /// A class type is joined at most once per part. If any entry already has the relation's
        /// object type, that entry is returned as is, whichever relationship created it.
        /// </summary>
        private ClassMapTable Join<TOther>(CXRelationship relation, JoinType joinType)
        {
            ClassMapTable otherClassMapTable = null;
            foreach (var classMapTable in ClassMapTableList)
            {
                if (classMapTable.ClassMap.CXObjectType == relation.ClassMap.CXObjectType)
                {
                    otherClassMapTable = classMapTable;
                    break;
                }
            }

            if (otherClassMapTable == null)
            {
                var newTable = relation.ClassMap.Table.NewInstance(_tableAliasHelper.GetNext());
                otherClassMapTable = AddClassMapTable(relation.ClassMap, newTable, relation);
                // HasMany targets are registered without a join or selected columns, because their
                // rows are loaded by a separate query.
                if (relation.Type != CXRelationshipType.HasMany)
                {
                    if (joinType == JoinType.InnerJoin)
                    {
                        SelectHelper.InnerJoin(GetJoinWrapper(relation, newTable));
                    }
                    else
                    {
                        SelectHelper.LeftJoin(GetJoinWrapper(relation, newTable));
                    }

                    AddColumns(otherClassMapTable.Table);
                }
            }

            return otherClassMapTable;
        }

        /// <summary>
        /// Builds the ON condition. For HasOne and HasMany the foreign key sits on the joined
        /// table, giving root PK = joined FK. For Reference the root holds it, giving root FK =
        /// joined PK. For example, a Reference whose foreign key is named X produces T1.X =
        /// T2.&lt;joined primary key&gt;.
        /// </summary>
        private JoinWrapper GetJoinWrapper(CXRelationship relation, TableBase joinTable)
        {
            var joinWrapper = new JoinWrapper(joinTable);
            switch (relation.Type)
            {
                case CXRelationshipType.HasMany:
                case CXRelationshipType.HasOne:
                    //The ForeignKey is held by the joined table
                    joinWrapper.Add(_fromPrimaryKey, joinTable.GetColumn(relation.ForeignKey.Name));
                    break;
                case CXRelationshipType.Reference:
                    joinWrapper.Add(_fromTable.GetColumn(relation.ForeignKey.Name), joinTable.PrimaryKey);
                    break;
                default:
                    throw new NotImplementedException(
                        string.Format("Join condition has not implemented for {0}", relation.Type.ToString()));
            }

            return joinWrapper;
        }

        /// <summary>
        /// The relationship is resolved from TOther through GetRelationship. A nullable relation or
        /// an unregistered one is joined as a left join, and the returned part runs as a separate
        /// statement.
        /// </summary>
        public QueryPart<TOther> CreateListPropertyQueryPart<TOther>(Expression<Func<T, IEnumerable<TOther>>> memberExpression)
        {
            var classMapTable = LoadProperty<TOther>(JoinType.LeftJoin);
            var queryPart = new QueryPart<TOther>(default(TOther), classMapTable);
            classMapTable.SubQueryPartList.Add(queryPart);

            return queryPart;
        }

        /// <summary>
        /// Defaults to an inner join. LoadProperty still switches to a left join when the
        /// relationship is nullable.
        /// </summary>
        public QueryPart<TOther> CreateQueryPart<TOther>(Expression<Func<T, TOther>> memberExpression)
        {
            return CreateQueryPart<TOther>(memberExpression, JoinType.InnerJoin);
        }

        public QueryPart<TOther> CreateQueryPart<TOther>(Expression<Func<T, TOther>> memberExpression, JoinType joinType)
        {
            var classMapTable = LoadProperty<TOther>(joinType);
            // The sub-part shares this part's SelectHelper, so conditions placed on it filter the
            // same statement.
            var queryPart = new QueryPart<TOther>(classMapTable, SelectHelper, _tableAliasHelper);
            classMapTable.SubQueryPartList.Add(queryPart);

            return queryPart;
        }

        public QueryPart<T> LoadOther(Action<QueryPart<T>> load)
        {
            load(this);
            return this;
        }

        /// <summary>
        /// Returns the existing entry for the relation's type if there is one; otherwise it joins
        /// the relation. A nullable relationship forces LeftJoin whatever joinType is passed, so
        /// rows without a related row are kept.
        /// </summary>
        private ClassMapTable LoadProperty<TOther>(JoinType joinType)
        {
            var relation = FromClassMap.GetRelationship<TOther>();
            ClassMapTable otherClassMapTable = null;
            foreach (var classMapTable in ClassMapTableList)
            {
                if (classMapTable.ClassMap.CXObjectType == relation.ClassMap.CXObjectType)
                {
                    otherClassMapTable = classMapTable;
                    break;
                }
            }

            if (otherClassMapTable == null)
            {
                otherClassMapTable = Join<TOther>(relation, relation.IsNullable ? JoinType.LeftJoin : joinType);
            }

            return otherClassMapTable;
        }

        public QueryPart<T> Load<TOther>(Expression<Func<T, TOther>> memberExpression)
        {
            return Load<TOther>(memberExpression, JoinType.InnerJoin);
        }

        /// <summary>
        /// Joins the related table and selects its columns for mapping, without changing the
        /// chain's type.
        /// </summary>
        public QueryPart<T> Load<TOther>(Expression<Func<T, TOther>> memberExpression, JoinType joinType)
        {
            LoadProperty<TOther>(joinType);

            return this;
        }

        public QueryPart<T> OrderBy(ColumnDefinition column, bool IsDescending = false)
        {
            SelectHelper.OrderBy(column, IsDescending);
            return this;
        }

        public QueryPart<T> Limit(int limitRows)
        {
            SelectHelper.Limit(limitRows);
            return this;
        }

        public QueryPart<T> Offset(int offset)
        {
            SelectHelper.Offset(offset);
            return this;
        }

        /// <summary>
        /// Each call appends the given conditions through SelectHelper.Where(false, …).
        /// </summary>
        public QueryPart<T> Where(params Condition[] conditions)
        {
            SelectHelper.Where(false, conditions);
            return this;
        }

        /// <summary>
        /// The parser receives the flattened table list, so the predicate can refer to properties
        /// of joined classes as well as the root.
        /// </summary>
        public QueryPart<T> Where(Expression<Func<T, bool>> predicate)
        {
            var parser = new ExpressionTreeParser(predicate.Body, GetClassMapTable());
            Where(parser.ToConditions());
            return this;
        }

        /// <summary>
        /// Builds a correlated EXISTS sub-select on a new alias, filtered by root PK = related
        /// table's foreign key. This assumes the foreign key sits on the related table, as with
        /// HasOne and HasMany.
        /// </summary>
        public QueryPart<TOther> Exists<TOther>()
        {
            var parentRelation = FromClassMap.GetRelationship<TOther>();
            var table = parentRelation.ClassMap.Table.NewInstance(_tableAliasHelper.GetNext());
            var classMapTable = new ClassMapTable { ClassMap = parentRelation.ClassMap, Table = table };
            // Shares the outer ParameterCounter with the nested helper.
            var helper = new SelectHelper(table, SelectHelper.ParameterCounter, true);
            helper.Where(false, new TwoColumnsCondition(_fromPrimaryKey, "=", table.GetColumn(parentRelation.ForeignKey.Name)));
            SelectHelper.AddExistsSqlSelectHelper(helper);

            // Callers add conditions to the returned part, which writes into the EXISTS helper
            // rather than the outer statement.
            var queryPart = new QueryPart<TOther>(classMapTable, helper, _tableAliasHelper);
            return queryPart;
        }

        /// <summary>
        /// Flattens the tables visible to this statement: every entry whose relationship is not
        /// HasMany (the root has a null relationship), plus, recursively, what its sub-parts
        /// report. HasMany entries and their sub-parts are skipped because they run as separate
        /// queries.
        /// </summary>
        public IList<ClassMapTable> GetClassMapTable()
        {
            IList<ClassMapTable> classMapTableList = new List<ClassMapTable>();
            foreach (var classMapTable in ClassMapTableList)
            {
                if (classMapTable.Relationship == null ||
                    classMapTable.Relationship.Type != CXRelationshipType.HasMany)
                {
                    classMapTableList.Add(classMapTable);

                    foreach (var subQueryPart in classMapTable.SubQueryPartList)
                    {
                        subQueryPart.GetClassMapTable().ForEach(x =>
                        {
                            classMapTableList.Add(x);
                        });
                    }
                }
            }

            return classMapTableList;
        }

        #endregion
    }

    public enum JoinType
    {
        InnerJoin,
        LeftJoin,
    }

    public interface IInnerJoinPart
    {
        ICXClassMap ClassMap { get; }
        Condition Condition { get; }
    }

    /// <summary>
    /// Lets SqliteSession walk parts of different element types without knowing T.
    /// </summary>
    public interface IQueryPart
    {
        SelectHelper SelectHelper { get; }
        ICXClassMap FromClassMap { get; }
        ClassMapTable FromClassMapTable { get; }
        IList<ClassMapTable> ClassMapTableList { get; }

        IList<ClassMapTable> GetClassMapTable();
    }
}
