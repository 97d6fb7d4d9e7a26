// Stand-in for Prism (not served): the XAML namespace http://prismlibrary.com/ of the WPF types
// (prism:PrismApplication, prism:RegionManager.RegionName).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]
[assembly: XmlnsPrefix("http://prismlibrary.com/", "prism")]
