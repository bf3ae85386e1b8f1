using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：UserRemote.dll インターフェース(UserRemoteDllInterface)
	/// 説明    ：リモートバス(GPIB/USB/Ethernet)ドライバ UserRemote.dll の関数です。
	/// </summary>
	public static class UserRemoteDllInterface
	{
	[DllImport("UserRemote.dll")] public static extern int IsLocalIF();
	[DllImport("UserRemote.dll")] public static extern int GetAddrChangeMutexIF();
	[DllImport("UserRemote.dll")] public static extern void ReleaseAddrChangeMutexIF();
	[DllImport("UserRemote.dll")] public static extern void SetTerminatorIF(int term);
	[DllImport("UserRemote.dll")] public static extern void SetRemoteAddrIF(int addr, StringBuilder usbtype);
	[DllImport("UserRemote.dll")] public static extern void SetBusTypeIF(int bustype);
	[DllImport("UserRemote.dll")] public static extern void BusEnableIF(int enable);
	[DllImport("UserRemote.dll")] public static extern void SetESRIF(byte esr);
	[DllImport("UserRemote.dll")] public static extern void SetESEIF(byte ese);
	[DllImport("UserRemote.dll")] public static extern void SetSTBIF(byte stb);
	[DllImport("UserRemote.dll")] public static extern void SetSREIF(byte sre);
	[DllImport("UserRemote.dll")] public static extern byte GetSTBIF();
	[DllImport("UserRemote.dll")] public static extern byte GetSREIF();
	[DllImport("UserRemote.dll")] public static extern byte GetESEIF();
	[DllImport("UserRemote.dll")] public static extern int LocalizeIF();
	[DllImport("UserRemote.dll")] public static extern void StbResultIF();
	[DllImport("UserRemote.dll")] public static extern void ResponseFormatIF(int size, byte[] result);
	[DllImport("UserRemote.dll")] public static extern void ResponseFormatStbIF(int size, StringBuilder result);
	[DllImport("UserRemote.dll")] public static extern void ResponseResetIF();
	[DllImport("UserRemote.dll")] public static extern void EndOfMessageDetectedIF();
	[DllImport("UserRemote.dll")] public static extern void MessageUnterminatedDetectedIF();
	[DllImport("UserRemote.dll")] public static extern void QueryDetectedIF();
	[DllImport("UserRemote.dll")] public static extern byte IsRemoteIF();
	[DllImport("UserRemote.dll")] public static extern byte IsQueryIF();
	[DllImport("UserRemote.dll")] public static extern int SuspendUSBIF();
	[DllImport("UserRemote.dll")] public static extern int RedulmeUSBIF();
	[DllImport("UserRemote.dll")] public static extern void SetHardOptionGpibIF(uint optionSwitch);
	}
}
