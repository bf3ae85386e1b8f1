using System;

namespace AppMainPlatform
{
	/// <summary>
	/// Ten independent lap timers, IDs 0 to 9, share one instance. The range-checked getters return
	/// TIME_KEEPER_ERROR for any other ID.
	/// </summary>
	public class TimeKeeper
	{
		private static TimeKeeper m_singleton;

		public const int TIME_KEEPER_ERROR = -1;

		const int ARRAY_NUM = 10;
        private long[] m_CountArray;
        private long[] m_StartArray;
        private long[] m_StopArray;
        private long[] m_TotalArray;		// 마지막 reset 이후 총 합
        private long[] m_AvgLapCount;		// 출력 단위


		public static TimeKeeper Instance()
		{
			if (m_singleton == null)
			{
				m_singleton = new TimeKeeper();
			}

			return m_singleton;
		}

		private TimeKeeper()
		{
            m_CountArray = new long[ARRAY_NUM];
            m_StartArray = new long[ARRAY_NUM];
            m_StopArray = new long[ARRAY_NUM];
            m_TotalArray = new long[ARRAY_NUM];
            m_AvgLapCount = new long[ARRAY_NUM];

			for(int i = 0; i < ARRAY_NUM; i++)
			{
				// Reset also sets each print interval to 100. Left at zero, the remainder taken in
				// Stop would throw.
				Reset(i);
			}
		}
		/// <summary>
		///  [ ]타이머 시작, [ ]시간 갱신. Start(3) 이면 ID[3] 타이머 재시작 일뿐... 모든 타이머를 시작하는거 X
		/// </summary>		
		public void Start(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				// The lap is counted on Start, so a Start with no matching Stop still adds to the
				// divisor of the average.
				m_CountArray[ID]++;
				m_StartArray[ID] = TraceTime.Now();
			}
		}
        /// <summary>
        ///  [ ]타이머 종료, [ ]시간 갱신. Stop(3) 이면 ID[3] 타이머 종료 일뿐... 모든 타이머를 종료하는거 X
        /// </summary>
        public void Stop(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				m_StopArray[ID] = TraceTime.Now();
				m_TotalArray[ID]+= (m_StopArray[ID] - m_StartArray[ID]);
			}

			// With the default of 100, the 100th lap prints the mean of those 100 laps. Reset then
			// clears the count and total, so each printed line covers only the laps since the
			// previous one.
			if( m_CountArray[ID] % m_AvgLapCount[ID] == 0 )	// 100번에 한번꼴로
			{
				long avg = GetAverageMicroSec(ID);
				Console.WriteLine("[{0}] lap\t{1}", ID, avg );
				Reset(ID);	// Reset을 해준다.
			}
		}
		public long GetTotalTimeMicroSec(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				return m_TotalArray[ID];
			}

			return TIME_KEEPER_ERROR;
		}

		public long GetLastTimeMicroSec(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				// m_StartArray는 함수 시작시 TraceTime.Now() 했던것
				// m_StopArray는 이전 명령어 끝단에서 TraceTime.Now() 했던것
				// 즉 여기서 StopArray - StartArray는 Lap Time 이라고 볼수있음!!
				// m_TotalArray는 LapTime의 총 합!!
				return m_StopArray[ID] - m_StartArray[ID];
			}

			return TIME_KEEPER_ERROR;
		}
		/// <summary>
		/// 평균을 구함( count가 0이면 0을 return함)
		/// </summary>
		/// <param name="ID">ID</param>
		/// <returns>평균</returns>
		public long GetAverageMicroSec(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				if( m_CountArray[ID] == 0 )
				{
					return 0;
				}
				
				// Integer division truncates, so a total of 1005 over 10 laps gives 100.
				return m_TotalArray[ID] / m_CountArray[ID];
			}

			return TIME_KEEPER_ERROR;
		}
		/// <summary>
		/// Reset 명령을 하면 TotalArray[ID] 을 0 으로 초기화해버리므로 측정하는 시간은 실제 동작 시간에 비해 더 짧게 측정된다!!!
		/// </summary>
		public void Reset(int ID)
		{
			if(0 <= ID && ID < ARRAY_NUM)
			{
				m_CountArray[ID] = 0;
				m_TotalArray[ID] = 0;
				// This also overwrites any interval set by SetLapCount, so that value lasts only
				// until the first printout.
				m_AvgLapCount[ID] = 100;
			}
		}
		/// <summary>
		/// 몇번만에 출력할 지 정함. 디폴트는 100. Stop에서 검사함.
		/// </summary>
		public void SetLapCount(int ID, int count)
		{
			// Takes effect at the next Stop. The count must be positive because Stop takes the
			// remainder by it.
			m_AvgLapCount[ID] = count;
		}

		public long GetCount(int ID)
		{
			return m_CountArray[ID];
		}

	}
}
