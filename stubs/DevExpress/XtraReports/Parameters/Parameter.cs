// Stand-in for DevExpress XtraReports (not served): a report parameter, read by bound texts as
// [Parameters.Name] or ?Name, and the report's list of them.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>
        /// The parameter with this name, or null when the report has none.
        /// </summary>
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }
}
