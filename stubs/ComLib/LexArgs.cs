// Stand-in for the ComLib command-line lexer that src/Program.cs names: only the member the program calls.
using System.Collections.Generic;
using System.Text;

namespace ComLib.LexArgs
{
    public static class LexArgs
    {
        /// <summary>
        /// Splits a command-line text at white space; a double-quoted part stays one argument.
        /// </summary>
        public static List<string> ParseList(string text)
        {
            List<string> result = new List<string>();
            StringBuilder current = new StringBuilder();
            bool inQuotes = false;
            bool hasArgument = false;
            foreach (char c in text ?? "")
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                    hasArgument = true;
                }
                else if (char.IsWhiteSpace(c) && !inQuotes)
                {
                    if (hasArgument)
                    {
                        result.Add(current.ToString());
                        current.Clear();
                        hasArgument = false;
                    }
                }
                else
                {
                    current.Append(c);
                    hasArgument = true;
                }
            }
            if (hasArgument)
            {
                result.Add(current.ToString());
            }
            return result;
        }
    }
}
