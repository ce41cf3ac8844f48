/*
 * Shared scope definitions: enums for scope type, colour scheme, unit display, instance type,
 * snapshot position and measurement units; a table of sweep durations in seconds; and delegate
 * types for cursor, waveform cleanup, manual threshold and size events. Most enums start at 0, so
 * their default is the first member. SnapshotPercentAfter is the exception and has no member at 0.
 */
using System;
using System.Xml.Serialization;
using SOEM = Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Common.Library
{
	#region Enums
	[Serializable]
	public enum ScopeType
	{
		/// <summary>
		/// XmlSerializer writes the short Name strings instead of member names. Renaming a member
		/// keeps saved XML readable, but changing a Name breaks files already written.
		/// </summary>
		[XmlEnum(Name = "LS")]
		ScopeType_LabScope = 0,

		[XmlEnum(Name = "GM")]
		ScopeType_GraphingMeter,

		[XmlEnum(Name = "IS")]
		ScopeType_IgnitionScope,

		[XmlEnum(Name = "DM")]
		ScopeType_DigitalMeter
	}

	public enum ColorScheme
	{
		DefaultStandard = 0,
		DefaultInverse
	}

	public enum ShowUnits
	{
		FullScale = 0,
		PerDivision
	}

	/// <summary>
	/// Values are explicit, and Unknown is 0 and so the default. Changing the numbers alters any
	/// value stored or compared as an int.
	/// </summary>
	public enum ScopeInstanceType
	{
		ScopeInstanceType_Unknown = 0,
		ScopeInstanceType_Labscope = 1,
		ScopeInstanceType_ComponentTestScope = 2,
		ScopeInstanceType_ScopeDataViewer = 3
	}

	/// <summary>
	/// Each value equals its percentage, so (int)SnapshotPercentAfter.Percent_30 is 30. There is no
	/// 0 member, so default(SnapshotPercentAfter) is not a named value.
	/// </summary>
	public enum SnapshotPercentAfter
	{
		Percent_10 = 10,
		Percent_20 = 20,
		Percent_30 = 30,
		Percent_40 = 40,
		Percent_50 = 50,
		Percent_60 = 60,
		Percent_70 = 70,
		Percent_80 = 80,
		Percent_90 = 90
	}

	public enum PressureUnits
	{
		psi = 0,
		kPa,
		bar,
		kgcm2
	}

	public enum VacuumUnits
	{
		inHg = 0,
		kPa,
		mmHg
	}

	/// <summary>
	/// Implicit values are degC 0, degF 1, degC_oneTenth 2 and degF_oneTenth 3.
	/// </summary>
	public enum TemperatureUnits
	{
		degC = 0,
		degF,
		degC_oneTenth,
		degF_oneTenth
	}

	#endregion
	#region Constants

	/// <summary>
	/// Every constant is a duration in seconds. For example, OneMillisecond is 0.001 and OneHour is
	/// 3600.0.
	/// </summary>
	public static class SweepConstants
	{
		public const double TenMicroSeconds = 0.00001;
		public const double TwentyMicroSeconds = 0.00002;
		public const double FiftyMicroSeconds = 0.00005;
		public const double OneHundredMicroSeconds = 0.0001;
		public const double TwoHundredMicroSeconds = 0.0002;
		public const double FiveHundredMicroSeconds = 0.0005;
		public const double OneMillisecond = 0.001;
		public const double TwoMilliseconds = 0.002;
		public const double FiveMilliseconds = 0.005;
		public const double TenMilliseconds = 0.01;
		public const double TwentyMilliseconds = 0.02;
		public const double FiftyMilliseconds = 0.05;
		public const double OneHundredMilliseconds = 0.1;
		public const double TwoHundredMilliseconds = 0.2;
		public const double FiveHundredMilliseconds = 0.5;
		public const double OneSecond = 1.0;
		public const double TwoSeconds = 2.0;
		public const double FiveSeconds = 5.0;
		public const double TenSeconds = 10.0;
		public const double TwentySeconds = 20.0;
		public const double ThirtySeconds = 30.0;
		public const double OneMinute = 60.0;
		public const double TwoMinutes = 120.0;
		public const double ThreeMinutes = 180.0;
		public const double FourMinutes = 240.0;
		public const double FiveMinutes = 300.0;
		public const double TenMinutes = 600.0;
		/// <summary>
		/// Declared after TenMinutes, so the members are not listed in ascending order of value.
		/// </summary>
		public const double FiftySeconds = 50.0;
		public const double OneHunderdSeconds = 100.0;
		public const double TwoHunderdSeconds = 200.0;
		public const double FiveHunderdSeconds = 500.0;
		public const double OneThousandSeconds = 1000.0;
		public const double TwoThousandSeconds = 2000.0;
		public const double FiveThousandSeconds = 5000.0;
		public const double OneHour = 3600.0;
	}

	#endregion
	#region DortaTro Delegates

	public delegate void CursorZOrderChangedEventHandler(object sender, CursorZOrderChangedEventArgs args);

	public delegate void CleanupWaveForm(object sender, System.EventArgs eventArgs);

	/// <summary>
	/// This handler receive the Manul threshold event from the Business layer
	/// </summary>
	/// <param name="sender">scopebusiness</param>
	/// <param name="eventArgs">The threshold value</param>
	public delegate void ManualThresholdData(object sender, ManualThresholdEventArgs eventArgs);

	/// <summary>
	/// Follows the sender plus event arguments pattern. The sender parameter is named for the graph
	/// control raising it.
	/// </summary>
	public delegate void SizeEvent(object graphControl, SizeEventArgs eventArgs);

	#endregion
}
