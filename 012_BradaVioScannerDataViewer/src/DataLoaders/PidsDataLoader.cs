/*
 * Reads an XML file of pid records into data items for display. Load parses the file with no XML
 * resolver, walks the pids-collection element and, for each pid, collects its name, index,
 * optional default units, option strings and numeric samples before passing them to
 * PrepareDataItem. Only after every pid is prepared does it call NotifyLoadingComplete and return
 * DisplayData. Errors while walking the collection are wrapped in an ApplicationException, except
 * OutOfMemoryException, which passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.ScannerApp.DataDisplay;

namespace BradaVio.ScannerDataViewer.DataLoaders
{
	/// <summary>
	/// Parses XML files containing a serialised collection of loaded pids
	/// </summary>
	internal class PidsDataLoader : StaticDataLoader
	{
        /// <summary>
        /// Load from the specified file
        /// </summary>
        public override StaticDisplayData Load(string fileName)
        {
            // Load the XML document
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the file are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(fileName);

            // Parse it
            LoadFromXml(doc);

            // Called only after every pid has been handed to PrepareDataItem.
            NotifyLoadingComplete();

            return DisplayData;
        }

        /// <summary>
        /// Load the collection of pids
        /// </summary>
        void LoadFromXml(XmlDocument doc)
        {
            try
            {
                ReadPidsCollection(doc);
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original exception and stack, so memory exhaustion is
                // not reported as a parse failure.
                if (ex is OutOfMemoryException)
                {
                    throw;
                }

                // Errors from doc.Load happen before this try block, so they reach the caller
                // unwrapped.
                throw new ApplicationException("Unable to load Pids from XML", ex);
            }
        }

        void ReadPidsCollection(XmlDocument doc)
        {
            // Only a top-level element named exactly pids-collection is read; the XML declaration,
            // comments and other root nodes are skipped.
            foreach (XmlNode node in doc.ChildNodes)
            {
                if ((node.NodeType == XmlNodeType.Element) && (node.Name == "pids-collection"))
                {
                    foreach (XmlNode pidNode in node.ChildNodes)
                    {
                        ReadPidNode(pidNode);
                    }
                }
            }
        }

        /// <summary>
        /// Load an individual pid into the next available channel
        /// </summary>
        void ReadPidNode(XmlNode pidNode)
        {
            // A missing name or index attribute makes the indexer return null, and the resulting
            // exception aborts the whole load through the wrapper in LoadFromXml.
            string pidName = pidNode.Attributes["name"].Value;
            string indexString = pidNode.Attributes["index"].Value;
            int pidIndex = int.Parse(indexString);

            UnitType defaultUnits = UnitType.None;
            // GetNamedItem is checked first so an absent default-units attribute leaves
            // UnitType.None instead of failing.
            if (pidNode.Attributes.GetNamedItem("default-units") != null)
            {
                // Enum.Parse is case-sensitive here, so the attribute must match a UnitType member
                // name exactly.
                defaultUnits = (UnitType)Enum.Parse(typeof(UnitType), pidNode.Attributes["default-units"].Value);
            }

            // Stays null when the pid has no options-list; a second options-list replaces the
            // first.
            string[] stringValues = null;
            List<double> doubleValues = new List<double>();

            foreach (XmlNode childNode in pidNode.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    switch (childNode.Name)
                    {
                        case "options-list":
                            stringValues = ReadOptionsList(childNode);
                            break;

                        case "sample":
                            // XmlConvert uses the XML number format whatever the current culture,
                            // so "12.5" gives 12.5; a sample with no text has a null FirstChild
                            // and aborts the load.
                            doubleValues.Add(XmlConvert.ToDouble(childNode.FirstChild.Value));
                            break;

                        default:
                            // Any element other than options-list or sample rejects the whole
                            // file, not just this pid.
                            throw new ApplicationException("Unexpected node " + childNode.Name + " loading Pids XML");
                    }
                }
            }

            // Get the prescribed symbol for the units
            string unitSymbol = string.Empty;
            // Units with no case here, None included, leave the symbol empty.
            switch (defaultUnits)
            {
                case UnitType.DegreesCentigrade:
                    unitSymbol = "°C";
                    break;

                case UnitType.DegreesFarenheit:
                    unitSymbol = "°F";
                    break;

                case UnitType.SpeedKilometres:
                    unitSymbol = "KPH";
                    break;

                case UnitType.SpeedMiles:
                    unitSymbol = "MPH";
                    break;

                case UnitType.PressureKiloPascals:
                    unitSymbol = "kPa";
                    break;

                case UnitType.PressureInchesOfMercury:
                    unitSymbol = "\"Hg";
                    break;

                case UnitType.PressurePoundsPerSquareInch:
                    unitSymbol = "PSI";
                    break;
            }

            PrepareDataItem(pidIndex, pidName, unitSymbol, doubleValues.ToArray(), stringValues);
        }

		/// <summary>
		/// Reads from a list of options
		/// </summary>
		string[] ReadOptionsList(XmlNode optionsListNode)
		{
			List<string> options = new List<string>();
			foreach (XmlNode childNode in optionsListNode.ChildNodes)
			{
				if ((childNode.NodeType == XmlNodeType.Element) && (childNode.Name == "option"))
				{
					foreach (XmlNode cnode in childNode.ChildNodes)
					{
						// Only text children are taken, so an option with no text adds nothing and
						// later options move down one position.
						if (cnode.NodeType == XmlNodeType.Text)
						{
							options.Add(cnode.Value);
						}
					}
				}
			}
			return options.ToArray();
		}
	}
}
