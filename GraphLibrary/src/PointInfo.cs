using System;
using System.Linq;
using System.Drawing;

namespace GraphLibrary
{
    public class PointInfo : MarshalByRefObject, IDisposable
    {
        //PointInfo Class
        //Inherits methods from a class that enables access to objects across application domain boundaries in applications that support remoting.
        //Inherits methods from IDisposable which provides a mechanism for releasing unmanaged resources.

        private double m_ScaleValue;
        /// <summary>
        /// Starts empty, so an unset label reads as "" rather than null.
        /// </summary>
        private string m_strDiv = "";
        private Point m_Point;

        public double ScaleValue
        {
            get {
                return m_ScaleValue;
            }
            set {
                m_ScaleValue = value;
            }
        }

        public string DivString {
            get {
                return m_strDiv;
            }
            set {
                m_strDiv = value;
            }
        }

        /// <summary>
        /// Point is a struct, so this returns a copy. Changing X or Y on it leaves the stored
        /// position unchanged; assign a whole Point instead.
        /// </summary>
        public Point PointCoord {
            get {
                return m_Point;
            }
            set {
                m_Point = value;
            }
        }

        public PointInfo()
        {
        }

        ~PointInfo()
        {
        }

        public void Terminate()
        {
            // User can call this to clean up, or let it be GC'd automatically.
            Dispose();
            // Stops the runtime from running the finalizer on this object, even if Terminate is
            // called more than once.
            GC.SuppressFinalize(this); // this tells the C# runtime to not call us again when we are cleaned up (we've already cleaned up)
        }

        #region IDisposable implementation

        public void Dispose()
        {
        }

        #endregion
    }
}
