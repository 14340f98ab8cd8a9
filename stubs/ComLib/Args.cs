// Stand-in for the ComLib argument parser that src/Program.cs names: only the members the program calls.
using System;
using System.Collections.Generic;

namespace ComLib.Arguments
{
    /// <summary>
    /// The outcome of Args.Parse; Item holds the parsed arguments.
    /// </summary>
    public class ParseResult<T>
    {
        public ParseResult(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }

    /// <summary>
    /// Named command-line arguments of the form -Key:Value, keyed case-insensitively.
    /// </summary>
    public class Args
    {
        private static Func<string, string> _substitutor;

        public Dictionary<string, string> Named { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Keeps the substitutor applied to each value. Parse takes the arguments already split, so
        /// the lexer (command-line text to arguments) is not needed.
        /// </summary>
        public static void InitServices(Func<string, List<string>> lexer, Func<string, string> substitutor)
        {
            _substitutor = substitutor;
        }

        /// <summary>
        /// Splits each prefixed argument at the first separator, so a value keeps its own separators;
        /// an argument without a separator gets the value "true".
        /// </summary>
        public static ParseResult<Args> Parse(string[] args, string prefix, string separator)
        {
            Args parsed = new Args();
            foreach (string arg in args)
            {
                if (!arg.StartsWith(prefix))
                {
                    continue;
                }
                string text = arg.Substring(prefix.Length);
                int separatorIndex = text.IndexOf(separator, StringComparison.Ordinal);
                string key = separatorIndex < 0 ? text : text.Substring(0, separatorIndex);
                string value = separatorIndex < 0 ? "true" : text.Substring(separatorIndex + separator.Length);
                parsed.Named[key] = _substitutor != null ? _substitutor(value) : value;
            }
            return new ParseResult<Args>(parsed);
        }
    }
}
