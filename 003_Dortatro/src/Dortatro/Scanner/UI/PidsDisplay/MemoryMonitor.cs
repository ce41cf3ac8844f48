using System;
using System.Diagnostics;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// Monitors the amount of free committed memory on the system and fires an event when this 
    /// value gets too low. Designed to be used to avoid crashes with the .Net "Out Of Memory Exception"
    /// which can be a problem when using GDI / GDI+ objects 
    /// </summary>
    internal class MemoryMonitor
    {
        // Absolute minimum percentage of free memory
        private const float ABSOLUTE_MINIMUM_FREE_MEMORY_PERCENTAGE = 2f;
        private const int TIMER_INTERVAL = 1000; // milliseconds
        private const int APPLICATION_USED_MEGABYTES_UNKNOWN = -1;
        private const string PERFORMANCE_CATEGORY = "Memory";
        private const string PERFORMANCE_COUNTER = "% Committed Bytes In Use";
        private static PerformanceCounter usedMemoryPercentageCounter;
        private static Timer memoryCheckingTimer = new Timer();
        /// <summary>
        /// The limit only ever shrinks, both here and in RelaxLimit, and is never restored.
        /// </summary>
        private static float freeMemoryPercentageLimit = 20f; // Percentage of free memory that is the threshold for memory being 'low'
        private static long roughApplicationUsedMBytesLastValue = APPLICATION_USED_MEGABYTES_UNKNOWN;
        
        /// <summary>
        /// Event held internally
        /// </summary>
        private static event EventHandler MemoryLowEvent ;

        /// <summary>
        /// Event that is raised when free memory is low. Becomes enabled when a handler subscribes.
        /// </summary>
        public static event EventHandler MemoryLow
        {
            add
            {
                MemoryLowEvent += value;
                EnableTimerIfEventHasHandlers();
            }

            remove
            {
                MemoryLowEvent -= value;
                EnableTimerIfEventHasHandlers();
            }
        }

        private static void EnableTimerIfEventHasHandlers()
        {
            memoryCheckingTimer.Enabled = MemoryLowEvent != null;
            // Resetting the last value forces the next quick check to do the full test.
            roughApplicationUsedMBytesLastValue = APPLICATION_USED_MEGABYTES_UNKNOWN;

            // Halves the limit until current free memory sits above it, e.g. 20 -> 10 -> 5 when 7%
            // is free, so subscribing does not trigger the event at once. With 0% free this loop
            // does not end until the float underflows to zero.
            while (FreeMemoryPercentage < freeMemoryPercentageLimit)
            {
                freeMemoryPercentageLimit /= 2f;
            }
        }

        static MemoryMonitor()
        {   
            // If the counter is missing the timer is never set up and FreeMemoryPercentage falls
            // back to a fixed 50.
            if (!PerformanceCounterCategory.Exists(PERFORMANCE_CATEGORY))
            {
                Console.WriteLine("Category {0} does not exists!", PERFORMANCE_CATEGORY);
                return;
            }

            if (!PerformanceCounterCategory.CounterExists(PERFORMANCE_COUNTER, PERFORMANCE_CATEGORY))
            {
                Console.WriteLine("Counter {0} does not exists!", PERFORMANCE_COUNTER);
                return;
            } 

            usedMemoryPercentageCounter = new PerformanceCounter(PERFORMANCE_CATEGORY, PERFORMANCE_COUNTER);
            SetupTimer();
        }

        private static void SetupTimer()
        {
            memoryCheckingTimer.Interval = TIMER_INTERVAL;
            memoryCheckingTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimerElapsed);
            // Start is followed by Enabled = false so the timer stays idle until a handler
            // subscribes.
            memoryCheckingTimer.Start();
            memoryCheckingTimer.Enabled = false;
        }

        private static void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (IsMemoryLow(true, true) && (MemoryLowEvent != null))
            {
                MemoryLowEvent(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Call this function from the "MemoryLow" event if the situation cannot be recovered when more 
        /// memory cannot be recovered in the application. This will increase the level of memory used before the
        /// MemoryLow event is triggered
        /// </summary>
        public static void RelaxLimit()
        {
            // Halves the limit with a floor of 2%, e.g. 5 -> 2.5 -> 2 -> 2.
            if ((freeMemoryPercentageLimit /= 2) < (ABSOLUTE_MINIMUM_FREE_MEMORY_PERCENTAGE))
            {
                freeMemoryPercentageLimit = ABSOLUTE_MINIMUM_FREE_MEMORY_PERCENTAGE;
            }
        }

        /// <summary>
        /// Indicates whether free committed memory is critically low and memory should be cleared up. 
        /// Optionally free up memory using optimal cleanup if memory does appear to be low
        /// </summary>
        /// <param name="useOptimisedGarbageCollection">True to use a specially optimised GC Collect call to help with clean up if memory seems low 
        /// (not guaranteed to free up anything). False to just return current memory status without performing a GC.Collect call</param>
        /// <param name="quickCheckOnly">If true GC - GetTotalMemory algorithm is performed for a cheap check, else full check. </param>
        /// <returns>True if critically low on memory, otherwise false</returns>
        public static bool IsMemoryLow(bool useOptimisedGarbageCollection, bool quickCheckOnly)
        {
            if (quickCheckOnly)
            {
                long roughApplicationUsedMBytesCurrentValue = GC.GetTotalMemory(false) / (1024 * 1024);
                // Quick mode skips the check while managed memory has not changed by a whole
                // megabyte since the last call.
                if (roughApplicationUsedMBytesCurrentValue == roughApplicationUsedMBytesLastValue)
                {
                    return false;
                }

                roughApplicationUsedMBytesLastValue = roughApplicationUsedMBytesCurrentValue;
            }

            if (FreeMemoryPercentage < freeMemoryPercentageLimit)
            {
                // Memory appears to be low. Optionally execute the optimised garbage collection to attempt to free more memory
                if (useOptimisedGarbageCollection)
                {
                    GC.Collect();
                }

                // Read again after the collection; only still-low memory counts as low.
                if (FreeMemoryPercentage < freeMemoryPercentageLimit)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the percentage of free committed memory in the system. Uses Performance counters to determine value.
        /// A low limit of 50% free memory is returned if no performance counter is available for IOQA testing. 
        /// </summary>
        public static float FreeMemoryPercentage
        {
            get
            {
                float freeMemoryPercentage;

                if (usedMemoryPercentageCounter != null)
                {
                    // Free percentage is 100 minus the system-wide committed-bytes-in-use
                    // percentage.
                    freeMemoryPercentage = 100 - usedMemoryPercentageCounter.NextValue();
                }
                else
                {
                    freeMemoryPercentage = 50;
                }

                return freeMemoryPercentage;
            }
        }
    }
}
