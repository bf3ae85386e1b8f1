namespace AppMainPlatform
{
	/// <summary>
	/// Doc側の基底クラスです
	/// </summary>
	public class BaseSAObj
	{
        /// <summary>
        /// パラメータ配列
        /// </summary>
        private static ParamBaseDoc[] m_ParamArray = null;

		/// <summary>
		/// プラットフォーム呼び出し用
		/// </summary>
        private static Platform m_Platform = null;
		
		/// <summary>
		/// パラメータ数
		/// </summary>
		private int m_ParamNum = 1;
		/// <summary>
		/// Only sets the length of the shared array on its first creation in GetParamArray; later
		/// changes do not resize an existing array.
		/// </summary>
		protected int ParamNum
		{
			get { return m_ParamNum; }
			set { m_ParamNum = value; }
		}

		public BaseSAObj()
		{
			// no code
		}

		/// <summary>
		/// パラメータ配列を返却する
		/// </summary>
		/// <returns></returns>
		public ParamBaseDoc[] GetParamArray()
		{
			// The array is static, so every instance shares the one created here, sized by the
			// ParamNum of whichever instance calls first.
			if (m_ParamArray == null)
			{
				m_ParamArray = new ParamBaseDoc[m_ParamNum];
			}
			
			return m_ParamArray;
		}
		
		/// <summary>
		/// パラメータ配列のセッター。WindUPなどのファイル起動時の初期化で利用する
		/// </summary>
		/// <param name="array"></param>
		public void SetParamArray(ParamBaseDoc[] array)
		{
			// Replaces the shared array for all instances; a null here makes the next
			// GetParamArray build a fresh one.
			m_ParamArray = array;
		}

        /// <summary>
        /// プロパティ
        /// </summary>
        public Platform SaPlatform
        {
            // Static field, so setting it through any instance changes the platform seen by all
            // instances.
            set { m_Platform = value; }
            get { return m_Platform; }
        }
        
        /// <summary>
        /// プロパティ
        /// </summary>
        public ParamBaseDoc[] SaParamArray
        {
            // Writes the same static array as SetParamArray, with no lazy creation on read, so the
            // getter may return null.
            set { m_ParamArray = value; }
            get { return m_ParamArray; }
        }
	}
}
