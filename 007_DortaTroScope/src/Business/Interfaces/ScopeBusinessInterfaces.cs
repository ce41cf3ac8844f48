/*
 * Declares two contracts for the business layer of the scope. IScopeBusinessSettingsCommands
 * gathers one setter per scope setting: trace, threshold, trigger, sweep, cursor, ignition and
 * units. Trace setters take a TraceId to pick the channel. It also raises change and load events
 * and exposes the current ScopeSettings. IScopeBusinessViewer loads settings, manages menu presets
 * and starts or stops the scope. The ScopeSettingsChangeEvent delegate declared here has the same
 * signature as the ScopeBusiness_OnScopeSettingsChangeEvent methods of the data and hardware
 * interfaces. Those methods can therefore be subscribed directly to OnScopeSettingsChangeEvent.
 */
using System.Collections.Generic;
using SOEM = Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business.Interfaces
{
	public interface IScopeBusinessSettingsCommands
	{
		event Dortatro.Scope.Business.Interfaces.ScopeSettingsChangeEvent OnScopeSettingsChangeEvent;
		event Dortatro.Scope.Business.Interfaces.LoadSettingsEvent OnLoadSettingsEvent;

		/// <summary>
		/// StartTransaction and EndTransaction are declared as a pair. The interface itself does
		/// not enforce that calls are matched, so callers should pair them.
		/// </summary>
		void StartTransaction();
		void EndTransaction();

		void SetScopeType(SOEM.ScopeType scopeType);
		void ResetDigitalMinMax();

		void SetTraceEnabled(SOEM.TraceId id, SOEM.TraceEnabled enabled);
		void SetTraceInverted(SOEM.TraceId id, SOEM.TraceInverted inverted);
		void SetTraceCoupling(SOEM.TraceId id, SOEM.TraceCoupling coupling);
		void SetTraceFilter(SOEM.TraceId id, SOEM.TraceFilter filter);
		void SetTracePeakDetect(SOEM.TraceId id, SOEM.TracePeakDetect peakDetect);
		void SetTraceProbe(SOEM.TraceId id, SOEM.TraceProbe probe);
		void SetTraceScale(SOEM.TraceId id, SOEM.TraceScale scale);
		/// <summary>
		/// Unlike SetTraceScale, this overload takes no scale value, so the implementation must
		/// pick the scale itself.
		/// </summary>
		void SetTraceAutoScale(SOEM.TraceId id);
		void SetTracePosition(SOEM.TraceId id, SOEM.TracePosition position);
		void SetTraceRasterSpacing(SOEM.TraceId id, SOEM.TraceRasterSpacing rasterSpacing);

		void PerformAutoThreshold(SOEM.TraceId id);
		void StartManualThreshold(SOEM.TraceId id);
		void StopManualThreshold();

		void SetTraceThresholdSlope(SOEM.TraceId id, SOEM.ThresholdSlope thresholdSlope);
		void SetTraceThresholdLevel(SOEM.TraceId id, SOEM.ThresholdValue thresholdValue);
		/// <summary>
		/// Sets level and slope in one call, while SetTraceThresholdLevel and
		/// SetTraceThresholdSlope each set only one of the two.
		/// </summary>
		void SetTraceThreshold(SOEM.TraceId id, SOEM.ThresholdValue thresholdValue, SOEM.ThresholdSlope thresholdSlope);

		void PerformAutoScale(SOEM.TraceId id, SOEM.DigitalValue digitalValue);

		void PerformTraceAutoFind(SOEM.TraceId traceId);
		void PerformTraceCalibration(SOEM.TraceId traceId);

		void SetSweep(SOEM.Sweep sweep);

		void SetTriggerSource(SOEM.TriggerSource source);
		void SetTriggerMode(SOEM.TriggerMode mode);
		void SetTriggerLevel(SOEM.TriggerLevel level);
		void SetTriggerDelay(SOEM.TriggerDelay delay);
		/// <summary>
		/// Sets both trigger values in one call, as an alternative to calling SetTriggerLevel and
		/// then SetTriggerDelay.
		/// </summary>
		void SetTriggerLevelDelay(SOEM.TriggerLevel level, SOEM.TriggerDelay delay);
		void SetTriggerSlope(SOEM.TriggerSlope slope);
		void SetTriggerCylinderNumber(SOEM.TriggerCylinder cylinderNumber);

		void SetCursorEnabled(SOEM.CursorEnabled enabled);
		void SetCursorPosition(SOEM.CursorId id, SOEM.CursorPosition position);

		void SetIgnitionType(SOEM.Ignition.Type type);
		void SetIgnitionNumberOfCylinders(uint numberOfCylinders);
		void SetIgnitionFiringOrder(string firingOrder);
		void SetIgnitionPolarity(string polarity);
		void SetIgnitionNumberOneTrigger(SOEM.Ignition.Number1Trigger number1Trigger);
		void SetIgnitionRPMFactor(SOEM.Ignition.RPM_Factor rpmFactor);
		void SetIgnitionEngineStroke(SOEM.Ignition.Engine_Stroke engineStroke);

		void SetPressureUnits(SOEM.PressureUnits pressureUnits);
		void SetVacuumUnits(SOEM.VacuumUnits vacuumUnits);
		void SetTemperatureUnits(SOEM.TemperatureUnits temperatureUnits);

		/// <summary>
		/// Read-only here: callers change settings through the setter methods above, not by
		/// replacing this object.
		/// </summary>
		SOEM.ScopeSettings ScopeSettings { get; }

		SOEM.SnapshotPercentAfter SnapshotPercentAfter { get; set; }
	}

	public interface IScopeBusinessViewer
	{
		/// <summary>
		/// Two overloads accept settings either keyed by name in a dictionary or as a positional
		/// object array.
		/// </summary>
		void LoadSettings(Dictionary<string, string> settings);
		void LoadSettings(object[] settings);
		string GetScopeMenuPresetDirectory();
		bool IsFactoryMenuPreset { get; set; }
		void ReloadPresetMenuSettings();
		void Start();
		void Stop();
		string CurrentSelectedProbe { get; set; }
	}

#region Delegates

	public delegate void LoadSettingsEvent(object scopeBusiness, System.EventArgs eventArgs);
	public delegate void ScopeSettingsChangeEvent(object scopeBusiness, SOEM.ScopeSettingsChangeEventArgs eventArgs);

#endregion
}
