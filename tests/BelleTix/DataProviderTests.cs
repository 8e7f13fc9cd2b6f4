/*
 * These tests check DataProvider without touching a database: how it numbers placeholders for each
 * database type, which parameter array type it returns, and how GetDBParameter names parameters
 * and turns null and DateTime.MinValue into DBNull.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using BelleTix;
using Xunit;

namespace Tests.BelleTixRules
{
    public class DataProviderTests
    {
        [Theory]
        [InlineData(DataBaseType.SQLServer, "a=@0 AND b=@1 ")]
        [InlineData(DataBaseType.Oracle, "a=:0 AND b=:1 ")]
        [InlineData(DataBaseType.Other, "a=@0 AND b=@1 ")]
        public void FormatSQLStatementNumbersPlaceholders(DataBaseType type, string expected)
        {
            // Each ? becomes the type's prefix plus its zero-based position, in order. The
            // expected text also ends with a space.
            Assert.Equal(expected, new DataProvider(type, "").FormatSQLStatement("a=? AND b=?"));
        }

        [Fact]
        public void GetParameterGivesArrayPerTypeAndNullForZero()
        {
            Assert.IsType<SqlParameter[]>(new DataProvider(DataBaseType.SQLServer, "").GetParameter(2));
            Assert.IsType<OleDbParameter[]>(new DataProvider(DataBaseType.Oracle, "").GetParameter(1));
            Assert.Equal(3, new DataProvider(DataBaseType.Other, "").GetParameter(3).Length);
            // A count of zero gives null rather than an empty array.
            Assert.Null(new DataProvider(DataBaseType.SQLServer, "").GetParameter(0));
        }

        [Fact]
        public void GetDBParameterOnSqlServerHasOneAtAndItsType()
        {
            DataProvider p = new DataProvider(DataBaseType.SQLServer, "");
            SqlParameter a = (SqlParameter)p.GetDBParameter("@id", 5, null);
            SqlParameter b = (SqlParameter)p.GetDBParameter("name", "x", SqlDbType.NVarChar);
            Assert.Equal("@id", a.ParameterName);
            Assert.Equal(5, a.Value);
            // The @ is added when it is missing and is not doubled when it is already there.
            Assert.Equal("@name", b.ParameterName);
            Assert.Equal(SqlDbType.NVarChar, b.SqlDbType);
        }

        [Fact]
        public void GetDBParameterTurnsNullAndMinDateIntoDBNull()
        {
            DataProvider p = new DataProvider(DataBaseType.SQLServer, "");
            Assert.Equal(DBNull.Value, p.GetDBParameter("a", null, null).Value);
            // DateTime.MinValue is sent as DBNull, while any other date is passed through
            // unchanged.
            Assert.Equal(DBNull.Value, p.GetDBParameter("b", DateTime.MinValue, null).Value);
            DateTime now = new DateTime(2020, 1, 2);
            Assert.Equal(now, p.GetDBParameter("c", now, null).Value);
        }
    }
}
