/*
 * Runs SQL against one database file in the StreamingAssets folder. Each call opens a fresh
 * connection and closes it when the call ends. ExecuteQuery copies the reader's columns and rows
 * into a DataTable, with NULL values as null. Library exceptions are rethrown, keeping only their
 * message.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Opens a database of StreamingAssets by file name. ExecuteQuery returns the rows as a DataTable;
/// a failing statement throws SqliteException.
/// </summary>
public class SqliteDatabase {

	private readonly string path;

	public SqliteDatabase(string dbName)
	{
		path = Path.Combine(Application.streamingAssetsPath, dbName);
	}

	SqliteConnection Open()
	{
		// Opening a missing path would create an empty database, so a missing file fails here
		// instead.
		if (!File.Exists(path))
			throw new SqliteException("Could not open database: " + path);
		var connection = new SqliteConnection("Data Source=" + path);
		connection.Open();
		return connection;
	}

	public DataTable ExecuteQuery(string query)
	{
		try
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = new SqliteCommand(query, connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				DataTable table = new DataTable();
				// Column names are read before any row, so an empty result still has its columns.
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i));
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					for (int i = 0; i < reader.FieldCount; i++)
						values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
					table.AddRow(values);
				}
				return table;
			}
		}
		catch (Microsoft.Data.Sqlite.SqliteException e)
		{
			throw new SqliteException(e.Message);
		}
	}

	public void ExecuteNonQuery(string query)
	{
		try
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = new SqliteCommand(query, connection))
				command.ExecuteNonQuery();
		}
		catch (Microsoft.Data.Sqlite.SqliteException e)
		{
			throw new SqliteException(e.Message);
		}
	}
}
