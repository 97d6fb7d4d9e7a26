// Stand-in for DevExpress XtraReports (not served): hands a report's generated code the bands, controls,
// parameters, calculated fields and styles of its layout resource by name. The layout resources are not
// part of the project, so each item is made on its first request, kept under its name and put into the
// report: bands into its bands, a table row into the table asked for last, a table cell into the row asked
// for last, other controls into its detail band (made if it has none), parameters into its parameters and
// calculated fields into its calculated fields.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports
{
    public class ReportInitializer
    {
        private const string DetailBandName = "Detail";

        private readonly XtraReport _Report;
        private readonly string _ResourceName;
        private readonly Dictionary<string, XRControl> _Controls = new Dictionary<string, XRControl>();
        private readonly Dictionary<string, XRControlStyle> _Styles = new Dictionary<string, XRControlStyle>();
        private XRTable _LastTable;
        private XRTableRow _LastRow;

        public ReportInitializer(XtraReport report, string resourceName)
        {
            _Report = report ?? throw new ArgumentNullException(nameof(report));
            _ResourceName = resourceName;
        }

        /// <summary>
        /// The band or control of this name; asking again for the name gives the same instance, and
        /// asking for it as another type throws InvalidCastException.
        /// </summary>
        public T GetControl<T>(string name) where T : XRControl, new()
        {
            if (!_Controls.TryGetValue(name, out XRControl control))
            {
                control = new T { Name = name };
                _Controls.Add(name, control);
                Place(control);
            }
            if (!(control is T typed))
            {
                throw new InvalidCastException($"'{name}' of {_ResourceName} is a {control.GetType().Name}, not a {typeof(T).Name}.");
            }
            return typed;
        }

        public Parameter GetParameter(string name)
        {
            Parameter parameter = _Report.Parameters[name];
            if (parameter == null)
            {
                parameter = new Parameter { Name = name };
                _Report.Parameters.Add(parameter);
            }
            return parameter;
        }

        public CalculatedField GetCalculatedField(string name)
        {
            CalculatedField field = _Report.CalculatedFields.FirstOrDefault(f => f.Name == name);
            if (field == null)
            {
                field = new CalculatedField { Name = name };
                _Report.CalculatedFields.Add(field);
            }
            return field;
        }

        public XRControlStyle GetStyle(string name)
        {
            if (!_Styles.TryGetValue(name, out XRControlStyle style))
            {
                style = new XRControlStyle { Name = name };
                _Styles.Add(name, style);
            }
            return style;
        }

        private void Place(XRControl control)
        {
            switch (control)
            {
                case Band band:
                    _Report.Bands.Add(band);
                    break;
                case XRTableRow row:
                    _LastTable?.Rows.Add(row);
                    _LastRow = row;
                    break;
                case XRTableCell cell:
                    _LastRow?.Cells.Add(cell);
                    break;
                default:
                    if (control is XRTable table)
                    {
                        _LastTable = table;
                    }
                    Detail().Controls.Add(control);
                    break;
            }
        }

        /// <summary>
        /// The report's first detail band; when it has none, one named Detail is made, which a later
        /// request for that name then gets.
        /// </summary>
        private DetailBand Detail()
        {
            DetailBand detail = _Report.Bands.OfType<DetailBand>().FirstOrDefault();
            if (detail == null)
            {
                detail = new DetailBand { Name = DetailBandName };
                _Report.Bands.Add(detail);
                if (!_Controls.ContainsKey(DetailBandName))
                {
                    _Controls.Add(DetailBandName, detail);
                }
            }
            return detail;
        }
    }
}
