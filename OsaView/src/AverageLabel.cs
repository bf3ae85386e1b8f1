/*
 * Shows the averaging result as a WinForms label whose text follows the parameter library.
 * Initialize must run after construction: it hooks change callbacks and sets the first text.
 * Whenever any subscribed parameter changes, the text is rebuilt. If at least one trace A through
 * J has a storage mode other than Off or Overlap, the label shows the average result string;
 * otherwise it shows "****".
 */
using System.Windows.Forms;

using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
	/// <summary>
	/// Sweep average indication label.
	/// </summary>
	public class AverageLabel : System.Windows.Forms.Label
	{
        public AverageLabel()
        {
        }

        /// <summary>
        /// Subscribes to the ten per-trace average results and the combined result, then sets the
        /// text once.
        /// </summary>
        public void Initialize()
        {
            ViewParamLib param = ViewParamLib.GetInstance();
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_A ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_B ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_C ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_D ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_E ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_F ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_G ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_H ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_I ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT_J ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            param.GetParameter( ParamDef.IDP_NUM_COND_AVERAGE_RESULT ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
            // The handler ignores both arguments, so 0 and null are enough here.
            UpdateDisplayString( 0, null );
        }

        /// <summary>
        /// Rebuilds the text from current parameter state and not from newvalue, so every
        /// notification gives the same outcome.
        /// </summary>
        private void UpdateDisplayString( long id, object newvalue )
        {
            string displayStr = "****";
            ViewParamLib param = ViewParamLib.GetInstance();
            // Relies on TraceIndex values A through J being contiguous. If only trace C is in
            // another mode, the loop stops at C; if every trace is Off or Overlap, "****" stays.
            for ( TraceIndex i = TraceIndex.A; i <= TraceIndex.J; i++ )
            {
                if ( param.GetValueTraceStrageMode( i ) != (long)TraceStrageList.Off             	// WRITE_A 
                    && param.GetValueTraceStrageMode( i ) != (long)TraceStrageList.Overlap )	// FULLSCALE
                {
                    displayStr = param.GetParamString( ParamDef.IDP_NUM_COND_AVERAGE_RESULT );
                    break;
                }
            }
            this.Text = displayStr;
        }
    }
}
