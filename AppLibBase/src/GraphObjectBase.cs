/*
 * Base for graph items that add themselves to a LineGraphThread and are enabled only while a view
 * parameter's Value equals VisibleValue. The constructor subscribes Update to the parameter's
 * change notifications, registers the object with the thread and then calls Update once;
 * subclasses override DrawImage to paint.
 */
using System;
using System.Windows.Forms;


using Microsoft.Win32;

using AppMainPlatform;

namespace AppLibBase
{
	/// <summary>
	/// GraphObjectBase メインクラス
	/// 継承して使う
	/// </summary>
	public class GraphObjectBase : MarshalByRefObject , IDisposable
	{
		public bool					Enabled; 
		public ViewParamList		Param; // パラメーターが変更されたとき再描画を要求する パラメーターは必須
		
		public long					VisibleValue;

		// myクラス対象パラメタクラス
		public GraphObjectBase(LineGraphThread graphthread, ParamBaseView param, long Value)
		{
			// 有効パラメタ値
			VisibleValue = Value;

			// 描画対象パラメーターを指定
			if(param != null)
			{
				try
				{
					Param = (ViewParamList)param;
				}
				catch
				{
					// A parameter that is not a ViewParamList ends construction here, so the
					// object is never added to the thread and Param stays null.
					return;
				}

				// CONTROLSPANE 表示非表示、レイアウト、幅が変更
				// OffsetX 横方向位置変更
				// Width 横方向幅変更
				// Name.Text 目盛入力欄
				Param.AddAfterNotification(new AfterFuncDelegate(this.Update));
			}

			// グラフ更新スレットに自身のクラスを登録
			graphthread.AddObject(this);
			
			// init
			if(Param != null)
			{
				// With no parameter Update is skipped, since it reads Param.Value, and Enabled
				// keeps its default of false.
				Update(0, null);
			}
		}

		
		#region 自動廃棄の実装
		/// <summary>
		/// 自動廃棄の実装
		/// </summary>
		public void Dispose()
		{
		}
		
		#endregion

		public virtual void DrawImage(IntPtr HdcGraph)
		{			
		}

		protected virtual void Update(long id, object newvalue)
		{
			if(Param.Value == VisibleValue)
			{
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
		} 
	}
}
