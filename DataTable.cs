/*
 * A minimal in-memory table made of an ordered list of column names and a list of DataRows. AddRow
 * pairs values with columns by position, and the int indexer returns a row by position.
 */
using System.Collections.Generic;
using System;

public class DataTable
{

    public DataTable()
    {
        Columns = new List<string>();
        Rows = new List<DataRow>();
    }

    public List<string> Columns { get; set; }
    public List<DataRow> Rows { get; set; }

    public DataRow this[int row]
    {
        get
        {
            return Rows[row];
        }
    }

    public void AddRow(object[] values)
    {

        // For example, with columns {"Question","answer"}, the values {"Q1","B"} give
        // row["answer"] == "B", while three values throw. The values array must not be null.
        if (values.Length != this.Columns.Count)
        {
            throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
        }

        DataRow row = new DataRow();

        for (int index = 0; index < values.Length; index++)
        {
            // If a column name appears twice, the later value overwrites the earlier one in the
            // same row.
            row[this.Columns[index]] = values[index];
        }
        this.Rows.Add(row);
    }
}
