/*
 * Carries the metadata gathered for one mapped entity property: column name, CLR type, position,
 * declared and SQL types, nullability, attributes and two default-value flags. The three-argument
 * constructor leaves nullability false and attributes and types null. SqlType is set by neither
 * constructor.
 */
using System;

namespace EntityFramework.Verify;

public class ColumnInfo
{
    public string Name;
    public Type Type;
    /// <summary>
    /// Position among the kept properties, starting at 0.
    /// </summary>
    public int Index;
    public string EntitySqlType;
    public string SqlType;
    public bool IsNullable;
    public Attribute[] CustomAttributes;
    public bool IsSqlDefaultValueMissingOrInvalid = false;
    public bool IsEntityDefaultValueMissingOrInvalid = false;


    public ColumnInfo(string name, Type type, int index)
    {
        Name = name;
        Type = type;
        Index = index;
    }

    public ColumnInfo(string name, Type type, bool isNullable, Attribute[] customAttributes, int index, string entitySqlType = null, bool isSqlDefaultValueMissingOrInvalid = false, bool isEntityDefaultValueMissingOrInvalid = false)
    {
        Name = name;
        Type = type;
        Index = index;
        CustomAttributes = customAttributes;
        IsNullable = isNullable;
        EntitySqlType = entitySqlType;
        IsSqlDefaultValueMissingOrInvalid = isSqlDefaultValueMissingOrInvalid;
        IsEntityDefaultValueMissingOrInvalid = isEntityDefaultValueMissingOrInvalid;
    }

}
