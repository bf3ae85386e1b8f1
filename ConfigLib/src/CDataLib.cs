/*
 * Gives the program one shared CDCntlLib, created on the first Instance() call and read through
 * Obj by the license checks.
 */
using System;
using AppMainPlatform;
using DCNTL.Library;

namespace ConfigLib
{
	/// <summary>
	/// ʃN[
	/// </summary>
	public sealed class CDataLib
	{
		private static CDataLib m_Singleton;

		// f[^CuN[X
		// CuN̏p݂̗͒acEEtL
		private static CDCntlLib m_DataLib;

		#region プロパティ

        public CDCntlLib Obj{get{return m_DataLib;}}

		#endregion

		public static CDataLib Instance()
		{
			if(m_Singleton == null)
				m_Singleton = new CDataLib();
			return m_Singleton;
		}

		private CDataLib()
		{
			try{
				// If construction throws, the error is logged and Obj stays null, so later calls
				// through Obj throw.
				m_DataLib = new CDCntlLib();
			}catch(Exception e){
                ((LogWrapper.LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("ERROR", "ConfigCommonDef.cs", 2146, "Create DataLib instance error."+e.Message);
			}
		}
	}
}
