/*
 * Decodes one recorded frame of four scope traces from a binary stream into calibrated float
 * waveforms. ReadFrameFromVersion reads per-trace calibration headers in the layout of the given
 * file version. It then fills 16-bit sample buffers that start out holding the 65535 no-display
 * marker. For versions 1.0 to 1.2, when the stored sweep width differs from the configured one, it
 * resamples each block through ConvertDataPoints. Each filled buffer then goes to CreateWaveForm,
 * CreateFreqWaveForm or CreateCalcWaveForm, which apply the header calibration kept in the shared
 * header array. ModisReadFile and ConfigSettings must be set before a read, since they supply
 * widths and settings and ConfigSettings receives the result.
 */
using Dortatro.Scope.Common.Library;
using System;
using System.IO;
using System.Linq;

namespace Dortatro.Scope.Data
{
    internal class ModisReadFrameFile
    {
        private const int MOVIE_WAVEFORM_HEADER_SIZE = 4;
        /// <summary>
        /// Marker for a point with no data: sample buffers are prefilled with it, and every
        /// conversion method turns it into float.NaN.
        /// </summary>
        private const ushort POINT_DO_NOT_DISPLAY = 65535;
        /// <summary>
        /// Scale for the 16.16 fixed-point stepping in ConvertDataPoints; a fractional step of
        /// 32768 stands for half a source row.
        /// </summary>
        private const uint DATA_CONVERT_FRACTION_FACTOR = 65536;
        /// <summary>
        /// Stored sweep width assumed for version 1.0 frames; version 1.1 uses the next constant
        /// and version 1.2 takes its width from ModisReadFile.SweepWidth.
        /// </summary>
        private const ushort LSPI_FILE_VERSION_1_0_SWEEP_WIDTH = 600;
        private const ushort LSPI_FILE_VERSION_1_1_SWEEP_WIDTH = 560;
        /// <summary>
        /// Passed to CreateCalcWaveForm for calculated probes so their value gets no extra scaling.
        /// </summary>
        private const int DEFAULT_CALCULATED_PROBE_ADDITIONAL_DIVISOR = 1;
        private const int PULSE_WIDTH_CALCULATED_PROBE_ADDITIONAL_DIVISOR = 1000000;    //Convert to Microsecond for Pulse Width probe calculation

        /// <summary>
        /// Supplies the version ids, sweep widths, BufferPointCount and BufferPointIndex used while
        /// reading and converting; it must be set before ReadFrameFromVersion.
        /// </summary>
        private ModisReadFile m_modisReadFile;
        /// <summary>
        /// Per-trace headers filled by ReadFrameFromVersion and read by the Create methods by trace
        /// index. Values persist between calls, so fields a version does not read keep whatever an
        /// earlier read left: pointSize for 1.x files and the three statistics for 1.0 files.
        /// </summary>
        private MovieWaveformHeader[] m_movieWaveformHeader;
        /// <summary>
        /// Supplies the scope type, sweep and probe settings, and receives WaveformData and
        /// FrameSize at the end of each read.
        /// </summary>
        private ConfigurationSettings m_configSettings;

        public ModisReadFrameFile()
        {
            // An array of structs, so each element starts zeroed and ReadFrameFromVersion can
            // assign its fields in place.
            m_movieWaveformHeader = new MovieWaveformHeader[TRACE_COUNT];
        }

        public ModisReadFile ModisReadFile
        {
            get { return m_modisReadFile; }
            set { m_modisReadFile = value; }
        }

        public ConfigurationSettings ConfigSettings
        {
            get { return m_configSettings; }
            set { m_configSettings = value; }
        }

        /// <summary>
        /// Read frame data from .iss, .lss, .esf, .eas file from specificed file version.
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="fileVersion"></param>
        /// <param name="fileExt"></param>
        public void ReadFrameFromVersion(BinaryReader binaryReader, int fileVersion, string fileExt)
        {
            int i, j, k, index = 0;
            // One raw sample array per trace. A trace stays null when its header reports no
            // points, and null traces produce no waveform at all.
            ushort[][] bufferPointsFrom = new ushort[TRACE_COUNT][];
            // Collects one WaveformBuffer per non-null trace, in trace order, and replaces
            // ConfigSettings.WaveformData at the end.
            WaveformBufferList bufferList = new WaveformBufferList();

            if (fileVersion == ModisReadFile.FileVersion_1_0 || fileVersion == ModisReadFile.FileVersion_1_1 || fileVersion == ModisReadFile.FileVersion_1_2)
            {
                int dataPointCountFrom = 0;

                // Version 1.0 headers are four Int32 values per trace, 16 bytes each, stored back
                // to back for all traces before any samples.
                if (fileVersion == ModisReadFile.FileVersion_1_0)
                {
                    for (i = 0; i < TRACE_COUNT; i++)
                    {
                        m_movieWaveformHeader[i].calibrationMultiplier = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].calibrationDivisor = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].calibrationOffset = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].numberOfPoints = binaryReader.ReadInt32();
                    }
                }
                else
                {
                    // Versions 1.1 and 1.2 first store three doubles for every trace, then the
                    // same four Int32 values per trace.
                    for (i = 0; i < TRACE_COUNT; i++)
                    {
                        m_movieWaveformHeader[i].averageValue = binaryReader.ReadDouble();
                        m_movieWaveformHeader[i].minValue = binaryReader.ReadDouble();
                        m_movieWaveformHeader[i].maxValue = binaryReader.ReadDouble();
                    }
                    for (i = 0; i < TRACE_COUNT; i++)
                    {
                        m_movieWaveformHeader[i].calibrationMultiplier = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].calibrationDivisor = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].calibrationOffset = binaryReader.ReadInt32();
                        m_movieWaveformHeader[i].numberOfPoints = binaryReader.ReadInt32();
                    }
                }
                // Every stored point takes two bytes, so a trace cannot hold more points than the remaining data.
                long maxPointsInStream = (binaryReader.BaseStream.Length - binaryReader.BaseStream.Position) / sizeof(ushort);
                for (i = 0; i < TRACE_COUNT; i++)
                {
                    // With 1000 bytes left after the headers, any count above 500 is cut to 500.
                    if (m_movieWaveformHeader[i].numberOfPoints > maxPointsInStream)
                    {
                        m_movieWaveformHeader[i].numberOfPoints = (int)maxPointsInStream;
                    }
                    // Traces with zero or negative counts stay null. dataPointCountFrom ends up as
                    // the count of the last trace that has points, and it bounds the rows read
                    // when the widths match.
                    if (m_movieWaveformHeader[i].numberOfPoints > 0)
                    {
                        dataPointCountFrom = m_movieWaveformHeader[i].numberOfPoints;
                        bufferPointsFrom[i] = new ushort[dataPointCountFrom];

                        // Prefilling with the marker makes points that the stream never supplies
                        // show as gaps rather than as zero values.
                        for (j = 0; j < bufferPointsFrom[i].Length; j++)
                        {
                            bufferPointsFrom[i][j] = POINT_DO_NOT_DISPLAY;
                        }
                    }
                }

                // Stored sweep width of the file. It sets the block size of the interleaved rows
                // and, compared with the configured width, decides whether resampling is needed.
                ushort dataPointCountFromBeforeConvert;
                if (fileVersion == ModisReadFile.FileVersion_1_0)
                {
                    dataPointCountFromBeforeConvert = LSPI_FILE_VERSION_1_0_SWEEP_WIDTH;
                }
                else if (fileVersion == ModisReadFile.FileVersion_1_1)
                {
                    dataPointCountFromBeforeConvert = LSPI_FILE_VERSION_1_1_SWEEP_WIDTH;
                }
                else
                {
                    dataPointCountFromBeforeConvert = (ushort)ModisReadFile.SweepWidth;
                }


                // Width for the currently configured sweep, which becomes the intermediate width
                // of the resampling path.
                ushort dataPointsCountTo = ModisReadFile.GetSweepWidth(ConfigSettings.ScopeSettings.Sweep);

                // If sweep ms is the same, then simply copy the data and convert to model.
                if (dataPointCountFromBeforeConvert == dataPointsCountTo)
                {

                    // Each row holds one 16-bit value per trace in trace order. Skipping two bytes
                    // for a null or shorter trace keeps the reader aligned, so trace k stays at
                    // byte 2k of every 8-byte row.
                    for (i = 0; i < dataPointCountFrom; i++)
                    {
                        // only four because the scope and naming convention only allows 4 servo points (sad hack)
                        if (bufferPointsFrom[0] != null && i < bufferPointsFrom[0].Length)
                        {
                            // ReadInt16 cast to ushort keeps the bit pattern, so a stored -1
                            // becomes 65535 and reads as the no-display marker.
                            bufferPointsFrom[0][i] = (ushort)binaryReader.ReadInt16();
                        }
                        else
                        {
                            binaryReader.BaseStream.Position += 2;
                        }

                        if (bufferPointsFrom[1] != null && i < bufferPointsFrom[1].Length)
                        {
                            bufferPointsFrom[1][i] = (ushort)binaryReader.ReadInt16();
                        }
                        else
                        {
                            binaryReader.BaseStream.Position += 2;
                        }

                        if (bufferPointsFrom[2] != null && i < bufferPointsFrom[2].Length)
                        {
                            bufferPointsFrom[2][i] = (ushort)binaryReader.ReadInt16();
                        }
                        else
                        {
                            binaryReader.BaseStream.Position += 2;
                        }
                        if (bufferPointsFrom[3] != null && i < bufferPointsFrom[3].Length)
                        {
                            bufferPointsFrom[3][i] = (ushort)binaryReader.ReadInt16();
                        }
                        else
                        {
                            binaryReader.BaseStream.Position += 2;
                        }
                    }
                }
                else
                {
                    // flag ends the loop once the stream runs out; count numbers the blocks read
                    // so far, and offset is where the next block lands in each trace buffer.
                    bool flag = true;
                    int count = 0;
                    int offset = 0;

                    // Blocks are as many rows as the source sweep width. In each row the four traces are interleaved, one
                    // 16-bit value per trace, so each row takes 8 bytes of the stream.
                    var sweepWidth = (int)dataPointCountFromBeforeConvert;
                    // Both scratch arrays must hold a block at either width, since each serves
                    // once as the source and once as the target of the two conversions.
                    int tempWidth = Math.Max(sweepWidth, dataPointsCountTo);

                    ushort[][] bufferPointsToTemp = new ushort[tempWidth][];
                    ushort[][] bufferPointsToTemp1 = new ushort[tempWidth][];

                    for (i = 0; i < tempWidth; i++)
                    {
                        bufferPointsToTemp[i] = new ushort[TRACE_COUNT];
                        bufferPointsToTemp1[i] = new ushort[TRACE_COUNT];
                    }


                    // Runs one block per pass until a row starts at or past the end of the stream;
                    // that last block may be partial or empty.
                    while (flag == true)
                    {
                        count++;

                        //Init
                        for (i = 0; i < sweepWidth; i++)
                        {
                            for (k = 0; k < TRACE_COUNT; k++)
                            {
                                bufferPointsToTemp[i][k] = POINT_DO_NOT_DISPLAY;
                                bufferPointsToTemp1[i][k] = POINT_DO_NOT_DISPLAY;
                            }
                        }
                        //Read data from different traces in same position into different array
                        for (i = 0; i < sweepWidth; i++)
                        {
                            if (binaryReader.BaseStream.Position < binaryReader.BaseStream.Length)
                            {
                                for (k = 0; k < TRACE_COUNT; k++)
                                {
                                    bufferPointsToTemp[i][k] = (ushort)binaryReader.ReadInt16();
                                }
                            }
                            //Check the size of file
                            else
                            {
                                // The block that meets the end still goes through both conversions
                                // and the copy below, with its unread rows marked, before the loop
                                // stops.
                                flag = false;
                                break;
                            }
                        }
                        // Resamples the block to the configured width and back to the stored
                        // width, so each block keeps sweepWidth rows but only holds the values
                        // that survive at the configured width. With 600 stored and 300
                        // configured, the first call keeps every second row and the second repeats
                        // each kept row twice.
                        ConvertDataPoints(bufferPointsToTemp, dataPointCountFromBeforeConvert, ref bufferPointsToTemp1, dataPointsCountTo);
                        ConvertDataPoints(bufferPointsToTemp1, dataPointsCountTo, ref bufferPointsToTemp, dataPointCountFromBeforeConvert);

                        for (i = 0; i < sweepWidth; i++)
                        {
                            for (k = 0; k < TRACE_COUNT; k++)
                            {
                                index = i;
                                index += offset;
                                // Positions beyond a trace's own length are dropped, so the last
                                // blocks may write only part of their rows or none.
                                if (bufferPointsFrom[k] != null && (index < bufferPointsFrom[k].Length))
                                    bufferPointsFrom[k][index] = bufferPointsToTemp[i][k];
                            }
                        }
                        // After the copy loop i always equals sweepWidth, so each block writes sweepWidth
                        // points further along than the one before.
                        if (i == sweepWidth)
                        {
                            offset = sweepWidth * count;
                        }

                    }
                }
            }
            else
            {
                //LSS v2 file, the data had aligned for each sweep.
                byte[][] bufferPoints = new byte[TRACE_COUNT][];

                // Each version 2 trace is read as a header of four Int32 values, an Int16 point
                // size and three doubles (42 bytes), then 6 padding bytes, then that trace's own
                // sample bytes before the next header.
                for (i = 0; i < TRACE_COUNT; i++)
                {
                    m_movieWaveformHeader[i].calibrationMultiplier = binaryReader.ReadInt32();
                    m_movieWaveformHeader[i].calibrationDivisor = binaryReader.ReadInt32();
                    m_movieWaveformHeader[i].calibrationOffset = binaryReader.ReadInt32();
                    m_movieWaveformHeader[i].numberOfPoints = binaryReader.ReadInt32();
                    // The point size is Int16 in the file but held in an int field.
                    m_movieWaveformHeader[i].pointSize = binaryReader.ReadInt16();
                    m_movieWaveformHeader[i].averageValue = binaryReader.ReadDouble();
                    m_movieWaveformHeader[i].minValue = binaryReader.ReadDouble();
                    m_movieWaveformHeader[i].maxValue = binaryReader.ReadDouble();

                    // padding 6 bytes whcih not allowed to convert struct from binary, so I needs to do this in separate steps.
                    binaryReader.BaseStream.Position += 6;

                    // A trace whose point count differs from ModisReadFile.BufferPointCount is
                    // treated as empty and gets no waveform.
                    if (m_movieWaveformHeader[i].numberOfPoints != ModisReadFile.BufferPointCount)
                    {
                        m_movieWaveformHeader[i].numberOfPoints = 0;
                    }

                    if (m_movieWaveformHeader[i].numberOfPoints > 0 && m_movieWaveformHeader[i].pointSize > 0)
                    {
                        // Reads at most what remains in the stream. With 1000 points of size 2 and
                        // only 1500 bytes left, 1500 bytes are read, and points from 750 on keep
                        // the marker.
                        int size = (int)Math.Min((long)m_movieWaveformHeader[i].numberOfPoints * m_movieWaveformHeader[i].pointSize,
                            binaryReader.BaseStream.Length - binaryReader.BaseStream.Position);
                        bufferPoints[i] = new byte[size];
                        bufferPoints[i] = binaryReader.ReadBytes(size);
                        bufferPointsFrom[i] = new ushort[ModisReadFile.BufferPointCount];
                        for (j = 0; j < bufferPointsFrom[i].Length; j++)
                        {
                            bufferPointsFrom[i][j] = POINT_DO_NOT_DISPLAY;
                        }
                        // Bytes are decoded in 2-byte steps with BitConverter, in the platform's
                        // byte order, regardless of pointSize. With pointSize 2, bytes j and j+1
                        // form point j/2.
                        for (j = 0; j < bufferPoints[i].Length; j += 2)
                        {
                            index = j / 2; //Possible lose of data
                            if (index < bufferPointsFrom[i].Length)
                                bufferPointsFrom[i][index] = BitConverter.ToUInt16(bufferPoints[i], j);
                        }
                    }
                }
            }

            for (i = 0; i < TRACE_COUNT; i++)
            {
                if (bufferPointsFrom[i] != null)
                {
                    PointType pointType = PointType.POINT_TYPE_WAVEFORM;
                    // Only the graphing meter scope type looks at the probe type. Every other
                    // scope type converts all of its traces as plain waveforms.
                    if (ConfigSettings.ScopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                    {
                        pointType = (PointType)GetPointType(ConfigSettings.ScopeSettings.Traces[i].Probe);
                    }
                    switch (pointType)
                    {
                        case PointType.POINT_TYPE_WAVEFORM:
                            CreateWaveForm(i, bufferPointsFrom[i], ref bufferList, fileExt);
                            break;
                        case PointType.POINT_TYPE_FREQUENCY:
                            CreateFreqWaveForm(i, bufferPointsFrom[i], ref bufferList, fileExt);
                            break;
                        case PointType.POINT_TYPE_CALCULATED:
                            CreateCalcWaveForm(i, bufferPointsFrom[i], ref bufferList, fileExt, DEFAULT_CALCULATED_PROBE_ADDITIONAL_DIVISOR);
                            break;
                        // Period probes use the calculated conversion with the extra divisor of
                        // one million.
                        case PointType.POINT_TYPE_PERIOD:
                            CreateCalcWaveForm(i, bufferPointsFrom[i], ref bufferList, fileExt, PULSE_WIDTH_CALCULATED_PROBE_ADDITIONAL_DIVISOR);
                            break;
                        default:
                            CreateWaveForm(i, bufferPointsFrom[i], ref bufferList, fileExt);
                            break;
                    }
                }
            }
            // Replaces the previous waveform data. Traces without points are absent from the list
            // rather than present with NaN values.
            ConfigSettings.WaveformData = bufferList;
            // The frame size follows ModisReadFile.SweepWidth, which for the .lss, .iss and .mms
            // extensions also sets the point count of each created waveform.
            ConfigSettings.FrameSize = new BufferPosition(ModisReadFile.SweepWidth);
        }

        /// <summary>
        /// Convert data from one sweep to another.
        /// </summary>
        /// <param name="dataPointFrom">Ushort[][]</param>
        /// <param name="dataPointCountFrom">ushort</param>
        /// <param name="dataPointTo">Ushort[][]</param>
        /// <param name="dataPointCountTo">ushort</param>
        public void ConvertDataPoints(ushort[][] dataPointFrom, ushort dataPointCountFrom, ref ushort[][] dataPointTo, ushort dataPointCountTo)
        {
            // Steps through the source in 16.16 fixed point: intCalcVal is the whole part of
            // from/to and decCalcVal is the remainder as a fraction of 65536. From 600 rows to 560
            // gives a whole step of 1 and a fraction of 4681, so the index first jumps by two at
            // the 15th target, dropping one row. dataPointCountTo must be nonzero, or the integer
            // division throws DivideByZeroException.
            ushort intCalcVal = (ushort)(dataPointCountFrom / dataPointCountTo);
            ushort decCalcVal = (ushort)(((dataPointCountFrom % dataPointCountTo) * DATA_CONVERT_FRACTION_FACTOR) / dataPointCountTo);   // convert the fraction to as a fraciton of 65536
            long fractionalIndex = 0;
            ushort dataPointsFromIndex = 0;

            // Each target row copies a whole source row without interpolation, so widening repeats
            // rows and narrowing drops them. dataPointTo needs at least dataPointCountTo rows of
            // TRACE_COUNT values.
            for (ushort dataPointsToIndex = 0; dataPointsToIndex < dataPointCountTo; dataPointsToIndex++)
            {
                for (int trace = 0; trace < TRACE_COUNT; trace++)
                {
                    dataPointTo[dataPointsToIndex][trace] = dataPointFrom[dataPointsFromIndex][trace];
                }
                // The carry adds one extra source row whenever the accumulated fraction reaches a
                // whole row, so the whole steps plus the carries spread the source rows evenly
                // over the targets.
                fractionalIndex += decCalcVal;
                if (fractionalIndex >= DATA_CONVERT_FRACTION_FACTOR)
                {
                    // we've reached the next integer index so adjust for the above drift under 65536
                    fractionalIndex -= DATA_CONVERT_FRACTION_FACTOR;
                    dataPointsFromIndex++;
                }
                dataPointsFromIndex += intCalcVal;
            }
        }

        /// <summary>
        /// Calculte the iss point value into analog voltage value.
        /// </summary>
        /// <param name="idx">int</param>
        /// <param name="bufferPoints">ushort[]</param>
        /// <param name="bufferList">WaveformBufferList</param>
        /// <param name="fileExt">string</param>
        public void CreateWaveForm(int idx, ushort[] bufferPoints, ref WaveformBufferList bufferList, string fileExt)
        {
            // Appends one waveform with a 1-based TraceId to bufferList. For .lss, .iss and .mms,
            // compared case-insensitively, it takes a window of ModisReadFile.SweepWidth points
            // starting at BufferPointIndex and marks positions past the buffer end as NaN. For any
            // other extension it converts the whole buffer.
            WaveformBuffer waveFormBuffer = new WaveformBuffer();
            TraceId traceId = new TraceId(idx + 1);
            waveFormBuffer.TraceId = traceId;
            if (fileExt.ToLower() == ".lss" || fileExt.ToLower() == ".iss" || fileExt.ToLower() == ".mms")
            {
                waveFormBuffer.Points = new float[(int)ModisReadFile.SweepWidth];
                int beginindex = (int)ModisReadFile.BufferPointIndex;
                for (int k = beginindex; k < beginindex + waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints.Length <= k || bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k - beginindex] = float.NaN;
                    }
                    else
                    {
                        // The offset subtraction and multiplication run in int, then the division
                        // by calibrationDivisor is in float. A zero divisor therefore gives
                        // infinity or NaN rather than an exception. Raw 1000, offset 200,
                        // multiplier 5 and divisor 2 give 800 × 5 / 2 = 2000.
                        float value = (float)((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset)
                            * m_movieWaveformHeader[idx].calibrationMultiplier) / m_movieWaveformHeader[idx].calibrationDivisor;
                        waveFormBuffer.Points[k - beginindex] = value;
                    }
                }
            }
            else
            {
                // Here the buffer length sets the output length, so no bounds test is needed
                // before indexing.
                waveFormBuffer.Points = new float[bufferPoints.Length];
                for (int k = 0; k < waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k] = float.NaN;
                    }
                    else
                    {
                        float value = (float)((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset)
                            * m_movieWaveformHeader[idx].calibrationMultiplier) / m_movieWaveformHeader[idx].calibrationDivisor;
                        waveFormBuffer.Points[k] = value;
                    }
                }
            }
            bufferList.Add(waveFormBuffer);
        }

        /// <summary>
        /// Calculate the iss frequency point into target unit
        /// </summary>
        /// <param name="idx">int</param>
        /// <param name="bufferPoints">ushort[]</param>
        /// <param name="bufferList">WaveformBufferList</param>
        /// <param name="fileExt">string</param>
        public void CreateFreqWaveForm(int idx, ushort[] bufferPoints, ref WaveformBufferList bufferList, string fileExt)
        {
            // Uses the same window and NaN rules as CreateWaveForm, but each point becomes the
            // reciprocal of its calibrated value taken in millionths.
            WaveformBuffer waveFormBuffer = new WaveformBuffer();
            TraceId traceId = new TraceId(idx + 1);
            waveFormBuffer.TraceId = traceId;
            if (fileExt.ToLower() == ".lss" || fileExt.ToLower() == ".iss" || fileExt.ToLower() == ".mms")
            {
                waveFormBuffer.Points = new float[(int)ModisReadFile.SweepWidth];
                int beginindex = (int)ModisReadFile.BufferPointIndex;
                for (int k = beginindex; k < beginindex + waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints.Length <= k || bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k - beginindex] = float.NaN;
                    }
                    else
                    {
                        // Unlike CreateWaveForm, the division by calibrationDivisor here is
                        // integer division, done before the float scaling. Raw 1000, offset 200,
                        // multiplier 5 and divisor 2 give 2000, then 0.002, then a point of 500. A
                        // raw value equal to the offset gives 0 and a point of positive infinity,
                        // and a zero divisor throws DivideByZeroException.
                        float tmpValue = ((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset) * m_movieWaveformHeader[idx].calibrationMultiplier
                            / m_movieWaveformHeader[idx].calibrationDivisor) / 1000000f;
                        waveFormBuffer.Points[k - beginindex] = 1 / tmpValue;
                    }
                }
            }
            else
            {
                waveFormBuffer.Points = new float[bufferPoints.Length];
                for (int k = 0; k < waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k] = float.NaN;
                    }
                    else
                    {
                        float tmpValue = ((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset) * m_movieWaveformHeader[idx].calibrationMultiplier
                            / m_movieWaveformHeader[idx].calibrationDivisor) / 1000000f;
                        waveFormBuffer.Points[k] = 1 / tmpValue;
                    }
                }
            }
            bufferList.Add(waveFormBuffer);
        }

        /// <summary>
        /// Calculate the iss unit point into target value.
        /// </summary>
        /// <param name="idx">int</param>
        /// <param name="bufferPoints">ushort[]</param>
        /// <param name="bufferList">WaveformBufferList</param>
        /// <param name="fileExt">string</param>
        /// <param name="additionalDivisor">int</param>
        public void CreateCalcWaveForm(int idx, ushort[] bufferPoints, ref WaveformBufferList bufferList, string fileExt, int additionalDivisor)
        {
            // Uses the same window and NaN rules as CreateWaveForm, with the float result divided
            // once more by additionalDivisor.
            WaveformBuffer waveFormBuffer = new WaveformBuffer();
            TraceId traceId = new TraceId(idx + 1);
            waveFormBuffer.TraceId = traceId;

            if (fileExt.ToLower() == ".lss" || fileExt.ToLower() == ".iss" || fileExt.ToLower() == ".mms")
            {
                waveFormBuffer.Points = new float[(int)ModisReadFile.SweepWidth];
                int beginindex = (int)ModisReadFile.BufferPointIndex;
                for (int k = beginindex; k < beginindex + waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints.Length <= k || bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k - beginindex] = float.NaN;
                    }
                    else
                    {
                        // The division by additionalDivisor is in float. With 1000000, a
                        // calibrated 2000 becomes 0.002; with 1 it is unchanged.
                        float value = (float)((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset)
                            * m_movieWaveformHeader[idx].calibrationMultiplier) / m_movieWaveformHeader[idx].calibrationDivisor / additionalDivisor;
                        waveFormBuffer.Points[k - beginindex] = value;
                    }
                }
            }
            else
            {
                waveFormBuffer.Points = new float[bufferPoints.Length];
                for (int k = 0; k < waveFormBuffer.Points.Length; k++)
                {
                    if (bufferPoints[k] == POINT_DO_NOT_DISPLAY)
                    {
                        waveFormBuffer.Points[k] = float.NaN;
                    }
                    else
                    {
                        float value = (float)((bufferPoints[k] - m_movieWaveformHeader[idx].calibrationOffset)
                            * m_movieWaveformHeader[idx].calibrationMultiplier) / m_movieWaveformHeader[idx].calibrationDivisor / additionalDivisor;
                        waveFormBuffer.Points[k] = value;
                    }
                }
            }
            bufferList.Add(waveFormBuffer);
        }

        /// <summary>
        /// Return probe point type.
        /// </summary>
        /// <param name="probe">TraceProbe</param>
        /// <returns>PointType</returns>
        public int GetPointType(TraceProbe probe)
        {
            // Maps the probe type to a PointType value returned as int, which the caller casts
            // back. Any probe type not listed falls back to the plain waveform.
            int pointType = (int)PointType.POINT_TYPE_WAVEFORM;

            switch (probe.Type)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    pointType = (int)PointType.POINT_TYPE_PERIOD;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    pointType = (int)PointType.POINT_TYPE_CALCULATED;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    pointType = (int)PointType.POINT_TYPE_FREQUENCY;
                    break;
                default:
                    pointType = (int)PointType.POINT_TYPE_WAVEFORM;
                    break;
            }
            return pointType;
        }

        /// <summary>
        /// Selects the conversion in ReadFrameFromVersion; PERIOD shares the calculated conversion
        /// and differs only by its divisor.
        /// </summary>
        private enum PointType : int
        {
            POINT_TYPE_WAVEFORM,
            POINT_TYPE_CALCULATED,
            POINT_TYPE_FREQUENCY,
            POINT_TYPE_PERIOD
        }

        /// <summary>
        /// Per-trace header as read from the file. The Create methods use only the three
        /// calibration fields; numberOfPoints sizes the raw buffer, and pointSize is filled only on
        /// the path for versions other than 1.0 to 1.2.
        /// </summary>
        public struct MovieWaveformHeader
        {
            public int calibrationMultiplier;
            public int calibrationDivisor;
            public int calibrationOffset;
            public int numberOfPoints;
            public int pointSize;
            public double averageValue;
            public double minValue;
            public double maxValue;
        }
        /// <summary>
        /// Number of traces per frame. It sizes the header array, the per-trace buffers and the
        /// interleaved rows, while the same-width read path addresses traces 0 to 3 directly, so
        /// the two must agree.
        /// </summary>
        private const int TRACE_COUNT = 4;
    }
} // end namespace 
