/*
 * Summary list marshaller for a code view struct. It exposes system and code ids plus smart data,
 * OBD, data and functional-test flags, and marshals a further struct into another marshaller of
 * the same type.
 */
using DortaTro.Interfaces.ScannerBridge.Codes;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ICodeViewStructSummaryListMarshaller : ISummaryListItemMarshaller
    {
        uint SystemId { get; }
        uint CodeId { get; }
        bool SmartDataSystem { get; }
        bool OBDCodeSelected { get; }
        bool DataAvailable { get; }
        bool FunctionalTestsAvailable { get; }

        ICodeViewStructSummaryListMarshaller MarshalCodeList(CodeViewStruct codeViewStruct);
    }
}
