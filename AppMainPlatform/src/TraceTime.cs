/*
 * Returns a timestamp in microseconds read from the Windows high-resolution performance counter,
 * for measuring the time between two calls.
 */
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
	public sealed class TraceTime
	{
		private TraceTime()
		{
		}

		[DllImport("kernel32.dll")]
		private static extern short QueryPerformanceCounter(ref long x); 

		[DllImport("kernel32.dll")]
		private static extern short QueryPerformanceFrequency(ref long x); 

		public static long Now()
		{
			long lpPerformanceCount = 0;
			long lpFrequency = 0;
			double dRet;

			//get count
			QueryPerformanceCounter(ref lpPerformanceCount); 
			//get frequency
			QueryPerformanceFrequency(ref lpFrequency);

			//calculate time
			dRet = (double)(1000000.0 * lpPerformanceCount / lpFrequency);

			// The product is computed as a double, so the multiplication cannot overflow a long;
			// for example, a count of 5,000,000 at a frequency of 10,000,000 gives 500,000
			// microseconds.
			return (long)dRet;
		}
	}
}
