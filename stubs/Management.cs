// Stand-in for System.Management (WMI) in the Linux build, where Mono's throws
// NotImplementedException. It holds the members DeviceDetector calls and evaluates its WQL
// against the device table (DeviceTable.cs):
//   SELECT * FROM <class> [WHERE <prop> LIKE '<pattern>' | <prop>='<value>']
//   ASSOCIATORS OF {<class>.DeviceID='<id>'} WHERE AssocClass=<class>
// LIKE takes % and _ as wildcards; all comparisons ignore case. An association row carries the
// object paths of its two ends as Antecedent and Dependent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Stubs;

namespace System.Management
{
    public class ManagementObject
    {
        readonly DeviceRow row;

        internal ManagementObject(DeviceRow row) { this.row = row; }

        public object this[string propertyName] => row.Properties[propertyName];
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<DeviceRow> rows) { objects = rows.Select(r => new ManagementObject(r)).ToList(); }

        public int Count => objects.Count;

        public IEnumerator GetEnumerator() => objects.GetEnumerator();

        // The rows hold nothing that needs releasing.
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        static readonly Regex Select = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*(LIKE|=)\s*'(.*)')?\s*$", RegexOptions.IgnoreCase);
        static readonly Regex Associators = new Regex(@"^\s*ASSOCIATORS\s+OF\s+\{(\w+\.DeviceID='.*')\}\s+WHERE\s+AssocClass\s*=\s*(\w+)\s*$", RegexOptions.IgnoreCase);

        readonly string query;

        public ManagementObjectSearcher(string queryString) { query = queryString; }

        public void Dispose() { }

        public ManagementObjectCollection Get()
        {
            List<DeviceRow> rows = DeviceTable.Read();
            Match m = Select.Match(query);
            if (m.Success)
                return new ManagementObjectCollection(rows.Where(r => Is(r.Class, m.Groups[1].Value)
                    && (!m.Groups[2].Success || Matches(r, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value))));

            m = Associators.Match(query);
            if (m.Success)
            {
                string path = m.Groups[1].Value;
                var ends = rows.Where(r => Is(r.Class, m.Groups[2].Value))
                    .SelectMany(r => Is(Value(r, "Antecedent"), path) ? new[] { Value(r, "Dependent") }
                                   : Is(Value(r, "Dependent"), path) ? new[] { Value(r, "Antecedent") } : new string[0]);
                return new ManagementObjectCollection(ends.SelectMany(end => rows.Where(r => Is(end, $"{r.Class}.DeviceID='{Value(r, "DeviceID")}'"))));
            }
            throw new ArgumentException("Unsupported WQL query: " + query);
        }

        static bool Is(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static string Value(DeviceRow row, string name) => row.Properties.TryGetValue(name, out string value) ? value : null;

        static bool Matches(DeviceRow row, string property, string op, string pattern)
        {
            string value = Value(row, property);
            if (value == null)
                return false;
            if (op == "=")
                return Is(value, pattern);
            string regex = "^" + string.Concat(pattern.Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()))) + "$";
            return Regex.IsMatch(value, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
