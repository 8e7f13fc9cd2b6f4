/*
 * These tests check Filter, which builds condition text with ? placeholders and collects the
 * matching values in Args in the same order as the placeholders appear. Conditions are joined by
 * explicit AND/OR calls or by the IfNotEmpty forms, and a nested Filter can be appended between
 * Start and End. Words collapses runs of whitespace, so the asserts compare only the order of
 * words and not Filter's spacing.
 */
using System.Text.RegularExpressions;
using BelleTix;
using Xunit;

namespace Tests.BelleTixRules
{
    public class FilterTests
    {
        private static string Words(Filter f)
        {
            // Every whitespace run becomes one space and the ends are trimmed, so "(a)  =\n?"
            // compares as "(a) = ?".
            return Regex.Replace(f.Text, @"\s+", " ").Trim();
        }

        [Theory]
        [InlineData(Operator.Equal, "=")]
        [InlineData(Operator.NotEqual, "<>")]
        [InlineData(Operator.GreaterThan, ">")]
        [InlineData(Operator.GreaterThanEqual, ">=")]
        [InlineData(Operator.LessThan, "<")]
        [InlineData(Operator.LessThanEqual, "<=")]
        [InlineData(Operator.Like, "LIKE")]
        [InlineData(Operator.NotLike, "NOT LIKE")]
        public void EachOperatorWritesItsSymbolAndOnePlaceholder(Operator op, string symbol)
        {
            Filter f = new Filter();
            f.Add("price", op, 5);
            // The field is wrapped in parentheses and followed by the symbol and a single ?, and
            // the value 5 goes to Args.
            Assert.Equal("(price) " + symbol + " ?", Words(f));
            Assert.Equal(new object[] { 5 }, f.Args);
        }

        [Fact]
        public void NullValueWritesOperatorWithoutPlaceholder()
        {
            Filter f = new Filter();
            f.Add("name", Operator.IsNULL);
            f.AND();
            // IS NULL and IS NOT NULL take no placeholder, so even an explicit null value adds
            // nothing to Args.
            f.Add("city", Operator.IsNotNULL, null);
            Assert.Equal("(name) IS NULL AND (city) IS NOT NULL", Words(f));
            Assert.Empty(f.Args);
        }

        [Fact]
        public void ValueAsExpressionIsWrittenAsTextAndNullAddsNothing()
        {
            Filter f = new Filter();
            // The fourth argument true writes the value into the text as it stands, so getdate()
            // stays SQL and is not a parameter. With a null value, that form writes no condition
            // at all.
            f.Add("created", Operator.LessThan, "getdate()", true);
            f.Add("other", Operator.Equal, null, true);
            Assert.Equal("(created) < getdate()", Words(f));
            Assert.Empty(f.Args);
        }

        [Fact]
        public void BetweenFormsTakeArgsOnlyForValues()
        {
            Filter f = new Filter();
            // Each bound whose flag is true is written as text, and each false one becomes a ?
            // with its value in Args. The four forms below check every combination.
            f.Between("p", "1", true, "2", true);
            Assert.Equal("p BETWEEN 1 AND 2", Words(f));
            Assert.Empty(f.Args);

            f.Clear();
            f.Between("p", "low", true, 20, false);
            Assert.Equal("p BETWEEN low AND ?", Words(f));
            Assert.Equal(new object[] { 20 }, f.Args);

            f.Clear();
            f.Between("p", 10, false, "high", true);
            Assert.Equal("p BETWEEN ? AND high", Words(f));
            Assert.Equal(new object[] { 10 }, f.Args);

            f.Clear();
            f.Between("p", 10, false, 20, false);
            Assert.Equal("p BETWEEN ? AND ?", Words(f));
            Assert.Equal(new object[] { 10, 20 }, f.Args);
        }

        [Fact]
        public void IfNotEmptyConnectorsSkipTheFirstCondition()
        {
            Filter f = new Filter();
            // On an empty filter, IfNotEmptyAND writes nothing, so the text never begins with a
            // connector.
            f.IfNotEmptyAND();
            f.Add("a", Operator.Equal, 1);
            f.IfNotEmptyAND();
            f.Add("b", Operator.Equal, 2);
            f.IfNotEmptyOR();
            f.Add("c", Operator.Equal, 3);
            Assert.Equal("(a) = ? AND (b) = ? OR (c) = ?", Words(f));
            Assert.Equal(new object[] { 1, 2, 3 }, f.Args);

            Filter g = new Filter();
            g.IfNotEmptyOR();
            // An empty filter gives "" rather than null.
            Assert.Equal("", g.Text);
        }

        [Fact]
        public void NestedFilterInsideStartEndKeepsArgsInOrder()
        {
            Filter inner = new Filter();
            inner.Add("x", Operator.Equal, 2);
            inner.OR();
            inner.Add("y", Operator.Equal, 3);

            Filter f = new Filter();
            // This Add overload takes raw text with its own ? and one value, which is why 1 comes
            // first in Args.
            f.Add("id = ?", 1);
            f.AND();
            f.Start();
            f.Add(inner);
            f.End();
            f.Add("z > 0");
            // The inner filter's text sits between the parentheses, and its values follow the
            // outer 1, giving 1, 2, 3. End adds no connector before "z > 0".
            Assert.Equal("id = ? AND ( (x) = ? OR (y) = ? ) z > 0", Words(f));
            Assert.Equal(new object[] { 1, 2, 3 }, f.Args);
        }

        [Fact]
        public void ClearEmptiesTextAndArgs()
        {
            Filter f = new Filter();
            f.Add("a", Operator.Equal, 1);
            f.Clear();
            Assert.Equal("", f.Text);
            Assert.Empty(f.Args);
        }
    }
}
