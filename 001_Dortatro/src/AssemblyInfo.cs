using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyConfiguration ("")]
[assembly: AssemblyDescription ("Command Line Interface library for the J2534 Rev 2 CEM Update Normal RP1210.")]
[assembly: AssemblyCompany ("BELDELIN Ltd.")]
[assembly: AssemblyProduct ("CLI")]
[assembly: AssemblyCopyright ("Copyright © BELDELIN Ltd. 2013")]
[assembly: AssemblyTrademark ("")]
[assembly: AssemblyCulture ("")]
[assembly: AssemblyVersion ("22.2.0.2")]


// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible (false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid ("bdefb4f3-909d-462b-88fb-d39638642bed")]
