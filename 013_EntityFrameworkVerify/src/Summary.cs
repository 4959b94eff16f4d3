/*
 * Compares one entity's properties with the columns of its database table, and records which
 * properties have no column and which have a column with the wrong type, length, nullability or
 * default. The constructor stores the property list, the column list and the tolerance, then
 * computes both result lists. Properties and columns are paired by Compare, which accepts a
 * case-insensitive name match or a column name that is a prefix of the property name, within the
 * tolerance. The expected SQL type comes from a fixed CLR-to-SQL table or from Column, MaxLength
 * and StringLength annotations, and is compared as text with the column's reported type. Failing
 * checks write the expected and actual types and the default-value flags onto the ColumnInfo
 * objects passed in, for reporting.
 */
using EntityFramework.Verify.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntityFramework.Verify
{
    /// <summary>
    /// TableMissing and TableMissingInCode are init-only, so only an object initializer can set
    /// them, and it runs after the constructor body has finished.
    /// </summary>
    public class Summary
    {
        /// <summary>
        /// Largest length difference Compare allows between a property name and a shorter column
        /// name it starts with; Comparison reads it after construction.
        /// </summary>
        private readonly int _tolerance;
        /// <summary>
        /// Expected SQL type text, with nullability, for each supported CLR type;
        /// CompareSqlDataType compares these strings with the column's reported type, so a reported
        /// type must use the same TYPE NULL or TYPE NOT NULL form to match. string has only a NOT
        /// NULL entry, which CompareSqlDataType relaxes for nullable properties.
        /// </summary>
        private static Dictionary<Type, string> _dataTypeMappings = new Dictionary<Type, string> 
        {
            { typeof(long), "BIGINT NOT NULL" },
            { typeof(long?), "BIGINT NULL" },
            { typeof(int), "INT NOT NULL" },
            { typeof(int?), "INT NULL" },
            { typeof(short), "SMALLINT NOT NULL" },
            { typeof(short?), "SMALLINT NULL" },
            { typeof(byte), "TINYINT NOT NULL" },
            { typeof(byte?), "TINYINT NULL" },
            { typeof(decimal), "DECIMAL(18,2) NOT NULL" },
            { typeof(decimal?), "DECIMAL(18,2) NULL" },
            { typeof(double), "FLOAT NOT NULL" },
            { typeof(double?), "FLOAT NULL" },
            { typeof(float), "REAL NOT NULL" },
            { typeof(float?), "REAL NULL" },
            { typeof(bool), "BIT NOT NULL" },
            { typeof(bool?), "BIT NULL" },
            { typeof(DateTime), "DATETIME NOT NULL" },
            { typeof(DateTime?), "DATETIME NULL" },
            { typeof(DateTimeOffset), "DATETIMEOFFSET NOT NULL" },
            { typeof(DateTimeOffset?), "DATETIMEOFFSET NULL" },
            { typeof(string), "NVARCHAR(MAX) NOT NULL" },
            { typeof(char), "CHAR(1) NOT NULL" },
            { typeof(char?), "CHAR(1) NULL" },
            { typeof(Guid), "UNIQUEIDENTIFIER NOT NULL" },
            { typeof(Guid?), "UNIQUEIDENTIFIER NULL" },
            { typeof(byte[]), "VARBINARY(MAX) NULL"}
        };

        /// <summary>
        /// Starts every list empty so none of these properties returns null, even when no
        /// comparison is run.
        /// </summary>
        public Summary()
        {
            Properties = new ColumnInfo[0];
            Columns = new SqlColumnInfo[0];
            MissingColumns = new List<ColumnInfo>();
            InvalidDataTypeColumns = new List<ColumnInfo>();
        }
        public Summary(string entity, string database, string table, IEnumerable<ColumnInfo> properties, IEnumerable<SqlColumnInfo> columns, int tolerance)
            : this()
        {
            Database = database;
            Entity = entity;
            Table = table;
            Properties = properties;
            Columns = columns;
            _tolerance = tolerance;
            // Runs after Properties and Columns are assigned, because both result lists are
            // computed from them and would otherwise see the empty arrays set by this().
            MissingColumns = GetMissingColumns(tolerance);
            // This pass writes EntitySqlType, SqlType and the default-value flags onto failing
            // ColumnInfo instances, so callers that hold those objects see the changes.
            InvalidDataTypeColumns = GetInvalidDataTypeColumns(tolerance);
        }

        public string Database { get; private set; }
        public string Entity { get; init; }
        public string Table { get; set; }
        private IEnumerable<ColumnInfo> Properties { get; set; }
        private IEnumerable<SqlColumnInfo> Columns { get; set; }
        public IEnumerable<ColumnInfo> MissingColumns { get; init; }
        public IEnumerable<ColumnInfo> InvalidDataTypeColumns { get; init; }
        public bool TableMissing { get; init; }
        /// <summary>
        /// When set, HasMissingColumns and HasInvalidDataTypeColumns report false whatever their
        /// lists contain.
        /// </summary>
        public bool TableMissingInCode { get; init; }

        /// <summary>
        /// Recomputed on each read: maps each property name to the first column, in Columns order,
        /// that Compare pairs with it, or to null if none does. With tolerance 2 and columns
        /// Customer then CustomerId, property CustomerId maps to Customer, because that prefix is
        /// two characters shorter and comes first. ToDictionary throws ArgumentException if two
        /// properties share a name.
        /// </summary>
        public Dictionary<string, string> Comparison
        {
            get
            {
                return Properties.ToDictionary(p => p.Name, p => Columns.FirstOrDefault(c => Compare(_tolerance, p.Name, c.Name))?.Name);
            }
        }
        public bool HasMissingColumns => MissingColumns.Any() && !TableMissingInCode;

        public bool HasInvalidDataTypeColumns => InvalidDataTypeColumns.Any() && !TableMissingInCode;

        /// <summary>
        /// Lists properties with no column that Compare accepts.
        /// </summary>
        private IEnumerable<ColumnInfo> GetMissingColumns(int tolerance)
        {
            // When TableMissing is set, the list already held is returned instead of a computed
            // one.
            if (TableMissing)
            {
                return MissingColumns;
            }
            var missingColumns = Properties.Where(p => !HasColumn(tolerance, p.Name)).ToList();
            return missingColumns;
        }

        /// <summary>
        /// Only properties that do have a column are type-checked, so no property appears in both
        /// MissingColumns and InvalidDataTypeColumns.
        /// </summary>
        private IEnumerable<ColumnInfo> GetInvalidDataTypeColumns(int tolerance)
        {
            if (TableMissing)
            {
                return InvalidDataTypeColumns;
            }
            var invalidDataTypeColumns = Properties.Where(p => HasColumn(tolerance, p.Name) && !ValidateDataType(p, tolerance)).ToList();
            return invalidDataTypeColumns;
        }

        /// <summary>
        /// Returns true when the paired column matches what the entity expects. Properties marked
        /// IsSystemColumn are checked only on their column default and never on type; all others
        /// are checked on type, length and nullability. On failure the expected type from
        /// GetEntityDataType and the column's type are written onto p.
        /// </summary>
        private bool ValidateDataType(ColumnInfo p, int tolerance)
        {
            if (p.CustomAttributes.Any(a => a is IsSystemColumnAttribute))
            {
                var entitySqlMatch = Columns.FirstOrDefault(c => Compare(tolerance, p.Name, c.Name));
                // With a SqlDefaultValue annotation, the column must carry a default equal to the
                // annotated text.
                if (p.CustomAttributes.Any(a => a is SqlDefaultValueAttribute))
                {
                    // With no paired column there is no column type to report, so a placeholder is
                    // recorded.
                    if (entitySqlMatch == null)
                    {
                        p.EntitySqlType = GetEntityDataType(p);
                        p.SqlType = "<UNKNOWN>";
                        p.IsSqlDefaultValueMissingOrInvalid = true;
                        return false;
                    }
                    if (string.IsNullOrEmpty(entitySqlMatch.ColumnDefault))
                    {
                        p.EntitySqlType = GetEntityDataType(p);
                        p.SqlType = entitySqlMatch.SqlType;
                        p.IsSqlDefaultValueMissingOrInvalid = true;
                        return false;
                    }
                    var defaultAttribute = (SqlDefaultValueAttribute)p.CustomAttributes.First(a => a is SqlDefaultValueAttribute);
                    var currentValue = entitySqlMatch.ColumnDefault;
                    // One enclosing pair of parentheses is removed first: (getdate()) becomes
                    // getdate(), which matches an annotated GETDATE(). Only one pair is removed,
                    // so ((0)) becomes (0).
                    if (currentValue.StartsWith('(') && currentValue.EndsWith(')'))
                    {
                        currentValue = currentValue[1..^1];
                    }
                    // Ordinal comparison ignoring case; a null DefaultValue never equals a
                    // non-empty default.
                    if (currentValue.Equals(defaultAttribute.DefaultValue, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                    p.EntitySqlType = GetEntityDataType(p);
                    p.SqlType = entitySqlMatch.SqlType;
                    p.IsSqlDefaultValueMissingOrInvalid = true;
                    return false;
                }
                // Without the annotation, a system column passes only when its column has no
                // default; a column that has a default sets IsEntityDefaultValueMissingOrInvalid
                // instead.
                if (entitySqlMatch != null && string.IsNullOrEmpty(entitySqlMatch.ColumnDefault))
                {
                    return true;
                }
                p.EntitySqlType = GetEntityDataType(p);
                p.SqlType = entitySqlMatch.SqlType;
                p.IsEntityDefaultValueMissingOrInvalid = true;
                return false;
            }
            // Ordinary properties: with no column the check fails and records no types.
            var sqlColumnInfo = Columns.FirstOrDefault(c => Compare(tolerance, p.Name, c.Name));
            if (sqlColumnInfo == null)
            {
                return false;
            }
            // Types with a fixed mapping use it directly unless a column annotation names a type.
            // Those, enums, and any type with no mapping, fall back to a type built from the annotations.
            if (p.CustomAttributes.Any(a => a is ColumnAttribute c && !string.IsNullOrEmpty(c.TypeName)) || !_dataTypeMappings.TryGetValue(p.Type, out string sqlType))
            {
                sqlType = GetSqlColumnType(p);
            }
            // An expected type that reads exactly UNKNOWN counts as a mismatch.
            if (sqlType != "UNKNOWN" && CompareSqlDataType(sqlColumnInfo, sqlType, p))
            {
                return true;
            }
            // EntitySqlType is written only on failure; CompareSqlDataType reads it on later
            // checks of the same ColumnInfo, where a non-empty value changes how names and lengths
            // are compared.
            p.EntitySqlType = GetEntityDataType(p);
            p.SqlType = sqlColumnInfo.SqlType;
            return false;
        }

        /// <summary>
        /// Builds the expected column type, with nullability, for string, decimal, enum and byte[]
        /// properties from their annotations, and for other types from a Column TypeName or the
        /// fixed table. For another type with neither a usable TypeName nor a table entry, the
        /// dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private static string GetSqlColumnType(ColumnInfo property)
        {
            // A nullable string with MaxLength(50) and no Column annotation gives NVARCHAR(50)
            // NULL; a Column TypeName of NTEXT on a non-nullable string gives NTEXT NOT NULL, with
            // no length.
            if (property.Type == typeof(string))
            {
                return GetPropertySqlDataType(property) + GetPropertyLength(property) + " " + GetColumnNullability(property);
            }
            // Precision and scale come only from a Column TypeName and otherwise default to
            // DECIMAL(18,2); length annotations are ignored.
            if (property.Type == typeof(decimal) || property.Type == typeof(decimal?))
            {
                return GetPropertySqlDataType(property) + " " + GetColumnNullability(property);
            }
            // Enums, including nullable ones, are expected as INT unless a Column TypeName says
            // otherwise; the enum's underlying type is not consulted.
            if ((Nullable.GetUnderlyingType(property.Type) ?? property.Type).IsEnum)
            {
                return GetPropertySqlDataType(property) + " " + GetColumnNullability(property);
            }
            // byte[] needs a Column annotation here; without one, GetPropertySqlDataType has no
            // byte[] case and throws ArgumentException.
            if (property.Type == typeof(byte[]))
            {
                return GetPropertySqlDataType(property) + " " + GetColumnNullability(property);
            }
            // Other types use the Column TypeName. A TypeName that already contains NULL, which
            // also covers NOT NULL, is taken as written; otherwise nullability is appended, so a
            // non-nullable int with TypeName BIGINT gives BIGINT NOT NULL.
            if (property.CustomAttributes.Any(t => t is ColumnAttribute))
            {
                var columnAttribute = property.CustomAttributes.FirstOrDefault(a => a is ColumnAttribute) as ColumnAttribute;
                string sqlType = columnAttribute?.TypeName ?? "UNKNOWN";
                // An empty TypeName, or one containing UNKNOWN, falls back to the fixed table.
                if (string.IsNullOrEmpty(sqlType) || sqlType.Contains("UNKNOWN"))
                {
                    return _dataTypeMappings[property.Type] ?? "";
                }
                if (sqlType.Contains("NOT NULL") || sqlType.Contains("NULL"))
                {
                    return sqlType ?? "";
                }
                return sqlType + " " + GetColumnNullability(property);
            }
            // With no annotation, the table entry is used; it already carries nullability.
            return _dataTypeMappings[property.Type] ?? "";
        }

        /// <summary>
        /// Reads only ColumnInfo.IsNullable.
        /// </summary>
        private static string GetColumnNullability(ColumnInfo propertyInfo)
        {
            if (!propertyInfo.IsNullable)
            {
                return "NOT NULL";
            }
            return "NULL";
        }

        /// <summary>
        /// Returns the bare type name without nullability: a non-null Column TypeName wins,
        /// otherwise each of string, decimal and enum has a default. byte[] gets a default only
        /// when a Column annotation is present, and every other type throws ArgumentException.
        /// </summary>
        private static string GetPropertySqlDataType(ColumnInfo propertyInfo)
        {
            if (propertyInfo.CustomAttributes.Any(t => t is ColumnAttribute))
            {
                var columnAttribute = propertyInfo.CustomAttributes.First(a => a is ColumnAttribute) as ColumnAttribute;
                if (propertyInfo.Type == typeof(string))
                {
                    return columnAttribute?.TypeName ?? "NVARCHAR";
                }
                if (propertyInfo.Type == typeof(decimal) || propertyInfo.Type == typeof(decimal?))
                {
                    return columnAttribute?.TypeName ?? "DECIMAL(18,2)";
                }
                if ((Nullable.GetUnderlyingType(propertyInfo.Type) ?? propertyInfo.Type).IsEnum)
                {
                    return columnAttribute?.TypeName ?? "INT";
                }
                if (propertyInfo.Type == typeof(byte[]))
                {
                    return columnAttribute?.TypeName ?? "VARBINARY(MAX)";
                }
            }
            if (propertyInfo.Type == typeof(string))
            {
                return "NVARCHAR";
            }
            if (propertyInfo.Type == typeof(decimal) || propertyInfo.Type == typeof(decimal?))
            {
                return "DECIMAL(18,2)";
            }
            if ((Nullable.GetUnderlyingType(propertyInfo.Type) ?? propertyInfo.Type).IsEnum)
            {
                return "INT";
            }
            throw new ArgumentException("Property type not supported.");
        }

        /// <summary>
        /// Gives the parenthesised length for a string type. MaxLength wins over StringLength, so
        /// MaxLength(40) with StringLength(60) gives (40). With no length annotation, a Column
        /// TypeName of exactly NTEXT (case-sensitive) gets no length and anything else gets (MAX).
        /// </summary>
        private static string GetPropertyLength(ColumnInfo propertyInfo)
        {
            if (propertyInfo.CustomAttributes.Any(t => t is MaxLengthAttribute))
            {
                return "(" + ((MaxLengthAttribute)propertyInfo.CustomAttributes.First(a => a is MaxLengthAttribute)).Length + ")";
            }
            if (propertyInfo.CustomAttributes.Any(t => t is StringLengthAttribute))
            {
                return "(" + ((StringLengthAttribute)propertyInfo.CustomAttributes.First(a => a is StringLengthAttribute)).MaximumLength + ")";
            }
            var columnAttribute = (propertyInfo.CustomAttributes.FirstOrDefault(a => a is ColumnAttribute) as ColumnAttribute);
            if (columnAttribute?.TypeName == "NTEXT")
            {
                return string.Empty;
            }
            return "(MAX)";
        }

        /// <summary>
        /// Builds the expected type text recorded as EntitySqlType when a check fails. Types other
        /// than string, decimal and byte[] reuse GetSqlColumnType; those three start from their
        /// table entry and are then adjusted by Column, MaxLength and StringLength annotations and
        /// by IsNullable.
        /// </summary>
        private static string GetEntityDataType(ColumnInfo entityColumnInfo)
        {
            if (entityColumnInfo.Type != typeof(string) &&
                entityColumnInfo.Type != typeof(decimal?) &&
                entityColumnInfo.Type != typeof(decimal) &&
                entityColumnInfo.Type != typeof(byte[]))
            {
                return GetSqlColumnType(entityColumnInfo);
            }
            string entitySqlType = _dataTypeMappings.GetValueOrDefault(entityColumnInfo.Type, "UNKNOWN");
            if (entityColumnInfo.CustomAttributes != null)
            {
                if (entityColumnInfo.CustomAttributes.Any(a => a is ColumnAttribute))
                {
                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is ColumnAttribute) is ColumnAttribute typeAttribute)
                    {
                        entitySqlType = typeAttribute.TypeName;
                        // A Column annotation without a TypeName falls back to the table entry
                        // unchanged.
                        if (string.IsNullOrEmpty(entitySqlType))
                        {
                            return _dataTypeMappings.GetValueOrDefault(entityColumnInfo.Type, "UNKNOWN");
                        }
                        else
                        {
                            // With a TypeName and a length annotation, the length is appended to
                            // the TypeName: TypeName VARCHAR with MaxLength(20) on a non-nullable
                            // property gives VARCHAR(20) NOT NULL. MaxLength wins when both
                            // annotations are present.
                            if (entityColumnInfo.CustomAttributes.Any(a => a is MaxLengthAttribute || a is StringLengthAttribute))
                            {
                                if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is MaxLengthAttribute) is MaxLengthAttribute maxAttribute)
                                {
                                    entitySqlType += "(" + maxAttribute.Length + ")";
                                }
                                else
                                {
                                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is StringLengthAttribute) is StringLengthAttribute lengthAttribute)
                                    {
                                        entitySqlType += "(" + lengthAttribute.MaximumLength + ")";
                                    }
                                }
                                if (!entitySqlType.Contains("NULL"))
                                {
                                    entitySqlType += entityColumnInfo.IsNullable ? " NULL" : " NOT NULL";
                                }
                                return entitySqlType;
                            }
                            else if (!entitySqlType.Contains('('))
                            {
                                // A TypeName without parentheses and with no length annotation
                                // only gets nullability appended, so NTEXT on a nullable property
                                // becomes NTEXT NULL.
                                if (!entitySqlType.Contains("NULL"))
                                {
                                    entitySqlType += entityColumnInfo.IsNullable ? " NULL" : " NOT NULL";
                                }
                                return entitySqlType;
                            }
                        }
                    }
                }


            }

            // Reached without a Column annotation, or with a TypeName that has parentheses but no
            // length annotation. In the second case the raw TypeName flows through: DECIMAL(10,4)
            // comes back as is, with no nullability, because it contains neither MAX nor NOT NULL.
            if (entityColumnInfo.CustomAttributes != null)
            {
                if (entityColumnInfo.CustomAttributes.Any(a => a is MaxLengthAttribute || a is StringLengthAttribute))
                {
                    bool hasLength = false;
                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is MaxLengthAttribute) is MaxLengthAttribute maxAttribute)
                    {
                        // Length annotations replace MAX in the table entry: a nullable string
                        // with StringLength(100) goes from NVARCHAR(MAX) NOT NULL to NVARCHAR(100)
                        // NOT NULL, then to NVARCHAR(100) NULL. Once MaxLength has replaced MAX,
                        // the StringLength replacement finds nothing, so MaxLength wins.
                        entitySqlType = entitySqlType.Replace("MAX", maxAttribute.Length.ToString());
                        hasLength = true;
                    }
                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is StringLengthAttribute) is StringLengthAttribute lengthAttribute)
                    {
                        entitySqlType = entitySqlType.Replace("MAX", lengthAttribute.MaximumLength.ToString());
                        hasLength = true;
                    }
                    if (entitySqlType.Contains("NOT NULL") && entityColumnInfo.IsNullable)
                    {
                        return entitySqlType.Replace("NOT NULL", "NULL");
                    }
                    if (!hasLength)
                    {
                        return _dataTypeMappings.GetValueOrDefault(entityColumnInfo.Type, "UNKNOWN");
                    }
                }
            }
            // With no length annotations only nullability is adjusted, so a nullable string gives
            // NVARCHAR(MAX) NULL.
            if (entitySqlType.Contains("NOT NULL"))
            {
                entitySqlType = entityColumnInfo.IsNullable ? entitySqlType.Replace("NOT NULL", "NULL") : entitySqlType;
            }
            return entitySqlType;
        }

        /// <summary>
        /// Returns true only when base name, length and nullability all agree. Each length is the
        /// text between the first ( and the last ), compared as a string, so DECIMAL(18,2) and
        /// DECIMAL(18, 2) differ.
        /// </summary>
        private static bool CompareSqlDataType(SqlColumnInfo sqlColumnInfo, string sqlType, ColumnInfo entityColumnInfo)
        {
            // This lets the single NOT NULL table entry for string serve nullable strings too.
            if (entityColumnInfo.IsNullable && sqlType.Contains("NOT NULL"))
            {
                sqlType = sqlType.Replace("NOT NULL", "NULL");
            }
            // A type without a length must equal the reported type exactly, case included: INT
            // NULL matches INT NULL but not int NULL or INT NOT NULL.
            if (!sqlType.Contains('('))
            {
                return sqlColumnInfo.SqlType == sqlType;
            }

            var openParenthesisIndex = sqlType.IndexOf("(");
            var closeParenthesisIndex = sqlType.LastIndexOf(")");
            // For NVARCHAR(50) NULL this gives name NVARCHAR and length 50; for DECIMAL(18,2) NOT
            // NULL it gives DECIMAL and 18,2.
            var sqlTypeLength = sqlType[(openParenthesisIndex + 1)..closeParenthesisIndex];
            var sqlTypeName = sqlType[..openParenthesisIndex];

            bool entityUsesSqlDataTypeAttribute = false;
            // A recorded EntitySqlType replaces the name with its whole text, so the reported type
            // must start with all of it. If it has parentheses, its inner text becomes the
            // expected length, and length annotations must equal that as well.
            if (!string.IsNullOrEmpty(entityColumnInfo.EntitySqlType))
            {
                sqlTypeName = entityColumnInfo.EntitySqlType;
                if (sqlTypeName.Contains('('))
                {
                    openParenthesisIndex = entityColumnInfo.EntitySqlType.IndexOf("(");
                    closeParenthesisIndex = entityColumnInfo.EntitySqlType.LastIndexOf(")");
                    sqlTypeLength = entityColumnInfo.EntitySqlType[(openParenthesisIndex + 1)..closeParenthesisIndex];
                    entityUsesSqlDataTypeAttribute = true;
                }
            }
            // The reported type must begin with the expected name; if it has no parentheses at
            // all, only nullability is checked after that.
            if (!sqlColumnInfo.SqlType.StartsWith(sqlTypeName) || !sqlColumnInfo.SqlType.Contains('('))
            {
                if (!sqlColumnInfo.SqlType.StartsWith(sqlTypeName))
                {
                    return false;
                }
                if (!entityColumnInfo.IsNullable)
                {
                    return sqlColumnInfo.SqlType.Contains("NOT NULL");
                }
                return !sqlColumnInfo.SqlType.Contains("NOT NULL") && sqlColumnInfo.SqlType.Contains("NULL");
            }

            openParenthesisIndex = sqlColumnInfo.SqlType.IndexOf("(");
            closeParenthesisIndex = sqlColumnInfo.SqlType.LastIndexOf(")");
            var sqlSqlTypeLength = sqlColumnInfo.SqlType[(openParenthesisIndex + 1)..closeParenthesisIndex];

            // With no attribute collection or no length annotation, the expected and reported
            // lengths must be identical text, such as MAX against MAX.
            if (entityColumnInfo.CustomAttributes != null)
            {
                // With a length annotation, the annotated number is checked against the reported
                // length: MaxLength(50) passes against NVARCHAR(50) NULL and fails against
                // NVARCHAR(100) NULL. If both annotations are present, both must match.
                if (entityColumnInfo.CustomAttributes.Any(a => a is MaxLengthAttribute || a is StringLengthAttribute))
                {
                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is MaxLengthAttribute) is MaxLengthAttribute maxAttribute)
                    {
                        if (maxAttribute.Length.ToString() != sqlSqlTypeLength || (entityUsesSqlDataTypeAttribute && maxAttribute.Length.ToString() != sqlTypeLength))
                        {
                            return false;
                        }
                    }

                    if (entityColumnInfo.CustomAttributes.FirstOrDefault(a => a is StringLengthAttribute) is StringLengthAttribute lengthAttribute && (lengthAttribute.MaximumLength.ToString() != sqlSqlTypeLength || (entityUsesSqlDataTypeAttribute && lengthAttribute.MaximumLength.ToString() != sqlTypeLength)))
                    {
                        return false;
                    }
                }
                else if (sqlTypeLength != sqlSqlTypeLength)
                {
                    return false;
                }
            }
            else if (sqlTypeLength != sqlSqlTypeLength)
            {
                return false;
            }
            // The property counts as nullable only when IsNullable is set and any recorded
            // EntitySqlType does not say NOT NULL. A reported type counts as nullable when it
            // mentions NULL but not NOT NULL, and the two must agree.
            var nullableEntity = entityColumnInfo.IsNullable &&
                                (
                                    string.IsNullOrEmpty(entityColumnInfo.EntitySqlType) ||
                                    (
                                        !entityColumnInfo.EntitySqlType.Contains("NOT NULL") &&
                                        entityColumnInfo.EntitySqlType.Contains("NULL")
                                    )
                                );
            var nullableSql = !sqlColumnInfo.SqlType.Contains("NOT NULL") && sqlColumnInfo.SqlType.Contains("NULL");
            return nullableSql == nullableEntity;
        }
        /// <summary>
        /// Uses the same Compare rule as Comparison and ValidateDataType, so every property treated
        /// as present has a column that ValidateDataType can find.
        /// </summary>
        private bool HasColumn(int tolerance, string p)
        {
            return Columns.Any(c => Compare(tolerance, p, c.Name));
        }

        /// <summary>
        /// Matches on case-insensitive equality, or when the column name is a case-sensitive,
        /// culture-sensitive prefix of the property name and at most tolerance characters shorter.
        /// With tolerance 2, property CustomerId matches column Customer (two shorter) but not Cust
        /// (six shorter). A column longer than the property matches only by equality, and tolerance
        /// 0 leaves equality as the only match.
        /// </summary>
        private static bool Compare(int tolerance, string property, string column)
        {
            return string.Equals(property, column, StringComparison.InvariantCultureIgnoreCase) ||
                   property.StartsWith(column) && !(Math.Abs(column.Length - property.Length) > tolerance);
        }
    }
}
