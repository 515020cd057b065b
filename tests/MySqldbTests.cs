/*
 * Checks each public MySqldb call against the database TestDatabase rebuilds per test, where
 * person holds Ann (id 1) and Bob (id 2) and tag starts empty: return values, counts after
 * changes, and which calls throw.
 */
using System;
using mycodegencs.bases;
using MySQLDriverCS;
using Xunit;

namespace mycodegencs.Tests
{
	/// <summary>
	/// The public calls of MySqldb against the test database.
	/// </summary>
	public class MySqldbTests : TestDatabase
	{
		MySqldb db = new MySqldb(Name, User, Password, Location);

		[Fact]
		public void StatementsChangeRowsAndExecSqlMulIsAllOrNothing()
		{
			// Deleting id 2 leaves one person; two inserts give two tags; the next batch inserts
			// 'c', then repeats key 'a' and fails, rolling 'c' back, so the count stays 2.
			Assert.Equal(0, db.ExecSql("DELETE FROM person WHERE id = 2"));
			Assert.Equal(1, db.ExecSqlVal("SELECT COUNT(*) FROM person"));
			db.ExecSqlMul(new[] { "INSERT INTO tag VALUES ('a', 'first')", "INSERT INTO tag VALUES ('b', 'second')" });
			Assert.Equal(2, db.ExecSqlVal("SELECT COUNT(*) FROM tag"));
			Assert.Throws<Exception>(delegate { db.ExecSqlMul(new[] { "INSERT INTO tag VALUES ('c', 'third')", "INSERT INTO tag VALUES ('a', 'again')" }); });
			Assert.Equal(2, db.ExecSqlVal("SELECT COUNT(*) FROM tag"));
		}

		[Fact]
		public void ValuesComeBackAndNoRowThrows()
		{
			Assert.Equal(2, db.ExecSqlVal("SELECT COUNT(*) FROM person"));
			// ExecSqlValEx hands back COUNT's raw long, where ExecSqlVal converts it to int.
			Assert.Equal(2L, db.ExecSqlValEx("SELECT COUNT(*) FROM person"));
			Assert.Throws<Exception>(delegate { db.ExecSqlVal("SELECT id FROM person WHERE id = 9"); });
			Assert.Throws<Exception>(delegate { db.ExecSqlValEx("SELECT id FROM person WHERE id = 9"); });
		}

		[Fact]
		public void ReadersAndViewsHoldTheRows()
		{
			// ExecSqlReader has already read Ann's row, so Read here moves to Bob.
			MySQLDataReader first = db.ExecSqlReader("SELECT name FROM person ORDER BY id");
			Assert.Equal("Ann", first["name"]);
			Assert.True(first.Read());
			Assert.Equal("Bob", first["name"]);
			Assert.False(first.Read());
			Assert.Throws<Exception>(delegate { db.ExecSqlReader("SELECT code FROM tag"); });
			Assert.Equal(0, db.ExecSqlEx("SELECT name FROM person"));
			Assert.Throws<Exception>(delegate { db.ExecSqlEx("SELECT code FROM tag"); });
			MySQLDataReader all = db.justExecSqlReader("SELECT name FROM person ORDER BY id");
			Assert.True(all.Read());
			Assert.Equal("Ann", all["name"]);
			Assert.True(all.Read());
			Assert.False(all.Read());
			Assert.False(db.justExecSqlReader("SELECT code FROM tag").Read());
			Assert.Equal(2, db.ExecSqlView("SELECT * FROM person").Count);
			Assert.Equal("Bob", db.ExecSqlDataSet("SELECT name FROM person ORDER BY id").Tables[0].Rows[1]["name"]);
		}
	}
}
