/*
 * Converts a MatrixDisplayOptionsStruct into a read-only collection of MatrixDisplayStruct column
 * entries.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.MatrixDisplay
{
    public interface IMatrixDisplayColumnMarshallHelper
    {
        ReadOnlyCollection<MatrixDisplayStruct> MarshalColumns(MatrixDisplayOptionsStruct matrixDisplayOptionsStruct);
    }
}
