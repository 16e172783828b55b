/*
 * A plain exception subclass that carries only a message string.
 */
using System;

public class SqliteException : Exception
{
    public SqliteException(string message)
        : base(message)
    {

    }
}
