using System;
using mycodegencs.bases;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mycodegencs.Tests
{
	/// <summary>
	/// Makes a database of two tables before each test and drops it after, with the test login of .ci/run.
	/// </summary>
	public class TestDatabase : IDisposable
	{
		protected const string Location = "localhost";
		protected const string User = "codegen";
		protected const string Password = "codegen";
		protected const string Name = "codegen_test";

		public TestDatabase()
		{
			new MySqldb("", User, Password, Location).ExecSql("DROP DATABASE IF EXISTS " + Name + "; CREATE DATABASE " + Name + ";"
				+ " CREATE TABLE " + Name + ".person (id INT PRIMARY KEY, name VARCHAR(40) UNIQUE, born DATETIME, score DOUBLE);"
				+ " CREATE TABLE " + Name + ".tag (code VARCHAR(10) PRIMARY KEY, note TEXT);"
				+ " INSERT INTO " + Name + ".person VALUES (1, 'Ann', '2000-01-02 03:04:05', 1.5), (2, 'Bob', NULL, 2.5);");
		}

		public virtual void Dispose()
		{
			new MySqldb("", User, Password, Location).ExecSql("DROP DATABASE " + Name);
		}
	}
}
