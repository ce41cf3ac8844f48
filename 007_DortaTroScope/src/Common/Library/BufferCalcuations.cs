namespace Dortatro.Scope.Common.Library
{
    public class BufferCalcuations
    {
        /// <summary>
        /// Example: oldest 100, newest 149 and last 120 give size 50 and position 20. A last value
        /// outside 100..149 gives position 0. A newest value below the oldest gives size 0 and
        /// position 0.
        /// </summary>
        public static void CalculateBufPosAndSizeFromAdcStopWids(uint oldestWid, uint newestWid, uint lastWid, out uint bufferSize, out uint bufferPosition)
        {
            // are we counting up
            if (newestWid >= oldestWid)
            {
                // the buffer size is easy
                bufferSize = newestWid - oldestWid + 1;

                if ((lastWid < oldestWid) || (lastWid > newestWid))
                {
                    // default the location to oldest point if we don't have a valid (must be more complex (circular buffer))
                    bufferPosition = 0;
                }
                else
                {
                    // just subtract the oldes (should have a value from greater than 0 to count - 1)
                    bufferPosition = lastWid - oldestWid;
                }
            }
            else
            {
                // this is an error
                bufferSize = 0;
                bufferPosition = 0;
            }
        }
    }
}
