/*
 * Holds one trace's sample data for display: an x-axis array, the levels as received, and a
 * working copy of the levels. The working copy is rebuilt from the received levels whenever the
 * span mode or the air/vacuum wavelength offset changes. SetDatas copies newly acquired points
 * into both level arrays and then calls CreateZeroOrNormalSpanData. That method restores the
 * working copy and regenerates the x-axis, and when the acquisition span differs from the current
 * one or both are zero span it rewrites the levels to fit the current mode. The x-axis is also
 * regenerated by callbacks registered on the trace's start wavelength, stop wavelength and
 * sampling-point parameters. All three arrays are indexed by sample point and hold 50001 elements,
 * and double.MinValue marks a point with no level.
 */
using System;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    //*****
    public class ViewTraceData
    {
        private int m_nIndex;
        /// <summary>
        /// X value of each sample point: the wavelength plus the air/vacuum offset in normal span,
        /// or the point index in zero span.
        /// </summary>
        private double[] m_dWlDatas;
        /// <summary>
        /// Levels as copied in by SetDatas; the span conversions never change them, so they can be
        /// reapplied after each change.
        /// </summary>
        private double[] orgLvlDatas;
        /// <summary>
        /// Levels returned by GetLevelDatas, rebuilt from orgLvlDatas by
        /// CreateZeroOrNormalSpanData.
        /// </summary>
        private double[] m_dLvlDatas;
        private int m_nDataStart;             // データ開始位置
        private int m_nDataStop;              // データ終了位置
        private ViewParamLib m_ParamLib = null;
        private bool m_bError;
        private bool isdataInZeroSpan = false;		// その時にどのスパンでデータを持っているか。
        private double centerWaveInZeroSpan = 0;		// その時にゼロスパンでデータを持っている場合の、その波長。
        private double airVacCorrectNum = 0.0;		// 空気中・真空中補正量：

        public int MyIndex
        {
            set
            {
                m_nIndex = value;
            }
            get
            {
                return m_nIndex;
            }
        }

        public int DataStart
        {
            set
            {
                m_nDataStart = value;
            }
            get
            {
                return m_nDataStart;
            }
        }

        public int DataStop
        {
            set
            {
                m_nDataStop = value;
            }
            get
            {
                return m_nDataStop;
            }
        }

        public bool IsError
        {
            set
            {
                m_bError = value;
            }
            get
            {
                return m_bError;
            }
        }

        public double AirVacCorrectNum
        {
            get
            {
                return airVacCorrectNum;
            }
            set
            {
                airVacCorrectNum = value;
            }
        }

        //***************
        public ViewTraceData(long index)
        {
            m_nIndex = (int)index;

            m_ParamLib = ViewParamLib.GetInstance();

            // The arrays must exist before ClearTraceData runs, because it writes every element of
            // both level arrays.
            m_dWlDatas = new double[50001];
            orgLvlDatas = new double[50001];
            m_dLvlDatas = new double[50001];

            m_bError = false;
            m_nDataStart = 0;
            m_nDataStop = 0;

            ClearTraceData();
            if (m_ParamLib != null)
            {
                // Records the span mode the current data belongs to, so that a later span change
                // can be detected by comparing it with the parameter library.
                isdataInZeroSpan = m_ParamLib.IsZeroSpan();
                if (isdataInZeroSpan)
                {
                    centerWaveInZeroSpan = (double)m_ParamLib.GetDoubleCenterWavelength((TraceIndex)MyIndex);
                }

                SetDelegate();
            }

        }

        //***************
        private void SetDelegate()
        {
            // Each of these parameter changes calls SetWaveLengthDatas(long, object), so the
            // x-axis follows edits of start, stop or sampling points; the direct call below fills
            // it once at construction.
            m_ParamLib.GetParamStartWavelength((TraceIndex)m_nIndex).AddAfterNotification(SetWaveLengthDatas);
            m_ParamLib.GetParamStopWavelength((TraceIndex)m_nIndex).AddAfterNotification(SetWaveLengthDatas);
            m_ParamLib.GetParamSamplingPoints((TraceIndex)m_nIndex).AddAfterNotification(SetWaveLengthDatas);

            SetWaveLengthDatas(0, null);
        }

        //***************
        public void SetDatas(IFTraceData data)
        {
            if (data.IsChanged)
            {
                isdataInZeroSpan = data.Span0;
                if (isdataInZeroSpan)
                {
                    centerWaveInZeroSpan = (double)m_ParamLib.GetDoubleCenterWavelength((TraceIndex)MyIndex);
                }
                m_nDataStart = (int)data.StartPoint;
                int count = (int)data.Count;
                // Last index to write, inclusive; a Count of 0 makes stop one less than start, so
                // nothing is copied.
                int stop = (int)data.StartPoint + count - 1;

                int start = m_nDataStart;

                // If the new block begins past the point after the previous stop, copying starts
                // at that point so the gap is filled from the same source array. Example: previous
                // stop 99, StartPoint 150 and Count 50 give stop 199 and copy points 100 to 199.
                if (m_nDataStart > m_nDataStop + 1)
                {
                    start = m_nDataStop + 1;
                }

                double[] data2 = data.GetTraceData();
                if (stop - start >= 0 && start >= 0)
                {
                    for (long i = start; i <= stop; i++)
                    {
                        orgLvlDatas[i] = data2[i];
                        m_dLvlDatas[i] = data2[i];
                    }
                    // DataStop only moves when points were copied; m_nDataStart keeps the received
                    // StartPoint even when copying began earlier.
                    m_nDataStop = stop;
                }

                m_bError = data.IsError;

                // Reapplies the span conversion and the offset to the new levels.
                CreateZeroOrNormalSpanData();
            }
        }

        //***************
        public double[] GetWlDatas()
        {
            return m_dWlDatas;
        }

        //***************
        public double[] GetLevelDatas()
        {
            return m_dLvlDatas;
        }

        //***************
        public void SetWaveLengthDatas()
        {
            // Runs only when an offset is in effect but the trace no longer needs one; the offset
            // is dropped and the x-axis is rebuilt without it, while the working levels are left
            // as they are.
            if (airVacCorrectNum != 0 && !(m_ParamLib.IsNeedAirVacCorrect((TraceIndex)m_nIndex)))
            {
                airVacCorrectNum = 0.0;
                SetWaveLengthDatas(0, null);
            }
        }

        //***************
        public void SetWaveLengthDatas(long id, object newvalue)
        {
            // Chooses by the current span mode in the parameter library, not by the mode the data
            // was acquired in.
            if (m_ParamLib.IsZeroSpan())
            {
                SetXDatasInZeroSpan();
            }
            else

            {
                SetXDatasInNormalSpan((TraceIndex)m_nIndex);
            }
        }

        //***************
        public void ClearTraceData()
        {
            long DATALEN = 50001;
            // DataStop is set to the last configured sampling point, so the whole trace counts as
            // covered.
            long points = m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex);

            for (long i = 0; i < DATALEN; i++)
            {
                // All 50001 elements are reset regardless of the sampling-point count.
                orgLvlDatas[i] = double.MinValue;
                m_dLvlDatas[i] = double.MinValue;
            }
            m_nDataStart = 0;
            m_nDataStop = (int)points - 1;
            m_bError = false;
            airVacCorrectNum = 0.0f;
        }

        //***************
        public void ChangeAirVacuum(double correct, bool isRecall)
        {
            bool targetInAir = m_ParamLib.IsAir((TraceIndex)MyIndex);
            bool thisInAir = m_ParamLib.IsAir((TraceIndex)m_nIndex);

            // During a recall nothing changes when the air/vacuum settings match.
            if (isRecall && targetInAir == thisInAir)
            {
                return;
            }
            if (m_ParamLib.IsNeedAirVacCorrect((TraceIndex)m_nIndex))
            {
                // Matching settings need no shift, so the offset becomes 0; otherwise the given
                // correction is stored, and in both cases the x-axis and levels are rebuilt.
                if (targetInAir == thisInAir)
                {
                    airVacCorrectNum = 0;
                }
                else
                {
                    airVacCorrectNum = correct;
                }
                CreateZeroOrNormalSpanData();
            }
        }

        //***************
        public void CreateZeroOrNormalSpanData()
        {
            // A blank trace keeps its arrays unchanged.
            if (m_ParamLib.IsBlank((TraceIndex)m_nIndex))
            {
                return;
            }

            // Starting from the received levels each time keeps earlier conversions from stacking.
            ResetToOrgData();

            if (m_ParamLib.IsZeroSpan())
            {
                SetXDatasInZeroSpan();
            }
            else
            {
                SetXDatasInNormalSpan((TraceIndex)m_nIndex);
            }


            // スパンの変更前後で処理を場合分けする
            if (isdataInZeroSpan != m_ParamLib.IsZeroSpan())
            {
                // Data acquired in normal span but shown in zero span, or the reverse, is
                // converted; when both are normal span the restored levels stay as they are.
                if (m_ParamLib.IsZeroSpan())
                {
                    CreateDataNormalSpanToZeroSpan();
                }
                else
                {
                    CreateDataZeroSpanToNormalSpan();
                }
            }
            else if ( m_ParamLib.IsZeroSpan())
            {
                // Both are zero span: the levels are kept only if the center wavelength still
                // matches.
                CreateDataZeroSpanToZeroSpan();
            }
        }


        //ゼロSpanの時の波長からゼロSpanの時の波長に変換する処理
        private void CreateDataZeroSpanToZeroSpan()
        {
            long points = (long)(m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex) + 0.5);
            double centerF = m_ParamLib.GetDoubleCenterWavelength((TraceIndex)MyIndex);
            double centerTarget = m_ParamLib.GetDoubleCenterWavelength((TraceIndex)m_nIndex);
            centerTarget += airVacCorrectNum;

            // Exact comparison: any difference between the center and the target center plus the
            // offset blanks every point.
            if (centerF.CompareTo(centerTarget) != 0)
            {
                for (long i = 0; i < points; i++)
                {
                    m_dLvlDatas[i] = double.MinValue;
                }
            }
        }

        //ゼロSpanの時の波長から通常スパンの時の波長に変換する処理
        private void CreateDataZeroSpanToNormalSpan()
        {
            long points = (long)(m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex) + 0.5);
            // The received level at the middle point serves as the single measured level of the
            // zero-span data; for example, 1001 points give index 500.
            double meaLevel = orgLvlDatas[points / 2];
            double E3 = (double)(1000);

            // Wavelengths are compared as integers in thousandths after truncation, so values that
            // truncate to the same thousandth count as equal.
            long cWLint3 = (long)((centerWaveInZeroSpan + airVacCorrectNum) * E3);
            double startwl = m_ParamLib.GetDoubleStartWavelength((TraceIndex)MyIndex);
            double nmSpan = m_ParamLib.GetDoubleStopWavelength((TraceIndex)MyIndex) - startwl;
            long dataOffset = (long)(airVacCorrectNum * E3);

            for (long i = 0; i < points; ++i)
            {
                // A point whose truncated x equals the center takes the level, and if the center
                // falls strictly between points i and i+1, both take it. Example: start 1550.0,
                // stop 1551.0, 11 points and center 1550.25 give 1550250, which lies between point
                // 2 (about 1550200) and point 3 (about 1550300), so those two get the level and
                // all others get double.MinValue.
                if (((long)((startwl + nmSpan * ((double)i / (double)(points - 1))) * E3) + dataOffset == cWLint3))
                {
                    m_dLvlDatas[i] = meaLevel;
                }
                else if (((long)((startwl + nmSpan * ((double)i / (double)(points - 1))) * E3) + dataOffset
                         < cWLint3) &&
                         ((long)((startwl + nmSpan * ((double)(i + 1) / (double)(points - 1))) * E3) + dataOffset
                         > cWLint3))
                {
                    m_dLvlDatas[i] = meaLevel;
                    if (i + 1 < points)
                    {
                        m_dLvlDatas[i + 1] = meaLevel;
                    }
                    // Skips the neighbour that has just been filled. At the last point only that
                    // point is written.
                    ++i;
                }
                else
                {
                    m_dLvlDatas[i] = double.MinValue;
                }
            }
        }

        //通常スパンの時の波長からゼロスパンの時の波長に変換する処理
        private void CreateDataNormalSpanToZeroSpan()
        {
            long points = (long)(m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex) + 0.5);
            if (m_ParamLib.IsZeroSpan())
            {

                // The current center plus the offset is looked up in the normal-span trace.
                double centerWave = m_ParamLib.GetDoubleCenterWavelength((TraceIndex)MyIndex);
                centerWave += airVacCorrectNum;

                long index = 0;
                double level = double.MinValue;
                // If the lookup fails, level stays double.MinValue and every point is blanked.
                if (m_ParamLib.GetPointfromWaveLengthNormalSpan(
                    (TraceIndex)m_nIndex, centerWave, ref index))
                {
                    level = orgLvlDatas[index]; //元データにする
                }

                // Zero span shows a single wavelength, so the same level fills every point and the
                // trace is flat.
                for (long i = 0; i < points; i++)
                {
                    m_dLvlDatas[i] = level;
                }
            }

        }


        //***************
        private void SetXDatasInZeroSpan()
        {
            long points = m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex);

            for (int i = 0; i < points; i++)
            {
                // In zero span the x value is the point index 0, 1, 2 and so on.
                m_dWlDatas[i] = i;
            }
        }

        //***************
        private void SetXDatasInNormalSpan(TraceIndex index)
        {
            long points = m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex);
            double startF = m_ParamLib.GetDoubleStartWavelength(index);
            double stopF = m_ParamLib.GetDoubleStopWavelength(index);
            double dataNum = (double)points - 1.0;

            for (int i = 0; i < points; i++)
            {
                // Even spacing from start to stop. Example: start 1500, stop 1600 and 101 points
                // give a step of 1, so point 10 is 1510 before the offset is added.
                m_dWlDatas[i] = startF + ((stopF - startF) * i / dataNum);
                m_dWlDatas[i] += airVacCorrectNum;
            }
        }

        //*********
        // 補正前のデータに戻す
        private void ResetToOrgData()
        {
            long points = (long)(m_ParamLib.GetSamplingPointsValue((TraceIndex)MyIndex) + 0.5);
            for (long i = 0; i < points; i++)
            {
                // Only the configured sampling points are restored; later elements keep their
                // earlier values.
                m_dLvlDatas[i] = orgLvlDatas[i];
            }
        }
    }
}
