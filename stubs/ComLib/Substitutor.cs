// Stand-in for the ComLib substitution provider that src/Program.cs names: only the member the program calls.
using System;
using System.Text.RegularExpressions;

namespace ComLib.Subs
{
    public static class Substitutor
    {
        /// <summary>
        /// Replaces each ${NAME} with the environment variable NAME (empty when unset); other text stays.
        /// </summary>
        public static string Substitute(string value)
        {
            if (value == null)
            {
                return null;
            }
            return Regex.Replace(value, @"\$\{([^}]+)\}", m => Environment.GetEnvironmentVariable(m.Groups[1].Value) ?? "");
        }
    }
}
