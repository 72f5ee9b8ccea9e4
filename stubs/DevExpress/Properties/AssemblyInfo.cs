// Stand-in for the DevExpress WPF control library, written for this project: maps the
// DevExpress XAML namespaces the program's XAML uses to the stand-in's CLR namespaces.
using System.Reflection;
using System.Windows.Markup;

[assembly: AssemblyTitle("DevExpress stand-in")]
[assembly: AssemblyDescription("Plain WPF controls under the DevExpress names, written for this project.")]
[assembly: AssemblyVersion("1.0.0.0")]

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/charts", "DevExpress.Xpf.Charts")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]
