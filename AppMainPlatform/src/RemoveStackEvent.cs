/*
 * Discards keyboard and mouse messages already waiting in the calling thread's Win32 message
 * queue, so input given during a busy period is not acted on afterwards. Remove calls user32
 * PeekMessage with PM_REMOVE in a loop over one message range. RemoveKeyMouseMessage runs Remove
 * once for each listed input message. Removed messages are dropped, not translated or dispatched.
 */
using System;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
    public class RemoveStackEvent
	{
        // Windowsメッセージ
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;
        private const int WM_CONTEXTMENU = 0x007B;
        private const int WM_WINDOWPOSCHANGING = 0x0046;
        private const int WM_NCACTIVATE = 0x0086;

        // メッセージ取得オプション
        private enum PeekMsgOption		// PeekMessage用
        {
            /// <summary>
            /// Values match the Win32 PM_NOREMOVE and PM_REMOVE flags passed as PeekMessage's last
            /// argument.
            /// </summary>
            PM_NOREMOVE = 0,
            PM_REMOVE = 1
        }

        // メッセージ構造体
        private struct MSG
        {
            /// <summary>
            /// Fields follow the Win32 MSG layout in order; a C# struct is laid out sequentially by
            /// default, which lets PeekMessage fill it through the ref parameter.
            /// </summary>
            public IntPtr HWnd;
            public int Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public int Time;
            public POINTAPI Pt;
        }
        // 位置構造体
        private struct POINTAPI
        {
            /// <summary>
            /// Matches the Win32 POINT pair of 32-bit coordinates.
            /// </summary>
            public int x;
            public int y;
        }
        /// <summary>
        /// Microsoft Windows のメッセージ キューに指定された条件と一致するメッセージがあるかどうかを調査し、
        /// メッセージがある場合には結果に応じた値を呼び出したアプリケーションが提供するバッファに書き込み (PeekMessage)、
        /// メッセージをキューに残すかどうか指定できます。
        /// </summary>
        /// <param name="lpMsg"></param>
        /// <param name="hwnd"></param>
        /// <param name="wMsgFilterMin"></param>
        /// <param name="wMsgFilterMax"></param>
        /// <param name="wRemoveMsg"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "PeekMessage", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);

        /// <summary>
        /// キーボード入力メッセージを、文字メッセージに変換します（TranslateMessage）。アプリケーションでは、メッセージを
        /// 処理しません。TranslateMessage による変換結果は、アプリケーションのメッセージ キューにポストされ、文字メッセージが
        /// つぎに PeekMessage または GetMessage が実行されたときに各処理されます。
        /// </summary>
        /// <param name="lpMsg"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "TranslateMessage", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);

        /// <summary>
        /// Microsoft Windows の戻り値（コールバック関数を実装しているアドレス）に
        /// メッセージを送り（DispatchMessage）、そのアドレスをの関数へ送り、送られた関数はメッセージを処理します。
        /// </summary>
        /// <param name="lpMsg"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "DispatchMessage", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);

		// *****************************************************************************
		//	Removeメソッド(メッセージの除去)
		//　　引　数：wMsgFilterMin		除去開始メッセージ
		//			　wMsgFilterMax		除去終了メッセージ
		//　　戻り値：なし
		//	機　能：メッセージ除去
		// *****************************************************************************
		public void Remove(int wMsgFilterMin, int wMsgFilterMax)
		{
            try
            {
                MSG Msg = new MSG();

                // An hwnd of 0 takes messages for every window of the calling thread as well as
                // thread messages; each true return means one message in the range was taken out,
                // so the loop ends once none remain.
                while (PeekMessage(ref Msg, 0, wMsgFilterMin, wMsgFilterMax, PeekMsgOption.PM_REMOVE))
                {
                }
            } catch (Exception exp)
			{
				// Failures of the native call, such as a missing entry point, are logged instead
				// of being thrown to the caller.
				LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(),
						"Remove -> " + exp.Message );
			}
		}

        /// <summary>
        /// マウスとキーボードのメッセージを削除します。
        /// キー入力後の決まった動作から、解放されます。
        /// </summary>
        public void RemoveKeyMouseMessage()
        {
            // キー・マウス入力が止まる処理中に入力されたメッセージを削除する為、
            // WM_KEYDOWN - WM_KEYUP - WM_MOUSEWHEEL - WM_LBUTTONDOWN - WM_LBUTTONUP - WM_LBUTTONDBLCLK - WM_RBUTTONDOWN - WM_RBUTTONUP - WM_RBUTTONDBLCLK - WM_MBUTTONDOWN - WM_MBUTTONUP - WM_MBUTTONDBLCLK - WM_CONTEXTMENU を削除する
            int[] wMsg = { WM_KEYDOWN, WM_KEYUP, WM_MOUSEWHEEL, WM_LBUTTONDOWN, WM_LBUTTONUP,
                                WM_LBUTTONDBLCLK, WM_RBUTTONDOWN, WM_RBUTTONUP, WM_RBUTTONDBLCLK,
                                WM_MBUTTONDOWN, WM_MBUTTONUP, WM_MBUTTONDBLCLK, WM_CONTEXTMENU};
            // Each message is removed on its own with equal minimum and maximum, because the codes
            // are not contiguous: one sweep from WM_KEYDOWN to WM_MOUSEWHEEL would also take every
            // message numbered between them, such as WM_CHAR at 0x0102.
            for (int i = 0; i < wMsg.Length; i++)
            {
                Remove(wMsg[i], wMsg[i]);
            }
        }
    }
}
