// Stand-in for the native scan engine: one run over a loaded database, on the engine's own thread.
// It walks the database's vehicle menus, has the vehicle confirmed, then walks its system menus
// and runs what their options hold.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace ActionSelectionSMK
{
    internal class Session
    {
        // What the scanner answers to ShowMenu besides an option's id.
        private const int MenuBack = -1;
        private const int VinSummaryNo = 0;
        private const int VinSummaryYes = 1;
        private const int NewSummaryStyle = 1;
        // What GetGUIResponse returns when the user pressed Abort.
        private const int CheckKeyAbort = 1;

        private readonly EngineInstance engine;
        private readonly XmlElement database;
        private readonly Thread thread;
        private volatile bool cancelled;

        public Session(EngineInstance engine, XmlElement database)
        {
            this.engine = engine;
            this.database = database;
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "ActionSelectionSMK";
        }

        private IAssmkEventSink Sink
        {
            get { return engine.EventSink; }
        }

        public void Start()
        {
            thread.Start();
        }

        public void Cancel()
        {
            cancelled = true;
        }

        private void Run()
        {
            try
            {
                XmlElement vehicleSelection = (XmlElement)database.SelectSingleNode("vehicle-selection");
                if (vehicleSelection != null && !SelectVehicle(vehicleSelection))
                {
                    return;
                }
                XmlElement ben = (XmlElement)database.SelectSingleNode("ben");
                if (ben != null)
                {
                    Sink.SetBen(ben.GetAttribute("value"), ben.GetAttribute("alternate"));
                }
                XmlElement systems = (XmlElement)database.SelectSingleNode("systems");
                if (systems != null)
                {
                    WalkMenus(systems);
                }
            }
            catch (Exception e)
            {
                // The engine thread ends; the scanner sees no more callbacks.
                Console.Error.WriteLine("ActionSelectionSMK: " + e);
            }
        }

        #region Menus

        /// <summary>
        /// Shows a database menu; the answer is an option index, MenuBack, or another negative
        /// value (interrupted, auto ID) that ends the walk.
        /// </summary>
        private int ShowMenu(XmlElement menu, SenderType senderType)
        {
            XmlNodeList options = menu.SelectNodes("option");
            Sink.CreateMenu(MenuId(menu), menu.GetAttribute("title"), menu.GetAttribute("instruction"));
            for (int i = 0; i < options.Count; i++)
            {
                XmlElement option = (XmlElement)options[i];
                Sink.AddOptionToMenu(option.GetAttribute("text"), option.GetAttribute("vin"), i, option.SelectSingleNode("menu") != null);
            }
            int answer = Sink.ShowMenu(senderType, true);
            Sink.DestroyMenu();
            return cancelled ? -2 : answer;
        }

        private static int MenuId(XmlElement menu)
        {
            int id;
            return int.TryParse(menu.GetAttribute("id"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                ? id : menu.GetAttribute("title").GetHashCode();
        }

        private static SenderType SenderOf(XmlElement element)
        {
            string sender = element.GetAttribute("sender");
            return sender.Length == 0 ? SenderType.Basic : (SenderType)Enum.Parse(typeof(SenderType), sender);
        }

        /// <summary>
        /// The vehicle menus, each option leading to the next menu, until the answers are
        /// confirmed in the VIN summary. False when the run is to end.
        /// </summary>
        private bool SelectVehicle(XmlElement vehicleSelection)
        {
            SenderType senderType = SenderOf(vehicleSelection);
            List<KeyValuePair<XmlElement, XmlElement>> answers = new List<KeyValuePair<XmlElement, XmlElement>>();
            XmlElement menu = (XmlElement)vehicleSelection.SelectSingleNode("menu");
            while (!cancelled)
            {
                int answer = ShowMenu(menu, senderType);
                if (answer == MenuBack)
                {
                    if (answers.Count > 0)
                    {
                        menu = answers[answers.Count - 1].Key;
                        answers.RemoveAt(answers.Count - 1);
                    }
                    continue;
                }
                XmlNodeList options = menu.SelectNodes("option");
                if (answer < 0 || answer >= options.Count)
                {
                    return false;
                }

                XmlElement option = (XmlElement)options[answer];
                answers.Add(new KeyValuePair<XmlElement, XmlElement>(menu, option));
                XmlElement next = (XmlElement)option.SelectSingleNode("menu");
                if (next != null)
                {
                    menu = next;
                    continue;
                }

                Sink.AddDataToVINSummary(vehicleSelection.GetAttribute("vin-labels"), vehicleSelection.GetAttribute("make"));
                foreach (KeyValuePair<XmlElement, XmlElement> step in answers)
                {
                    Sink.AddDataToVINSummaryItem(step.Key.GetAttribute("title"), step.Value.GetAttribute("text"),
                        step.Value.GetAttribute("vin-letters"), step.Value.GetAttribute("vin-positions"));
                }
                int confirmed = Sink.ShowVINSummary(NewSummaryStyle);
                if (confirmed == VinSummaryYes)
                {
                    return true;
                }
                if (confirmed != VinSummaryNo || cancelled)
                {
                    return false;
                }
                // Not this vehicle: the scanner took off the last answer; the others go too, and
                // the last menu is asked again.
                for (int i = 1; i < answers.Count; i++)
                {
                    Sink.RemoveDataFromVINSummaryItem();
                }
                menu = answers[answers.Count - 1].Key;
                answers.RemoveAt(answers.Count - 1);
            }
            return false;
        }

        /// <summary>
        /// The system menus: an option with a menu leads to it, any other runs what it holds and
        /// shows its menu again. Back returns to the menu before.
        /// </summary>
        private void WalkMenus(XmlElement systems)
        {
            SenderType senderType = SenderOf(systems);
            Stack<XmlElement> menus = new Stack<XmlElement>();
            menus.Push((XmlElement)systems.SelectSingleNode("menu"));
            while (!cancelled)
            {
                XmlElement menu = menus.Peek();
                int answer = ShowMenu(menu, senderType);
                if (answer == MenuBack)
                {
                    if (menus.Count > 1)
                    {
                        menus.Pop();
                    }
                    continue;
                }
                XmlNodeList options = menu.SelectNodes("option");
                if (answer < 0 || answer >= options.Count)
                {
                    return;
                }
                XmlElement option = (XmlElement)options[answer];
                XmlElement next = (XmlElement)option.SelectSingleNode("menu");
                if (next != null)
                {
                    menus.Push(next);
                }
                else
                {
                    RunActions(option);
                }
            }
        }

        #endregion

        #region Actions

        private void RunActions(XmlElement container)
        {
            foreach (XmlNode node in container.ChildNodes)
            {
                XmlElement action = node as XmlElement;
                if (action == null || cancelled)
                {
                    continue;
                }
                string stateMachine = action.Name;
                Sink.EnteringStateMachine(stateMachine);
                try
                {
                    switch (action.Name)
                    {
                        case "message":
                            ShowMessage(action);
                            break;
                        case "busy":
                            ShowBusy(action);
                            break;
                        case "progress":
                            ShowProgress(action);
                            break;
                        case "codes":
                            ShowCodes(action);
                            break;
                        case "dtc-status":
                            ShowDtcStatus(action);
                            break;
                        case "pids":
                            new PidStream(engine, action, () => cancelled).Run();
                            break;
                    }
                }
                finally
                {
                    Sink.LeavingStateMachine(stateMachine);
                }
            }
        }

        private void ShowMessage(XmlElement message)
        {
            MessageStruct messageStruct = new MessageStruct();
            messageStruct.Title = message.GetAttribute("title");
            messageStruct.Text = message.GetAttribute("text");
            messageStruct.MessageType = ParseEnum(message.GetAttribute("type"), MessageType.Information);
            messageStruct.ConfirmOption = ParseEnum(message.GetAttribute("confirm"), ConfirmOptions.OK);
            messageStruct.RejectOption = ParseEnum(message.GetAttribute("reject"), RejectOptions.NONE);
            messageStruct.ConfirmCustomText = message.GetAttribute("confirm-text");
            messageStruct.RejectCustomText = message.GetAttribute("reject-text");
            if (message.HasAttribute("return-code"))
            {
                messageStruct.SupplementalInformationType = SupplementalInformationType.ReturnCode;
                messageStruct.SupplementalInformation = message.GetAttribute("return-code");
            }
            MessageResult result = Sink.ShowMessage(messageStruct);
            XmlElement followUp = (XmlElement)message.SelectSingleNode(result == MessageResult.Yes ? "on-yes" : "on-no");
            if (followUp != null && !cancelled)
            {
                RunActions(followUp);
            }
        }

        private static TaskStruct Task(XmlElement element)
        {
            TaskStruct task = new TaskStruct();
            task.Title = element.GetAttribute("title");
            task.WaitMessage = element.GetAttribute("message");
            task.TaskType = ParseEnum(element.GetAttribute("task"), TaskType.Communicating);
            return task;
        }

        private void ShowBusy(XmlElement busy)
        {
            TaskStruct task = Task(busy);
            Sink.StartBusyNotification(task);
            foreach (XmlElement step in busy.SelectNodes("step"))
            {
                if (cancelled)
                {
                    break;
                }
                Sink.UpdateBusyNotification(step.GetAttribute("text"));
                Thread.Sleep(Milliseconds(step, "duration", 500));
            }
            Sink.EndBusyNotification();
        }

        /// <summary>
        /// A task with a percentage done, which the user may abort.
        /// </summary>
        private void ShowProgress(XmlElement progress)
        {
            TaskStruct task = Task(progress);
            task.CanAbort = true;
            Sink.StartProgress(task);
            Sink.SetupGUIControls(CheckKeyGUIControls.Abort);
            int steps = Math.Max(1, Milliseconds(progress, "steps", 10));
            for (int step = 1; step <= steps && !cancelled; step++)
            {
                Thread.Sleep(Milliseconds(progress, "step-duration", 300));
                if (Sink.GetGUIResponse() == CheckKeyAbort)
                {
                    break;
                }
                Sink.UpdateProgress(step * 100 / steps, progress.GetAttribute("message"));
            }
            Sink.SetupGUIControls(CheckKeyGUIControls.None);
            Sink.EndProgress();
        }

        /// <summary>
        /// The code list; choosing a code shows its status details, then the list again.
        /// </summary>
        private void ShowCodes(XmlElement codes)
        {
            XmlNodeList codeElements = codes.SelectNodes("code");
            while (!cancelled)
            {
                Sink.CreateCodeList(codes.GetAttribute("title"), false);
                for (int i = 0; i < codeElements.Count; i++)
                {
                    XmlElement code = (XmlElement)codeElements[i];
                    Sink.AddCodeToCodeList(i, code.GetAttribute("number"));
                    Sink.AddAttributeToCode(i, CodeAttributeType.Description, code.GetAttribute("description"));
                }
                int chosen = Sink.ShowCodeList(true);
                Sink.DestroyCodeList();
                if (chosen < 0 || chosen >= codeElements.Count || cancelled)
                {
                    return;
                }
                ShowStatusDetails((XmlElement)codeElements[chosen]);
            }
        }

        private void ShowStatusDetails(XmlElement code)
        {
            Sink.CreateDTCStatusDetails(code.GetAttribute("number"), code.GetAttribute("description"));
            foreach (XmlElement status in code.SelectNodes("status"))
            {
                Sink.UpdateDTCStatusDetails(
                    (int)ParseEnum(status.GetAttribute("type"), DTCStatusTypes.ThisIgnitionCycle),
                    (int)ParseEnum(status.GetAttribute("state"), DTCStatusStates.NotRun));
            }
            Sink.ShowDTCStatusDetails();
            Sink.DestroyDTCStatusDetails();
        }

        /// <summary>
        /// Asks for a code (its hexadecimal value) and shows its status details, or says it is
        /// not known.
        /// </summary>
        private void ShowDtcStatus(XmlElement dtcStatus)
        {
            int value = Sink.GetDTCStatusCode(dtcStatus.GetAttribute("title"), dtcStatus.GetAttribute("instruction"));
            if (value < 0 || cancelled)
            {
                return;
            }
            foreach (XmlElement code in database.SelectNodes(".//codes/code"))
            {
                int codeValue;
                if (int.TryParse(code.GetAttribute("value"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out codeValue)
                    && codeValue == value)
                {
                    ShowStatusDetails(code);
                    return;
                }
            }
            Sink.ShowDTCNotFoundMessage();
        }

        #endregion

        internal static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            return text.Length > 0 && Enum.TryParse(text, true, out value) ? value : defaultValue;
        }

        internal static int Milliseconds(XmlElement element, string attribute, int defaultValue)
        {
            int value;
            return int.TryParse(element.GetAttribute(attribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? value : defaultValue;
        }
    }
}
