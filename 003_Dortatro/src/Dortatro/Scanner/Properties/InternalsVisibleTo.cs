// The scanner's tests reach its internal navigation types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ScannerTests")]
