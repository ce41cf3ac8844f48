using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    /// <summary>
    /// Code view navigation. SelectCode may switch engine state, so the caller must be in
    /// CodeViewState first.
    /// </summary>
    public interface ICodeViewAdaptor
    {
        event EventHandler<DisplayCodeViewEventArgs> DisplayCodeView;

        /// <summary>
        /// Set by Interrupt; the return code says why.
        /// </summary>
        bool IsInterrupted { get; }

        void Interrupt(CodeViewReturnCodes returnCode);

        /// <summary>
        /// Used to navigate to a code view in s given system with a given code selected. The fail safe that is needed in case the selection fails requires
        /// an implicit transition to another VCS state. Because of this the calling state machine needs to change to CodeViewState beforehand if it wants to maintain info
        /// on its current state.
        /// </summary>
        /// <returns>True if able to select, false if an error occurred and a fail safe system menu was used instead.</returns>
        bool SelectCode(uint systemId, uint codeId);

        void Initialize(VCSInitialEventStructure initialEventStructure);

        /// <summary>
        /// Handlers are added into the event structure passed by ref.
        /// </summary>
        void SetupEventStructureHandlers(ref VCSMainEventStructure eventStructure);
    }
}
