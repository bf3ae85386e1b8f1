/*
 * Base for graph parts: Initialize stores the graph and the ViewParamLib singleton, and every
 * helper below reads one or both of them, so Initialize must run before any helper. The Update
 * overloads and SetClear are empty virtual hooks for derived classes. The protected helpers
 * compare parameter values with enum values, show or hide graph objects, and turn wavelength/level
 * data into pixel points for markers and for a clipped, pixel-filled line. They also format
 * measured values as display strings with a unit, using asterisk placeholders when the value is
 * not valid.
 */
using GraphLibrary;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// GraphPartsBase クラス
    /// </summary>
    public class GraphPartsBase
    {
        #region メンバー変数
        /// <summary>
        /// Null until Initialize runs; IsNullParamLib reports this, and every helper that reads
        /// parameters needs it set.
        /// </summary>
        protected ViewParamLib paramLib;                            // パラメータセットにアクセスするためのインスタンス
        /// <summary>
        /// Null until Initialize runs; supplies the axis ranges, offsets and data-to-pixel
        /// conversions used by the coordinate helpers.
        /// </summary>
        protected OSAGraph osaGraph;                                // OSAGraphにアクセスするためのインスタンス
        #endregion
        #region メソッド
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphPartsBase()
        {
        }
        #endregion

        #region public 静的メソッド

        #endregion

        #region public メソッド
        /// <summary>
        ///  初期化処理。派生クラス終了後コールする
        /// </summary>
        /// <param name="graphInstance">Graphインスタンス</param>
        virtual public void Initialize(OSAGraph graphInstance)
        {
            // The comment above says derived classes call this at the end of their own Initialize,
            // so these fields are not set while the derived part is initialising.
            paramLib = ViewParamLib.GetInstance();
            osaGraph = graphInstance;
        }

        /// <summary>
        /// マーカー表示などの再表示の一括処理
        /// </summary>
        virtual public void Update()
        {

        }

        /// <summary>
        /// Resultにより再表示させるための一括処理
        /// </summary>
        virtual public void Update(object result)
        {

        }

        /// <summary>
        /// パラメータが更新されたときに呼びだされる
        /// </summary>
        /// <param name="id">更新されたパラメータのID</param>
        /// <param name="newvalue">新しい値</param>
        virtual public void Update(long id, object newvalue)
        {
        }

        /// <summary>
        /// OverlapのみClrし再描画
        /// </summary>
        virtual public void SetClear()
        {

        }
        #endregion

        #region protected 静的メソッド

        #endregion

        #region protected メソッド
        
        /// <summary>
        /// アプリケーションパラメータによるグラフ表示チェック
        /// </summary>
        /// <param name="type">アプリケーションパラメータ</param>
        /// <returns>
        /// true:対応アプリケーションパラメータ
        /// fasle:非対応アプリケーションパラメータ
        /// </returns>
        virtual protected bool CanDisplay(AppTypeList type)
        {
            // Returns true only when the enum's integer value equals the current IDP_LIST_APP_TYPE
            // parameter value.
            bool bRet = true;

            long appParam = paramLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE);
            if ((int)type!= appParam)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// アナライズパラメータによるグラフ表示チェック
        /// </summary>
        /// <param name="type">アナライズパラメータ</param>
        /// <returns>
        /// true:対応アナライズパラメータ
        /// fasle:非対応アナライズパラメータ
        /// </returns>
        virtual protected bool CanDisplay(AnalTypeList type)
        {
            bool bRet = true;

            // Compares with the analysis type parameter, so the enum
            // values must match that parameter's list.
            long appParam = paramLib.GetParamValue(ParamDef.IDP_LIST_ANAL_TYPE);
            if ((int)type != appParam)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// ParamLibインスタンスが初期化されているか
        /// </summary>
        /// <returns>
        /// true：初期化されている
        /// false：初期化されていない
        /// </returns>
        protected bool IsNullParamLib()
        {
            // A true result means Initialize has not run yet, so calling the parameter-based
            // helpers would dereference null.
            bool bReturn = false;

            if (paramLib == null)
            {
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// パラメータがSWITCHの場合、Offか
        /// </summary>
        /// <param name="switchId">SWITCHのパラメータ</param>
        /// <returns>
        /// true:OFF
        /// false:ON or Tracking
        /// </returns>
        protected bool IsSwitchOff(ParamDef switchId)
        {
            // True only when the switch parameter equals MkrStatList.Off; any other value gives
            // false.
            if (paramLib.GetParamValue(switchId) != (int)MkrStatList.Off)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// パラメータがSWITCHの場合、Trackingか
        /// </summary>
        /// <param name="switchId">SWITCHパラメータ</param>
        /// <returns>
        /// true:Tracking
        /// false:Off or ON
        /// </returns>
        protected bool IsSwitchAnalysis(ParamDef switchId)
        {
            // True only when the switch parameter equals MkrStatList.Analysis; any other value
            // gives false.
            if (paramLib.GetParamValue(switchId) != (int)MkrStatList.Analysis)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// オブジェクトの表示非表示
        /// </summary>
        /// <param name="obj">表示する・非表示にするオブジェクト</param>
        /// <param name="setval">
        /// true:表示
        /// false:非表示
        /// </param>
        protected void SetObjectEnable(GraphObjectBase[] obj, bool setval)
        {
            // A null array or a null element throws on access, because nothing here checks for
            // null.
            for(int i = 0; i < obj.Length; i++)
            {
                SetObjectEnable(obj[i], setval);
            }
        }

        /// <summary>
        /// オブジェクトの表示非表示
        /// </summary>
        /// <param name="obj">表示する・非表示にするオブジェクト</param>
        /// <param name="setval">
        /// true:表示
        /// false:非表示
        /// </param>
        protected void SetObjectEnable(GraphObjectBase obj, bool setval)
        {
            obj.Enabled = setval;
            return;
        }

        /// <summary>
        /// 座標値にXOffsetとYTopOffsetを足す
        /// </summary>
        /// <param name="srcPt">オフセットを足す前の座標値</param>
        /// <returns>オフセットを足した座標値</returns>
        protected System.Drawing.Point AddOffsetPoint(System.Drawing.Point srcPt)
        {
            // Shifts a point by the graph's offsets; for example (10,20) with XOffset 5 and
            // YTopOffset 30 gives (15,50).
            return new System.Drawing.Point(srcPt.X + osaGraph.XOffset, srcPt.Y + osaGraph.YTopOffset);
        }

        /// <summary>
        /// Logで表示している場合のみLog値→Lin値に変換
        /// </summary>
        /// <param name="logval">log値</param>
        /// <returns>計算後の値[log]</returns>
        protected double ConvertLogValIntoLinVal(double logval)
        {
            // When IsLogScale is true, the input comes back unchanged; otherwise it is converted
            // with ConvertLogToLin.
            double ret = logval;

            if (!paramLib.IsLogScale())
            {
                ret = paramLib.ConvertLogToLin(logval);
            }

            return ret;
        }

        /// <summary>
        /// 波長,レベルデータを座標変換して配列に格納する
        /// </summary>
        /// <param name="marker">表示しているマーカー配列</param>
        /// <param name="data">データ</param>
        /// <param name="peakCount">ピーク数</param>
        protected void DataIsConvertedIntoCoordinates(GraphObjectBase[] marker, PointData[] data, int peakCount)
        {
            // Both marker and data must hold at least peakCount entries, because each index below
            // peakCount is read from both arrays.
            long traceDataCnt = peakCount;
            System.Drawing.Point[] pt = new System.Drawing.Point[traceDataCnt];
            double max = osaGraph.Ymax;
            double min = osaGraph.Ymin;
            double xmax = osaGraph.Xmax;
            double xmin = osaGraph.Xmin;
            double level = 0.0;
            double wave = 0.0;
            // 座標値に変換
            for (int cnt = 0; cnt < traceDataCnt; cnt++)
            {
                wave = data[cnt].WaveLength;
                level = data[cnt].Level;
                // A level below -999 hides that marker and skips it, so no point is computed for
                // it.
                if (level < -999)
                {
                    marker[cnt].Enabled = false;
                    continue;
                }

                // y軸最大最小値比較
                if (level >= max)
                {
                    level = max;
                }
                else if (level <= min)
                {
                    level = min;
                }

                // x軸最大最小値比較
                if (wave <= xmin)
                {
                    wave = xmin;
                }
                else if (wave >= xmax)
                {
                    wave = xmax;
                }

                pt[cnt] = osaGraph.DataConvert(wave, level);

                // 表示データ配列に格納
                if (marker[cnt] is ShapeObject2D)
                {
                    ((ShapeObject2D)marker[cnt]).SetPointData(pt[cnt], MarkerShape.TRIANGLE_UP);
                }
                else if (marker[cnt] is MkrObject)
                {
                    ((MkrObject)marker[cnt]).SetPointData(pt[cnt], OsaMarkerShape.Square);
                }

                marker[cnt].Enabled = true;
            }
        }

        /// <summary>
        /// 波長,レベルデータを座標変換して配列に格納する
        /// </summary>
        /// <param name="line">表示しているラインデータ</param>
        /// <param name="data">データ</param>
        /// <param name="dataCount">データ数</param>
        protected void DataIsConvertedIntoCoordinates(LineObject line, PointData[] data, int dataCount)
        {
            // Holds the clipped samples, the pixel-fill points and one trailing point, and has
            // room for dataCount + 582 entries; the loop writes without any bounds check.
            System.Drawing.Point[] pt = new System.Drawing.Point[dataCount + 581L + 1L];

            double tmpY = osaGraph.Ymax;
            double tmpYmin = osaGraph.Ymin;
            double tmpXmax = osaGraph.Xmax;
            double tmpXmin = osaGraph.Xmin;

            double tmpX1 = 0;
            double tmpY1 = 0;
            double tmpX2 = 0;
            double tmpY2 = 0;
            bool useX2_Y2_Flg = false;
            bool bRightEdgeFlag = false;
            int newDataCount = 0;
            int addNum = 0;
            // Short-circuit evaluation means data[0] is read only when dataCount > 0. Checking the
            // first and last wavelengths against the axis assumes the data is sorted by ascending
            // wavelength; a trace lying wholly outside [Xmin, Xmax] hides the line.
            if ((dataCount <= 0) || (tmpXmax < data[0].WaveLength) || (data[dataCount - 1].WaveLength < tmpXmin))
            {
                /* データがおかしい */
                line.Enabled = false;
                return;
            }

            for (int cnt = 0; cnt < dataCount; cnt++)
            {
                tmpX1 = data[cnt].WaveLength;
                tmpY1 = data[cnt].Level;

                // On the last sample this branch is skipped, so tmpX2 and tmpY2 keep the previous
                // iteration's values and no fill points are added after it.
                if (cnt + 1 < dataCount)
                {
                    tmpX2 = data[cnt + 1].WaveLength;
                    tmpY2 = data[cnt + 1].Level;
                    useX2_Y2_Flg = true;
                }

                // A segment whose both ends lie left of Xmin adds nothing; the scan goes on to the
                // next sample.
                if ((tmpX1 < tmpXmin) && (tmpX2 < tmpXmin))
                {
                    /* 範囲外 */
                    continue;
                }

                // Because the data ascends, once a start point passes Xmax no later sample can be
                // visible.
                if (tmpXmax < tmpX1)
                {
                    /* 範囲外 それ以上は調べない */
                    break;
                }

                // Left clip: the start is moved to Xmin, with its Y taken from GetYOnLine on the
                // segment. This runs before the right clip, so a segment spanning the whole axis
                // is clipped at both ends using the already-moved start.
                if ((tmpX1 <= tmpXmin) && (tmpXmin <= tmpX2))
                {
                    /* 始点 = X1 */
                    tmpY1 = osaGraph.GetYOnLine(tmpX1, tmpY1, tmpX2, tmpY2, tmpXmin);
                    tmpX1 = tmpXmin;
                }

                // Right clip: the end is moved to Xmax and the edge flag is set, so the end point
                // is stored and the loop stops after this segment.
                if ((tmpX1 <= tmpXmax) && (tmpXmax <= tmpX2))
                {
                    /* 終点 = X2 */
                    tmpY2 = osaGraph.GetYOnLine(tmpX1, tmpY1, tmpX2, tmpY2, tmpXmax);
                    tmpX2 = tmpXmax;

                    bRightEdgeFlag = true;
                }

                /* ピクセルへ変換した座標値に変換 */
                pt[newDataCount].X = osaGraph.DataConvertX(tmpX1);
                // Ymax and Ymin are passed with the level so GetTraceDataInScale can fit it to the
                // vertical range before DataConvertY turns it into a pixel.
                pt[newDataCount].Y = osaGraph.DataConvertY(osaGraph.GetTraceDataInScale(tmpY1, tmpY, tmpYmin));

                ++newDataCount;

                if (useX2_Y2_Flg)
                {
                    /* 終点を線分で補完 ピクセルの端点も含む */
                    useX2_Y2_Flg = false;
                    // Adds one point per whole pixel column strictly between the two ends. For
                    // example, if X1 maps to pixel 100 and X2 to pixel 104, addNum is 3 and
                    // addDiff is a quarter of the span, so points are placed at 1/4, 2/4 and 3/4
                    // of the way. Adjacent or equal pixels give addNum 0 or less, so no points are
                    // added.
                    addNum = osaGraph.DataConvertX(tmpX2) - osaGraph.DataConvertX(tmpX1) - 1; // X1,X2の補完数
                    double addDiff = (tmpX2 - tmpX1) / (addNum + 1);
                    for (int addCount = 0; addCount < addNum; addCount++)
                    {
                        double useX = tmpX1 + (addDiff * (addCount + 1));
                        double useY = osaGraph.GetYOnLine(tmpX1, tmpY1, tmpX2, tmpY2, useX);

                        pt[newDataCount].X = osaGraph.DataConvertX(useX);
                        pt[newDataCount].Y = osaGraph.DataConvertY(osaGraph.GetTraceDataInScale(useY, tmpY, tmpYmin));

                        ++newDataCount;
                    }
                }

                // The end point is written only for the segment that crosses Xmax; for other
                // segments the next iteration's start point serves as the end.
                if (bRightEdgeFlag)
                {
                    /* 終点を格納 */
                    pt[newDataCount].X = osaGraph.DataConvertX(tmpX2);
                    pt[newDataCount].Y = osaGraph.DataConvertY(osaGraph.GetTraceDataInScale(tmpY2, tmpY, tmpYmin));

                    ++newDataCount;
                    break;
                }
            }

            // Any exception from the trailing point or SetPointData is caught and discarded, which
            // leaves line.Enabled unchanged.
            try
            {
                /* 終点Xを延長してY値をからコピーで追加 設定主は上で行ってるので安全ん */
                if (newDataCount > 0)
                {
                    // Appends a copy of the last point one pixel to the right with the same Y, so
                    // the line extends one pixel past its final sample.
                    pt[newDataCount].X = pt[newDataCount - 1].X + 1;
                    pt[newDataCount].Y = pt[newDataCount - 1].Y;
                    newDataCount++;
                }
                /* 格納 */
                line.SetPointData(pt, newDataCount);

                line.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 文字情報としてBandwidthの波長もしくは、周波数の値を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="dValue">値[nm]</param>
        /// <param name="unit">単位文字</param>
        /// <returns>文字情報</returns>
        protected string GetWlFreqStr(bool bValid, double dValue, ref string unit)
        {
            // A marker-unit value of 0 selects wavelength in nm; any other value takes the
            // frequency branch.
            bool bWlFlag = (paramLib.GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == 0) ? true : false;
            string stmp = string.Empty;
            if (bValid)
            {
                if (bWlFlag)
                {
                    stmp = MeasureResultBase.GetStringValue(dValue, 3);

                    unit = "nm";
                }
                else
                {
                    // The value is treated as a wavelength in nm and converted to frequency in
                    // THz.
                    double tmpFreq = paramLib.ConvertWlToFreq(dValue);
                    // A converted frequency of 1000 or more is passed to GetStringValue as
                    // double.MinValue instead of the computed number.
                    if (tmpFreq >= 1000)
                    {
                        tmpFreq = double.MinValue;
                    }

                    stmp = MeasureResultBase.GetStringValue(tmpFreq, 4);

                    unit = "THz";
                }
            }
            else
            {
                // An invalid value returns an asterisk placeholder shaped like the field, with the
                // unit of the current display mode.
                if (bWlFlag)
                {
                    stmp = "* ***.***";
                    unit = "nm";
                }
                else
                {
                    stmp = "** ***.*** *";
                    unit = "THz";
                }
            }
            return stmp;
        }

        /// <summary>
        /// 文字情報としてBandwidthの波長もしくは、周波数の値を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="dCenter">中心値[nm]</param>
        /// <param name="dWidth">幅[nm]</param>
        /// <param name="unit">単位文字</param>
        /// <returns>文字情報</returns>
        protected string GetWlFreqStr(bool bValid, double dCenter, double dWidth, ref string unit)
        {
            bool bWlFlag = (paramLib.GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == 0) ? true : false;
            string stmp = string.Empty;
            if (bValid)
            {
                // The band edges are computed in decimal to avoid binary rounding. For example,
                // center 1550 and width 0.2 give 1549.9 and 1550.1.
                double tmpWl1 = (double)((decimal)dCenter - (decimal)dWidth / 2);
                double tmpWl2 = (double)((decimal)dCenter + (decimal)dWidth / 2);

                if (bWlFlag)
                {
                    // The width is recomputed from the edges in decimal, so the example above
                    // shows 0.2 nm rather than a value off in the last binary digits.
                    stmp = MeasureResultBase.GetStringValue((double)((decimal)tmpWl2 - (decimal)tmpWl1), 3);

                    unit = "nm";
                }
                else
                {
                    double tmpFreq1 = paramLib.ConvertWlToFreq(tmpWl1);
                    double tmpFreq2 = paramLib.ConvertWlToFreq(tmpWl2);

                    double tmpWidth = double.MinValue;

                    // The frequency width is computed only when both edge frequencies are below
                    // 1000; otherwise double.MinValue is formatted.
                    if ((tmpFreq1 < 1000) && (tmpFreq2 < 1000))
                    {
                        // The width is the frequency of the lower-wavelength edge minus that of
                        // the higher-wavelength edge, computed in decimal.
                        tmpWidth = (double)((decimal)tmpFreq1 - (decimal)tmpFreq2);
                    }

                    stmp = MeasureResultBase.GetStringValue(tmpWidth, 4);

                    unit = "THz";
                }
            }
            else
            {
                if (bWlFlag)
                {
                    stmp = "* ***.***";
                    unit = "nm";
                }
                else
                {
                    stmp = "** ***.*** *";
                    unit = "THz";
                }
            }
            return stmp;
        }

        /// <summary>
        /// 文字情報としてマーカー間差分の波長もしくは、周波数の値を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="dLeftValue">左側マーカー値[nm]</param>
        /// <param name="dRightValue">右側マーカー値[nm]</param>
        /// <param name="unit">単位文字</param>
        /// <returns>文字情報</returns>
        protected string GetWlFreqStrDeltaLambda(bool bValid, double dLeftValue, double dRightValue, ref string unit)
        {
            // Only a unit value of exactly 1 takes the direct frequency-difference path here.
            bool bFreqFlag = (paramLib.GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == 1) ? true : false;
            string stmp = string.Empty;

            if (bValid && bFreqFlag)
            {
                // Each marker is converted to frequency separately and the results are subtracted
                // (left minus right). This differs from converting the wavelength difference,
                // because the conversion is not applied to a difference.
                stmp = MeasureResultBase.GetStringValue(paramLib.ConvertWlToFreq(dLeftValue) - paramLib.ConvertWlToFreq(dRightValue), 4);
                unit = "THz";
            }
            else
            {
                // In wavelength mode this formats right minus left in nm. For a unit value other
                // than 0 or 1, GetWlFreqStr takes its frequency branch and converts that
                // difference as if it were a wavelength. When bValid is false, the result is the
                // placeholder of the current mode.
                stmp = GetWlFreqStr(bValid, dRightValue - dLeftValue, ref unit);
            }
            return stmp;
        }

        /// <summary>
        /// 文字情報として測定点数を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="spectrumNumber">測定点数</param>
        /// <returns>文字情報</returns>
        protected string GetNStr(bool bValid, int spectrumNumber)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // The "#0" format always prints at least one digit and no decimals, so 0 prints as
                // "0".
                stmp = spectrumNumber.ToString("#0");
            }
            else
            {
                stmp = "**";
            }
            return stmp;
        }

        /// <summary>
        /// 文字情報としてdelta levelを取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="deltaLevel">差分レベル[dB]</param>
        /// <param name="unit">単位文字列</param>
        /// <returns>文字情報</returns>
        protected string GetDeltaLevelStr(bool bValid, double deltaLevel, ref string unit)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // Rounds to two decimals with at least one integer digit; for example -3.456 gives
                // "-3.46". The unit is set to dB in both branches.
                stmp = deltaLevel.ToString("##0.00");
            }
            else
            {
                stmp = "***.**";
            }

            unit = "dB";
            return stmp;
        }

        /// <summary>
        /// 文字情報としてsigmaを取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="sigma">Sigma</param>
        /// <returns>文字情報</returns>
        protected string GetSigmaStr(bool bValid, double sigma)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // Rounds to three decimals; for example 0.12345 gives "0.123".
                stmp = sigma.ToString("##0.000");
            }
            else
            {
                stmp = "***.***";
            }
            return stmp;
        }

        /// <summary>
        /// 文字情報としてMeasure Power(Ref)を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="measurePower">測定したパワー[dBm]</param>
        /// <param name="unit">単位結果</param>
        /// <returns>文字情報</returns>
        protected string GetMeasPowerRefStr(bool bValid, double measurePower, ref string unit)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // Rounds to two decimals; the unit is dBm whether or not the value is valid.
                stmp = measurePower.ToString("#0.00");
            }
            else
            {
                stmp = "**.**";
            }

            unit = "dBm";
            return stmp;
        }

        /// <summary>
        /// 文字情報としてMeasure Power(Lin)を取得
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="linVal">リニア値</param>
        /// <param name="unit">単位文字</param>
        /// <returns>文字情報</returns>
        protected string GetMeasPowerLinStr(bool bValid, double linVal, ref string unit)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // Formats the raw number with three decimals and a fixed unit of W, applying no
                // prefix scaling.
                stmp = linVal.ToString("##0.000");
            }
            else
            {
                stmp = "***.***";
            }

            unit = "W";
            return stmp;
        }
        
        
        /// <summary>
        /// 文字情報として数値を取得する W系の単位に対応
        /// </summary>
        /// <param name="bValid">true:対象の値がValid</param>
        /// <param name="linVal">リニア値(W固定)</param>
        /// <param name="nIntReso">桁数(整数部分)</param>
        /// <param name="nDecimalReso">桁数(小数部分)</param>
        /// <param name="unit">単位を格納</param>
        /// <returns>文字情報</returns>
        protected string GetStringValueW(bool bValid, double linVal, int nIntReso, int nDecimalReso, out string unit)
        {
            string stmp = string.Empty;
            if (bValid)
            {
                // When valid, MeasureResultBase chooses the unit string and nIntReso is not used.
                stmp = MeasureResultBase.GetStringValueW(linVal, nDecimalReso, out unit);
            }
            else
            {
                // When invalid, int.MinValue is formatted with the requested integer and decimal
                // digit counts, and the unit is fixed to W.
                stmp = MeasureResultBase.GetStringValue(int.MinValue, nIntReso, nDecimalReso);
                
                unit = "W";
            }
            return stmp;
        }
        #endregion

        #region private 静的メソッド

        #endregion

        #region private メソッド

        #endregion
        #endregion

    }
}
