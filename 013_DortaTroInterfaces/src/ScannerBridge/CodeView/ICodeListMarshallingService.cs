/*
 * Marshals code lists from a summary list menu struct or from a code view struct, returning a
 * marshaller for each.
 */
using DortaTro.Interfaces.ScannerBridge.Codes;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ICodeListMarshallingService
    {
        ISummaryListMarshaller MarshalCodeList(SummaryListMenuStruct codeListMenu);

        ICodeViewStructSummaryListMarshaller MarshalCodeList(CodeViewStruct codeViewStruct);
    }
}
