/*
 * Holds the data version text length, which ProductInfo.GetProductInfoDataVer uses as its read
 * buffer size.
 */
using System;

namespace DCNTL.Library
{
	#region DCNTL

	[Serializable]
	public enum DCNTL
	{
		DATA_VER_LEN = 16
	}

	#endregion DCNTL
}
