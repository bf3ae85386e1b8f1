/*
 * Base type for 2D drawing objects. It holds an Enabled flag and a virtual DrawImage that takes a
 * device handle and does nothing here unless a subclass overrides it.
 */
using System;
namespace AppLibBase
{
	/// <summary>
	/// 2D描画オブジェクトの基本クラスです
	/// </summary>
	public class Graph2DObjectBase 
	{

		bool m_Enabled;	
        public bool Enabled 
        {
            get 
            {
                return m_Enabled;
            }
            set 
            {
                m_Enabled = value;
            }
        }

        public Graph2DObjectBase()
		{
		}
        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="HdcGraph">デバイス </param>
        public virtual void DrawImage(IntPtr HdcGraph)
        { 
        }
	}

}
