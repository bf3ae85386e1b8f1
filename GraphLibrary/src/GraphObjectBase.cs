/*
 * Base for overlay objects drawn on a LineGraphThread after its waveforms. The constructor
 * registers the object with the graph and, when a parameter list is given, subscribes Update to
 * it, so Enabled follows whether Param.Value equals VisibleValue. The graph's DrawImage calls
 * DrawImage only on enabled objects; subclasses override DrawImage and Dispose.
 */
using System;
using AppMainPlatform;

namespace GraphLibrary
{
    /// <summary>
    /// GraphObjectBase クラスです。
    /// </summary>
    public class GraphObjectBase : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Starts false, so an object with no parameter stays hidden until its owner sets this.
        /// </summary>
        public bool Enabled = false;
        public ViewParamList Param;
        public long VisibleValue = 0;
        /// <summary>Solid pen style of the line objects (PInvoke.PS_SOLID).</summary>
        public const int DL_SOLID = PInvoke.PS_SOLID;

        public GraphObjectBase(LineGraphThread graphthread, ParamBaseView param, long Value)
        {
            VisibleValue = Value;
            if (param != null)
            {
                try
                {
                    // If param is not a ViewParamList, the cast throws and the constructor returns
                    // early, so the object is never registered with the graph and never drawn.
                    Param = (ViewParamList)param;
                }
                catch
                {
                    return;
                }
                Param.AddAfterNotification(Update);
            }
            // Registration happens whether or not a parameter was given.
            graphthread.AddObject(this);
            if (Param != null)
            {
                // Sets the initial visibility from the current parameter value, without waiting
                // for the first notification.
                Update(0, null);
            }
        }
        ~GraphObjectBase()
        {
            Dispose();
        }

        #region IDisposable
        public virtual void Dispose()
        {
        }
        #endregion

        public virtual void DrawImage(IntPtr HdcGraph)
        {
        }

        protected virtual void Update(long id, object newvalue)
        {
            // The id and new value arguments are ignored; the comparison re-reads Param.Value.
            if (Param.Value == VisibleValue)
            {
                Enabled = true;
            }
            else
            {
                Enabled = false;
            }
        }
    }
}
