/*
 * Parses src/Calman.sql for tables and columns, pulls every SQL string literal from the .cs files
 * in src, and gathers each name a statement uses that the schema lacks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

namespace Calman.Tests
{
    // Every query in src/ must name only tables and columns that src/Calman.sql creates, or the
    // job that runs it fails on the database made from that file.
    public class SchemaTests
    {
        [Fact]
        public void EverySqlStatementNamesTablesAndColumnsOfCalmanSql()
        {
            // Here gives this file's compile-time path, so src is found regardless of the working
            // directory.
            string src = Path.Combine(Path.GetDirectoryName(Here())!, "..", "..", "src");
            // Only body lines starting with a bracketed name count as columns: "[Serial] TEXT,"
            // gives "serial"; all names are lowercased, so case never matters.
            var tables = Regex.Matches(File.ReadAllText(Path.Combine(src, "Calman.sql")), @"CREATE TABLE (\w+) \((.*?)\);", RegexOptions.Singleline)
                .ToDictionary(m => m.Groups[1].Value.ToLower(), m => Regex.Matches(m.Groups[2].Value, @"^\[([^\]]+)\]", RegexOptions.Multiline).Select(c => c.Groups[1].Value.ToLower()).ToList());
            var columns = tables.Values.SelectMany(c => c).ToHashSet();
            var unknown = new List<string>();
            // Any double-quoted literal, escaped quotes included, that starts with select, insert,
            // update or delete counts as a statement.
            var statements = Directory.GetFiles(src, "*.cs").SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"((?:[^\"\\\\]|\\\\.)*)\"").Select(m => m.Groups[1].Value))
                .Where(s => Regex.IsMatch(s, @"^\s*(select|insert|update|delete)\b", RegexOptions.IgnoreCase)).ToList();
            foreach (string sql in statements)
            {
                unknown.AddRange(Regex.Matches(sql, @"\b(?:from|into|update)\s+\[?(\w+)", RegexOptions.IgnoreCase).Select(m => m.Groups[1].Value).Where(t => !tables.ContainsKey(t.ToLower())));
                // Column candidates are bracketed names, names compared with a ? parameter, and
                // select or insert column lists, minus * and anything with a parenthesis.
                var named = Regex.Matches(sql, @"\[([^\]]+)\]").Select(m => m.Groups[1].Value)
                    .Concat(Regex.Matches(sql, @"(\w+)\s*(?:=|<|>|between|like)\s*\?", RegexOptions.IgnoreCase).Select(m => m.Groups[1].Value))
                    .Concat(Regex.Matches(sql, @"^\s*select\s+(?:distinct\s+)?(.*?)\s+from\b|into\s+\[?\w+\]?\s*\((.*?)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                        .SelectMany(m => (m.Groups[1].Value + "," + m.Groups[2].Value).Split(',')).Select(c => c.Trim().Trim('[', ']')).Where(c => c != "" && c != "*" && !c.Contains('(')));
                // A name passes if any table has it as a column or it is a table name; the
                // statement's own table is not checked.
                unknown.AddRange(named.Where(c => !columns.Contains(c.ToLower()) && !tables.ContainsKey(c.ToLower())));
            }
            // Guards against the paths or patterns matching too little for the empty check to mean
            // anything.
            Assert.True(statements.Count > 100);
            Assert.Empty(unknown);
        }

        private static string Here([CallerFilePath] string path = "") => path;
    }
}
