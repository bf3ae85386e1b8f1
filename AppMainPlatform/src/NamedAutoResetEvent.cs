/*
 * Wraps a Win32 named auto-reset event in a WaitHandle, so processes using the same name share one
 * event and the inherited wait methods work on it. The constructor creates or opens the event and
 * reports through createdNew whether it already existed. Set signals it, releasing one waiter
 * before it resets itself, and Reset clears it.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
    /// <summary>
    /// ネームド自動リセットイベント
    /// </summary>
    public class NamedAutoResetEvent : WaitHandle
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr CreateEvent(
            IntPtr security,     // セキュリティディスクリプタ
            bool isManualReset,  // リセットタイプ
            bool initialState,   // 初期状態
            string name);        // イベント名

        [DllImport("kernel32.dll")]
        private extern static void SetLastError(int errorCode);

        [DllImport("kernel32.dll")]
        static extern bool SetEvent(IntPtr handle);

        [DllImport("kernel32.dll")]
        static extern bool ResetEvent(IntPtr handle);

        [DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
        static extern Int32 WaitForSingleObject(IntPtr handle, UInt32 milliseconds);

        /// <summary>
        /// ネームド自動リセットイベントクラス コンストラクタ
        /// </summary>
        /// <param name="initialState"></param>
        /// <param name="name"></param>
        /// <param name="createdNew"></param>
        public NamedAutoResetEvent(bool initialState, string name,out bool createdNew)
        {
            // isManualReset false makes the event auto-reset; when the name already exists, the
            // existing event is opened and the initial state given here has no effect.
            IntPtr temp = CreateEvent(
                IntPtr.Zero,    // 継承不可
                false,          // 自動リセット
                initialState,   // 開始時にシグナル
                name);

            // 引数で指定した名前のネームドイベントが生成されているか確認
            int errCode = Marshal.GetLastWin32Error();
            // A zero handle means the call failed, and an exception built from the last Win32
            // error is thrown.
            if (temp == IntPtr.Zero)
            {
                // イベント生成失敗
                // 例外発行
                Marshal.ThrowExceptionForHR(
                    Marshal.GetHRForLastWin32Error());
            }
            // イベント用ハンドルをラップ
            this.Handle = temp;

            // 生成確認結果をセット
            if (errCode == 183)	// ERROR_ALREADY_EXISTS
            {
                // The error code was read straight after CreateEvent, before another call could
                // replace it; 183 means an event of this name existed before this call.
                createdNew = false;
            }
            else
            {
                createdNew = true;
            }
        }

        /// <summary>
        /// ネームドイベントをシグナル状態にする
        /// </summary>
        /// <returns></returns>
        public bool Set()
        {
            // Returns false when the Win32 call fails.
            return SetEvent(this.Handle);
        }

        /// <summary>
        /// ネームドイベントを非シグナル状態にする
        /// </summary>
        /// <returns></returns>
        public bool Reset()
        {
            return ResetEvent(this.Handle);
        }
    }
}
