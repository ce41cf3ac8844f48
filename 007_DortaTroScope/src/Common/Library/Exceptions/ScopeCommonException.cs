/*
 * Two enums describe a scope error: what caused it and how serious it is. In both, Unknown is 0
 * and so is the default value.
 */
namespace Dortatro.Scope.Common.Library.Exceptions
{
	public enum Cause
	{
		Unknown,
		PeakDetectSweepLessOneMillisecond,
		/// <summary>
		/// Member names suggest peak detect limits, but nothing in this enum enforces them.
		/// </summary>
		PeakDetectMaxTwoLimitExceeded,
		PeakDetectMaxTwoPlusFiltersLimitExceeded,
		TriggerDelayInvalidForNoneTriggerSource,
		TriggerLevelInvalidForNonTraceTriggerSource,
		TriggerModeInvalidForNoneTriggerSource,
		TriggerSlopeInvalidForNoneTriggerSource
	}
	public enum Severity
	{
		Unknown,
		Informational,
		Warning,
		Error,
		/// <summary>
		/// Members run from Informational (1) to Catastrophic (4) in declaration order, so numeric
		/// comparison follows that order.
		/// </summary>
		Catastrophic
	}
}
