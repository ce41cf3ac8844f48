/*
 * Turns each GraphPropertiesOptions member into a colour name and goes through the string-keyed
 * SetColor and GetColor, so either way of naming a colour reaches the same entry and raises the
 * same "Color:" change. The background, grid lines and trigger fired marker names match keys the
 * constructor seeds.
 */
using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// The colours by GraphPropertiesOptions, for the scanner's graphs (003).
    /// </summary>
    public partial class SharedGraphProperties
    {
        public static string ColorName(GraphPropertiesOptions option)
        {
            switch (option)
            {
                case GraphPropertiesOptions.GraphBackground: return "Graph Background";
                case GraphPropertiesOptions.GridLines: return "Grid Lines";
                case GraphPropertiesOptions.TriggerFiredMarker: return "Trigger Fired Marker";
                case GraphPropertiesOptions.TriggerFiredPosition: return "Trigger Fired Position";
                case GraphPropertiesOptions.TriggerHighSetting: return "Trigger High Setting";
                case GraphPropertiesOptions.TriggerLowSetting: return "Trigger Low Setting";
                case GraphPropertiesOptions.BreakInData: return "Break In Data";
                // Members without a case fall back to their enum name, which reads as gray until a
                // colour is set under it.
                default: return option.ToString();
            }
        }

        public void SetColor(GraphPropertiesOptions option, Color color)
        {
            SetColor(ColorName(option), color);
        }

        public Color GetColor(GraphPropertiesOptions option)
        {
            return GetColor(ColorName(option));
        }
    }
}
