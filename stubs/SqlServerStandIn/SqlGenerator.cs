// Stand-in for SQL Server: turns the command trees that EF6 hands the provider into PostgreSQL SQL.
// Every relational node becomes a sub-select whose columns are named by their path ("Extent1.Name"),
// so a property chain Var.A.B is read back as "Var"."A.B".
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    internal class SqlGenerator
    {
        private readonly NpgsqlCommand command;
        private readonly bool constantsAsParameters;
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public SqlGenerator(NpgsqlCommand command, bool constantsAsParameters)
        {
            this.command = command;
            this.constantsAsParameters = constantsAsParameters;
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public static string Table(EntitySetBase set)
        {
            var es = set as EntitySet;
            var schema = es != null && es.Schema != null ? es.Schema : "dbo";
            var table = es != null && es.Table != null ? es.Table : set.Name;
            return Quote(schema) + "." + Quote(table);
        }

        private static string Path(string prefix, string name)
        {
            return prefix.Length == 0 ? name : prefix + "." + name;
        }

        // ---------- statements ----------

        public string Insert(DbInsertCommandTree tree)
        {
            var alias = tree.Target.VariableName;
            var sb = new StringBuilder("INSERT INTO ").Append(Table(((DbScanExpression)tree.Target.Expression).Target)).Append(" AS ").Append(Quote(alias));
            if (tree.SetClauses.Count == 0)
                sb.Append(" DEFAULT VALUES");
            else
            {
                var clauses = tree.SetClauses.Cast<DbSetClause>().ToList();
                sb.Append(" (").Append(string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name)))).Append(")");
                sb.Append(" VALUES (").Append(string.Join(", ", clauses.Select(c => Scalar(c.Value)))).Append(")");
            }
            AppendReturning(sb, tree.Returning);
            return sb.ToString();
        }

        public string Update(DbUpdateCommandTree tree)
        {
            var sb = new StringBuilder("UPDATE ").Append(Table(((DbScanExpression)tree.Target.Expression).Target)).Append(" AS ").Append(Quote(tree.Target.VariableName));
            sb.Append(" SET ").Append(string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value))));
            sb.Append(" WHERE ").Append(Scalar(tree.Predicate));
            AppendReturning(sb, tree.Returning);
            return sb.ToString();
        }

        public string Delete(DbDeleteCommandTree tree)
        {
            return "DELETE FROM " + Table(((DbScanExpression)tree.Target.Expression).Target) + " AS " + Quote(tree.Target.VariableName)
                + " WHERE " + Scalar(tree.Predicate);
        }

        private void AppendReturning(StringBuilder sb, DbExpression returning)
        {
            if (returning == null) return;
            sb.Append(" RETURNING ").Append(string.Join(", ", Columns(returning, "").Select(c => c.Value + " AS " + Quote(c.Key))));
        }

        // ---------- relational nodes ----------

        private string Source(DbExpression e)
        {
            var scan = e as DbScanExpression;
            return scan != null ? Table(scan.Target) : "(" + Select(e) + ")";
        }

        private string From(DbExpressionBinding b)
        {
            return Source(b.Expression) + " AS " + Quote(b.VariableName);
        }

        public string Select(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan.Target);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbProjectExpression project:
                    var cols = Columns(project.Projection, "");
                    return "SELECT " + (cols.Count == 0 ? "1 AS \"C\"" : string.Join(", ", cols.Select(c => c.Value + " AS " + Quote(c.Key))))
                        + " FROM " + From(project.Input);
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbLimitExpression limit:
                    var sorted = limit.Argument as DbSortExpression;
                    if (sorted != null)
                        return "SELECT * FROM " + From(sorted.Input) + OrderBy(sorted.SortOrder) + " LIMIT " + Scalar(limit.Limit);
                    return "SELECT * FROM " + Source(limit.Argument) + " AS \"_limit\" LIMIT " + Scalar(limit.Limit);
                case DbSkipExpression skip:
                    return "SELECT * FROM " + From(skip.Input) + OrderBy(skip.SortOrder) + " OFFSET " + Scalar(skip.Count);
                case DbDistinctExpression distinct:
                    return "SELECT DISTINCT * FROM " + Source(distinct.Argument) + " AS \"_distinct\"";
                case DbJoinExpression join:
                    return "SELECT " + BindingColumns(join.Left, join.Right) + " FROM " + From(join.Left)
                        + (join.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : join.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ")
                        + From(join.Right) + " ON " + Scalar(join.JoinCondition);
                case DbCrossJoinExpression cross:
                    return "SELECT " + BindingColumns(cross.Inputs.ToArray()) + " FROM " + string.Join(" CROSS JOIN ", cross.Inputs.Select(From));
                case DbApplyExpression apply:
                    return "SELECT " + BindingColumns(apply.Input, apply.Apply) + " FROM " + From(apply.Input)
                        + (apply.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN LATERAL " + From(apply.Apply) : " LEFT OUTER JOIN LATERAL " + From(apply.Apply) + " ON TRUE");
                case DbUnionAllExpression union:
                    return "SELECT * FROM " + Source(union.Left) + " AS \"_left\" UNION ALL SELECT * FROM " + Source(union.Right) + " AS \"_right\"";
                case DbIntersectExpression intersect:
                    return "SELECT * FROM " + Source(intersect.Left) + " AS \"_left\" INTERSECT SELECT * FROM " + Source(intersect.Right) + " AS \"_right\"";
                case DbExceptExpression except:
                    return "SELECT * FROM " + Source(except.Left) + " AS \"_left\" EXCEPT SELECT * FROM " + Source(except.Right) + " AS \"_right\"";
                case DbGroupByExpression group:
                    return GroupBy(group);
                case DbNewInstanceExpression single when single.ResultType.EdmType is CollectionType:
                    // a collection of one row, e.g. the SingleRowTable EF puts under a root Count()
                    return string.Join(" UNION ALL ", single.Arguments.Select(a => "SELECT " + string.Join(", ", Columns(a, "").Select(c => c.Value + " AS " + Quote(c.Key)))));
                // Any node kind not listed above throws NotSupportedException in this stub,
                // whereas the SQL Server provider translates the query trees EF6 builds for it.
                default:
                    throw new NotSupportedException("The PostgreSQL stand-in does not translate " + e.ExpressionKind + ".");
            }
        }

        private string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        private string BindingColumns(params DbExpressionBinding[] bindings)
        {
            var cols = new List<string>();
            foreach (var b in bindings)
                foreach (var c in Flatten(b.VariableType, ""))
                    cols.Add(Quote(b.VariableName) + "." + Quote(c.Key) + " AS " + Quote(Path(b.VariableName, c.Key)));
            return string.Join(", ", cols);
        }

        private string GroupBy(DbGroupByExpression group)
        {
            aliases[group.Input.GroupVariableName] = group.Input.VariableName;
            var props = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var cols = new List<string>();
            var keys = new List<string>();
            int i = 0;
            foreach (var key in group.Keys)
            {
                var sql = Scalar(key);
                keys.Add(sql);
                cols.Add(sql + " AS " + Quote(props[i++].Name));
            }
            foreach (var agg in group.Aggregates)
                cols.Add(Aggregate(agg) + " AS " + Quote(props[i++].Name));
            return "SELECT " + string.Join(", ", cols) + " FROM " + Source(group.Input.Expression) + " AS " + Quote(group.Input.VariableName)
                + (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "");
        }

        private string Aggregate(DbAggregate agg)
        {
            var fa = agg as DbFunctionAggregate;
            if (fa == null) throw new NotSupportedException("The PostgreSQL stand-in does not translate " + agg.GetType().Name + ".");
            var name = fa.Function.Name.ToUpperInvariant();
            if (name == "BIGCOUNT") name = "COUNT";
            var args = string.Join(", ", fa.Arguments.Select(Scalar));
            return "CAST(" + name + "(" + (fa.Distinct ? "DISTINCT " : "") + args + ") AS " + TypeName(agg.ResultType) + ")";
        }

        // ---------- columns of a row-valued expression ----------

        private static List<KeyValuePair<string, TypeUsage>> Flatten(TypeUsage type, string prefix)
        {
            var result = new List<KeyValuePair<string, TypeUsage>>();
            var structural = type.EdmType as StructuralType;
            if (structural == null)
            {
                result.Add(new KeyValuePair<string, TypeUsage>(prefix, type));
                return result;
            }
            foreach (var member in structural.Members.OfType<EdmProperty>())
                result.AddRange(Flatten(member.TypeUsage, Path(prefix, member.Name)));
            return result;
        }

        private List<KeyValuePair<string, string>> Columns(DbExpression e, string prefix)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (!(e.ResultType.EdmType is StructuralType))
            {
                result.Add(new KeyValuePair<string, string>(prefix, Scalar(e)));
                return result;
            }
            switch (e)
            {
                case DbNewInstanceExpression ni:
                    var members = ((StructuralType)ni.ResultType.EdmType).Members.OfType<EdmProperty>().ToList();
                    for (int i = 0; i < members.Count; i++)
                        result.AddRange(Columns(ni.Arguments[i], Path(prefix, members[i].Name)));
                    return result;
                case DbNullExpression _:
                    foreach (var c in Flatten(e.ResultType, prefix))
                        result.Add(new KeyValuePair<string, string>(c.Key, "CAST(NULL AS " + TypeName(c.Value) + ")"));
                    return result;
                default:
                    string variable, path;
                    if (!TryPath(e, out variable, out path))
                        throw new NotSupportedException("The PostgreSQL stand-in does not translate a row of " + e.ExpressionKind + ".");
                    foreach (var c in Flatten(e.ResultType, ""))
                        result.Add(new KeyValuePair<string, string>(Path(prefix, c.Key), Quote(variable) + "." + Quote(Path(path, c.Key))));
                    return result;
            }
        }

        private bool TryPath(DbExpression e, out string variable, out string path)
        {
            var names = new List<string>();
            while (e is DbPropertyExpression)
            {
                var p = (DbPropertyExpression)e;
                names.Insert(0, p.Property.Name);
                e = p.Instance;
            }
            var v = e as DbVariableReferenceExpression;
            variable = v == null ? null : (aliases.ContainsKey(v.VariableName) ? aliases[v.VariableName] : v.VariableName);
            path = string.Join(".", names);
            return v != null;
        }

        // ---------- scalar expressions ----------

        public string Scalar(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                    return Constant(c.Value, c.ResultType);
                case DbNullExpression n:
                    return "CAST(NULL AS " + TypeName(n.ResultType) + ")";
                case DbParameterReferenceExpression p:
                    return "@" + p.ParameterName;
                case DbPropertyExpression prop:
                    string variable, path;
                    if (TryPath(prop, out variable, out path))
                        return Quote(variable) + "." + Quote(path);
                    var instance = prop.Instance as DbNewInstanceExpression;
                    if (instance != null)
                    {
                        var members = ((StructuralType)instance.ResultType.EdmType).Members.OfType<EdmProperty>().ToList();
                        return Scalar(instance.Arguments[members.FindIndex(m => m.Name == prop.Property.Name)]);
                    }
                    throw new NotSupportedException("The PostgreSQL stand-in does not translate this property reference.");
                case DbComparisonExpression cmp:
                    return "(" + Scalar(cmp.Left) + Comparison(cmp.ExpressionKind) + Scalar(cmp.Right) + ")";
                case DbAndExpression and:
                    return "(" + Scalar(and.Left) + " AND " + Scalar(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Scalar(or.Left) + " OR " + Scalar(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Scalar(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    if (isNull.Argument.ResultType.EdmType is StructuralType)
                        return "(" + Columns(isNull.Argument, "").First().Value + " IS NULL)";
                    return "(" + Scalar(isNull.Argument) + " IS NULL)";
                case DbArithmeticExpression arith:
                    if (arith.ExpressionKind == DbExpressionKind.UnaryMinus)
                        return "(-" + Scalar(arith.Arguments[0]) + ")";
                    return "(" + Scalar(arith.Arguments[0]) + Arithmetic(arith.ExpressionKind) + Scalar(arith.Arguments[1]) + ")";
                case DbCaseExpression cs:
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < cs.When.Count; i++)
                        sb.Append(" WHEN ").Append(Scalar(cs.When[i])).Append(" THEN ").Append(Scalar(cs.Then[i]));
                    return sb.Append(" ELSE ").Append(Scalar(cs.Else)).Append(" END").ToString();
                case DbCastExpression cast:
                    return "CAST(" + Scalar(cast.Argument) + " AS " + TypeName(cast.ResultType) + ")";
                case DbLikeExpression like:
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern)
                        + (like.Escape is DbNullExpression ? "" : " ESCAPE " + Scalar(like.Escape)) + ")";
                case DbInExpression inExpr:
                    return "(" + Scalar(inExpr.Item) + " IN (" + string.Join(", ", inExpr.List.Select(Scalar)) + "))";
                case DbIsEmptyExpression empty:
                    return "(NOT EXISTS (" + Select(empty.Argument) + "))";
                case DbElementExpression element:
                    return "(" + Select(element.Argument) + ")";
                case DbFunctionExpression fn:
                    return Function(fn);
                default:
                    throw new NotSupportedException("The PostgreSQL stand-in does not translate " + e.ExpressionKind + ".");
            }
        }

        private static string Comparison(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return " = ";
                case DbExpressionKind.NotEquals: return " <> ";
                case DbExpressionKind.LessThan: return " < ";
                case DbExpressionKind.LessThanOrEquals: return " <= ";
                case DbExpressionKind.GreaterThan: return " > ";
                default: return " >= ";
            }
        }

        private static string Arithmetic(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Plus: return " + ";
                case DbExpressionKind.Minus: return " - ";
                case DbExpressionKind.Multiply: return " * ";
                case DbExpressionKind.Divide: return " / ";
                default: return " % ";
            }
        }

        /// <summary>
        /// Only nine canonical functions are translated here. Every other one, such as Substring,
        /// IndexOf or the date-part functions, throws NotSupportedException, while the SQL Server
        /// provider maps them to T-SQL built-ins.
        /// </summary>
        private string Function(DbFunctionExpression fn)
        {
            var args = fn.Arguments.Select(Scalar).ToList();
            switch (fn.Function.Name)
            {
                // strpos compares characters exactly, so Contains and StartsWith are
                // case-sensitive here, while on SQL Server the result follows the column's
                // collation.
                case "Contains": return "(strpos(" + args[0] + ", " + args[1] + ") > 0)";
                case "StartsWith": return "(strpos(" + args[0] + ", " + args[1] + ") = 1)";
                case "EndsWith": return "(right(" + args[0] + ", char_length(" + args[1] + ")) = " + args[1] + ")";
                case "Concat": return "(" + args[0] + " || " + args[1] + ")";
                // char_length counts trailing spaces, while the SQL Server provider uses LEN,
                // which ignores them: for "ab " this gives 3 and LEN gives 2.
                case "Length": return "CAST(char_length(" + args[0] + ") AS int4)";
                case "ToLower": return "lower(" + args[0] + ")";
                case "ToUpper": return "upper(" + args[0] + ")";
                case "Trim": return "btrim(" + args[0] + ")";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                default: throw new NotSupportedException("The PostgreSQL stand-in does not translate the function " + fn.Function.Name + ".");
            }
        }

        private string Constant(object value, TypeUsage type)
        {
            var kind = ((PrimitiveType)type.EdmType).PrimitiveTypeKind;
            if (constantsAsParameters)
            {
                var parameter = new NpgsqlParameter("p" + command.Parameters.Count, PgTypes.DbType(kind)) { Value = value };
                command.Parameters.Add(parameter);
                return "@" + parameter.ParameterName;
            }
            switch (kind)
            {
                case PrimitiveTypeKind.String: return "'" + ((string)value).Replace("'", "''") + "'";
                case PrimitiveTypeKind.Boolean: return (bool)value ? "TRUE" : "FALSE";
                case PrimitiveTypeKind.Int32: return ((int)value).ToString(CultureInfo.InvariantCulture);
                case PrimitiveTypeKind.DateTime: return "CAST('" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "' AS timestamp)";
                case PrimitiveTypeKind.Guid: return "CAST('" + value + "' AS uuid)";
                case PrimitiveTypeKind.Binary: return "decode('" + BitConverter.ToString((byte[])value).Replace("-", "") + "', 'hex')";
                default: return "CAST(" + Convert.ToString(value, CultureInfo.InvariantCulture) + " AS " + PgTypes.Name(kind) + ")";
            }
        }

        public static string TypeName(TypeUsage type)
        {
            return PgTypes.Name(((PrimitiveType)type.EdmType).PrimitiveTypeKind);
        }
    }
}
