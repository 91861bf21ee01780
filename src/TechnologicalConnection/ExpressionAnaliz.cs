/*
 * Evaluates an arithmetic formula string to a decimal with a recursive-descent parser. Work calls
 * ParseSum, which calls ParseProduct, which calls ParseFactor, so * and / bind tighter than + and
 * -. All three methods share one position index, passed by reference. Malformed text raises
 * FormatException.
 */
using System;
using System.Globalization;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public static class ExpressionAnaliz
    {
        public static decimal Work(string expression)
        {
            // Text left after the whole sum, other than spaces, is an error. For "2 3", the parser
            // reads 2 and then fails at position 2.
            int pos = 0;
            decimal result = ParseSum(expression, ref pos);
            SkipSpaces(expression, ref pos);
            if (pos < expression.Length)
                throw new FormatException("Неправильный символ в формуле \"" + expression + "\" в позиции " + pos);
            return result;
        }

        /// <summary>
        /// Terms are folded left to right, so "8-3-2" is (8-3)-2 = 3.
        /// </summary>
        private static decimal ParseSum(string text, ref int pos)
        {
            decimal result = ParseProduct(text, ref pos);
            while (true)
            {
                SkipSpaces(text, ref pos);
                if (pos < text.Length && text[pos] == '+')
                {
                    pos++;
                    result += ParseProduct(text, ref pos);
                }
                else if (pos < text.Length && text[pos] == '-')
                {
                    pos++;
                    result -= ParseProduct(text, ref pos);
                }
                else
                    return result;
            }
        }

        /// <summary>
        /// * and / use the same left fold, so "2*3/4" = 1.5. Dividing by zero throws
        /// DivideByZeroException from decimal division.
        /// </summary>
        private static decimal ParseProduct(string text, ref int pos)
        {
            decimal result = ParseFactor(text, ref pos);
            while (true)
            {
                SkipSpaces(text, ref pos);
                if (pos < text.Length && text[pos] == '*')
                {
                    pos++;
                    result *= ParseFactor(text, ref pos);
                }
                else if (pos < text.Length && text[pos] == '/')
                {
                    pos++;
                    result /= ParseFactor(text, ref pos);
                }
                else
                    return result;
            }
        }

        private static decimal ParseFactor(string text, ref int pos)
        {
            SkipSpaces(text, ref pos);
            if (pos >= text.Length)
                throw new FormatException("Формула \"" + text + "\" оборвана");
            // Signs are unary and stack by recursion: "--5" gives 5 and "-(2+3)" gives -5.
            if (text[pos] == '-')
            {
                pos++;
                return -ParseFactor(text, ref pos);
            }
            if (text[pos] == '+')
            {
                pos++;
                return ParseFactor(text, ref pos);
            }
            // A bracket restarts at ParseSum, so "2*(3+4)" = 14; a missing ')' throws.
            if (text[pos] == '(')
            {
                pos++;
                decimal result = ParseSum(text, ref pos);
                SkipSpaces(text, ref pos);
                if (pos >= text.Length || text[pos] != ')')
                    throw new FormatException("В формуле \"" + text + "\" нет закрывающей скобки");
                pos++;
                return result;
            }
            int start = pos;
            // Digits, dots and commas are all accepted at this step; a malformed run such as
            // "1.2.3" then fails in decimal.Parse.
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.' || text[pos] == ','))
                pos++;
            if (pos == start)
                throw new FormatException("Неправильный символ в формуле \"" + text + "\" в позиции " + pos);
            // The comma becomes a dot and parsing uses the invariant culture, so "1,5" and "1.5"
            // both give 1.5 under any system locale.
            string number = text.Substring(start, pos - start).Replace(',', '.');
            return decimal.Parse(number, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }

        private static void SkipSpaces(string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
        }
    }
}
