/*
 * Holds one engine ignition setup (type, cylinder count, firing order, number-one trigger,
 * polarity, RPM factor, stroke) and serializes it to XML as short attributes. Firing orders and
 * polarities are checked against fixed lists of space-separated texts built by the constructor,
 * and GetStringLength turns a cylinder count into the text length that picks that count's entries.
 * Assigning IgnitionType recomputes which settings are supported, SetAttibuteVisibility switches
 * all settings between modifiable and read-only, and assigning FiringOrder rebuilds a
 * cylinder-to-position table. The firing-order check compares against the stored cylinder count,
 * so NumberOfCylinders must hold its new value before FiringOrder is assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
	/// <summary>
	/// Only the read-write properties carry XmlAttribute names; the Is* flag properties are
	/// XmlIgnore and get-only, and the cylinder index table is rebuilt from the firing order rather
	/// than stored.
	/// </summary>
	[Serializable()]
	public class Ignition
	{
		#region Enumerations
		/// <summary>
		/// Ignition type enum
		/// </summary>
		public enum Type
		{
			/// <summary>
			/// The XmlEnum strings are what is written to and read from XML, so changing one makes
			/// previously written files unreadable for that value, while renaming the C# member
			/// does not.
			/// </summary>
			[XmlEnum("Cl")]
				Conventional = 0,
			[XmlEnum("WS")]
				WasteSpark,
			[XmlEnum("D")]
				Direct,
			[XmlEnum("O")]
				Other
		};

		/// <summary>
		/// Number 1 trigger enum
		/// </summary>
		public enum Number1Trigger
		{
			[XmlEnum("C")]
				Coil = 0,
			[XmlEnum("P")]
				Plug
		};

		/// <summary>
		/// RPM Factor
		/// </summary>
		public enum RPM_Factor
		{
			/// <summary>
			/// Members are declared x2, x1_5, x1, d2…d8, which is not the order of
			/// GetRPMFactorTexts (x1 first), so an enum value must not be used as an index into
			/// that array; convert through GetRPMFactorText and GetRPMFactor instead.
			/// </summary>
			[XmlEnum("x2")]
				x2 = 0,
			[XmlEnum("x1.5")]
				x1_5,
			[XmlEnum("x1")]
				x1,
			[XmlEnum("d2")]
				d2,
			[XmlEnum("d3")]
				d3,
			[XmlEnum("d4")]
				d4,
			[XmlEnum("d5")]
				d5,
			[XmlEnum("d6")]
				d6,
			[XmlEnum("d7")]
				d7,
			[XmlEnum("d8")]
				d8
		};

		/// <summary>
		/// Engine stroke
		/// </summary>
		public enum Engine_Stroke
		{
			/// <summary>
			/// Written to XML as "2" or "4"; no code in this class reads the stroke except
			/// IsDataSame and the copy constructor.
			/// </summary>
			[XmlEnum("2")]
				Two = 0,
			[XmlEnum("4")]
				Four
		};
		#endregion

		//Member variables
		private Type m_type;
		private uint m_numberOfCylinders;
		private string m_firingOrder;
		private Number1Trigger m_numberOneTrigger;
		private string m_polarity;
		private RPM_Factor m_rpmFactor;
		private Engine_Stroke m_engineStroke;

		/// <summary>
		/// Every accepted firing order for every cylinder count, mixed in one list; entries for one
		/// count are picked out by text length, and entry order is the order GetFiringOrderTexts
		/// returns.
		/// </summary>
		private List<string> m_firingOrderTexts;
		/// <summary>
		/// Accepted polarity patterns for the even cylinder counts, filtered by text length the
		/// same way as the firing orders.
		/// </summary>
		private List<string> m_PolarityOrderTexts;

		/// <summary>
		/// All true after construction; only SetAttibuteVisibility changes them later, and the
		/// property setters in this class do not consult them.
		/// </summary>
		private bool m_isModifiableType;
		private bool m_isModifiableNumberOfCylinders;
		private bool m_isModifiableFiringOrder;
		private bool m_isModifiableNumberOneTriggerCoil;
		private bool m_isModifiableNumberOneTriggerPlug;
		private bool m_isModifiablePolarity;
		private bool m_isModifiableRPMFactor;
		private bool m_isModifiableEngineStroke;

		/// <summary>
		/// Recomputed from m_type by SetSupportedAttributes whenever IgnitionType is assigned.
		/// </summary>
		private bool m_isSupportedType;
		private bool m_isSupportedNumberOfCylinders;
		private bool m_isSupportedFiringOrder;
		private bool m_isSupportedNumberOneTriggerCoil;
		private bool m_isSupportedNumberOneTriggerPlug;
		private bool m_isSupportedPolarity;
		private bool m_isSupportedRPMFactor;
		private bool m_isSupportesdEngineStroke;

		/// <summary>
		/// Entry [c - 1] holds the zero-based position of cylinder c in the firing order; for "1 5
		/// 3 6 2 4", cylinder 5 sits at position 1, so entry [4] is 1.
		/// </summary>
		private uint[] m_firingOrderCylinderIndex;
		/// <summary>
		/// Constructor
		/// </summary>
		public Ignition()
		{
			m_type = Type.Conventional;
			m_numberOfCylinders = 6;
			m_firingOrder = "1 2 3 4 5 6";
			m_numberOneTrigger = Number1Trigger.Plug;
			m_polarity = "+ + + - - -";
			m_rpmFactor = RPM_Factor.x1;
			m_engineStroke = Engine_Stroke.Four;

			// The text lists must exist before any setter runs, because the firing-order check and
			// GetFiringOrderTexts read them.
			CreateFiringOrderTexts();
			CreatePolarityOrderTexts();

			m_isModifiableType = true;
			m_isModifiableNumberOfCylinders = true;
			m_isModifiableFiringOrder = true;
			m_isModifiableNumberOneTriggerCoil = true;
			m_isModifiableNumberOneTriggerPlug = true;
			m_isModifiablePolarity = true;
			m_isModifiableRPMFactor = true;
			m_isModifiableEngineStroke = true;

			// These values are overwritten at once by SetSupportedAttributes, which for
			// Conventional ends with polarity, RPM factor and stroke unsupported.
			m_isSupportedType = true;
			m_isSupportedNumberOfCylinders = true;
			m_isSupportedFiringOrder = true;
			m_isSupportedNumberOneTriggerCoil = true;
			m_isSupportedNumberOneTriggerPlug = true;
			m_isSupportedPolarity = true;
			m_isSupportedRPMFactor = true;
			m_isSupportesdEngineStroke = true;

			SetSupportedAttributes();
			// For the default "1 2 3 4 5 6" the table is the identity: cylinder c maps to position
			// c - 1.
			CalculateFiringOrderCylinderIndex();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Ignition(Ignition ignition)
		{
			m_type = ignition.m_type;
			m_numberOfCylinders = ignition.m_numberOfCylinders;
			// String.Clone returns the same reference, which is equivalent to a copy because
			// strings are immutable.
			m_firingOrder = (string)ignition.m_firingOrder.Clone();
			m_numberOneTrigger = ignition.m_numberOneTrigger;
			m_polarity = (string)ignition.m_polarity.Clone();
			m_rpmFactor = ignition.m_rpmFactor;
			m_engineStroke = ignition.m_engineStroke;

			// New lists are made, so the copy does not share list objects with the source.
			m_firingOrderTexts = new List<string>(ignition.m_firingOrderTexts);
			m_PolarityOrderTexts = new List<string>(ignition.m_PolarityOrderTexts);

			m_isModifiableType = ignition.m_isModifiableType;
			m_isModifiableNumberOfCylinders = ignition.m_isModifiableNumberOfCylinders;
			m_isModifiableFiringOrder = ignition.m_isModifiableFiringOrder;
			m_isModifiableNumberOneTriggerCoil = ignition.m_isModifiableNumberOneTriggerCoil;
			m_isModifiableNumberOneTriggerPlug = ignition.m_isModifiableNumberOneTriggerPlug;
			m_isModifiablePolarity = ignition.m_isModifiablePolarity;
			m_isModifiableRPMFactor = ignition.m_isModifiableRPMFactor;
			m_isModifiableEngineStroke = ignition.m_isModifiableEngineStroke;

			// Supported flags are copied as they stand rather than recomputed from the type, so
			// the copy matches the source even if its flags were set differently.
			m_isSupportedType = ignition.IsSupportedType;
			m_isSupportedNumberOfCylinders = ignition.IsSupportedNumberOfCylinders;
			m_isSupportedFiringOrder = ignition.IsSupportedFiringOrder;
			m_isSupportedNumberOneTriggerCoil = ignition.IsSupportedNumberOneTriggerCoil;
			m_isSupportedNumberOneTriggerPlug = ignition.IsSupportedNumberOneTriggerPlug;
			m_isSupportedPolarity = ignition.IsSupportedPolarity;
			m_isSupportedRPMFactor = ignition.IsSupportedRPMFactor;
			m_isSupportesdEngineStroke = ignition.IsSupportesdEngineStroke;

			// The table is rebuilt from the copied firing order instead of sharing the source's
			// array.
			CalculateFiringOrderCylinderIndex();
		}

		#region Properties

		/// <summary>
		/// Gets or sets the ignition type
		/// </summary>
		[XmlAttribute("IT")]
		public Type IgnitionType
		{
			get { return m_type; }
			// Only the supported flags change; the cylinder count and firing order are kept even
			// if GetCylinders for the new type does not list that count.
			set
			{
				m_type = value;
				SetSupportedAttributes();
			}
		}
		#endregion

		/// <summary>
		/// Accepts 1–6, 8, 10 or 12 whatever the ignition type is.
		/// </summary>
		public bool ValidNumberOfCylinders(uint cylinder)
		{
			bool retVal = false;

			if (IsValidNumberOfCylinders(cylinder))
				retVal = true;

			return retVal;
		}

		/// <summary>
		/// Exact string match against the caller's array, not the internal polarity list; the 10-
		/// and 12-cylinder patterns end in padding spaces, so a match must include them. A null
		/// array throws.
		/// </summary>
		public bool validPolarity(string polarity, string[] polarityOrders)
		{
			bool retVal = false;

			foreach (string polarityOrder in polarityOrders)
			{
				if (polarity == polarityOrder)
				{
					retVal = true;
					break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Result depends on the stored cylinder count; see IsValidFiringOrder for the two accepted
		/// forms.
		/// </summary>
		public bool validFiringOrder(string firingOrder)
		{
			bool retVal = false;

			if (IsValidFiringOrder(firingOrder))
				retVal = true;

			return retVal;
		}

		#region Properties

		[XmlAttribute("NOC")]
		public uint NumberOfCylinders
		{
			get { return m_numberOfCylinders; }
			// Only the count is checked; the stored firing order, polarity and index table are
			// left alone, so going from 6 to 4 keeps "1 2 3 4 5 6" until FiringOrder is assigned
			// again.
			set
			{
				if (!IsValidNumberOfCylinders(value))
					throw new Exception("Invalid number of cylinders");

				m_numberOfCylinders = value;
			}
		}

		[XmlAttribute("FO")]
		public string FiringOrder
		{
			get { return m_firingOrder; }
			set
			{
				// A null value throws NullReferenceException from Split inside the check before
				// this message can be raised.
				if (!IsValidFiringOrder(value))
					throw new Exception("Invalid firing order");

				m_firingOrder = value;
				// A compact value without spaces is swapped for the matching spaced entry of the
				// current cylinder count, e.g. "153624" is stored as "1 5 3 6 2 4", so the stored
				// form is spaced and IsDataSame compares like forms.
				if (value.Split(' ').Length == 1)
				{
					foreach (string str in GetFiringOrderTexts())
					{
						if (str.Replace(" ", "") == value)
						{
							m_firingOrder = str;
							break;
						}
					}
				}

				// Runs after every assignment so GetFiringOrderCylinderIndex reflects the new
				// order.
				CalculateFiringOrderCylinderIndex();
			}
		}

		[XmlAttribute("NOT")]
		public Number1Trigger NumberOneTrigger
		{
			get { return m_numberOneTrigger; }
			set { m_numberOneTrigger = value; }
		}

		[XmlAttribute("P")]
		public string Polarity
		{
			get { return m_polarity; }
			set
			{
				// An empty string is stored without any check; it is the only value that bypasses
				// IsValidPolarity.
				if (value == "")
				{
					m_polarity = value;
				}
				else
				{
					// Checks only the symbol count and balance, not membership in the polarity
					// list, so "+ - + -" passes for four cylinders.
					if (!IsValidPolarity(value))
						throw new Exception("Invalid polarity");

					m_polarity = value;
				}
			}
		}

		[XmlAttribute("RPMF")]
		public RPM_Factor RPMFactor
		{
			get { return m_rpmFactor; }
			set { m_rpmFactor = value; }
		}

		[XmlAttribute("ES")]
		public Engine_Stroke EngineStroke
		{
			get { return m_engineStroke; }
			set { m_engineStroke = value; }
		}


		/// <summary>
		/// Gets a bool indicating if the ignition type is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableType
		{
			get { return m_isModifiableType; }
		}

		/// <summary>
		/// Gets a bool indicating if the number of cylinders is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableNumberOfCylinders
		{
			get { return m_isModifiableNumberOfCylinders; }
		}

		/// <summary>
		/// Gets a bool indicating if the firing order is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableFiringOrder
		{
			get { return m_isModifiableFiringOrder; }
		}

		/// <summary>
		/// Gets a bool indicating if the number 1 trigger coil is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableNumberOneTriggerCoil
		{
			get { return m_isModifiableNumberOneTriggerCoil; }
		}

		/// <summary>
		/// Gets a bool indicating if the number 1 trigger plug is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableNumberOneTriggerPlug
		{
			get { return m_isModifiableNumberOneTriggerPlug; }
		}

		/// <summary>
		/// Gets a bool indicating if the polarity is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiablePolarity
		{
			get { return m_isModifiablePolarity; }
		}

		/// <summary>
		/// Gets a bool indicating if the RPM factor is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableRPMFactor
		{
			get { return m_isModifiableRPMFactor; }
		}

		/// <summary>
		/// Gets a bool indicating if the engine stroke is modifiable
		/// </summary>
		[XmlIgnore()]
		public bool IsModifiableEngineStroke
		{
			get { return m_isModifiableEngineStroke; }
		}

		/// <summary>
		/// Gets a bool indicating if the ignition type is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedType
		{
			get { return m_isSupportedType; }
		}

		/// <summary>
		/// Gets a bool indicating if the number of cylinders is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedNumberOfCylinders
		{
			get { return m_isSupportedNumberOfCylinders; }
		}

		/// <summary>
		/// Gets a bool indicating if the firing order is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedFiringOrder
		{
			get { return m_isSupportedFiringOrder; }
		}

		/// <summary>
		/// Gets a bool indicating if the number 1 trigger coil is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedNumberOneTriggerCoil
		{
			get { return m_isSupportedNumberOneTriggerCoil; }
		}

		/// <summary>
		/// Gets a bool indicating if the number 1 trigger plug is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedNumberOneTriggerPlug
		{
			get { return m_isSupportedNumberOneTriggerPlug; }
		}

		/// <summary>
		/// Gets a bool indicating if the polarity is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedPolarity
		{
			get { return m_isSupportedPolarity; }
		}

		/// <summary>
		/// Gets a bool indicating if the RPM factor is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportedRPMFactor
		{
			get { return m_isSupportedRPMFactor; }
		}

		/// <summary>
		/// Gets a bool indicating if the engine stroke is supported
		/// </summary>
		[XmlIgnore()]
		public bool IsSupportesdEngineStroke
		{
			get { return m_isSupportesdEngineStroke; }
		}
		#endregion


		#region HelperMethods

		/// <summary>
		/// Returns the cylinders for the ignition type
		/// </summary>
		/// <returns>Cylinders</returns>
		public uint[] GetCylinders()
		{
			uint[] cylinders = null;
			switch (m_type)
			{
				case Type.Conventional:
				case Type.Direct:
					cylinders = new uint[] { 1, 2, 3, 4, 5, 6, 8, 10, 12 };
					break;
				case Type.WasteSpark:
					cylinders = new uint[] { 2, 4, 6, 8, 10, 12 };
					break;
				case Type.Other:
					break;
				default:
					throw new Exception("Invalid ignition type");
			}
			return cylinders;
		}

		public string[] GetFiringOrderTexts()
		{
			// GetStringLength throws for a count outside 1–6, 8, 10, 12.
			uint stringLength = GetStringLength(m_numberOfCylinders);

			// Two passes: the first counts matching entries to size the array, the second fills it
			// in list order. For four cylinders the length is 7, which yields "1 3 4 2", "1 3 2
			// 4", "1 4 3 2", "1 2 4 3", "1 2 3 4".
			int stringCount = 0;
			foreach (string firingOrder in m_firingOrderTexts)
			{
				if (firingOrder.Length == stringLength)
					stringCount++;
			}

			string[] firingOrders = new string[stringCount];
			int index = 0;
			foreach (string firingOrder in m_firingOrderTexts)
			{
				if (firingOrder.Length == stringLength)
					firingOrders[index++] = firingOrder;
			}

			return firingOrders;
		}

		/// <summary>
		/// Takes the cylinder count as an argument instead of using the stored one. Odd counts give
		/// an empty array because the list has no entries of length 1, 5 or 9.
		/// </summary>
		public string[] GetPolarityOrderTexts(uint numberOfCylinders)
		{
			uint stringLength = GetStringLength(numberOfCylinders);

			int stringCount = 0;
			foreach (string orders in m_PolarityOrderTexts)
			{
				if (orders.Length == stringLength)
					stringCount++;
			}

			string[] polarityOrders = new string[stringCount];
			int index = 0;
			foreach (string orders in m_PolarityOrderTexts)
			{
				if (orders.Length == stringLength)
					polarityOrders[index++] = orders;
			}

			return polarityOrders;
		}

		/// <summary>
		/// Parses the stored order into cylinder numbers; GetNumberOfCylinders throws for an
		/// unsupported token count and UInt32.Parse throws on a non-numeric token.
		/// </summary>
		private uint[] GetFiringOrderCylinders()
		{
			uint[] firingOrderCylinders = new uint[GetNumberOfCylinders(m_firingOrder)];

			string[] firingOrder = m_firingOrder.Split(' ');
			int index = 0;
			foreach (string cylinder in firingOrder)
			{
				firingOrderCylinders[index++] = UInt32.Parse(cylinder);
			}
			return firingOrderCylinders;
		}


		/// <summary>
		/// Maps a one-based cylinder number to its zero-based firing position. Out-of-range input
		/// returns 0, which is also the position of the cylinder that fires first. For "1 3 4 2"
		/// the table is [0, 3, 1, 2], so cylinder 4 gives 2.
		/// </summary>
		public uint GetFiringOrderCylinderIndex(uint cylinder)
		{
			if (cylinder <= 0 || cylinder > m_firingOrderCylinderIndex.Length)
				return 0;
			return m_firingOrderCylinderIndex[cylinder - 1];
		}

		/// <summary>
		/// Divisor members become "/n" text; this is the inverse of GetRPMFactor, and the default
		/// branch is reached only by a cast value outside the enum.
		/// </summary>
		public string GetRPMFactorText(RPM_Factor rpmFactor)
		{
			string rpm_Factor = "";
			switch (rpmFactor)
			{
				case RPM_Factor.x1:
					rpm_Factor = "x1";
					break;
				case RPM_Factor.x1_5:
					rpm_Factor = "x1.5";
					break;
				case RPM_Factor.x2:
					rpm_Factor = "x2";
					break;
				case RPM_Factor.d2:
					rpm_Factor = "/2";
					break;
				case RPM_Factor.d3:
					rpm_Factor = "/3";
					break;
				case RPM_Factor.d4:
					rpm_Factor = "/4";
					break;
				case RPM_Factor.d5:
					rpm_Factor = "/5";
					break;
				case RPM_Factor.d6:
					rpm_Factor = "/6";
					break;
				case RPM_Factor.d7:
					rpm_Factor = "/7";
					break;
				case RPM_Factor.d8:
					rpm_Factor = "/8";
					break;
				default:
					throw new Exception("Invalid RPM factor");
			}

			return rpm_Factor;
		}

		/// <summary>
		/// Returns a new array each call; every text in it round-trips through GetRPMFactor and
		/// GetRPMFactorText.
		/// </summary>
		public string[] GetRPMFactorTexts()
		{
			string[] rpmFactors = { "x1", "x1.5", "x2", "/2", "/3", "/4", "/5", "/6", "/7", "/8" };

			return rpmFactors;
		}

		/// <summary>
		/// Matching is exact and case-sensitive; any other text, including the XmlEnum form "d2",
		/// throws.
		/// </summary>
		public RPM_Factor GetRPMFactor(string rpmFactor)
		{
			RPM_Factor retVal;
			switch (rpmFactor)
			{
				case "x1":
					retVal = RPM_Factor.x1;
					break;
				case "x1.5":
					retVal = RPM_Factor.x1_5;
					break;
				case "x2":
					retVal = RPM_Factor.x2;
					break;
				case "/2":
					retVal = RPM_Factor.d2;
					break;
				case "/3":
					retVal = RPM_Factor.d3;
					break;
				case "/4":
					retVal = RPM_Factor.d4;
					break;
				case "/5":
					retVal = RPM_Factor.d5;
					break;
				case "/6":
					retVal = RPM_Factor.d6;
					break;
				case "/7":
					retVal = RPM_Factor.d7;
					break;
				case "/8":
					retVal = RPM_Factor.d8;
					break;
				default:
					throw new Exception("Invalid RPM factor");
			}

			return retVal;
		}
		#endregion

		/// <summary>
		/// Playback mode makes every setting read-only and live mode makes every one modifiable;
		/// the supported flags are not touched.
		/// </summary>
		public void SetAttibuteVisibility(bool inPlaybackMode)
		{
			if (inPlaybackMode == false)
			{
				m_isModifiableType = true;
				m_isModifiableNumberOfCylinders = true;
				m_isModifiableFiringOrder = true;
				m_isModifiableNumberOneTriggerCoil = true;
				m_isModifiableNumberOneTriggerPlug = true;
				m_isModifiablePolarity = true;
				m_isModifiableRPMFactor = true;
				m_isModifiableEngineStroke = true;
			}
			else
			{
				m_isModifiableType = false;
				m_isModifiableNumberOfCylinders = false;
				m_isModifiableFiringOrder = false;
				m_isModifiableNumberOneTriggerCoil = false;
				m_isModifiableNumberOneTriggerPlug = false;
				m_isModifiablePolarity = false;
				m_isModifiableRPMFactor = false;
				m_isModifiableEngineStroke = false;
			}
		}

		/// <summary>
		/// Compares only the seven configuration values with exact string equality; the flags, text
		/// lists and index table are ignored. A null argument throws.
		/// </summary>
		public bool IsDataSame(Ignition objIgnition)
		{
			return ((m_type.Equals(objIgnition.m_type)) && (m_numberOfCylinders.Equals(objIgnition.m_numberOfCylinders)) &&
					(m_firingOrder.Equals(objIgnition.m_firingOrder)) && (m_numberOneTrigger.Equals(objIgnition.m_numberOneTrigger)) &&
					(m_polarity.Equals(objIgnition.m_polarity)) && (m_rpmFactor.Equals(objIgnition.m_rpmFactor)) && (m_engineStroke.Equals(objIgnition.m_engineStroke)));
		}

		#region Private Methods
		/// <summary>
		/// The accepted set must stay in step with the cases in GetStringLength and
		/// GetNumberOfCylinders, which throw for any other count.
		/// </summary>
		protected bool IsValidNumberOfCylinders(uint numberOfCylinders)
		{
			bool retVal = false;

			if ((numberOfCylinders == 1) ||
				(numberOfCylinders == 2) ||
				(numberOfCylinders == 3) ||
				(numberOfCylinders == 4) ||
				(numberOfCylinders == 5) ||
				(numberOfCylinders == 6) ||
				(numberOfCylinders == 8) ||
				(numberOfCylinders == 10) ||
				(numberOfCylinders == 12))
			{
				retVal = true;
			}

			return retVal;
		}

		protected bool IsValidFiringOrder(string firingOrder)
		{
			bool retVal = false;

			// Compact form: the digit count is turned back into a cylinder count, with 15 mapped
			// to 12 and 11 mapped to 10 because 10, 11 and 12 take two digits each; other lengths
			// stand for themselves, e.g. "1342" means 4.
			if (firingOrder.Split(' ').Length == 1)
			{
				uint stringLength = (uint)firingOrder.Length;
				if (stringLength == 15)
					stringLength = stringLength - 3;
				else if (stringLength == 13)
					stringLength = stringLength - 2;
				else if (stringLength == 11)
					stringLength = stringLength - 1;

				if (stringLength == m_numberOfCylinders)
				{
					// Searches the whole list, not only the current count's entries, comparing
					// each entry with its spaces removed.
					foreach (string str in m_firingOrderTexts)
					{
						if (str.Replace(" ", "") == firingOrder)
						{
							retVal = true;
							break;
						}
					}
				}
			}
			else
				if (GetNumberOfCylinders(firingOrder) == m_numberOfCylinders)
				{
					foreach (string str in m_firingOrderTexts)
					{
						if (str == firingOrder)
						{
							retVal =true;
							break;
						}
					}
				}

			return retVal;
		}

		/// <summary>
		/// Non-space characters must number exactly the cylinder count, and the '+' and '-' tallies
		/// must match, e.g. "+ + - -" gives 2 and 2. With only these two symbols an odd count can
		/// never balance.
		/// </summary>
		protected bool IsValidPolarity(string polarity)
		{
			bool retVal = false;

			if (polarity.Replace(" ", "").Length == m_numberOfCylinders)
			{
				int plusCount = 0;
				int minusCount = 0;
				for (int index = 0; index < polarity.Length; index++)
				{
					if (polarity[index] == '+')
						plusCount++;
					else if (polarity[index] == '-')
						minusCount++;
				}

				if (minusCount == plusCount)
					retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Each entry is one firing order with single spaces between cylinder numbers; entry order
		/// here is the order GetFiringOrderTexts returns.
		/// </summary>
		protected void CreateFiringOrderTexts()
		{
			m_firingOrderTexts = new List<string>();
			if (m_firingOrderTexts != null)
			{
				m_firingOrderTexts.Add("1 2");
				m_firingOrderTexts.Add("1 2 3");
				m_firingOrderTexts.Add("1 3 4 2");
				m_firingOrderTexts.Add("1 3 2 4");
				m_firingOrderTexts.Add("1 4 3 2");
				m_firingOrderTexts.Add("1 2 4 3");
				m_firingOrderTexts.Add("1 2 4 5 3");
				m_firingOrderTexts.Add("1 5 3 6 2 4");
				m_firingOrderTexts.Add("1 2 3 4 5 6");
				m_firingOrderTexts.Add("1 4 2 5 3 6");
				m_firingOrderTexts.Add("1 6 5 4 3 2");
				m_firingOrderTexts.Add("1 6 3 5 2 4");
				m_firingOrderTexts.Add("1 6 2 4 3 5");
				m_firingOrderTexts.Add("1 4 5 2 3 6");
				m_firingOrderTexts.Add("1 8 4 3 6 5 7 2");
				m_firingOrderTexts.Add("1 5 6 3 4 2 7 8");
				m_firingOrderTexts.Add("1 5 4 2 6 3 7 8");
				m_firingOrderTexts.Add("1 3 7 2 6 5 4 8");
				m_firingOrderTexts.Add("1 5 4 8 6 3 7 2");
				m_firingOrderTexts.Add("1 6 2 5 8 3 7 4");
				m_firingOrderTexts.Add("1 2 7 8 4 5 6 3");
				m_firingOrderTexts.Add("1 8 7 2 6 5 4 3");
				m_firingOrderTexts.Add("1 8 7 3 6 5 4 2");
				m_firingOrderTexts.Add("8 4 3 6 5 7 2 1");
				m_firingOrderTexts.Add("1 2 3 4");
				m_firingOrderTexts.Add("1 2 3 4 5");
				m_firingOrderTexts.Add("1 2 3 4 5 6 7 8");
				m_firingOrderTexts.Add("1 3 2");
				m_firingOrderTexts.Add("1 2 3 4 5 6 7 8 9 10 11 12");
				//special case  1-6-3-2-5-4 for 6 cylinders
				m_firingOrderTexts.Add("1 6 3 2 5 4");
				//special case for 12 cylinders
				m_firingOrderTexts.Add("1 7 5 11 3 9 6 12 2 8 4 10");
				//special case for 8 cylinders
				m_firingOrderTexts.Add("1 8 4 2 6 3 7 5");
				//special case for 8 cylinders
				m_firingOrderTexts.Add("1 2 7 3 4 5 6 8");
				//special case for 6 cylinders
				m_firingOrderTexts.Add("1 4 3 6 2 5");
				//add 10-cylinder firing order text
				m_firingOrderTexts.Add("1 10 9 4 3 6 5 8 7 2");
				//special case for 5 cylinders
				m_firingOrderTexts.Add("1 2 3 5 4");
				//special case for 6 cylinders
				m_firingOrderTexts.Add("1 6 2 5 3 4");

				//special case for 12 cylinders
				m_firingOrderTexts.Add("1 12 5 8 3 10 6 7 2 11 4 9");
				//special case for 10 cylinders
				m_firingOrderTexts.Add("1 6 5 10 2 7 3 8 4 9");
				//special case for 10 cylinders
				m_firingOrderTexts.Add("1 2 3 4 5 6 7 8 9 10");
				//special case for 12 cylinders
				m_firingOrderTexts.Add("1 9 5 12 3 8 6 10 2 7 4 11");
				//special case for 8 cylinders
				m_firingOrderTexts.Add("1 5 3 7 4 8 2 6");
				// special case for 1 cylinder
				m_firingOrderTexts.Add("1");
				//special case for 5 cylinders
				m_firingOrderTexts.Add("1 3 5 4 2");

			}
		}

		/// <summary>
		/// Each even count lists the rotations of a half-plus, half-minus pattern. The 10- and
		/// 12-cylinder entries end in padding spaces that bring them to 20 and 26 characters, the
		/// GetStringLength values, so removing that padding would drop them from
		/// GetPolarityOrderTexts.
		/// </summary>
		protected void CreatePolarityOrderTexts()
		{
			m_PolarityOrderTexts = new List<string>();
			if (m_PolarityOrderTexts != null)
			{
				m_PolarityOrderTexts.Add("+ -");
				m_PolarityOrderTexts.Add("- +");
				m_PolarityOrderTexts.Add("+ + - -");
				m_PolarityOrderTexts.Add("- - + +");
				m_PolarityOrderTexts.Add("+ - - +");
				m_PolarityOrderTexts.Add("- + + -");
				m_PolarityOrderTexts.Add("+ + + - - -");
				m_PolarityOrderTexts.Add("- + + + - -");
				m_PolarityOrderTexts.Add("- - + + + -");
				m_PolarityOrderTexts.Add("- - - + + +");
				m_PolarityOrderTexts.Add("+ - - - + +");
				m_PolarityOrderTexts.Add("+ + - - - +");
				m_PolarityOrderTexts.Add("+ + + + - - - -");
				m_PolarityOrderTexts.Add("- + + + + - - -");
				m_PolarityOrderTexts.Add("- - + + + + - -");
				m_PolarityOrderTexts.Add("- - - + + + + -");
				m_PolarityOrderTexts.Add("- - - - + + + +");
				m_PolarityOrderTexts.Add("+ - - - - + + +");
				m_PolarityOrderTexts.Add("+ + - - - - + +");
				m_PolarityOrderTexts.Add("+ + + - - - - +");
				m_PolarityOrderTexts.Add("+ + + + + - - - - - ");
				m_PolarityOrderTexts.Add("- + + + + + - - - - ");
				m_PolarityOrderTexts.Add("- - + + + + + - - - ");
				m_PolarityOrderTexts.Add("- - - + + + + + - - ");
				m_PolarityOrderTexts.Add("- - - - + + + + + - ");
				m_PolarityOrderTexts.Add("- - - - - + + + + + ");
				m_PolarityOrderTexts.Add("+ - - - - - + + + + ");
				m_PolarityOrderTexts.Add("+ + - - - - - + + + ");
				m_PolarityOrderTexts.Add("+ + + - - - - - + + ");
				m_PolarityOrderTexts.Add("+ + + + - - - - - + ");
				m_PolarityOrderTexts.Add("+ + + + + + - - - - - -   ");
				m_PolarityOrderTexts.Add("- + + + + + + - - - - -   ");
				m_PolarityOrderTexts.Add("- - + + + + + + - - - -   ");
				m_PolarityOrderTexts.Add("- - - + + + + + + - - -   ");
				m_PolarityOrderTexts.Add("- - - - + + + + + + - -   ");
				m_PolarityOrderTexts.Add("- - - - - + + + + + + -   ");
				m_PolarityOrderTexts.Add("- - - - - - + + + + + +   ");
				m_PolarityOrderTexts.Add("+ - - - - - - + + + + +   ");
				m_PolarityOrderTexts.Add("+ + - - - - - - + + + +   ");
				m_PolarityOrderTexts.Add("+ + + - - - - - - + + +   ");
				m_PolarityOrderTexts.Add("+ + + + - - - - - - + +   ");
				m_PolarityOrderTexts.Add("+ + + + + - - - - - - +   ");
			}
		}

		/// <summary>
		/// Length of a single-spaced text for n cylinders: 2n - 1 up to 9, e.g. 6 gives 11; 10
		/// gives 11 digit characters plus 9 spaces = 20, and 12 gives 15 plus 11 = 26.
		/// </summary>
		protected uint GetStringLength(uint numberOfCylinders)
		{
			uint stringLength = 0;
			switch (numberOfCylinders)
			{
				case 1:
					stringLength = 1;
					break;
				case 2:
					stringLength = 3;
					break;
				case 3:
					stringLength = 5;
					break;
				case 4:
					stringLength = 7;
					break;
				case 5:
					stringLength = 9;
					break;
				case 6:
					stringLength = 11;
					break;
				case 8:
					stringLength = 15;
					break;
				case 10:
					stringLength = 20;
					break;
				case 12:
					stringLength = 26;
					break;
				default:
					throw new Exception("Invalid number of cylinders");
			}
			return stringLength;
		}

		/// <summary>
		/// Counts tokens after splitting on single spaces, so doubled or trailing spaces add empty
		/// tokens to the count.
		/// </summary>
		protected uint GetNumberOfCylinders(string firingOrder)
		{
			uint numberOfCylinders = 0;
			foreach (string cylindertext in firingOrder.Split(' '))
			{
				numberOfCylinders++;
			}

			// Counts outside the supported set throw rather than being returned.
			switch (numberOfCylinders)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 8:
				case 10:
				case 12:
					break;
				default:
					throw new Exception("Invalid firing order");
			}

			return numberOfCylinders;
		}

		/// <summary>
		/// Reads through the FiringOrder property and sizes the table by token count. Tokens that
		/// do not parse or fall outside 1..count are skipped, leaving their slot at 0, and a
		/// repeated cylinder keeps its last position.
		/// </summary>
		protected void CalculateFiringOrderCylinderIndex()
		{
			string[] firingOrderItems = FiringOrder.Split(' ');
			m_firingOrderCylinderIndex = new uint[firingOrderItems.Length];

			for (uint index = 0; index < firingOrderItems.Length; ++index)
			{
				uint cylinder = 0;
				if (UInt32.TryParse(firingOrderItems[index].Trim(), out cylinder) &&
					cylinder > 0 && cylinder <= m_firingOrderCylinderIndex.Length)
				{
					m_firingOrderCylinderIndex[cylinder - 1] = index;
				}
			}
		}

		/// <summary>
		/// Conventional supports both trigger choices; waste spark drops the triggers and adds
		/// polarity; direct keeps only the plug trigger; Other supports only the type and RPM
		/// factor. Stroke is unsupported for every type, and the default throws only for a value
		/// outside the enum.
		/// </summary>
		protected void SetSupportedAttributes()
		{
			switch (m_type)
			{
				case Type.Conventional:
					m_isSupportedType = true;
					m_isSupportedNumberOfCylinders = true;
					m_isSupportedFiringOrder = true;
					m_isSupportedNumberOneTriggerCoil = true;
					m_isSupportedNumberOneTriggerPlug = true;
					m_isSupportedPolarity = false;
					m_isSupportedRPMFactor = false;
					m_isSupportesdEngineStroke = false;
					break;
				case Type.WasteSpark:
					m_isSupportedType = true;
					m_isSupportedNumberOfCylinders = true;
					m_isSupportedFiringOrder = true;
					m_isSupportedNumberOneTriggerCoil = false;
					m_isSupportedNumberOneTriggerPlug = false;
					m_isSupportedPolarity = true;
					m_isSupportedRPMFactor = false;
					m_isSupportesdEngineStroke = false;
					break;
				case Type.Direct:
					m_isSupportedType = true;
					m_isSupportedNumberOfCylinders = true;
					m_isSupportedFiringOrder = true;
					m_isSupportedNumberOneTriggerCoil = false;
					m_isSupportedNumberOneTriggerPlug = true;
					m_isSupportedPolarity = false;
					m_isSupportedRPMFactor = false;
					m_isSupportesdEngineStroke = false;
					break;
				case Type.Other:
					m_isSupportedType = true;
					m_isSupportedNumberOfCylinders = false;
					m_isSupportedFiringOrder = false;
					m_isSupportedNumberOneTriggerCoil = false;
					m_isSupportedNumberOneTriggerPlug = false;
					m_isSupportedPolarity = false;
					m_isSupportedRPMFactor = true;
					m_isSupportesdEngineStroke = false;
					break;
				default:
					throw new Exception("Invalid ignition type");
			}
		}
		#endregion
	}
}
