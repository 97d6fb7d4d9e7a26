// Stand-in for DevExpress XtraReports (not served): a field of a report computed from an expression over
// the current data row, read by bound texts as [Name].
namespace DevExpress.XtraReports.UI
{
    public class CalculatedField
    {
        public string Name { get; set; }

        /// <summary>
        /// Terms joined by +: [Column], [Table.Column], [Parameters.Name], ?Name, 'text' and numbers.
        /// Numbers add up; any text among the terms joins them as text.
        /// </summary>
        public string Expression { get; set; }
    }
}
