/*
 * Collects a code list from a sequence of engine callbacks, shows it to subscribers of
 * CodeListAvailable, and returns the user's answer to the engine. SetupEventSinkHandlers registers
 * the six callbacks. The engine calls them in order: CreateCodeList, then AddCodeToCodeList and
 * AddAttributeToCode per code, then ShowCodeList or GetSelectedManualCodes, and finally
 * DestroyCodeList. Both show paths go through ProcessCodeList, which raises the event. The user's
 * action comes back through Select, SaveSelectedCodes, Close, Timeout or Interrupt, all of which
 * store a CodeListScreenResponse in the shared codeListResponse field that the show methods then
 * read.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Codes
{
	public class CodeListAdaptor : UserInterrogator
	{
		#region Locals

        /// <summary>
        /// The list under construction. It is replaced by each CreateCodeList and set to null by
        /// DestroyCodeList.
        /// </summary>
        private CodeList codeList;
		/// <summary>
		/// The list most recently shown. ProcessCodeList compares it by reference to tell
		/// subscribers whether the list is new.
		/// </summary>
		private CodeList lastCodeList;
		/// <summary>
		/// Returned by ShowCodeList when the response is CodeSelected. SaveSelectedCodes leaves it
		/// unchanged.
		/// </summary>
		private int selectedCodeId;
		private CodeListScreenResponse codeListResponse;
		private EventHandler<CodeListAvailableEventArgs> codeListAvailable;

		#endregion

        #region Events

		public event EventHandler<CodeListAvailableEventArgs> CodeListAvailable {
			add {
				codeListAvailable += value;
			}
			remove {
				codeListAvailable -= value;
			}
		}

		#endregion

		#region Methods

        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
		{
			eventSink.CreateCodeList = new CreateCodeListCallback(this.CreateCodeList);
			eventSink.AddCodeToCodeList = new AddCodeToCodeListCallback(this.AddCodeToCodeList);
			eventSink.AddAttributeToCode = new AddAttributeToCodeCallback(this.AddAttributeToCode);
			eventSink.ShowCodeList = new ShowCodeListCallback(this.ShowCodeList);
			eventSink.DestroyCodeList = new DestroyCodeListCallback(this.DestroyCodeList);
			eventSink.GetSelectedManualCodes = new GetSelectedManualCodesCallback(GetSelectedManualCodes);
		}

		private void OnCodeListAvailable(object sender, CodeListAvailableEventArgs e)
		{
			// If a handler sets e.Interrupted, the stored response becomes Interupt, and
			// ShowCodeList then returns that value cast to int.
			this.InterrogateUser(this.codeListAvailable, e);
			if (e.Interrupted == true) {
				this.Interrupt();
			}
		}

		protected void SetResponse(CodeListScreenResponse response)
		{
			// Stored before SetResponseComplete so the response is already in place when the base
			// class is told the answer has arrived.
			codeListResponse = response;
			this.SetResponseComplete();
		}

		public void Interrupt()
		{
			this.SetResponse(CodeListScreenResponse.Interupt);
		}

		public void Timeout()
		{
			this.SetResponse(CodeListScreenResponse.Timeout);
		}

		public void Close()
		{
			this.SetResponse(CodeListScreenResponse.NoCodeSelected);
		}

		public void SaveSelectedCodes()
		{
			this.SetResponse(CodeListScreenResponse.CodeSelected);
		}

		public void Select(int selectedCodeId)
		{
			this.selectedCodeId = selectedCodeId;
			this.SetResponse(CodeListScreenResponse.CodeSelected);
		}

		private void CreateCodeList(string codeListTitle, bool showContinueButton) 
		{
			codeList = new CodeList(codeListTitle, showContinueButton);
		}

		private void AddCodeToCodeList(int codeId, string codeNumber) 
		{
			CodeListItem item = new CodeListItem(codeNumber, codeId);
			// Adding a code requires CreateCodeList to have run first, otherwise codeList is null.
			this.codeList.CodeListItems.Add(item);
		}

		private void AddAttributeToCode(int codeId, CodeAttributeType codeListAttributeType, string attributeValue)
		{
			this.codeList.AddAttribute(codeId, codeListAttributeType, attributeValue);
		}

		private int ShowCodeList(bool waitForResponse) 
		{
			this.ProcessCodeList(this.codeList, waitForResponse);

			// One int carries two meanings: a selection returns the chosen code id, and any other
			// response returns the enum value itself.
			if (codeListResponse == CodeListScreenResponse.CodeSelected) {
				return selectedCodeId;
			} else {
				if (codeListResponse == CodeListScreenResponse.NoCodeSelected) {
					// Forgetting the last list makes the next ProcessCodeList report
					// hasCodeListChanged as true, even if the same list object is shown again.
					lastCodeList = null;
				}

				return (int)codeListResponse;
			}		
		}

		/// <summary>
		/// Some code lists will never be interrupted so it maybe an invalid codelist view
		/// therefore we need to compare it to its ancestor to determine whether the codelist has been changed
		/// </summary>
		protected virtual void ProcessCodeList(CodeList codeList, bool waitForResponse)
		{
			bool hasCodeListChanged = false;
			// The list counts as changed when nothing has been shown yet, when the last list was a
			// manual-codes view, or when a new CreateCodeList has replaced the object. Showing the
			// same object twice with no rebuild gives false.
			if (lastCodeList == null || lastCodeList.ManualCodesView == true)
				hasCodeListChanged = true;
			else if (this.codeList != lastCodeList)
				hasCodeListChanged = true;

			this.OnCodeListAvailable(this, new CodeListAvailableEventArgs(codeList, waitForResponse, hasCodeListChanged));

			// Recorded after the event is raised, so handlers still see the earlier list as the
			// previous one.
			lastCodeList = this.codeList;
		}

		private void DestroyCodeList() 
		{
		    this.codeList = null;
		}

		/// <summary>
		/// called from scanner to get the manually selected codes
		/// </summary>
		/// <param name="size">number of codes in the int array</param>
		/// <returns>userresponse</returns>
		private int GetSelectedManualCodes(IntPtr selectedCodesArray, int size)
		{
			// Sizing the manual selection comes first, then the user is asked with waitForResponse
			// true. The copy runs only after the response, so the native array receives the final
			// selection.
			codeList.SetUpManualCodes(size);
			this.ProcessCodeList(codeList, true);
			// Copies size elements from SelectedManualCodes into the caller's native buffer, which
			// must have room for size codes.
			System.Runtime.InteropServices.Marshal.Copy(codeList.SelectedManualCodes, 0, selectedCodesArray, size);

			return (int)codeListResponse;
		}

		#endregion
	}
}
