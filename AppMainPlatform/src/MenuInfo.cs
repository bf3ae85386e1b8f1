/*
 * Models one on-screen menu that holds sixteen button slots (eight function buttons and eight card
 * buttons) and links to its next, back and last menus. Button presses come in through
 * RaiseFunctionButtonEvent and RaiseFunctionButtonDownEvent with a 1-based key. Each key is sent
 * to its own virtual handler, and a down press also sends that slot's button to the platform
 * again. The selected card page is static and is mirrored between the process whose application
 * short name is CONFIG and other processes, through a named shared-memory block and a pair of
 * named auto-reset events. Initialize creates the static listener thread, the events and the
 * block, so it must run before the page is set. Dispose tears them down when the last initialized
 * instance is released.
 */
using System;
using System.Web;
using System.Threading;
using Interop.PopUpDialogLib;
using Interop.AppManagerLib;

namespace AppMainPlatform
{
    /// <summary>
    /// Subclasses override the OnFunctionButtonN, OnCardButtonN, their _Down forms and
    /// LoadCardMenu; the base versions do nothing.
    /// </summary>
    public class MenuInfo:IDisposable
    {
        #region User
        /// <summary>
        /// Set by AddToView and cleared by RemoveFromView; UpdateButton sends buttons to the
        /// platform only while it is true.
        /// </summary>
        bool m_View;
        DisplayPositions m_DisplayPosition;
        Platform m_Platform;
        MenuInfo[] m_MenuArray;
        EntryInfo Entry;
        ParamBaseView[] m_Param;
        string m_Title;
        MenuInfo m_NextMenu;
        MenuInfo m_BackMenu;
        /// <summary>
        /// Static, so every menu in the process shares one card page; it is written both by the
        /// CardPageNo setter and by the listener thread.
        /// </summary>
        protected static CardPage m_CardPageNo;
        bool m_bHideTopBtn;
        bool m_bHideBackBtn;
        MenuInfo m_LastMenu;
        ParamBaseView m_LastEntryParam;
        const string m_CardPageSharedName = "OSA_CARD_PAGE_SHARED_MEMORY";
        /// <summary>
        /// Send is signalled after this process writes a page, and Recv wakes the listener; which
        /// named event fills which role depends on whether the application is CONFIG.
        /// </summary>
        static NamedAutoResetEvent m_SendEvent;
        static NamedAutoResetEvent m_RecvEvent;
        static Thread m_Thread;
        static AutoResetEvent m_TermThreadEvent;
        /// <summary>
        /// Menu most recently passed to AddToView; the listener thread reloads its card menu when a
        /// page arrives, and RemoveFromView does not clear it.
        /// </summary>
        static MenuInfo m_Currnt;
        /// <summary>
        /// Number of initialized instances; the per-instance m_Counted flag makes each instance add
        /// itself and remove itself at most once.
        /// </summary>
        static int m_InstanceCount;
        bool m_Counted;
        /// <summary>
        /// Slots 0-7 back Button1-Button8 and slots 8-15 back Card1-Card8; the key numbers used by
        /// the events are these indexes plus one.
        /// </summary>
        ButtonInfo[] m_ButtonInfoArray = new ButtonInfo[16];
        int m_PageNo = 1;
        int m_PageMax = 1;
        long m_TreeTopMenuID = -1;
        bool m_EraseDialog = true;
        int m_LastSelectedFunction = -1;
        #endregion

        #region Getter/Setter
        public DisplayPositions DisplayPosition
        {
            get { return m_DisplayPosition; }
            set { m_DisplayPosition = value; }
        }
        public Platform SaPlatform
        {
            get { return m_Platform; }
            set { m_Platform = value; }
        }                                    
        public string menuTitle
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        public int PageNo
        {
            get { return m_PageNo; }
            set { m_PageNo = value; }
        }
            public int PageMax
        {
            get { return m_PageMax; }
            set { m_PageMax = value; }
        }

        public virtual CardPage CardPageNo
        {
            get { return m_CardPageNo; }
            // Stores the page in the static field, lets this menu reload its cards, then publishes
            // the page to the other process; LoadCardMenu runs before NotifyCardPage, so a failed
            // publish still leaves the local menu updated.
            set
            {
                m_CardPageNo = value;
                LoadCardMenu(m_CardPageNo);
                NotifyCardPage();
            }
        }
        public MenuInfo NextMenu
        {   
            get { return m_NextMenu; }
            set
            {
                m_NextMenu = value;
            }

        }
        public MenuInfo BackMenu
        {
            get { return m_BackMenu; }
            set
            {
                m_BackMenu = value;
            }
        }
        /// <summary>
        /// メニューを表示するときに、それまで表示していたメニューを消去するか
        /// </summary>
        public bool EraseDialog
        {
            get { return m_EraseDialog; }
            set { m_EraseDialog = value; }
        }
        /// <summary>
        ///　ツリー構造のトップになるメニューのID
        //     これより親の階層にはメニューを表示しなくなる
        /// </summary>
        public long TreeTopMenuID
        {
            get { return m_TreeTopMenuID; }
            set { m_TreeTopMenuID = value; }
        }
        /// <summary>
        /// ツリー構造のトップに戻る機能のボタンを表示しないか
        /// </summary>
        public bool HideTopButton
        {
            get { return m_bHideTopBtn; }
            set { m_bHideTopBtn = value; }
        }
        /// <summary>
        /// ツリー構造の一つ上に戻る機能のボタンを表示しないか
        /// </summary>
        public bool HideBackButton
        {
            get { return m_bHideBackBtn; }
            set { m_bHideBackBtn = value; }
        }
        public ButtonInfo Button1
        {
            get { return GetButton(0); }
            set { SetButtonProperty(0, value); }
        }
        public ButtonInfo Button2
        {
            get { return GetButton(1); }
            set { SetButtonProperty(1, value); }
        }
        public ButtonInfo Button3
        {
            get { return GetButton(2); }
            set { SetButtonProperty(2, value); }
        }
        public ButtonInfo Button4
        {
            get { return GetButton(3); }
            set { SetButtonProperty(3, value); }
        }
        public ButtonInfo Button5
        {
            get { return GetButton(4); }
            set { SetButtonProperty(4, value); }
        }
        public ButtonInfo Button6
        {
            get { return GetButton(5); }
            set { SetButtonProperty(5, value); }
        }
        public ButtonInfo Button7
        {
            get { return GetButton(6); }
            set { SetButtonProperty(6, value); }
        }
        public ButtonInfo Button8
        {
            get { return GetButton(7);    }
            set { SetButtonProperty(7, value); }
        }
        //----------------------------------------------------------------
        public ButtonInfo Card1
        {
            get { return GetButton(8); }
            set { SetButtonProperty(8, value); }
        }
        public ButtonInfo Card2
        {
            get { return GetButton(9); }
            set { SetButtonProperty(9, value); }
        }
        public ButtonInfo Card3
        {
            get { return GetButton(10); }
            set { SetButtonProperty(10, value); }
        }
        public ButtonInfo Card4
        {
            get { return GetButton(11); }
            set { SetButtonProperty(11, value); }
        }
        public ButtonInfo Card5
        {
            get { return GetButton(12); }
            set { SetButtonProperty(12, value); }
        }
        public ButtonInfo Card6
        {
            get { return GetButton(13); }
            set { SetButtonProperty(13, value); }
        }
        public ButtonInfo Card7
        {
            get { return GetButton(14); }
            set { SetButtonProperty(14, value); }
        }
        public ButtonInfo Card8
        {
            get { return GetButton(15); }
            set { SetButtonProperty(15, value); }
        }   
        /// <summary>
        /// Last selected function button.
        /// </summary>
        public int LastSelectedFunction
        {
            get { return m_LastSelectedFunction; }
            set { m_LastSelectedFunction = value; }
        }
        //----------------------------------------------------------------     
        public MenuInfo LastMenu
        {
            get { return m_LastMenu; }
            set { m_LastMenu = value; }
        }
        //----------------------------------------------------------------   
        public ParamBaseView LastEntryParam
        {
            get { return m_LastEntryParam; }
            set { m_LastEntryParam = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Entry is copied from the platform only when one is given, so a null platform leaves
        /// Entry null.
        /// </summary>
        public MenuInfo(Platform platform, ParamBaseView[] paramArray )
        {
            m_Platform = platform;
            if( m_Platform != null )
            {
                Entry = m_Platform.SaEntryInfo;
            }
            m_Param= paramArray;

            if (m_ButtonInfoArray != null)
            {
                for (long i = 0; i < 16; i++) 
                    m_ButtonInfoArray[i] = null;
            }
            FunctionButtonEvent +=new FunctionEventHandler(OnFunctionButtonEvent);
            FunctionButtonDownEvent += new FunctionEventHandler(OnFunctionButtonDownEvent);
            // Down handlers run in the order they were added: a down press on key 3 runs
            // OnFunctionButton3_Down and then UpdateButton(2), which sends Button3 again.
            FunctionButtonDownEvent += new FunctionEventHandler(OnFunctionButtonUpdate);
        }
        /// <summary>
        /// Routes finalization through Dispose, so an instance that was initialized but never
        /// disposed still gives back its count.
        /// </summary>
        ~MenuInfo()
        {
            Dispose();
        }
        public void Dispose()
        {
            // Instances never initialized, or already disposed, return here and leave the shared
            // count untouched.
            if (!m_Counted)
                return;
            m_Counted = false;
            // Only the release that brings the count to zero tears down the shared state; with two
            // initialized menus, the first Dispose leaves the count at 1 and returns.
            if (Interlocked.Decrement(ref m_InstanceCount) > 0)
                return;
			Stop();
            // Clearing m_Thread makes the next Initialize build a new thread, new events and a new
            // block.
            m_Thread = null;
            // Only the CONFIG application deletes the shared block and closes the events; other
            // processes only stop their listener.
            if (SaPlatform != null && SaPlatform.AppInfo.ShortName == "CONFIG")
            {
                SharedMemoryManager.Instance().Delete(m_CardPageSharedName);
                if (m_SendEvent != null)
                {
                    m_SendEvent.Close();
                    m_SendEvent = null;
                }
                if (m_RecvEvent != null)
                {
                    m_RecvEvent.Close();
                    m_RecvEvent = null;
                }

                if (m_TermThreadEvent != null)
                {
                    m_TermThreadEvent.Close();
                    m_TermThreadEvent = null;
                }
            }
        }
        public virtual void Initialize(MenuInfo[] menuArray)
        {
            m_MenuArray = menuArray;
            // A second Initialize on the same instance swaps the menu array but does not count the
            // instance twice.
            if (!m_Counted)
            {
                m_Counted = true;
                Interlocked.Increment(ref m_InstanceCount);
            }
            // The thread, events and shared memory are static. Only a menu initialized while no
            // listener thread exists creates them; other menus only store their menu array.
            if (m_Thread == null)
            {
                // Reserves a 0x100-byte (256-byte) block that holds the serialized card page.
                SharedMemoryManager.Instance().Create(m_CardPageSharedName, 0x100);

                NamedAutoResetEvent linSendEvent = null;
                NamedAutoResetEvent linRecvEvent = null;
                string EventName = null;
                bool Created = true;

                EventName = "CONFIG_OSA_CARD_PAGE_SHARED_MEMORY_Event";
                linSendEvent = new NamedAutoResetEvent(false,EventName,out Created);
                EventName = "OSA_OSA_CARD_PAGE_SHARED_MEMORY_Event";
                linRecvEvent = new NamedAutoResetEvent(false,EventName,out Created);
                // CONFIG swaps the pair, so CONFIG signals the OSA_ event that the other side
                // waits on, and the other side signals the CONFIG_ event that CONFIG waits on.
                if (SaPlatform.AppInfo.ShortName == "CONFIG")
                {
                    m_SendEvent = linRecvEvent;
                    m_RecvEvent = linSendEvent;

                }
                else
                {
                    m_SendEvent = linSendEvent;
                    m_RecvEvent = linRecvEvent;
                }

                // The terminate event must exist before Start, because Run captures it in its wait
                // array when the thread begins.
                m_TermThreadEvent = new AutoResetEvent(false);
                m_Thread = new Thread(Run);
                m_Thread.Name = GetType().Name + " Thread[OSA_CARD_PAGE_SHARED_MEMORY]";
                Start();
            }
        }

        #endregion

        #region Thread Methods
        static Thread MainThread
        {
            get { return m_Thread; }
        }
        /// <summary>
        /// Index 0 is the terminate event; WaitAny returns the lowest signalled index, so a stop
        /// request wins over a page update arriving at the same time.
        /// </summary>
        static WaitHandle[] WaitHandleArray
        {
            get { return new WaitHandle[]{m_TermThreadEvent,m_RecvEvent};}
        }
        /// <summary>
        /// From any thread but the listener itself, stops a listener that is still running and then
        /// starts MainThread.
        /// </summary>
        public static void Start()
        {
            if (Thread.CurrentThread != m_Thread)
            {
                if (MainThread.IsAlive)
                    Stop();
                MainThread.Start();
            }
        }
        /// <summary>
        /// Signals the terminate event and waits for the listener to exit, except on the listener
        /// thread itself, where a join on the current thread would never return.
        /// </summary>
        public static void Stop()
        {
            if (MainThread != null && MainThread.IsAlive)
            {
                m_TermThreadEvent.Set();
                if (Thread.CurrentThread != m_Thread)
                    MainThread.Join();
            }
        }
        static void Run()
        {
            // The handles are captured once, so events replaced after the thread starts are not
            // seen by this loop.
            WaitHandle [] waitHandles = WaitHandleArray;
            WaitHandle waithandle = null;
            int WaithandleNum = 0;
            while (true)
            {
                WaithandleNum = WaitHandle.WaitAny(waitHandles);
                // Leaves the loop if WaitAny ever gives an index outside the array, as well as on
                // termination.
                if(WaithandleNum< 0 || waitHandles.Length <= WaithandleNum)
                    break;
                waithandle = waitHandles[WaithandleNum];
                if (waithandle == m_TermThreadEvent)
                    break;
                // UpdateCardPage runs on this listener thread, so LoadCardMenu overrides are
                // called on it rather than on the thread that called AddToView.
                if (waithandle == m_RecvEvent)
                    UpdateCardPage();
            }
        }
        #endregion

        #region Method
        public ParamBaseView[] GetParamArray()
        {
            return m_Param;
        }
        /// <summary>
        /// Returns null both for an index outside 0-15 and for an empty slot.
        /// </summary>
        public ButtonInfo GetButton(long val)
        {
            if (val < 0 || m_ButtonInfoArray.Length <= val)
                return null;
            return m_ButtonInfoArray[val];
        }
        /// <summary>
        /// Detaches the old button from this slot before storing and attaching the new one, so a
        /// button object is told about every slot it enters and leaves; null just empties the slot.
        /// ID must be within 0-15.
        /// </summary>
        void SetButtonProperty(long ID,ButtonInfo val)
        {
            if(m_ButtonInfoArray[ID] != null)
            {
			    m_ButtonInfoArray[ID].RemoveFromMenu(this, ID);
            }
            m_ButtonInfoArray[ID] = val;
            if(m_ButtonInfoArray[ID] != null)
            {
			    m_ButtonInfoArray[ID].AddToMenu(this, ID);
            }
            UpdateButton(ID);
        }
        public void UpdateButton(long ID)
        {
            if (m_View)
                m_Platform.SetFunctionButton(ID, m_ButtonInfoArray[ID]);
        }
        /// <summary>
        /// Besides enabling button updates, this makes the menu the one that receives incoming card
        /// page changes.
        /// </summary>
        public void AddToView()
        {
            m_View = true;
            m_Currnt = this;
        }
        public void RemoveFromView()
        {
            m_View = false;
        }
        public virtual void BeforeLoadMenu()
        {
        }
        public virtual void AfterLoadMenu()
        {
        }
        /// <summary>
        /// Hook for subclasses to rebuild the card buttons for a page; it can be called on the
        /// listener thread.
        /// </summary>
        protected virtual void LoadCardMenu(CardPage ePageNo)
        {
        }
        /// <summary>
        /// Serializes the static page, writes it to the shared block and signals the other side; if
        /// serializing or writing fails, it returns without signalling and the other process keeps
        /// its old page.
        /// </summary>
        void NotifyCardPage()
        {
            Byte[] lin_ByteData = null;
            SharedMemoryManager linInstance = SharedMemoryManager.Instance();
            if (!linInstance.Serialize(CardPageNo, ref lin_ByteData))
            {
            	return;
            }
            if (!linInstance.Write(m_CardPageSharedName,lin_ByteData))
            {
            	return;
            }

            m_SendEvent.Set();
        }
        /// <summary>
        /// Assigns the static field directly instead of going through CardPageNo, so a received
        /// page is not written back or signalled again; data that does not deserialize to a
        /// CardPage is ignored.
        /// </summary>
        static void UpdateCardPage()
        {
            Byte[] lin_ByteData = null;
            Object lin_Object = null;
            SharedMemoryManager linInstance = SharedMemoryManager.Instance();
            //update Value          
            if (!linInstance.Read(m_CardPageSharedName,ref lin_ByteData))
            {
            	return;
            }
            if (!linInstance.Deserialize(lin_ByteData,ref lin_Object))
            {
            	return;
            }
            if (lin_Object is CardPage)
            {
                m_CardPageNo = (CardPage)lin_Object;
                if (m_Currnt != null)
                    m_Currnt.LoadCardMenu(m_CardPageNo);
            }
        }

        #endregion

        #region Event
        public event FunctionEventHandler FunctionButtonEvent;
        public event FunctionEventHandler FunctionButtonDownEvent;
        /// <summary>
        /// An exception thrown while raising the event is caught and logged through the platform,
        /// with the message prefixed by this method's name.
        /// </summary>
        public void RaiseFunctionButtonEvent(int FKey)
        {                   
            try
            {
                FunctionButtonEvent(this,  new EventArgs(), FKey);
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseFunctionButtonEvent -> " + e.Message);
            }
        }
        public void RaiseFunctionButtonDownEvent(int FKey)
        {                   
            try
            {
                FunctionButtonDownEvent(this,  new EventArgs(), FKey);
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseFunctionButtonDownEvent -> " + e.Message);
            }
        }
        /// <summary>
        /// Keys 1-8 go to OnFunctionButton1-8 and keys 9-16 to OnCardButton1-8; any other key does
        /// nothing.
        /// </summary>
        public virtual void OnFunctionButtonEvent(object sender,  EventArgs eventarg, int FKey)
        {
            switch (FKey)
            {
                case 1: OnFunctionButton1(); return;
                case 2: OnFunctionButton2(); return;
                case 3: OnFunctionButton3(); return;
                case 4: OnFunctionButton4(); return;
                case 5: OnFunctionButton5(); return;
                case 6: OnFunctionButton6(); return;
                case 7: OnFunctionButton7(); return;
                case 8: OnFunctionButton8(); return;
                case 9: OnCardButton1(); return;
                case 10: OnCardButton2(); return;
                case 11: OnCardButton3(); return;
                case 12: OnCardButton4(); return;
                case 13: OnCardButton5(); return;
                case 14: OnCardButton6(); return;
                case 15: OnCardButton7(); return;
                case 16: OnCardButton8(); return;
            }
            return;
        }
        /// <summary>
        /// Same key mapping as OnFunctionButtonEvent, to the _Down hooks; for example key 12 calls
        /// OnCardButton4_Down.
        /// </summary>
        public virtual void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            switch (FKey)
            {
                case 1: OnFunctionButton1_Down(); return;
                case 2: OnFunctionButton2_Down(); return;
                case 3: OnFunctionButton3_Down(); return;
                case 4: OnFunctionButton4_Down(); return;
                case 5: OnFunctionButton5_Down(); return;
                case 6: OnFunctionButton6_Down(); return;
                case 7: OnFunctionButton7_Down(); return;
                case 8: OnFunctionButton8_Down(); return;
                case 9: OnCardButton1_Down(); return;
                case 10: OnCardButton2_Down(); return;
                case 11: OnCardButton3_Down(); return;
                case 12: OnCardButton4_Down(); return;
                case 13: OnCardButton5_Down(); return;
                case 14: OnCardButton6_Down(); return;
                case 15: OnCardButton7_Down(); return;
                case 16: OnCardButton8_Down(); return;
            }
        } 
        public virtual void OnFunctionButton1(){ }
        public virtual void OnFunctionButton2() { }
        public virtual void OnFunctionButton3() { }
        public virtual void OnFunctionButton4() { }
        public virtual void OnFunctionButton5() { }
        public virtual void OnFunctionButton6() { }
        public virtual void OnFunctionButton7() { }
        public virtual void OnFunctionButton8() { }
        public virtual void OnCardButton1() { }
        public virtual void OnCardButton2() { }
        public virtual void OnCardButton3() { }
        public virtual void OnCardButton4() { }
        public virtual void OnCardButton5() { }
        public virtual void OnCardButton6() { }
        public virtual void OnCardButton7() { }
        public virtual void OnCardButton8() { }
        public virtual void OnFunctionButton1_Down() { }
        public virtual void OnFunctionButton2_Down() { }
        public virtual void OnFunctionButton3_Down() { }
        public virtual void OnFunctionButton4_Down() { }
        public virtual void OnFunctionButton5_Down() { }
        public virtual void OnFunctionButton6_Down() { }
        public virtual void OnFunctionButton7_Down() { }
        public virtual void OnFunctionButton8_Down() { }
        public virtual void OnCardButton1_Down() { }
        public virtual void OnCardButton2_Down() { }
        public virtual void OnCardButton3_Down() { }
        public virtual void OnCardButton4_Down() { }
        public virtual void OnCardButton5_Down() { }
        public virtual void OnCardButton6_Down() { }
        public virtual void OnCardButton7_Down() { }
        public virtual void OnCardButton8_Down() { }
        /// <summary>
        /// Turns the 1-based key into a slot index, for example key 9 into slot 8 (Card1); nothing
        /// is sent unless the menu is in view.
        /// </summary>
        public virtual void OnFunctionButtonUpdate(object sender, EventArgs eventarg, int FKey) 
        {
            UpdateButton(FKey - 1);
        }
        /// <summary>
        /// Empty hook that subclasses can override to react to a lock state change.
        /// </summary>
        public virtual void OnLockUpdateEvent(OsaLockStat statLock)
        {
        }
        #endregion
    }
}
