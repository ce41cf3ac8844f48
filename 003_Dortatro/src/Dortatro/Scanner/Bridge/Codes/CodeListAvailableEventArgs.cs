using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Codes
{
    /// <summary>
    /// A code list the engine shows; IsNewList is false when the same list is shown again.
    /// </summary>
    public class CodeListAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly CodeList codeList;
        private readonly bool waitForResponse;
        private readonly bool isNewList;

        public CodeListAvailableEventArgs(CodeList codeList, bool waitForResponse, bool isNewList)
        {
            this.codeList = codeList;
            this.waitForResponse = waitForResponse;
            this.isNewList = isNewList;
        }

        public CodeList CodeList
        {
            get { return codeList; }
        }

        public bool WaitForResponse
        {
            get { return waitForResponse; }
        }

        public bool IsNewList
        {
            get { return isNewList; }
        }
    }
}
