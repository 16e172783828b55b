/*
 * A dictionary of column name to value. Reading a missing column returns null instead of throwing,
 * and assigning to a missing column adds it.
 */
using System.Collections.Generic;

public class DataRow : Dictionary<string, object>
{
    public object this[string column]
    {
        get
        {
            // A missing column yields null, so callers must check the result before dereferencing
            // it.
            if (this.ContainsKey(column))
            {
                return base[column];
            }
            else
            {
                return null;
            }
        }
        set
        {
            // Assignment either overwrites an existing column or adds a new one, so it never
            // throws on an unknown name.
            if (this.ContainsKey(column))
            {
                base[column] = value;
            }
            else
            {
                Add(column, value);
            }
        }
    }
}
