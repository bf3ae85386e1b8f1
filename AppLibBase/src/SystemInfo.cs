/*
 * Holds one lazily created SystemInfo, built through a replaceable factory, that reports the
 * machine type and hardware options from the platform's data library. Initialize must be called
 * with the platform first. Until then, GetMachineType and GetHardOption show a message box and
 * return defaults. The machine type is worked out once and each option once, and the results are
 * cached on the instance.
 */
using System;
using System.Collections;
using AppMainPlatform;
using DCNTL.Library;


namespace AppLibBase
{
    /// <summary>
    /// SystemInfo
    /// </summary>
	public class SystemInfo
	{
		/// <summary>
		/// FactoryDelegate
		/// </summary>
		/// <returns>SystemInfo</returns>
		public delegate SystemInfo FactoryDelegate();

		/// <summary>
		/// Factory
		/// </summary>
		public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

		/// <summary>
		/// Instance
		/// </summary>
		private static SystemInfo m_Instance = null;

		/// <summary>
		/// DefaultFactory
		/// </summary>
		/// <returns>SystemInfo</returns>
		private static SystemInfo DefaultFactory()
		{
			return new SystemInfo();
		}

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns>SystemInfo</returns>
		public static SystemInfo Instance()
		{
			if (m_Instance == null)
			{
				// Only the first call runs the factory; a factory assigned later never replaces
				// the existing instance.
				m_Instance = SystemInfo.m_Factory();
			}
			return m_Instance;
		}

		/// <summary>
		/// Enabled Status
		/// </summary>
		protected bool m_Enabled = false;

		/// <summary>
		/// Platform
		/// </summary>
		protected Platform m_Platform = null;

		/// <summary>
		/// MachineType Flag
		/// </summary>
		protected bool m_MachineTypeFlg = false;

		/// <summary>
		/// MachineType　
		/// </summary>
		protected AppMainPlatform.MachineType m_MachineType;

		/// <summary>
		/// HardOption table
		/// </summary>
		protected Hashtable m_HardOptionTable = new Hashtable();

		/// <summary>
		/// Constructor
		/// </summary>
		protected SystemInfo()
		{
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="platform">platform</param>
		public virtual void Initialize(Platform platform)
		{
			this.m_Enabled = true;
			this.m_Platform = platform;
		}

		/// <summary>
		/// GetMachineType
		/// </summary>
		/// <returns>機器種別</returns>
		public virtual AppMainPlatform.MachineType GetMachineType()
		{
			if (!EnabledCheck())
			{
				// Before Initialize, the fallback is the same machine type as the first case
				// below, and nothing is cached.
				return MachineType.Type_MS2690A;
			}

			if (!this.m_MachineTypeFlg)
			{
				//--------------------------------------
				// ProductModelName から機器種別判定
				string szProductModelName = "";
				// When the name cannot be read or is not listed, m_MachineType stays as it was,
				// which initially is the enum's zero value.
				if (m_Platform.DataLib.PropertyProductInfo.GetProductModelName(ref szProductModelName))
				{
					#region Determines device type in ProductModelName
					switch (szProductModelName)
					{
						case "MS2690A":
							this.m_MachineType = MachineType.Type_MS2690A;
							break;
						case "MS2691A":
							this.m_MachineType = MachineType.Type_MS2691A;
							break;
						case "MS2692A":
							this.m_MachineType = MachineType.Type_MS2692A;
							break;
					}
					#endregion
				}

				// Set even when nothing matched, so the model name is read only once per instance.
				this.m_MachineTypeFlg = true;
			}

			return this.m_MachineType;
		}

		/// <summary>
		/// Check Hardware Option
		/// </summary>
		/// <param name="eOption">HARD_OPTION</param>
		public virtual bool GetHardOption(HARD_OPTION eOption)
		{
			bool bRet = false;

			if (!EnabledCheck())
			{
				return bRet;
			}

			// Absent options are cached as false as well as present ones as true, so each option
			// is queried only once.
			if (this.m_HardOptionTable.Contains(eOption))
			{
				bRet = (bool)m_HardOptionTable[eOption];
			}
			else
			{
				// An option is present if either its number or that number plus 100 is registered;
				// option 20, for example, checks 20 and 120.
				OptionInfo optionInfo = m_Platform.DataLib.PropertyOptionInfo;

				// #################################################
				// # ハードウェアオプションの存在チェック（オプションは無変調状態を含む）
				if (optionInfo.IsHardOptionNum((uint)eOption) ||
					optionInfo.IsHardOptionNum((uint)eOption + 100))
				{
					m_HardOptionTable[eOption] = true;
					bRet = true;
				}
				else
				{
					m_HardOptionTable[eOption] = false;
				}
			}

			return bRet;
		}

		/// <summary>
		/// Check Hardware Option Data
		/// 指定したオプションのみを含み、他のオプションを含まない場合に true
		// オプションを含まない場合も false になる。
		//
		// 通常はアドオンオプションよりも前に呼ぶ。
		//
		// 引数	 aHardOptionData : [in] オプションのリスト
		/// </summary>
		/// <param name="aHardOptionData">HardOptionData list</param>
		public virtual bool CheckHardOptionData(ArrayList aHardOptionData)
		{
			// m_Platform is used here without EnabledCheck, so Initialize must already have run.
			bool ret = true;

			//1:Multi2:3GPPB、8：Bluetooth、20：5G-NR
			int[] checkOptionNumber = new int[] { 1, 8, 20};

			OptionInfo DCNTLOptionInfo = m_Platform.DataLib.PropertyOptionInfo;

			for (int i = 0; i < checkOptionNumber.Length; i++)
			{
				OPTIONSWITCH_INDEX value = 0;

				for (int j = 0; j < aHardOptionData.Count; j++)
				{
					// Name must be numeric, or int.Parse throws FormatException. Only its last two
					// digits count, so "101" and "1" both match option 1.
					HardOptionData hardData = (HardOptionData)aHardOptionData[j];

					//参照時はオプションOFF状態を加味しないので、末尾判定してください。
					int optionNo = int.Parse(hardData.Name) % 100;

					if (optionNo == checkOptionNumber[i])
					{
						value = (OPTIONSWITCH_INDEX)hardData.GetValueIndex();
						// The matching entry is removed from the caller's ArrayList, and the
						// immediate break keeps indexing valid after the removal. With no match,
						// value stays 0 for the recall check.
						aHardOptionData.RemoveAt(j);
						break;
					}
				}

				if (!DCNTLOptionInfo.IsRecallHardOptionNum((uint)checkOptionNumber[i], value))
				{
					ret = false;
					// The first failed recall check ends the loop with false. Later options are
					// left unchecked and stay in the list.
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Enabled Check 
		/// </summary>
		protected virtual bool EnabledCheck()
		{
			bool ret = true;

			if (!m_Enabled)
			{
				System.Windows.Forms.MessageBox.Show("SystemInfo can't be used now. Please do Initialize.");
				ret = false;
			}
			return ret;
		}
	}
}
