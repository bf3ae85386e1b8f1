using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System;
using System.Windows.Forms;

namespace AppMgrRemote
{
	public class RemoteInfo
	{
		public string portno;
		public bool used;
	}

	// 기본 설정
	public class StdMgrFactory
	{
		#region Factory pattern

		StdMgrSend m_StdMgrSend;
		public StdMgrSend StdMgrSendObject//응용SW과 통신할 인스턴스 제공
		{
			get
			{
				return m_StdMgrSend;
			}
		}
		#endregion

		#region Member variable
		// 리모팅 환경 변수 후보들
		const string m_NameKey = "name"; // 채널 이름
		const string m_PortKey = "port"; // 포트 이름
		const string m_RejectRemoteKey = "rejectRemoteRequests"; // 로컬 요청만 수신
		const string m_TypeKey = "type"; // 클래스 속성 이름
		const string m_UriKey = "uri"; // 클래스 Uri 이름
		const string m_ModeKey = "mode"; // 클래스 모드
		const string m_DefaultRemoteMode = "Singleton";
		/// <summary>
		/// These fields are static, so each new factory overwrites them.
		/// </summary>
		static string m_MgrName;//매니저(응용SW제어)의 이름
		static string m_MgrPort;//매니저(응용SW제어)의 포트번호
		static Hashtable m_AppsPorts;//응용SW목록
		#endregion

		#region Constructor
		public StdMgrFactory(string svname, string svport, Hashtable remoteinfo, int timeout)
		{
			m_MgrName = svname; //서비스 이름, TCP: StdMgrSend/파이프: StdMgrRecv
			m_MgrPort = svport; //매니저(응용SW제어) 포트번호
			// This copies the entries, so later changes to the caller's table are not seen.
			m_AppsPorts = new Hashtable(remoteinfo);//응용SW목록
			Hashtable infohash = new Hashtable();
			// The sender starts empty and is filled by AddRemoting. It must exist before
			// InitRemoting runs, because AddClient writes into it.
			m_StdMgrSend = new StdMgrSend(infohash, timeout);
			InitRemoting(svname, svport, remoteinfo);
		}
		public int AddRemoting(string appname, string portno, bool used) //원격지 응용SW 제어.연결/유지
		{
			int rst = 0;
			try
			{
				// The client proxy is added first, so if it throws, no service is registered for
				// that name.
				AddClient(appname, portno, used);
				AddService(appname);
			}
			catch
			{
				MessageBox.Show("Application " + appname + " Not Connect");
				rst = 1;
			}
			return rst;
		}
		public void RemoveRemoting(string appname, string portno)
		{
			m_StdMgrSend.RemoveRemoteClient(appname);
		}
		public void UpdateRemotingUsed(string appname, bool used)
		{
			m_StdMgrSend.UpdateRemoteUsed(appname, used);
		}
		#endregion

		#region Private Instance Method
		// 리모팅 초기화
		void InitRemoting(string svname, string svport, Hashtable clientinfo)
		{
			try
			{
				CreateChannelService(svport);//(매니저의)수신 Channel 시작 및 포트번호 설정
				foreach (DictionaryEntry de in clientinfo)
				{
					RemoteInfo ri = (RemoteInfo)de.Value;
					// Every value must be a RemoteInfo and every key a string. Any failure,
					// including a bad cast, ends the loop and makes the constructor throw.
					int retval = AddRemoting((string)de.Key, ri.portno, ri.used); //원격지 응용SW 제어 연결?
					if (retval != 0)
					{
						throw new Exception();
					}
				}
			}
			catch
			{
				MessageBox.Show("Application Remoting Create Error");
				throw new Exception();
			}
		}

		void CreateChannelService(string svport) // 서버 Channel 생성
		{
			try
			{
				Hashtable tcpProps = new Hashtable();
				// The channel name is fixed, so a second factory in the same process fails to
				// register its channel and its constructor throws.
				tcpProps[m_NameKey]="port1"; //Channel 이름
				tcpProps[m_PortKey]=svport; //Channel 포트
				// Only connections from this machine are accepted, matching the localhost URLs
				// built in AddClient.
				tcpProps[m_RejectRemoteKey]=true; //로컬 응용SW 요청만 수신
				TcpServerChannel serverChannel = new TcpServerChannel(tcpProps,new BinaryServerFormatterSinkProvider()); //(매니저의)수신 Channel 생성
				ChannelServices.RegisterChannel(serverChannel); //원격 Channel 등록
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				throw new Exception();
			}
		}

		void AddClient(string appname, string portno, bool used)
		{
			// app을 지정하면
			// Assembly 로딩호환 문제 내부적으로 발생,
			//현재 Assembly형식에 대한, 어셈블리 이름 첨부에 따른,
			//Assembly간, 객체 type이 다르다는 오류메세지 표출 발생.
			//리모팅 header에, 송신측 Assembly 정보가 없는 상태에서, 수신측 Header에,
			//정보를 첨가하는 문제.

			//현재 실행중인 Assembly로 StdAppRecv을 실행,
			//App에서, Forms.StdApp을 객체 생성,
			//근본적으로 Assembly 로딩 호환이 일어나지 않음.

			string clsname = CreateClassTypeName(typeof(StdAppRecv)); //클래스 이름 넘겨 받음
			string strURL = "tcp://localhost:" + portno + "/" + appname;//연결할 원격지

			//원격지 응용SW(클라이언트) 객체에 대한, 프록시 객체 생성
			//클라이언트 서비스 제어 인터페이스
			StdAppRecv stdappapis = (StdAppRecv)System.Activator.GetObject(Type.GetType(clsname), strURL);

			// 원격 응용SW(클라이언트) 제어 객체 Hashtable에 등록.
			m_StdMgrSend.AddRemoteClient(appname, stdappapis, used);
		}

		void AddService(string appname) //매니저(응용SW제어)에 대한 메세지 처리
		{
			// Mono refuses a URI registered before (.NET replaces it): the service of an application
			// loaded again stays registered from its first load.
			if (Array.Exists(RemotingConfiguration.GetRegisteredWellKnownServiceTypes(), e => e.ObjectUri == appname))
				return;
			Hashtable servinfo = new Hashtable();
			servinfo[m_TypeKey] = CreateClassTypeName(typeof(StdMgrRecv));
			// The application name is both the service URI here and the path of the client URL.
			servinfo[m_UriKey] = appname;
			servinfo[m_ModeKey] = m_DefaultRemoteMode;
			StartRemoteService(servinfo);//서버 서비스 시작 (매니저의)수신 메세지 처리
		}


		void StartRemoteService(Hashtable server)
		{
			if ((string)server[m_ModeKey] ==  "SingleCall" )   // 클라이언트 마다 별도의 서버 객체를 생성 (Stateless)
			{
				RemotingConfiguration.RegisterWellKnownServiceType(Type.GetType((string)server[m_TypeKey]), (string)server[m_UriKey], WellKnownObjectMode.SingleCall);
			}
			else	// 클라이언트 들이 동일한 서버 객체를 공유 (Stateful)
			{
				RemotingConfiguration.RegisterWellKnownServiceType(Type.GetType((string)server[m_TypeKey]), (string)server[m_UriKey], WellKnownObjectMode.Singleton);
			}
		}

		#endregion


		#region Static Helper Method

		//type1.Assembly.FullName ****  Assembly간 type 달라 리모팅 API Call Err.
		//(AppMgrRemote.StdMgrRecv, AppMgrRecvApp, Version=1.0.0.21033,
		//Culture=neutral, PublicKeyToken=null)
		//(AppMgrRecvApp.StdMgrRecv, AppMgrRecvApp, Version=1.0.0.21033,
		//Culture=neutral, PublicKeyToken=null)
		//-------------------------------------------------------------
		//Assembly Version 정보 첨부 해제.(Assembly 버젼 정보 첨부를 제거)

		string CreateClassTypeName(Type type)
		{
			// Assembly 버젼 정보 첨부를 제거
			string sAssemblyName = type.Assembly.FullName;
			int nIndex = sAssemblyName.IndexOf(",");
			if (nIndex > 0)
				sAssemblyName = sAssemblyName.Substring(0, nIndex);
			string sTypeName = type.FullName + ", " + sAssemblyName;
			return sTypeName;
		}

		#endregion
	}
}
