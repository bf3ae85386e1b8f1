/*
 * Keeps a bounded first-in, first-out store of preformatted SCPI-style error and event reply
 * strings, built from a fixed table of code/message pairs. The constructor fixes that table once
 * as a read-only default list, either all pairs or a requested subset. An optional enable list,
 * null by default, narrows which codes Enqueue accepts and which replies CreateStoreMessage can
 * build. Enqueue turns a code, its message and the command text into a string such as
 * code,"message;command" and stores it, or sets an overflow flag when the queue is at capacity.
 * Dequeue and DequeueAll return the strings oldest first, giving the NoError reply when the queue
 * is empty and the QueueOverflow reply in place of the last entry after an overflow.
 */
using System;
using System.Collections;
using System.Text;
using System.Diagnostics;

namespace AppMainPlatform.Scpi
{
	/// <summary>
	/// 単一SCPIコマンドで書込み/読出可能なエラー/イベントキュークラス
	/// 
	/// </summary>
	public class ErrorEventQueue
	{
		/// <summary>
		/// Upper bound on stored entries, checked by Enqueue. The Queue itself can grow past its
		/// initial capacity, so this count is what keeps the queue bounded.
		/// </summary>
		private int m_MaxCapacity;
		/// <summary>
		/// Holds finished reply strings, not codes, so each text is fixed at Enqueue time using the
		/// enable list in force then.
		/// </summary>
		private Queue m_Queue;
		/// <summary>
		/// Read-only table of the code/message pairs this instance knows, set once by CreateTable.
		/// Enable lists are built only from its entries and share its ErrorEventMessage objects.
		/// </summary>
		private ArrayList m_DefaultList;
		/// <summary>
		/// Null means every entry of m_DefaultList is accepted. Once built, it is a writable list
		/// that CreateStoreMessage searches instead of m_DefaultList.
		/// </summary>
		private ArrayList m_EnableList;
		/// <summary>
		/// Set when Enqueue drops a message because the queue is full. Cleared by Clear, or when
		/// Dequeue takes the last stored entry and reports the overflow in its place.
		/// </summary>
		private bool m_Overflow;

        /// <summary>
		/// 全てのエラー/イベント番号を保存するキューの初期化
		/// </summary>
		/// <param name="capacity">確保するキュー容量</param>
		public ErrorEventQueue( int capacity ) : this( capacity, null )
		{
		}

		/// <summary>
		/// 単一SCPIコマンドで書込み/読出可能なエラー/イベントキュークラスの初期化
		/// </summary>
		/// <param name="capacity">確保するキュー容量</param>
		/// <param name="regErrEvtAry">キューに保存したいエラー/イベント番号</param>
		public ErrorEventQueue( int capacity, ErrorEventCode[] regErrEvtAry )
		{
			// With capacity 0, every accepted Enqueue sets the overflow flag and stores nothing.
			m_MaxCapacity = capacity;
			m_Queue = new Queue( capacity );

			// Must run before any enable-list method, because those methods copy and search
			// m_DefaultList.
			CreateTable( regErrEvtAry );
		}

		/// <summary>
		/// キューとオーバーフローのクリア。
		/// </summary>
		public void Clear()
		{
			// Only the stored entries and any pending overflow are discarded; the default and
			// enable lists stay as they are.
			m_Queue.Clear();
			m_Overflow = false;
		}

		/// <summary>
		/// 蓄積リストをリセットします。
		/// リスト全体の蓄積となります。
		/// </summary>
		public void ResetEnableList()
		{
			// Null restores the whole default list as the filter. An empty list would instead
			// reject every code.
			m_EnableList = null;
		}

		/// <summary>
		/// 蓄積リストを再構築します。
		/// 一部のエラー/イベント番号の蓄積となります。
		/// </summary>
		/// <param name="enableList">設定したいエラー/イベント番号</param>
		/// <returns></returns>
		public bool CreateEnableList( int[] enableList )
		{
			ArrayList newList;
			// Every code must exist in the default list. If any is missing, the method returns
			// false and leaves the current enable list unchanged, even for the codes that were
			// found. Repeated codes in the input become repeated entries.
			if ( !ErrEvtCodeAryToEnableList( out newList, enableList ) )
			{
				return false;
			}
			
			// Replaces the whole filter, so codes not in enableList stop being accepted. That
			// includes NoError and QueueOverflow: without NoError, an empty-queue Dequeue returns
			// an empty string, or 0 in number-only form.
			m_EnableList = newList;
			return true;
		}

		/// <summary>
		/// 蓄積リストに追記します。
		/// 既に追記済みのエラー/イベント番号があっても単一なものへ保たれます。
		/// </summary>
		/// <param name="enableList">追記したいエラー/イベント番号</param>
		/// <returns></returns>
		public bool AddEnableList( int[] enableList )
		{			
			ArrayList newList;
			// Validation happens before any change: one unknown code makes the whole call return
			// false with nothing added.
			if ( !ErrEvtCodeAryToEnableList( out newList, enableList ) )
			{
				return false;
			}
			
			if ( m_EnableList == null )
			{
				// A null filter means all defaults are active, so it is first made explicit as a
				// writable copy of the read-only default list. With that copy, every default code
				// already counts as present.
				m_EnableList = new ArrayList( m_DefaultList );
			}

			// Linear search for each requested code; a code already in the filter is skipped, so
			// repeated calls or repeated codes never add duplicates. Example: filter {A,B} plus
			// input {B,C} gives {A,B,C}.
			for ( int i = newList.Count, j = 0; j < i; j++ )
			{
				ErrorEventMessage evtMsg = (ErrorEventMessage)newList[ j ];
				int k = 0;
				int l = m_EnableList.Count;
				for ( ; k < l; k++ )
				{
					if ( ((ErrorEventMessage)m_EnableList[ k ]).m_Code == evtMsg.m_Code )
					{
						break;
					}
				}
				// k equal to l means the inner search ran to the end without a match.
				if ( k == l )
				{
					m_EnableList.Add( evtMsg );
				}
			}
		
			return true;
		}

		/// <summary>
		/// 蓄積リストから削除します。
		/// 蓄積リストに無いエラー/イベント番号でも問題ありません。
		/// </summary>
		/// <param name="enableList">削除したいエラー/イベント番号</param>
		/// <returns></returns>
		public bool RemoveEnableList( int[] enableList )
		{
			ArrayList newList;
			// As in AddEnableList, any unknown code rejects the whole call before the filter is
			// touched.
			if ( !ErrEvtCodeAryToEnableList( out newList, enableList ) )
			{
				return false;
			}
			
			// Starting from a copy of the defaults means that removing codes from the all-codes
			// state leaves every default code except the ones removed.
			if ( m_EnableList == null )
			{
				m_EnableList = new ArrayList( m_DefaultList );
			}

			for ( int i = newList.Count, j = 0; j < i; j++ )
			{
				ErrorEventMessage evtMsg = (ErrorEventMessage)newList[ j ];
				// The count k is read once; this holds because the loop breaks right after
				// RemoveAt. Only the first matching entry is removed for each requested code, and
				// a code not in the filter is skipped. Example: filter {A,B,C} minus {B,D} gives
				// {A,C}.
				for ( int k = m_EnableList.Count, l = 0; l < k; l++ )
				{
					if ( ((ErrorEventMessage)m_EnableList[ l ]).m_Code == evtMsg.m_Code )
					{
						m_EnableList.RemoveAt( l );
						break;
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// エラー/イベント番号を元にストア用の文字列生成、保存                   
		/// </summary>
		/// <param name="errEvtNo">エラー/イベント番号</param>		
		/// <returns>正常に格納されたらtrue、していなかったらfalse</returns>
		public bool Enqueue( ErrorEventCode errEvtNo, string command )
		{
			// エラー/イベント番号が登録されているかを探し、
			// 見つかったらキューに登録
			string sMessage = CreateStoreMessage( errEvtNo, command );
			// An empty string means the code is absent from the active list (the enable list, or
			// the default list when that is null). Nothing is stored and the overflow flag is not
			// touched.
			if ( sMessage.Length == 0 )
			{
				return false; 
			}

			// When the queue is full, the new message is dropped rather than pushing out an old
			// one. Only the flag records the loss.
			if ( m_MaxCapacity == m_Queue.Count )
			{
				m_Overflow = true;  
			}
			else
			{
				m_Queue.Enqueue( sMessage );
			}
			// True means the code passed the filter, not that it was stored; a dropped message
			// after overflow still returns true.
			return true;
		}

		/// <summary>
		/// キューから文字列取り出し
		/// </summary>
        /// <param name="withMessage">文字列取り出しならtrue、エラー/イベント番号取り出しならfalse</param> 
        /// <returns>取り出した文字列 又は エラー/イベント番号の文字列</returns>
		public string Dequeue( bool withMessage )
		{
            string s;
            // With nothing stored, the reply is the NoError message. A set overflow flag is not
            // reported on this path and stays set.
            if ( m_Queue.Count == 0 )
			{
				s = CreateStoreMessage( ErrorEventCode.NoError, string.Empty );
			}
			else
			{
				// Entries come out in arrival order, oldest first.
				s = (string)m_Queue.Dequeue();
				// Overflow is reported in the slot of the last stored entry: that entry's text is
				// discarded, the QueueOverflow reply is returned instead, and the flag is cleared
				// so the overflow is reported only once. Example: capacity 2 and three accepted
				// codes; the first Dequeue returns the first message and the second returns the
				// QueueOverflow reply.
				if ( m_Queue.Count == 0 && m_Overflow )
				{
					m_Overflow = false;
					s = CreateStoreMessage( ErrorEventCode.QueueOverflow, string.Empty );
				}

				// Covers an empty QueueOverflow reply, which occurs when that code is not in the
				// active list. The NoError reply is used instead, and it may also be empty.
				if ( s == null || s.Length == 0 )
				{
					s = CreateStoreMessage( ErrorEventCode.NoError, string.Empty );
				}
            }
            // withMessage false reduces the chosen reply to its code only. The empty-queue and
            // overflow substitutions above have already been applied, so they also come back as
            // bare codes.
            if ( !withMessage )
            {
				if ( s == null || s.Length == 0 )
				{
					// An empty reply, possible only when NoError is not in the active list, still
					// gives the code text 0.
					s = "0";
				}
				else
				{
					// Every non-empty reply from CreateStoreMessage starts with the decimal code
					// followed by a comma, so IndexOf finds a comma and the text before it is the
					// code. For a stored string such as 7,"Syntax error;FOO" this returns 7.
					s = s.Substring( 0, s.IndexOf( ',' ) );
				}
			}

            return s;
        }

		/// <summary>
		/// キューから全て文字列を取り出し
		/// </summary>
		/// <param name="withMessage">タグとメッセージが付いた文字列で取り出すならtrue、エラー/イベント番号のみで取り出すならfalse</param>
		/// <returns>取り出した文字列</returns>
		public string DequeueAll(bool withMessage )
		{
            // With nothing stored, return the single NoError reply instead of an empty string.
            if ( m_Queue.Count == 0 )
			{
				return Dequeue( withMessage );
			}
			
			StringBuilder sb = new StringBuilder();
			// Dequeue is called until the queue is empty, so a pending overflow replaces the final
			// element exactly as in Dequeue.
			while ( m_Queue.Count != 0 )
			{
				sb.Append( Dequeue( withMessage ) );
				sb.Append( ',' );
			}
			// Removes the trailing comma. The loop ran at least once, so Length is at least 1. Two
			// entries A and B give A,B; with withMessage false the result is a comma-separated
			// list of codes.
			return sb.ToString( 0, sb.Length - 1 );			
        }

		/// <summary>
		/// キューに格納されているイベント数を取得
		/// </summary>
		/// <returns>イベントキューのイベント数</returns>
		public int GetQueueCount()
		{
			// Counts stored entries only. A message dropped on overflow is not included, so the
			// count never exceeds m_MaxCapacity.
			return m_Queue.Count;
		}

		/// <summary>
		/// エラー/イベント番号と返却用文字列を一組にしたものを生成しコレクションへ格納
		/// </summary>
		/// <param name="ErrorEventCodeAry">カスタムリストの作成時に使用</param>
		private void CreateTable( ErrorEventCode[] ErrorEventCodeAry )
		{
			// 全項目を生成
			ErrorEventMessage[] defItems = {
				new ErrorEventMessage(ErrorEventCode.NoError, "No error"),

				new ErrorEventMessage(ErrorEventCode.Optical_Error_RAM, "Optical Unit failed memory test at boot"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Slit_1, "Slit 1 error in Optical Unit "),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Slit_2, "Slit 2 error in Optical Unit "),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Wl_Align, "Optical Unit failed alignment adjustment"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Opt_ATT, "Optical attenuator error"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_CHOP, "Optical Error (CHOP)"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Light_Source, "Optional light source error"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Grating, "Optical Unit failed grating control"),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Offset, "Optical Unit failed offset adjustment\nCheck no optical power input."),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Over_Power, "Optical input power too high\nInsert attenuator or decrease input level."),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Firmwere, "Optical Unit failed program test\nContact Rendalor or representative."),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_Cal_Data, "Optical Unit failed calibration data test\nContact Rendalor or representative."),
				new ErrorEventMessage(ErrorEventCode.Optical_Error_FPGA, "Optical Unit failed FPGA data test \nContact Rendalor or representative."),
				new ErrorEventMessage(ErrorEventCode.Optical_Error, "Error in Optical Unit"),
				new ErrorEventMessage(ErrorEventCode.Control_CPU_application_Error, "Control CPU application error\nFile not found"),
				new ErrorEventMessage(ErrorEventCode.Control_CPU_Boot_Error, "Control CPU Boot Error"),
				new ErrorEventMessage(ErrorEventCode.FPGA_Config_Error, "FPGA Config Error"),
				new ErrorEventMessage(ErrorEventCode.Control_CPU_Shutdown_Error, "Control CPU Shutdown Error"),
				new ErrorEventMessage(ErrorEventCode.Optical_CPU_FIFO_Comm_Error, "Optical CPU FIFO Communication Error"),

				new ErrorEventMessage(ErrorEventCode.Auto_Measure_Incomplete, "Auto Measure finished unsuccessfully"),
				new ErrorEventMessage(ErrorEventCode.Cant_Find_Peak, "Peak point not found"),
				new ErrorEventMessage(ErrorEventCode.Cant_Find_Dip, "Dip point not found"),
				new ErrorEventMessage(ErrorEventCode.Wl_Cal_Error_Optical_Level, "Optical power too low to calibrate wavelength\nAdjust input level."),
				new ErrorEventMessage(ErrorEventCode.Wl_Cal_Error, "Wavelength calibration failed"),
				new ErrorEventMessage(ErrorEventCode.Align_Error_Optical_Level, "Optical power too low for Optical Unit auto-adjustment \nAdjust input level."),
				new ErrorEventMessage(ErrorEventCode.Align_Error, "Optical Unit failed auto alignment"),
				new ErrorEventMessage(ErrorEventCode.Res_Cal_Error, "Resolution bandwidth calibration failed"),
				new ErrorEventMessage(ErrorEventCode.Auto_Cal_Error, "Auto CAL failed"),

				new ErrorEventMessage(ErrorEventCode.Invalid_In_Measurement, "Operation prohibited during measurement"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Auto_Measure, "Operation prohibited during Auto Measure"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Power_Monitor, "Operation prohibited while Power Monitor displayed"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Peak_Dip_Searching, "Operation prohibited at Peak Search and Dip Search"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Sweep_Average, "Invalid In Sweep-Average"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Ext_Trig, "Operation prohibited while Ext.Trig. displayed"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Calibration_Executing, "Operation prohibited at Wavelength Calibration\nOperation prohibited at Auto Alignment"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_No_Write_Trace, "No Write-Trace"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_ZeroCal_Executeing, "Operation prohibited when Auto Cal is On\nOperation prohibited at Zero Cal"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Analysis, "Operation prohibited at Analysis"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Application_Mode, "Operation prohibited when Application selected"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_WDM_Application, "Operation prohibited when WDM Application selected"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Opt_Amp_Application, "Operation prohibited when Opt. Amp Application selected"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Auto_PMD, "Operation prohibited when Auto PMD selected"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Pulse_WDM_Method, "Operation prohibited when Pulse Method or WDM Method in Opt. Amp Application is selected."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Anal_SpectrumPower, "Operation prohibited when Spectrum Power is selected."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Search_Off, "Operation prohibited when Peak/Dip Search is not performed."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Detection_Area, "Operation prohibited when Noise Detection Type Area Selected"),

				new ErrorEventMessage(ErrorEventCode.Invalid_In_Nomalize_Disp, "Operation prohibited when Normalize Disp displayed"),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Zone_Marker, "Operation prohibited when Zone Marker displayed\nTurn Zone Marker off."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Zero_Span, "Set Span larger than 0."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Frequency_Marker, "Operation prohibited at frequency unit\nChange unit from frequency to wavelength."),
				new ErrorEventMessage(ErrorEventCode.TMkr_Not_Display, "Operation prohibited when TMkr not displayed\nTurn TMkr on."),
				new ErrorEventMessage(ErrorEventCode.Valid_Only_In_Log_Scale, "Ref key disabled at Linear Scale\nChange Linear Scale to Log Scale."),
				new ErrorEventMessage(ErrorEventCode.Option_Error, "Option Error(**) "),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Calculate_All_Trace, "Peak->Level disabled when Calculated set for Trace Type\nChange Trace Type to setting other than Calculation."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Calculate_Active_Trace, "Operation prohibited when Calculation set for Trace Type\nChange Trace Type to setting other than Calculation."),
				new ErrorEventMessage(ErrorEventCode.Invalid_In_Display_Off_Active_Trace, "Set Active Trace to non-display"),
				new ErrorEventMessage(ErrorEventCode.Selected_TCP_Port_Number_is_used, "Selected TCP Port Number busy\nChange TCP Port Number."),

				new ErrorEventMessage(ErrorEventCode.Valid_Only_In_Write_Active_Trace, "Storage Mode enabled only when Write set for Trace Type of active trace"),
				new ErrorEventMessage(ErrorEventCode.Calculation_Enabled_Only, "Calculation enabled only when calculation set for Trace Type of active trace"),
				new ErrorEventMessage(ErrorEventCode.Calculate_Between_Traces, "Trace measurement parameters must be same to calculate between traces"),
				new ErrorEventMessage(ErrorEventCode.Trace_already_In_Use, "Trace already in use"),
				new ErrorEventMessage(ErrorEventCode.Invalid_Wavelength, "Invalid wavelength"),
				new ErrorEventMessage(ErrorEventCode.Invalid_PaseSelect, "Pase enabled only when PLZN Nulling set for Method."),
				new ErrorEventMessage(ErrorEventCode.Invalid_SearchReso, "Operation prohibited at Auto search resolution.Change search threshold from auto to manual. "),

			       						
				new ErrorEventMessage(ErrorEventCode.QCNTError, "QCNT error"),
			       						
				//Command errors
				new ErrorEventMessage(ErrorEventCode.CommandError, "Command error"),
				new ErrorEventMessage(ErrorEventCode.InvalidCharacter, "Invalid character"),
				new ErrorEventMessage(ErrorEventCode.SyntaxError, "Syntax error"),
				new ErrorEventMessage(ErrorEventCode.InvalidSeparator, "Invalid separator"),
				new ErrorEventMessage(ErrorEventCode.DataTypeError, "Data type error"),
				new ErrorEventMessage(ErrorEventCode.GETNotAllowed, "GET not allowed"),
				new ErrorEventMessage(ErrorEventCode.ParameterNotAllowed, "Incorrect parameter count"),
				new ErrorEventMessage(ErrorEventCode.MissingParameter, "Incorrect parameter count"),
				new ErrorEventMessage(ErrorEventCode.CommandHeaderError, "Command header error"),
				new ErrorEventMessage(ErrorEventCode.HeaderSeparatorError, "Header separator error"),
				new ErrorEventMessage(ErrorEventCode.ProgramMnemonicTooLong, "Program mnemonic too long"),
				new ErrorEventMessage(ErrorEventCode.UndefinedHeader, "Command header undefined"),
				new ErrorEventMessage(ErrorEventCode.HeaderSuffixOutOfRange, "Header suffix out of range"),
				new ErrorEventMessage(ErrorEventCode.UnexpectedNumberOfParameters, "Unexpected number of parameters"),
				
				new ErrorEventMessage(ErrorEventCode.NumericDataError, "Incorrect numeric datar"),
				new ErrorEventMessage(ErrorEventCode.InvalidCharacterInNumber, "Invalid character in number"),
				new ErrorEventMessage(ErrorEventCode.ExponentTooLarge, "Exponent too large"),
				new ErrorEventMessage(ErrorEventCode.TooManyDigits, "Too many digits"),
				new ErrorEventMessage(ErrorEventCode.NumericDataNotAllowed, "Numeric data not allowed"),

				new ErrorEventMessage(ErrorEventCode.SuffixError, "Suffix error"),
				new ErrorEventMessage(ErrorEventCode.InvalidSuffix, "Invalid suffix"),
				new ErrorEventMessage(ErrorEventCode.SuffixTooLong, "Suffix too long"),
				new ErrorEventMessage(ErrorEventCode.SuffixNotAllowed, "Suffix not allowed"),
				
				new ErrorEventMessage(ErrorEventCode.CharacterDataError, "Illegal character in input string"),
				new ErrorEventMessage(ErrorEventCode.InvalidCharacterData, "Invalid character data"),
				new ErrorEventMessage(ErrorEventCode.CharacterDataTooLong, "Character data too long"),
				new ErrorEventMessage(ErrorEventCode.CharacterDataNotAllowed, "Character data not allowed"),
				
				new ErrorEventMessage(ErrorEventCode.StringDataError, "Incorrect string data"),
				new ErrorEventMessage(ErrorEventCode.InvalidStringData, "Invalid string data"),
				new ErrorEventMessage(ErrorEventCode.StringDataNotAllowed, "String data not allowed"),
				
				new ErrorEventMessage(ErrorEventCode.BlockDataError, "Block data error"),
				new ErrorEventMessage(ErrorEventCode.InvalidBlockData, "Invalid block data"),
				new ErrorEventMessage(ErrorEventCode.BlockDataNotAllowed, "Block data not allowed"),
				
				new ErrorEventMessage(ErrorEventCode.ExpressionError_Cmd, "Expression error"),
				new ErrorEventMessage(ErrorEventCode.InvalidExpression, "Invalid expression"),
				new ErrorEventMessage(ErrorEventCode.ExpressionDataNotAllowed, "Expression data not allowed"),
				
				new ErrorEventMessage(ErrorEventCode.MacroError_Cmd, "Macro error"),
				new ErrorEventMessage(ErrorEventCode.MacroParameterError_Cmd, "Macro parameter error"),
				
				//Execution errors
				new ErrorEventMessage(ErrorEventCode.ExecutionError, "Execution error"),
				new ErrorEventMessage(ErrorEventCode.InvalidWhileInLocal, "Invalid while in local"),
				new ErrorEventMessage(ErrorEventCode.SettingsLostDueToRtl, "Settings lost due to rtl"),
				new ErrorEventMessage(ErrorEventCode.CommandProtected, "Command protected"),
				
				new ErrorEventMessage(ErrorEventCode.TriggerError, "Trigger error"),
				new ErrorEventMessage(ErrorEventCode.TriggerIgnored, "Trigger ignored"),
				new ErrorEventMessage(ErrorEventCode.ArmIgnored, "Arm ignored"),
				new ErrorEventMessage(ErrorEventCode.InitIgnored, "Init ignored"),
				new ErrorEventMessage(ErrorEventCode.TriggerDeadlock, "Trigger deadlock"),
				new ErrorEventMessage(ErrorEventCode.ArmDeadlock, "Arm deadlock"),
				
				new ErrorEventMessage(ErrorEventCode.ParameterError, "Other error"),
				new ErrorEventMessage(ErrorEventCode.SettingsConflict, "Settings conflict"),
				new ErrorEventMessage(ErrorEventCode.DataOutOfRange, "Input value out of range"),
				new ErrorEventMessage(ErrorEventCode.TooMuchData, "Too much data"),
				new ErrorEventMessage(ErrorEventCode.IllegalParameterValue, "Illegal parameter value"),
				new ErrorEventMessage(ErrorEventCode.OutOfMemory, "Out of memory"),
				new ErrorEventMessage(ErrorEventCode.ListsNotSameLength, "Lists not same length"),
				
				new ErrorEventMessage(ErrorEventCode.DataCorruptOrStale, "Data corrupt or stale"),
				new ErrorEventMessage(ErrorEventCode.DataQuestionable, "Data questionable"),
				
				new ErrorEventMessage(ErrorEventCode.InvalidFormat, "Invalid format"),
				new ErrorEventMessage(ErrorEventCode.InvalidVersion, "Invalid version"),
				
				new ErrorEventMessage(ErrorEventCode.HardwareError, "Hardware error"),
				new ErrorEventMessage(ErrorEventCode.HardwareMissing, "Hardware missing"),
				
				new ErrorEventMessage(ErrorEventCode.MassStorageError, "Mass storage error"),
				new ErrorEventMessage(ErrorEventCode.MissingMassStorage, "Missing mass storage"),
				new ErrorEventMessage(ErrorEventCode.MissingMedia, "No external storage device"),
				new ErrorEventMessage(ErrorEventCode.CorruptMedia, "Corrupt media"),
				new ErrorEventMessage(ErrorEventCode.MediaFull, "Target device full"),
				new ErrorEventMessage(ErrorEventCode.DirectoryFull, "Directory full"),
				new ErrorEventMessage(ErrorEventCode.FileNameNotFound, "File not found"),
				new ErrorEventMessage(ErrorEventCode.FileNameError, "File name error"),
				new ErrorEventMessage(ErrorEventCode.MediaProtected, "Operation failed because write protected"),
				
				//Macro errors
				new ErrorEventMessage(ErrorEventCode.ExpressionError_Exe, "Expression error"),
				new ErrorEventMessage(ErrorEventCode.MathErrorInExpression, "Math error in expression"),
				
				new ErrorEventMessage(ErrorEventCode.MacroError_Exe, "Macro error"),
				new ErrorEventMessage(ErrorEventCode.MacroSyntaxError, "Macro syntax error"),
				new ErrorEventMessage(ErrorEventCode.MacroExecutionError, "Macro execution error"),
				new ErrorEventMessage(ErrorEventCode.IllegalMacroLabel, "Illegal macro label"),
				new ErrorEventMessage(ErrorEventCode.MacroParameterError_Exe, "Macro parameter error"),
				new ErrorEventMessage(ErrorEventCode.MacroDefinitionTooLong, "Macro definition too long"),
				new ErrorEventMessage(ErrorEventCode.MacroRecursionError, "Macro recursion error"),
				new ErrorEventMessage(ErrorEventCode.MacroRedefinitionNotAllowed, "Macro redefinition not allowed"),
				new ErrorEventMessage(ErrorEventCode.MacroHeaderNotFound, "Macro header not found"),
				
				//Program errors
				new ErrorEventMessage(ErrorEventCode.ProgramError, "Program error"),
				new ErrorEventMessage(ErrorEventCode.CannotCreateProgram, "Cannot create program"),
				new ErrorEventMessage(ErrorEventCode.IllegalProgramName, "Illegal program name"),
				new ErrorEventMessage(ErrorEventCode.IllegalVariableName, "Illegal variable name"),
				new ErrorEventMessage(ErrorEventCode.ProgramCurrentlyRunning, "Program currently running"),
				new ErrorEventMessage(ErrorEventCode.ProgramSyntaxError, "Program syntax error"),
				new ErrorEventMessage(ErrorEventCode.ProgramRuntimeError, "Program runtime error"),
				
				new ErrorEventMessage(ErrorEventCode.MemoryUseError, "Memory use error"),
				new ErrorEventMessage(ErrorEventCode.OutOfMemory_Exe, "Out of memory"),
				new ErrorEventMessage(ErrorEventCode.ReferencedNameDoesNotExist, "Referenced name does not exist"),
				new ErrorEventMessage(ErrorEventCode.ReferencedNameAlreadyExists, "Referenced name already exists"),
				new ErrorEventMessage(ErrorEventCode.IncompatibleType, "Incompatible type"),
				
				new ErrorEventMessage(ErrorEventCode.DeviceSpecificError, "Device-specific error"),
				new ErrorEventMessage(ErrorEventCode.SystemError, "System error"),
				new ErrorEventMessage(ErrorEventCode.MemoryError, "Memory error"),
				new ErrorEventMessage(ErrorEventCode.PUDMemoryLost, "PUD memory lost"),
				new ErrorEventMessage(ErrorEventCode.CalibrationMemoryLost, "Calibration memory lost"),
				new ErrorEventMessage(ErrorEventCode.SaveRecallMemoryLost, "Save/recall memory lost"),
				new ErrorEventMessage(ErrorEventCode.ConfigurationMemoryLost, "Configuration memory lost"),
				new ErrorEventMessage(ErrorEventCode.StorageFault, "Storage fault"),
				new ErrorEventMessage(ErrorEventCode.OutOfMemory_Dev, "Out of memory"),
				new ErrorEventMessage(ErrorEventCode.SelfTestFailed, "Self-test failed"),
				new ErrorEventMessage(ErrorEventCode.CalibrationFailed, "Calibration failed"),
				new ErrorEventMessage(ErrorEventCode.QueueOverflow, "Queue overflow"),
				
				//Communication errors
				new ErrorEventMessage(ErrorEventCode.CommunicationError, "Communication error"),
				new ErrorEventMessage(ErrorEventCode.ParityErrorInProgramMessage, "Parity error in program message"),
				new ErrorEventMessage(ErrorEventCode.FramingErrorInProgramMessage, "Framing error in program message"),
				new ErrorEventMessage(ErrorEventCode.InputBufferOverrun, "Input buffer overrun"),
				new ErrorEventMessage(ErrorEventCode.TimeOutError, "Time out error"),
				
				//Query errors
				new ErrorEventMessage(ErrorEventCode.QueryError, "Query error"),
				new ErrorEventMessage(ErrorEventCode.QueryINTERRUPTED, "Query INTERRUPTED"),
				new ErrorEventMessage(ErrorEventCode.QueryUNTERMINATED, "Query UNTERMINATED"),
				new ErrorEventMessage(ErrorEventCode.QueryDEADLOCKED, "Query DEADLOCKED"),
				new ErrorEventMessage(ErrorEventCode.QueryUNTERMINATEDAfterIndefiniteResponse, "Query UNTERMINATED after indefinite response"),
				
				//Event
				new ErrorEventMessage(ErrorEventCode.PowerOn, "Power on"),
				new ErrorEventMessage(ErrorEventCode.UserRequest, "User request"),
				new ErrorEventMessage(ErrorEventCode.RequestControl, "Request control"),
				new ErrorEventMessage(ErrorEventCode.OperationComplete, "Operation complete"),

			};

			// With a subset array, each requested code is looked up in the full table and the
			// matches are kept in the array's order; a repeated code appears twice.
			if ( ErrorEventCodeAry != null )
			{
				// 項目の検索
				ArrayList customItemList = new ArrayList( defItems.Length );
				int DefItemCnt = defItems.Length;
				int AryCnt = ErrorEventCodeAry.Length;

				int i = 0;
				// A non-null empty array skips this loop and gives an empty default list. Enqueue
				// then rejects every code, and Dequeue on an empty queue returns an empty string,
				// or 0 in number-only form.
				for ( ; i < AryCnt; i++ )
				{
					ErrorEventCode numOfCode = ErrorEventCodeAry[ i ];
					int j = 0;
					
					// 存在判定
					for ( ; j < DefItemCnt; j++ )
					{
						// The first table entry with a matching code is taken.
						if ( defItems[ j ].m_Code == numOfCode )
						{
							// 存在していたら生成したリストに追加
							customItemList.Add( defItems[ j ] );
							break;
						}
					}
					// 存在しない項目があったら全項目のリストで終了する
					if ( j == DefItemCnt )
					{
						// One code missing from the table drops the subset entirely and falls
						// through to the full table, rather than keeping a partial list.
						break;
					}
				}
				
				// 存在しない項目がなかったら正常終了
				if ( i == AryCnt )
				{
					// 生成・格納したリストを元に読み取り専用コレクションを作成
					m_DefaultList = ArrayList.ReadOnly( customItemList );
					return;
				}
			}

			// 全項目での読み取り専用コレクションを作成
			m_DefaultList = new ArrayList( defItems );
			// The read-only wrapper is why AddEnableList and RemoveEnableList copy this list into
			// a new ArrayList before editing it.
			m_DefaultList = ArrayList.ReadOnly( m_DefaultList );
		}	
		
		/// <summary>
		/// Searches the enable list if one exists, otherwise the default list, and formats the
		/// first match with its message and the command. An unknown or filtered-out code gives an
		/// empty string, which Enqueue and Dequeue treat as not available.
		/// </summary>
		private string CreateStoreMessage( ErrorEventCode code, string command )
		{
			string message = string.Empty;

			ArrayList list;
			if ( m_EnableList != null )
			{
				list = m_EnableList;
			}
			else
			{
				list = m_DefaultList;
			}
			for ( int i = list.Count, j = 0; j < i; j++ )
			{
				ErrorEventMessage evtMsg = (ErrorEventMessage)list[ j ];
				if ( evtMsg.m_Code == code )
				{
					// Always the full form with a message, so the result has the comma that
					// Dequeue's number-only path depends on.
					message = evtMsg.GetRespMessage( true, command );
					break;
				}
			}
			
			return message;
		}

		/// <summary>
		/// Converts raw integers to table entries through AddErrEvtCode. It keeps going after a
		/// miss so that every found entry is collected, but returns false if any code was missing;
		/// callers then discard the list.
		/// </summary>
		private bool ErrEvtCodeAryToEnableList(out ArrayList enableList, int[] numOfCodeAry )
		{
			// A fresh list on each call, so a failed call leaves no partial state in the fields.
			enableList = new ArrayList();

			bool retvalue = true;
			for ( int i = numOfCodeAry.Length, j = 0; j < i; j++ )
			{
				if ( !AddErrEvtCode( ref enableList, numOfCodeAry[ j ] ) )
				{
					retvalue = false;
				}
			}
			
			return retvalue;
		}

		/// <summary>
		/// Casts the integer to ErrorEventCode and searches the default list, not the current
		/// enable list, so only codes known to this instance can be enabled. The shared entry
		/// object is added, not a copy.
		/// </summary>
		private bool AddErrEvtCode( ref ArrayList enableList, int numOfCode )
		{
			for ( int i = m_DefaultList.Count, j = 0; j < i; j++ )
			{
				if ( ((ErrorEventMessage)m_DefaultList[ j ]).m_Code == (ErrorEventCode)numOfCode )
				{
					enableList.Add( m_DefaultList[ j ] );
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// エラー/イベント番号と応答文字列のペア
		/// </summary>
		internal class ErrorEventMessage
		{
			/// <summary>
			/// Compared by value in every lookup in this class.
			/// </summary>
			internal ErrorEventCode m_Code;
			internal string m_Message;

			/// <summary>
			/// 要素のイニシャライザ
			/// </summary>
			/// <param name="code">エラー/イベント番号</param>
			/// <param name="message">返却用文字列</param>
			internal ErrorEventMessage( ErrorEventCode code, string message )
			{
				m_Code = code;
				m_Message = message;
			}
			
			/// <summary>
			/// エラー/イベントの応答文字列を取得
			/// </summary>
			/// <param name="withMessage">メッセージ付きならtrue、番号のみならfalse</param>
			/// <param name="additionalString">追加文字列</param>
			/// <returns></returns>
			public string GetRespMessage( bool withMessage, string additionalString )
			{
				string message = string.Empty;

				// The false case returns the enum's ToString form, which for a defined value is
				// its name, not its number. CreateStoreMessage always passes true.
				if ( !withMessage )
				{
					message = m_Code.ToString();
				}
				else if ( additionalString == null || additionalString.Length == 0 )
				{
					// Decimal code, a comma, then the message in double quotes. Example: a code
					// whose value is 7 with message No error gives 7,"No error".
					message = String.Format("{0:d},\"{1:s}\"", m_Code, m_Message);
				}
				else
				{
					// A command is added inside the same quotes after a semicolon, e.g. 7,"Syntax
					// error;FOO". Quotes or newlines inside the message or command are inserted
					// unchanged.
					message = String.Format("{0:d},\"{1:s};{2:s}\"", m_Code, m_Message, additionalString);
				}

				return message;
			}
		}
	}
}
