// The data viewer's tests reach the graph renderers' tick marks.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DataViewerTests")]
