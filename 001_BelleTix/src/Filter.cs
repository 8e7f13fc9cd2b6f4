/*
 * Builds a SQL filter condition piece by piece. The condition text, with ? placeholders, goes into
 * a StringBuilder, and the matching values go into a list in the same order. Callers chain Add,
 * Between, AND/OR and Start/End calls, then read Text and Args together, so the n-th ? pairs with
 * the n-th arg, the form the DAL's SQL-text methods rewrite into numbered parameters. Text trims a
 * dangling AND or OR at either end, and Clear empties both parts so the filter can be reused.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace BelleTix
{
    /// <summary>
    /// 用 Operator 方法用來過濾數據。
    /// </summary>
    public enum Operator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanEqual,
        LessThan,
        LessThanEqual,
        Like,
        NotLike,
        /// <summary>
        /// IsNULL and IsNotNULL take no value: use Add(Expression, Op), which writes no placeholder
        /// and adds no arg.
        /// </summary>
        IsNULL,
        IsNotNULL
    }

    /// <summary>
    /// 過濾條件式。
    /// </summary>
    public class Filter
    {
        #region fields

        /// <summary>
        /// Every fragment is written with spaces around it, so adjacent pieces never run together.
        /// </summary>
        private StringBuilder _text = new StringBuilder();

        /// <summary>
        /// Holds values in the same order as their ? placeholders appear in _text.
        /// </summary>
        private List<object> _args = new List<object>();

        #endregion

        #region properties

        /// <summary>
        /// 取得過濾條件表示式。
        /// </summary>
        public string Text
        {
            get
            {
                // Removes a whole OR or AND word left at the start or end, as AND() and OR() write
                // them with spaces around.
                string str = _text.ToString();
                // Example: AND(), then Add("A", Operator.Equal, 1), then AND() gives text whose
                // leading and trailing AND are each replaced by a space, leaving "(A) = ?" padded
                // with spaces. Only one word is removed at each end, and the OR pass runs before
                // the AND pass.
                str = System.Text.RegularExpressions.Regex.Replace(str, @"^\s*OR\s|\sOR\s*$", " ");
                str = System.Text.RegularExpressions.Regex.Replace(str, @"^\s*AND\s|\sAND\s*$", " ");
                return str;
            }
        }

        /// <summary>
        /// 取得過濾值。
        /// </summary>
        public object[] Args
        {
            get
            {
                // ToArray returns a new array, so changing it does not change the filter.
                return _args.ToArray();
            }
        }

        #endregion

        /// <summary>
        /// 增加原始的 T-SQL 過濾值。
        /// </summary>
        /// <param name="SubFilter">過濾條件式。</param>
        public void Add(string SubFilter)
        {
            _text.Append(" " + SubFilter + " ");
        }

        /// <summary>
        /// 增加原始的 T-SQL 過濾值。
        /// </summary>
        /// <param name="SubFilter">過濾條件式。</param>
        /// <param name="Args">過濾值。</param>
        public void Add(string SubFilter, params object[] Args)
        {
            // Args are appended as given; SubFilter should contain one ? per arg, in the same
            // order.
            _text.Append(" " + SubFilter + " ");
            _args.AddRange(Args);
        }

        /// <summary>
        /// 增加一個 Filter 過濾條件式。
        /// </summary>
        /// <param name="SubFilter">過濾條件式。</param>
        public void Add(Filter SubFilter)
        {
            // The nested filter's trimmed text is added without parentheses; wrap this call in
            // Start() and End() to group it.
            _text.Append(" " + SubFilter.Text + " ");
            _args.AddRange(SubFilter.Args);
        }

        /// <summary>
        /// 新增一個數據過濾條件式。
        /// </summary>
        /// <param name="Expression">要過濾數據的表示式。</param>
        /// <param name="Op">用來過濾數據的數學運算子。</param>
        public void Add(string Expression, Operator Op)
        {
            Add(Expression, Op, null);
        }

        /// <summary>
        /// 新增一個數據過濾條件式。
        /// </summary>
        /// <param name="Expression">要過濾數據的表示式。</param>
        /// <param name="Op">用來過濾數據的數學運算子。</param>
        /// <param name="Value">要過濾數據的值。</param>
        public void Add(string Expression, Operator Op, object Value)
        {
            Add(Expression, Op, Value, false);
        }

        /// <summary>
        /// 新增一個數據過濾條件式。
        /// </summary>
        /// <param name="Expression">要過濾數據的表示式。</param>
        /// <param name="Op">用來過濾數據的數學運算子。</param>
        /// <param name="Value">要過濾數據的值。</param>
        /// <param name="ValueIsExpression">過濾數據的值是否為表示式。</param>
        public void Add(string Expression, Operator Op, object Value, bool ValueIsExpression)
        {
            if (ValueIsExpression == false)
            {
                if (Value != null)
                {
                    // Example: Add("Name", Operator.Like, "%a%") writes " (Name) LIKE ? " and adds
                    // "%a%" to Args.
                    _text.AppendFormat(" ({0}) {1} ? ", Expression, GetOperator(Op));
                    _args.Add(Value);
                }
                else
                {
                    // A null value writes the operator with no placeholder, as IS NULL and IS NOT
                    // NULL need.
                    _text.AppendFormat(" ({0}) {1}", Expression, GetOperator(Op));
                }
            }
            else
            {
                // The value is written into the text through ToString and no arg is added; a null
                // value writes nothing at all.
                if (Value != null)
                {
                    _text.AppendFormat(" ({0}) {1} {2} ", Expression, GetOperator(Op), Value.ToString());
                }
            }
        }

        /// <summary>
        /// 取兩個數據之間過濾條件式。
        /// </summary>
        /// <param name="Expression">要過濾數據的表示式。</param>
        /// <param name="Value1">要過濾數據的值 (1)。</param>
        /// <param name="Value1IsExpression">要過濾數據的表示式 (1)。</param>
        /// <param name="Value2">要過濾數據的值 (2)。</param>
        /// <param name="Value2IsExpression">要過濾數據的表示式 (2)。</param>
        public void Between(string Expression, object Value1, bool Value1IsExpression, object Value2, bool Value2IsExpression)
        {
            // Each bound marked as an expression is written straight into the text. Each other
            // bound becomes ? and its value is appended to Args, Value1 before Value2, matching
            // the placeholder order.
            if ((Value1IsExpression == true) && (Value2IsExpression == true))
            {
                _text.AppendFormat(" {0} BETWEEN {1} AND {2} ", Expression, Value1, Value2);
            }
            else if (Value1IsExpression == true)
            {
                _text.AppendFormat(" {0} BETWEEN {1} AND ? ", Expression, Value1);
                _args.Add(Value2);
            }
            else if (Value2IsExpression == true)
            {
                _text.AppendFormat(" {0} BETWEEN ? AND {1} ", Expression, Value2);
                _args.Add(Value1);
            }
            else
            {
                _text.AppendFormat(" {0} BETWEEN ? AND ? ", Expression);
                _args.Add(Value1);
                _args.Add(Value2);
            }
        }

        public void AND()
        {
            _text.Append(" AND ");
        }

        public void IfNotEmptyAND()
        {
            // Skips the AND while nothing has been written yet, so the first condition needs no
            // special case; any earlier text, even a bare Start(), counts as non-empty.
            if (_text != null && _text.ToString() != "")
                _text.Append(" AND ");
        }

        public void OR()
        {
            _text.Append(" OR ");
        }

        public void IfNotEmptyOR()
        {
            if (_text != null && _text.ToString() != "")
                _text.Append(" OR ");
        }



        /// <summary>
        /// Opens a group, which the caller closes with End().
        /// </summary>
        public void Start()
        {
            _text.Append(" ( ");
        }


        public void End()
        {
            _text.Append(" ) ");
        }


        #region private method

        /// <summary>
        /// 取得 Operator 表示式。
        /// </summary>
        /// <param name="Op">Operator 方法</param>
        /// <returns></returns>
        private string GetOperator(Operator Op)
        {

            // Values outside the enum give an empty operator string.
            switch (Op)
            {
                case Operator.Equal:
                    return "=";
                case Operator.NotEqual:
                    return "<>";
                case Operator.GreaterThan:
                    return ">";
                case Operator.GreaterThanEqual:
                    return ">=";
                case Operator.LessThan:
                    return "<";
                case Operator.LessThanEqual:
                    return "<=";
                case Operator.Like:
                    return "LIKE";
                case Operator.NotLike:
                    return "NOT LIKE";
                case Operator.IsNULL:
                    return "IS NULL";
                case Operator.IsNotNULL:
                    return "IS NOT NULL";
                default:
                    return "";
            }
        }

        #endregion

        public void Clear()
        {
            // Setting Length to 0 empties the builder in place, and clearing _args as well keeps
            // the text and the values in step.
            _text.Length = 0;
            _args.Clear();
        }
    }
}
