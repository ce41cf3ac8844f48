using System.Collections.Generic;
using DortaTro.Scanner.Bridge.VinSummary;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Turns the vehicle selection answers into the lines shown to confirm the vehicle:
    /// [0] the VIN, [1] the make and the answers, [2] the VIN labels.
    /// </summary>
    internal class VINSummaryFormatter
    {
        private readonly List<string> displayMessages = new List<string>();

        public List<string> DisplayMessages
        {
            get { return displayMessages; }
        }

        public void GenerateDisplayMessages(VINSummary vinSummary)
        {
            displayMessages.Clear();
            displayMessages.Add(vinSummary.VIN);

            List<string> answers = new List<string>();
            if (!string.IsNullOrEmpty(vinSummary.Make))
            {
                answers.Add(vinSummary.Make);
            }
            foreach (VINSummaryItem item in vinSummary.VINSummaryItems)
            {
                if (!string.IsNullOrEmpty(item.Data))
                {
                    answers.Add(string.IsNullOrEmpty(item.DataUnits) ? item.Data : item.Data + " " + item.DataUnits);
                }
            }
            displayMessages.Add(string.Join(" ", answers.ToArray()));
            displayMessages.Add(vinSummary.VINLabels ?? string.Empty);
        }
    }
}
