// Stand-in for the outside expression parser that the game was written against: it evaluates the
// infix expressions that ExpressionGenerator builds (numbers, + - * /, parentheses, the usual
// precedence, left to right) by handing them to System.Data's expression evaluator.
using System;
using System.Data;
using System.Globalization;

namespace MathGame
{
    class MathParser
    {
        private readonly char decimalSeparator;
        private readonly DataTable evaluator = new DataTable();

        public MathParser(char decimalSeparator)
        {
            this.decimalSeparator = decimalSeparator;
        }

        // The second argument changes nothing for these expressions.
        public double Parse(string expression, bool option)
        {
            object result = evaluator.Compute(expression.Replace(decimalSeparator, '.'), "");
            return Convert.ToDouble(result, CultureInfo.InvariantCulture);
        }
    }
}
