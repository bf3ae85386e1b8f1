/*
 * Provides one shared instance, created on first use, around the parameter array that AppBaseView
 * returns at that moment. Parameters are addressed by their index in that array. Adding and
 * removing before-change and after-change notification delegates is forwarded to the parameter
 * only when the ID passes a range check. Values are read as long, decimal string, list text or the
 * full list. long.MinValue marks a failed read.
 */
using System;
using AppMainPlatform;

namespace AppViewBase
{
    public class ViewParamControl
    {
        /// <summary>
        /// Instanceメソッドを使うように、コンストラクタを変更
        /// </summary>
        public static ViewParamControl Instance()
        {
            // The first call builds the instance and captures the array; every later call returns
            // the same object.
            if (m_Instance == null)
            {
                m_Instance = new ViewParamControl();
            }
            return m_Instance;
        }

        public ParamBaseView[] ParamArray
        {
            get
            {
                return m_ParamArray;
            }
        }

        /// <summary>
        /// Captured once when the instance is built; each ID lookup indexes this array.
        /// </summary>
        protected ParamBaseView[] m_ParamArray = null;

        protected ViewParamControl()
        {
            m_ParamArray = AppBaseView.Instance().GetParamArray();
        }
        /// <summary>
        /// 引数で渡されたパラメータの値が変更される前の通知を受け取る関数を追加する
        /// </summary>
        /// <param name="lParamID">登録したい通知を、送り出すパラメータのID</param>
        /// <param name="DelegateFunc">変更前通知を受け取るデリゲート関数</param>
        public virtual void AddBeforeDelegate(long lParamID, BeforeFuncDelegate DelegateFunc)
        {
            // IDs outside the array are ignored without any error; the same rule holds for the
            // other three delegate methods.
            if (ParamIDRangeCheck(lParamID) == true)
            {
                ((ParamBase)m_ParamArray[lParamID]).AddBeforeNotification(DelegateFunc);
            }
        }

        /// <summary>
        /// 引数で渡されたパラメータの値が変更された前の通知を受け取る
        /// 登録されているDelegate関数を削除する
        /// </summary>
        /// <param name="lParamID">登録したい通知を、送り出すパラメータのID</param>
        /// <param name="DelegateFunc">変更前通知を受け取るデリゲート関数</param>
        public virtual void SubtractBeforeDelegate(long lParamID, BeforeFuncDelegate DelegateFunc)
        {
            if (ParamIDRangeCheck(lParamID) == true)
            {
                ((ParamBase)m_ParamArray[lParamID]).SubtractBeforeNotification(DelegateFunc);
            }
        }

        /// <summary>
        /// 引数で渡されたパラメータの値が変更されたときの通知を受け取る関数を追加する
        /// </summary>
        /// <param name="lParamID">登録したい通知を、送り出すパラメータのID</param>
        /// <param name="DelegateFunc">変更通知を受け取るデリゲート関数</param>
        public virtual void AddAfterDelegate(long lParamID, AfterFuncDelegate DelegateFunc)
        {
            if (ParamIDRangeCheck(lParamID) == true)
            {
                ((ParamBase)m_ParamArray[lParamID]).AddAfterNotification(DelegateFunc);
            }
        }

        /// <summary>
        /// 引数で渡されたパラメータの値が変更されたときの通知を受け取る
        /// 登録されているDelegate関数を削除する
        /// </summary>
        /// <param name="lParamID">登録したい通知を、送り出すパラメータのID</param>
        /// <param name="DelegateFunc">変更通知を受け取るデリゲート関数</param>
        public virtual void SubtractAfterDelegate(long lParamID, AfterFuncDelegate DelegateFunc)
        {
            if (ParamIDRangeCheck(lParamID) == true)
            {
                ((ParamBase)m_ParamArray[lParamID]).SubtractAfterNotification(DelegateFunc);
            }
        }


        /// <summary>
        /// 引数で渡されたパラメータの値を取得する。
        /// </summary>
        /// <param name="lParamID">変更したい、1つのパラメータのID</param>
        /// <returns>受け取ったlPrmIDのパラメータの値</returns>
        public virtual long GetParamValue(long lParamID)
        {
            // long.MinValue is returned when the ID is out of range or the read fails.
            long lReturnValue = long.MinValue;

            if (ParamIDRangeCheck(lParamID) == true)
            {
                lReturnValue = GetParamValue(m_ParamArray[lParamID]);
            }

            return lReturnValue;
        }

        /// <summary>
        /// 引数で渡されたパラメータの値を取得する。
        /// </summary>
        /// <param name="CParamBase">変更したい、1つのパラメータ</param>
        /// <returns>受け取ったlPrmIDのパラメータの値</returns>
        public virtual long GetParamValue(ParamBaseView CParamBase)
        {
            long lReturnValue = long.MinValue;

            // A null parameter returns the sentinel without attempting the cast.
            if (CParamBase == null)
            {
                return lReturnValue;
            }

            // Any cast failure is swallowed, e.g. a BaseValue boxed as int cannot be unboxed to
            // long, so the sentinel is returned.
            try
            {
                lReturnValue = (long)((ParamBase)CParamBase).BaseValue;
            }
            catch
            {
                // 何もしない
            }

            return lReturnValue;
        }

        /// <summary>
        /// 引数で渡されたパラメータの値を取得し、文字列へ変換して渡す
        /// Callerでは型の変換を行なう必要がない
        /// </summary>
        /// <param name="lParamID">ステータスを取得したい、1つのパラメータのID</param>
        /// <returns>受け取ったlPrmIDのパラメータの値</returns>
        public virtual string GetParamValueString(long lParamID)
        {
            // An empty string means the read failed; e.g. value 5 gives "5". A stored value of
            // long.MinValue also comes back empty.
            string retString = "";

            long lValue = GetParamValue(lParamID);

            if (lValue != long.MinValue)
            {
                retString = lValue.ToString();
            }

            return retString;
        }

        /// <summary>
        /// 引数で渡されたパラメータのListの値の文字列を取得する
        /// Callerでは型の変換を行なう必要がない
        /// </summary>
        public virtual string GetParamListString(long lParamID)
        {
            // This overload indexes the array without ParamIDRangeCheck, so an out-of-range ID
            // throws.
            return GetParamListString(m_ParamArray[lParamID]);
        }

        /// <summary>
        /// 引数で渡されたパラメータのListの値の文字列を取得する
        /// Callerでは型の変換を行なう必要がない
        /// </summary>
        public virtual string GetParamListString(ViewParamList CListParam)
        {
            // The cast selects the ParamBaseView overload, so this call does not recurse into
            // itself.
            return GetParamListString((ParamBaseView)CListParam);
        }

        /// <summary>
        /// 引数で渡されたパラメータのListの値の文字列を取得する
        /// Callerでは型の変換を行なう必要がない
        /// </summary>
        public virtual string GetParamListString(ParamBaseView CParamBase)
        {
            string retString = "";

            // A null parameter or one that is not a ViewParamList returns an empty string.
            if (CParamBase == null || (CParamBase is ViewParamList) == false)
            {
                return retString;
            }

            long lValue = GetParamValue(CParamBase);

            // The value is used directly as the index into the list, e.g. value 2 picks the third
            // string.
            retString = ((ParamBase)CParamBase).GetList()[lValue];

            return retString;
        }

        /// <summary>
        /// 引数で渡されたパラメータのListの値の文字列を取得する
        /// Callerでは型の変換を行なう必要がない
        /// </summary>
        public virtual string[] GetParamList(long lParamID)
        {
            // Also indexes without a range check; a parameter that is not a list returns null.
            ParamBaseView CParamBase = m_ParamArray[lParamID];
            string[] retString = null;

            if (CParamBase == null || (CParamBase is ViewParamList) == false)
            {
                return retString;
            }

            retString = ((ParamBase)CParamBase).GetList();

            return retString;
        }

        /// <summary>
        /// 引数で渡されたパラメータのIDが有効かを判定する
        /// </summary>
        protected virtual bool ParamIDRangeCheck(long lParamID)
        {
            // Valid IDs are 0 to Length-1, e.g. for 10 parameters, 9 passes while 10 and -1 fail.
            bool bRet = true;

            if ((0 > lParamID) || (lParamID >= m_ParamArray.Length))
            {
                bRet = false;
            }

            return bRet;
        }

        private static ViewParamControl m_Instance = null;
    }
}
