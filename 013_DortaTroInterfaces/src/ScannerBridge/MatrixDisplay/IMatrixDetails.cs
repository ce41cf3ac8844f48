using System.Data;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.MatrixDisplay
{
    /// <summary>
    /// Contains details of Matrix Display
    /// </summary>
    /// <remarks> The matrix display type is either grid, column, row, or matrix.
    /// See <seealso cref="MatrixDisplayStruct.DisplayType"/>
    /// </remarks>
    public interface IMatrixDetails
    {
        /// <summary>
        /// Title, id and data of one matrix display.
        /// </summary>
        string Title { get; }

        uint UniqueListId { get; }

        DataTable Data { get; }

        void SetData(DataTable data);
    }
}
