/*
 * Tests the SQLite wrapper on a fresh database file for each test with a kw table: a parameterised
 * insert must be read back, and a failing statement must roll back its whole transaction.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace Tests.SQLiteWrapper
{
    public class SQLiteTests : IDisposable
    {
        /// <summary>
        /// A new name per test class instance, so tests never share a database file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "sqlite-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly global::SQLite.SQLite _db = new global::SQLite.SQLite();

        public SQLiteTests()
        {
            _db.OpenDB(_path, "");
            _db.ExecuteNonQuery("CREATE TABLE kw (id INTEGER PRIMARY KEY, word TEXT, price REAL)");
        }

        public void Dispose()
        {
            _db.CloseDB(_path, "");
            File.Delete(_path);
        }

        [Fact]
        public void ParameterisedInsertIsReadBack()
        {
            // The parameters are bound to the statement; this single insert gives a result of 1.
            int result = _db.Transaction(new[] { "INSERT INTO kw (word, price) VALUES (@w, @p)" },
                new[] { new SQLiteParameter("@w", "鲜花"), new SQLiteParameter("@p", 1.5) });

            Assert.Equal(1, result);
            Assert.True(_db.IsTableExisted("kw"));
            DataTable dt = _db.GetDataTable("SELECT word, price FROM kw");
            Assert.Equal("鲜花", dt.Rows[0]["word"]);
            Assert.Equal(1.5, Convert.ToDouble(dt.Rows[0]["price"]));
        }

        [Fact]
        public void FailingStatementRollsBackTheWholeTransaction()
        {
            // The second statement names a table that does not exist, so it fails after the first
            // insert has run.
            int result = _db.Transaction(new[] { "INSERT INTO kw (word) VALUES ('a')", "INSERT INTO missing_table VALUES (1)" });

            Assert.Equal(-2, result);
            // The count of 0 shows the first insert was undone as well.
            Assert.Equal(0, _db.ExecuteScalar("SELECT COUNT(*) FROM kw"));
        }
    }
}
