/*
 * Creates the base menu objects and places them in the platform menu array at fixed indices. Those
 * indices match the BaseMenuID values that AppBaseView uses to look menus up. Instance builds one
 * cached object through the public m_Factory delegate. A factory replaced before the first call
 * can therefore supply a subclass that overrides CreateMenu or OverwriteBaseMenu. AppBaseView
 * calls CreateMenu from InitializeMenu and calls OverwriteBaseMenu at the start of Initialize.
 */
using AppMainPlatform;

namespace AppViewBase
{
	/// <summary> ベースアプリ用Menu定義クラス </summary> 
	public class BaseMenuDef
	{
		/// <summary> インスタンス取得 </summary> 
		public delegate BaseMenuDef FactoryDelegate();
		/// <summary> デフォルトファクトリ </summary> 
		private static BaseMenuDef DefaultFactory() { return new BaseMenuDef(); }
		/// <summary> ファクトリ（差し替え可能） </summary> 
		public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);
		/// <summary> インスタンス取得 </summary> 
		public static BaseMenuDef Instance()
		{
			// Only the first call uses m_Factory. Later calls return the cached object even if the
			// factory has been changed since.
			if(m_Instance == null) {
				m_Instance = m_Factory();
			}
			else {
			}
			return m_Instance;
		}
		/// <summary> コンストラクタ </summary> 
		protected BaseMenuDef() { }

		/// <summary> メニュー作成 </summary> 
		public virtual void CreateMenu(AppMainPlatform.MenuInfo[] array, AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, EventCollection events)
		{
			// Each index equals a BaseMenuID value, from 13 (MENU_TOP) to 41
			// (MENU_REPLAY_FILESELECT, which holds the digitize data list menu). The array must
			// therefore have more than 41 entries, and lower slots are left for other menus.
			array[13] = new AppViewBase.Menu.MenuTop(platform, paramArray);
			array[14] = new AppViewBase.Menu.MenuFrequency(platform, paramArray, events);
			array[15] = new AppViewBase.Menu.MenuAmplitude(platform, paramArray, events);
			array[16] = new AppViewBase.Menu.MenuCommonSetting(platform, paramArray);
			array[17] = new AppViewBase.Menu.MenuMeasure(platform, paramArray);
			array[18] = new AppViewBase.Menu.MenuMeasure2(platform, paramArray);
			array[19] = new AppViewBase.Menu.MenuMarker(platform, paramArray);
			array[20] = new AppViewBase.Menu.MenuTrigger(platform, paramArray);
			array[36] = new AppViewBase.Menu.MenuCapture(platform, paramArray);
			array[37] = new AppViewBase.Menu.MenuSaveCapturedData(platform, paramArray, events);
			array[38] = new MenuDigitizeFileName(platform, paramArray);
			array[39] = new AppViewBase.Menu.MenuExecDigitize(platform, paramArray);
			array[40] = new AppViewBase.Menu.MenuReplay(platform, paramArray, events);
			array[21] = new AppViewBase.Menu.MenuAccessory(platform, paramArray, events);
			array[22] = new AppViewBase.Menu.MenuTriggerSource(platform, paramArray);
			array[23] = new AppViewBase.Menu.MenuModulationAnalysis(platform, paramArray, events);
			array[24] = new AppViewBase.Menu.MenuModulationAnalysis2(platform, paramArray, events);
			array[41] = new MenuDigitizeDataListSelect(platform, paramArray, events);
			array[25] = new AppViewBase.Menu.MenuAnalysisTime(platform, paramArray);
			array[26] = new AppViewBase.Menu.MenuTrace(platform, paramArray);
			array[27] = new AppViewBase.Menu.MenuTraceMode(platform, paramArray);
			array[28] = new AppViewBase.Menu.MenuScale(platform, paramArray);
			array[29] = new AppViewBase.Menu.MenuStorage(platform, paramArray);
			array[30] = new AppViewBase.Menu.MenuFreqUnit(platform, paramArray);
			array[31] = new AppViewBase.Menu.MenuLogScaleUnit(platform, paramArray);
			array[32] = new AppViewBase.Menu.MenuDbUnit(platform, paramArray);
			array[33] = new AppViewBase.Menu.MenuTriggerDelay(platform, paramArray);
			array[35] = new AppViewBase.Menu.MenuFrameUnit(platform, paramArray);
			array[34] = new AppViewBase.Menu.MenuNumericUnit(platform, paramArray);
		}

		/// <summary> メニュー上書く </summary> 
		public virtual void OverwriteBaseMenu(AppMainPlatform.MenuInfo[] array, AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, EventCollection events)
		{
		}



		/****************************/
		private static BaseMenuDef m_Instance = null; 
	}

}
