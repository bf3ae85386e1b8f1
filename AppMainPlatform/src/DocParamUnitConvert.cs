/*
 * Holds one numeric level in several units at once: m_ValueArray keeps a long for each unit at
 * that unit's resolution from m_ResoArray, and reads return the entry picked by the linked list
 * parameter's Value. Entry 0 is the reference. A value set in any unit is converted to entry 0
 * first and then from entry 0 to every other entry, and saving and recalling use entry 0 alone.
 * Initialization allocates the arrays before the copying setters run, fills the table from the
 * default and subscribes to the list and impedance parameters. An impedance change reassigns
 * BaseValue, which recomputes the table and sends it again as an ARRAY update.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace AppMainPlatform
{
	/// <summary>
	/// Documentation unit parameters are registered to notify
	/// </summary>
    public class DocParamUnitConvert : DocParamNum
    {
        /// <summary>
        /// Resolution, unit text and value for each unit, all indexed by the list parameter's
        /// selection; index 0 is the reference unit that every conversion passes through.
        /// </summary>
        private long[] m_ResoArray;
        private string[] m_UnitArray;
        private long[] m_ValueArray;
        /// <summary>
        /// m_Param picks the unit; m_InpedanceParam is used here only to trigger
        /// OnInpedanceChanged.
        /// </summary>
        private DocParamList m_Param;
        private DocParamList m_InpedanceParam;

        /// <summary>
        /// 親のリストの選択インデックスを取得
        /// </summary>
        public int ParamIndex
        {
            get
            {
                if(Param != null)
                {
                    // The list's selected value is used directly as an array index, so it must
                    // stay within the allocated entries.
                    return (int)Param.Value;
                }
                return 0;
            }
        }
        /// <summary>
        /// Max値を取得(単位に変換)
        /// </summary>
        public override long Max
        {
            get
            {
                // m_Max is kept in the reference unit and converted on each read, so the limit
                // follows the selected unit.
                return (long)GetUnitValue(m_Max);
            }
        }
        /// <summary>
        /// Min値を取得(単位に変換)
        /// </summary>
        public override long Min
        {
            get
            {
                return (long)GetUnitValue(m_Min);
            }
        }
        /// <summary>
        /// 解像度を取得
        /// </summary>
        public override long Resolution
        {
            get
            {
                // With no arrays allocated, the resolution is 1 and the unit is the empty string.
                if (m_ResoArray != null)
                {
                    return m_ResoArray[ParamIndex];
                    
                }
                return 1;
            }
        }
        /// <summary>
        /// 単位を取得
        /// </summary>
        public override string Unit
        {
            get
            {
                if (m_UnitArray != null)
                {
                    return m_UnitArray[ParamIndex];
                }
                return "";
            }
        }

        /// <summary>
        /// 単位の配列を設定または取得
        /// </summary>
        public string[] ParamUnitArray
        {
            get
            {
                return m_UnitArray;
            }
            set
            {
                // Copies exactly seven entries into the existing array, so m_UnitArray must
                // already be allocated and value must hold at least seven entries; the caller's
                // array itself is not kept.
                for (int i = 0; i < 7; ++i)
                {
                    m_UnitArray[i] = value[i];
                }
            }
        }
        /// <summary>
        /// 単位解像度の配列を設定または取得
        /// </summary>
        public long[] ParamResoArray
        {
            get
            {
                return m_ResoArray;
            }
            set
            {
                // Copies seven entries into the existing array through CopyArray, with the same
                // size requirement as ParamUnitArray.
                CopyArray(value, m_ResoArray);
            }
        }
        /// <summary>
        /// 単位値の配列を設定または取得
        /// </summary>
        public long[] ParamValueArray
        {
            get
            {
                return m_ValueArray;
            }
            set
            {
                CopyArray(value, m_ValueArray);
            }
        }
        

        /// <summary>
        /// Paramをセット
        /// </summary>
        public override DocParamList Param
        {
            get
            {
                return m_Param;
            }
            set
            {
                m_Param = value;
            }
        }

        /// <summary>
        /// BaseValueを取得または設定
        /// </summary>
        public override object BaseValue
        {
            get
            {
                if (m_ValueArray != null)
                {
                    // Returns the entry for the selected unit, boxed; it is null only before the
                    // array exists.
                    return m_ValueArray[ParamIndex];
                }
                return null;
            }
            set
            {
                if (BaseValue != value || (BaseValue == value && SameSet))
                {
                    // A before-delegate returning false cancels the whole change, including the
                    // notification and the after-delegates.
                    if (!this.EnableDelegate || (this.EnableDelegate && this.DoBeforeDelegates(value)))
                    {
                        if (EnableValueChange)
                        {
                            // Writes the new value into the selected slot and converts it into
                            // every other slot.
                            this.SetUnitArray(value);
                        }
                        if (EnableNotifyChanged)
                        {
                            UnitArray ary = new UnitArray();
                            // The UnitArray refers to m_ValueArray itself, so the document update
                            // carries the whole table.
                            ary.Array = m_ValueArray;
                            ary.ParamProperty = TargetProperty.VALUE;
                            this.UpdateDocumentParam(TargetProperty.ARRAY, ary);
                        }
                        if (this.EnableDelegate)
                        {
                            this.DoAfterDelegates();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 最小値を設定、取得する
        /// </summary>
        public override object ObjMin
        {
            get
            {
                return GetUnitValue(m_Min);
            }
            set
            {
                // Setting takes a long in the reference unit, while the getter returns the value
                // converted to the selected unit.
                Min = (long)value;
            }
        }

        /// <summary>
        /// 最大値を設定、取得する
        /// </summary>
        public override object ObjMax
        {
            get
            {
                return GetUnitValue(m_Max);
            }
            set
            {
                Max = (long)value;
            }
        }

        #region コンストラクタ

        /// <summary>
        /// Documentation に登録され、通知される DigitNum #パラメータ
        /// </summary>
        public DocParamUnitConvert(long Id, string savetitle, bool save, bool powerdownsave)
            : base(Id, savetitle, save, powerdownsave)
        {
        }

        /// <summary>
        /// Documentation に登録され、通知される DigitNum #パラメータ
        /// 
        /// プリセットレベルも設定
        /// </summary>
		public DocParamUnitConvert(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
            : base(Id, savetitle, save, powerdownsave,inilevel)
		{
		}
        #endregion

        #region パラメータ初期化

        /// <summary>
        /// 単位付き数値（表示のみ）
        /// </summary>
        /// <param name="title">表示タイトル文字</param>
        /// <param name="sameset">再通知フラグ</param>
        /// <param name="defval">デフォルト値</param>
        /// <param name="unit">単位表示</param>
        public override void ParameterSetUnitDisp(string title, bool sameset, long defval, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            //初期化
            m_ResoArray = new long[7];
            // The arrays are allocated before ParamResoArray and ParamUnitArray run, because those
            // setters copy into existing arrays.
            m_UnitArray = new string[7];
            m_ValueArray = new long[7];
            // This variant only displays the value, so the range is zero.
            Max = 0;
            Min = 0;
            ParamResoArray = reso;
            ParamUnitArray = unit;
            // The cast throws InvalidCastException when param is not a DocParamList.
            m_Param = (DocParamList)param;
            m_InpedanceParam = (DocParamList)inpedance;
            // The base initializer gets only entry 0's resolution and unit.
            base.ParameterSetNumDisp(title, sameset, defval, reso[0],unit[0]);

            // SetDefaultValue reads BaseDefault, so it follows the base initializer; it also
            // replaces the seven-slot value array with one slot per list choice.
            SetDefaultValue();


            // Register for notification
            m_Param.AddAfterNotification(new AfterFuncDelegate(OnListParamChanged));
            // The list subscription fires on a unit selection change, this one on an impedance
            // change.
            m_InpedanceParam.AddAfterNotification(new AfterFuncDelegate(OnInpedanceChanged));
        }

        /// <summary>
        /// 単位付き数値（表示のみ）
        /// </summary>
        /// <param name="title">表示タイトル文字</param>
        /// <param name="sameset">再通知フラグ</param>
        /// <param name="defval">デフォルト値</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="unit">単位表示</param>
        public override void ParameterSetUnitVal(string title, bool sameset, long defval, long min, long max, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            //初期化
            m_ResoArray = new long[7];
            m_UnitArray = new string[7];
            m_ValueArray = new long[7];
            // The limits are stored in the reference unit; Max and Min convert them on each read.
            m_Min = min;
            m_Max = max;
            ParamResoArray = reso;
            ParamUnitArray = unit;
            m_Param = (DocParamList)param;
            m_InpedanceParam = (DocParamList)inpedance;
            base.ParameterSetUnitVal(title, sameset, defval, min, max, reso, unit, param, inpedance);
            UnitConvert convert = new UnitConvert(m_InpedanceParam);
            SetDefaultValue();

            // Register for notification
            m_Param.AddAfterNotification(new AfterFuncDelegate(OnListParamChanged));
            m_InpedanceParam.AddAfterNotification(new AfterFuncDelegate(OnInpedanceChanged));
        }

        /// <summary>
        /// BindValuesにデフォルト値を設定
        /// </summary>
        /// <param name="newvalue"></param>
        protected virtual void SetDefaultValue()
        {
            if (m_Param == null)
            {
                return;
            }

            // One slot for each list index from 0 through m_Param.Max.
            m_ValueArray = new long[m_Param.Max + 1];
            m_ValueArray[0] = (long)BaseDefault;

            for (int i = 1; i <= (int)m_Param.Max; ++i)
            {
                // Pairs involving V go through double and truncate when scaled: a default of -300
                // at resolution 10 is -30.0 in unit 0, and the converted result times
                // m_ResoArray[i] is cut toward zero.
                if (m_UnitArray[0] == "V" || m_UnitArray[i] == "V")
                {
                    double fValue = UnitConvert.Convert(m_UnitArray[0], m_UnitArray[i], (long)BaseDefault / (double)m_ResoArray[0]);
                    m_ValueArray[i] = (long)(fValue * m_ResoArray[i]);
                }
                else
                {
                    // Other pairs stay integral: the default is rescaled to a resolution of 1000,
                    // converted, then rescaled to the target slot's resolution.
                    long value = UnitConvert.GetIntValue((long)BaseDefault, m_ResoArray[0], 1000);
                    value = UnitConvert.Convert(m_UnitArray[0], m_UnitArray[i], value);
                    m_ValueArray[i] = UnitConvert.GetIntValue(value, 1000, m_ResoArray[i]);
                }
            }
        }

        /// <summary>
        /// 各モジュール AMP / BUFFなどのオブジェクトのプリセットで値を設定する
        /// モジュールタイプの生成報告時に実行
        /// プリセットの値はバッファに設定する
        /// </summary>
        /// <param name="dataSet">読み込んだXMLデータ(プリセットデータ)</param>
        /// <returns>設定失敗時falseを返す</returns>
        public override bool PresetInitialize()
        {
            if (SaIniLevel >= IniLevel.FORWARD)
            {
                // The table is rebuilt only for preset levels of FORWARD and above; the method
                // returns true in every case.
                SetDefaultValue();
            }

            return true;
        }

        /// <summary>
        /// セッティングファイルからの復帰
        /// </summary>
        /// <param name="xmlelm">指定されたタグ</param>
        /// <returns>常に復帰する</returns>
        public override bool RecallParameter(string Name, string Val)
        {

            if (Val != null && IsNumericValue(Val))
            {
                // The recalled text must parse as Int64; it is the reference-unit value that
                // SavePrameter writes.
                long value = Int64.Parse(Val);
                PreSave = BaseValue;

                object tempBaseDefault = BaseDefault;
                // BaseDefault is swapped in only so that SetDefaultValue rebuilds the table from
                // the recalled value, then it is restored, so the default itself stays unchanged.
                BaseDefault = value;
                SetDefaultValue();
                BaseDefault = tempBaseDefault;

                return true;
            }
            return false;
        }

        /// <summary>
        /// 本体のパラメータをそのまま保存する
        /// </summary>
        /// <param name="writer">ファイルライタ</param>
        /// <returns></returns>
        public override bool SavePrameter(XmlTextWriter writer, bool SaveType)
        {
            bool ret = false;

            // SaveType true is a normal save gated by Save, and false is a power-down save gated
            // by PowerDownSave; a skipped kind still returns true.
            if (SaveType==true && Save==false)
            {
                return true;
            }
            if (SaveType==false && PowerDownSave==false)
            {
                return true;
            }
            if (BaseValue != null)
            {
                // Entry 0 is written whichever unit is selected, which is the form RecallParameter
                // reads back.
                writer.WriteStartElement("Attribute");
                writer.WriteAttributeString("Name", strSaveTitle);
                //文字列として取得
                writer.WriteAttributeString("Value", m_ValueArray[0].ToString());
                writer.WriteEndElement();
                ret = true;
            }
            return ret;
        }
        #endregion

        #region 拡張メソッド

        /// <summary>
        /// 単位テーブルを配列に一気にセットする
        /// </summary>
        /// <param name="newvalue">此処の数値にValueArrayの値を全部入れる</param>
        protected virtual void SetUnitArray(object newvalue)
        {
            int paramIndex = ParamIndex;

            double dValue;
            long lValue;
            double dAdjust;
            double dNewValue = 0;
            long nNewValue = 0;

            // newvalue is in the selected unit at its resolution; dValue is the same value in real
            // units, e.g. 1500 at resolution 1000 gives 1.5.
            lValue = (long)newvalue;
            dValue = (long)newvalue / (double)m_ResoArray[paramIndex];
            m_ValueArray[paramIndex] = (long)newvalue;
            // 最初計算すべき値を得る
            switch (paramIndex)
            {
                // 最大値には入る値なら
                case 0:				// dBmの場合
                    // The selected unit is the reference unit, so no conversion is needed.
                    nNewValue = lValue;
                    dNewValue = dValue;
                    break;
                
                // 他パラメータの値を全部dBmに換算する
                case (int)(AmpParameterType.dB):
                case (int)(AmpParameterType.V):
                    // The integer conversion has no W or V branch, so these go through a double.
                    dNewValue = UnitConvert.Convert(m_UnitArray[paramIndex], m_UnitArray[0], dValue);
                    // Rounds half away from zero: -3.25 at resolution 10 gives -32.5 and is stored
                    // as -33.
                    nNewValue = (long)Math.Round(dNewValue * m_ResoArray[0], MidpointRounding.AwayFromZero);
                    break;
                default:
                    // The remaining units use integer conversion, rounded at one extra digit by
                    // ConvertIntdBmRound.
                    nNewValue = ConvertIntdBmRound(m_UnitArray[paramIndex], m_UnitArray[0], lValue);
                    dNewValue = (double)nNewValue / m_ResoArray[0];
                    break;
            } 
            // The reference entry is set here, and the loop below converts every remaining slot
            // from nNewValue or dNewValue.
            m_ValueArray[0] = nNewValue;

            // 2. Converted from the maximum value dBmに the
            for (int i = 0; i <= (int)Param.Max; ++i)
            {
                // 変更点以外と最大値以外の
                if (i != paramIndex && i != 0)
                {
                    // Vの通常計算
                    if (m_UnitArray[i] == "V")
                    {
                        dAdjust = UnitConvert.Convert(m_UnitArray[0], m_UnitArray[i], dNewValue);
                        // 四捨五入ノ計算
                        double fHalfResolution = 1.0 / (m_ResoArray[i] * 2.0);
                        // Adds half a resolution step before the truncating cast: at resolution
                        // 1000, 1.23456 becomes 1.23506 and is stored as 1235, and -1.23456
                        // becomes -1235.
                        dAdjust += (dAdjust > 0) ? fHalfResolution : -fHalfResolution;
                        m_ValueArray[i] = (long)(dAdjust * m_ResoArray[i]);
                    }
                    else
                    {
                        // Non-V slots are derived from the integer reference value.
                        m_ValueArray[i] = ConvertIntdBmRound(m_UnitArray[0], m_UnitArray[i], nNewValue);
                    }
                }
            }
        }
        /// <summary>
        /// 単位付き数値
        /// </summary>
        /// <param name="unitaray"></param>
        public virtual void SetArray(UnitArray unitaray)
        {
            UnitArray ary = unitaray;
            TargetProperty prop = unitaray.ParamProperty;
            switch (prop)
            {
                case TargetProperty.VALUE:
                    // Gated the same way as the BaseValue setter.
                    if (!this.EnableDelegate || (this.EnableDelegate && this.DoBeforeDelegates(unitaray)))
                    {
                        if (EnableValueChange)
                        {
                            // Copies the incoming seven entries as given; SetUnitArray does not
                            // run here, so the entries are not converted into one another.
                            this.ParamValueArray = unitaray.Array;
                        }
                        if (EnableNotifyChanged)
                        {
                            this.OnParameterValueChanged(unitaray);
                        }
                        if (this.EnableDelegate)
                        {
                            this.DoAfterDelegates();
                        }
                    }
                    break;

                case TargetProperty.RESOLUTION:
                    this.ParamResoArray = unitaray.Array;
                    break;
            }
            // Every property, including those with no case above, is forwarded to the document.
            this.UpdateDocumentParam(TargetProperty.ARRAY, ary);
        }
        #endregion

        #region ハンドラ
        /// <summary>
        /// ListParamの値が変更があるとコールされる
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="newvalue">新規値</param>
        protected virtual void OnListParamChanged(long id, object newvalue)
        {
        }

        /// <summary>
        /// ListParamの値が変更があるとコールされる
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="newvalue">新規値</param>
        protected virtual void OnInpedanceChanged(long id, object newvalue)
        {
            // Starts from the stored entry; the cases below replace it with a value derived from
            // Value.
            object disp = BaseValue;
            if(ParamIndex == (int)AmpParameterType.VSWR8Y ||
                ParamIndex == (int)AmpParameterType.VSWR4Y ||
                ParamIndex == (int)AmpParameterType.V ||
                ParamIndex == (int)AmpParameterType.dBV)
            {
                
                // For these units the value is rebuilt through GetUnitValue instead of being taken
                // from the table.
                disp = GetUnitValue(Value);
                
            }
            // Converts from unit 0 into entry 3 with the same half-step rounding as GetUnitValue.
            if (ParamIndex == (int)AmpParameterType.dBmV)
            {
                // 1/1000で単位を入れた値をdbmに変換
                double dBase = (double)Value / (double)ParamResoArray[0];

                // 単位を他に変換
                double fAdjust = UnitConvert.Convert(ParamUnitArray[0], ParamUnitArray[3], dBase);

                // 四捨五入ノ計算
                double halfResolution = 1.0 / (ParamResoArray[3] * 2.0);
                fAdjust += (fAdjust > 0) ? halfResolution : -halfResolution;

                // 解像度に直す
                disp = (long)(fAdjust * ParamResoArray[3]);
            }
            // Reassigning runs SetUnitArray and the ARRAY update, so every other unit is
            // recomputed from this one.
            BaseValue = disp;
        }

        #endregion

        #region 補助メソッド
        /// <summary>
        /// 配列の値をコピーします
        /// </summary>
        /// <param name="src">コピー元</param>
        /// <param name="des">コピー先</param>
        protected void CopyArray(long[] src, long[] des)
        {
            // The count is fixed at seven, so both arrays need at least seven entries or an
            // IndexOutOfRangeException is thrown.
            for (int i = 0; i < 7; ++i)
            {
                des[i] = src[i];
            }
        }

        /// <summary>
        /// 値を単位に合わせて取得
        /// </summary>
        /// <param name="DBMValue">dBm表記に換算した時の値</param>
        /// <returns>変換した値</returns>
        protected virtual object GetUnitValue(long DBMValue)
        {
            // Converts a reference-unit value to the selected unit; with the dBm slot selected,
            // the value is returned unchanged.
            long retValue = DBMValue;
            string sSrc = m_UnitArray[(int)AmpParameterType.dBm];
            string sDes = m_UnitArray[ParamIndex];
            long nSrc = m_ResoArray[(int)AmpParameterType.dBm];
            long nDes = 1000;

            // Vの時は通常の単位変換(小数点以下の切り捨て処理がないので)
            if (ParamIndex == (int)AmpParameterType.dBmV)//==3
            {
                // Goes through double with half-step rounding, like the V slots in SetUnitArray.
                double fValue = ((double)DBMValue / nSrc);
                fValue = UnitConvert.Convert(sSrc, sDes, fValue);
                // 四捨五入ノ計算
                double halfResolution = 1.0 / (m_ResoArray[ParamIndex] * 2.0);
                fValue += (fValue > 0) ? halfResolution : -halfResolution;
                retValue = (long)(fValue * m_ResoArray[ParamIndex]);
            }
            else if (ParamIndex != (int)AmpParameterType.dBm)
            {
                // Uses the integer path through a resolution of 1000, as SetDefaultValue does.
                retValue = UnitConvert.GetIntValue(DBMValue, nSrc, nDes);
                retValue = UnitConvert.GetIntValue(UnitConvert.Convert(sSrc, sDes, retValue), nDes, m_ResoArray[ParamIndex]);
            }

            return retValue;
        }

        /// <summary>
        /// クエリー送信値を取得
        /// </summary>
        /// <returns></returns>
        public override string[] GetQryString()
        {
            string[] retString = new string[1];
            double iTemp;
            double resolution;
            
            // For dBmV the divisor shrinks by 1,000,000, so BaseValue 1500 at resolution 1000 is
            // sent as 1500000 instead of 1.5.
            if(ParamIndex == (long)AmpParameterType.dBmV)
            {
                resolution = (Resolution / (double)1000000);
            }
            else
            {
                resolution = Resolution;
            }
            iTemp = (long)BaseValue / resolution;
            // double.ToString() uses the current culture's decimal separator.
            retString[0] = iTemp.ToString();
            return retString;
        }


        /// <summary>
        /// 最大値、最小値と対象の自動調整
        /// ExMeasGroup
        /// パラメータのMaxとMinをセット
        /// 直値が上限値を超えていた時は、Valueレンジ内に値を補正
        /// </summary>
        /// <param name="nMax"></param>
        /// <param name="nMin"></param>
        /// <param name="bAutoValue"></param>
        public override void SetRange(long nMax, long nMin, bool bAutoValue)
        {
            // An unchanged range returns early, with no document update and no log entry.
            if (m_Max == nMax && m_Min == nMin)
            {
                return;
            }

            m_Max = nMax;
            m_Min = nMin;
            // The raw reference-unit limits are pushed to the document.
            this.UpdateDocumentParam(TargetProperty.MAX, m_Max);
            this.UpdateDocumentParam(TargetProperty.MIN, m_Min);

            // Value以外の変更の場合、Valueが変わるので、、、
            if (bAutoValue)
            {
                // The Max and Min getters return converted limits, which match the selected-unit
                // value that BaseValue takes; the RangeCheck result decides which limit it is
                // clamped to.
                object Value = BaseValue;
                RangeErrCode err = RangeCheck(ID, ref Value);
                if (err == RangeErrCode.OutofOverRange)// Value > Max
                {
                    BaseValue = Max;
                }
                else if (err == RangeErrCode.OutofUnderRange)// Value < Min
                {
                    BaseValue = Min;
                }
            }
            // Value here is the inherited property, because the local variable of the same name
            // only exists inside the if-block.
            LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "ID=" + ID.ToString(), "Max=" + m_Max.ToString() + " | Min=" + m_Min + " | Value=" + Value);
        }

        /// <summary>
        /// 四捨五入して整数にします
        /// </summary>
        /// <param name="src">元単位</param>
        /// <param name="des">先単位</param>
        /// <param name="value">値</param>
        /// <returns>変換結果</returns>
        protected long ConvertIntdBmRound(string src, string des, long value)
        {
            // 単位に沿って変換
            long tempValue = (value * 10);
            // The value is scaled by 10 first, so one extra digit survives the integer conversion.
            tempValue = UnitConvert.Convert(src, des, tempValue);
            // 四捨五入の計算
            tempValue += (tempValue > 0) ? 5 : -5;
            // Adding ±5 and then dividing truncates toward zero, which rounds half away from zero:
            // 1235 becomes 124, -1235 becomes -124 and 1234 becomes 123.
            tempValue = tempValue / 10;
            return tempValue;
        }
        #endregion
    }
}
