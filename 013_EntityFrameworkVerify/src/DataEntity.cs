/*
 * Pairs a table name with the entity CLR type it maps.
 */
using System;

namespace EntityFramework.Verify;

public class DataEntity
{
    public string Name { get; set; }

    public Type Type { get; set; }
}
