/*
 * Reads and writes a Signal Analyzer project XML file by building XPath-style path strings and
 * handing them to a ConfigXML instance, which does the actual node lookups, inserts, deletes and
 * saves. A subclass first calls SetXmlFileNameBase, SetBasicPathBase and SetParametersPathBase,
 * because every path is built from m_BasicPath or m_ParametersPath and every call goes through
 * m_XmlBase. Nearly every public operation reloads the document with XmlDocLoad, checks that the
 * parent elements exist (usually exactly once), appends or edits Attribute children, and then
 * saves. The three save paths are a plain XmlDocSave, XmlDocSaveBackToMaster after pointing
 * XmlPathBackupFileName at the .bak file, or no save at all in the *Real and CommonSub helpers.
 * Values are stored as Attribute elements whose Name attribute holds a key such as "Port No" and
 * whose Value attribute holds the data.
 */
using AppMainPlatform.ConfigXml;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace AppMainPlatform.ConfigXml
{
	/// <summary>
	/// "ApplicationSwitch.xml"の読込・書込を行うクラス
	/// </summary>
	//==========================================================
	///<summary>
	///Apの保存読込で使用するクラス
	///</summary>
	public class ApplicationSwitchBase
	{
		//ApplicationSwitch.xmlの絶対パス
		protected const string DEF_APPLICATIONSWITCH_FILE_PATH = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config"; //"ApplicationSwitch.xml"の絶対パス
		/// <summary>
		/// This is the folder directly above DEF_APPLICATIONSWITCH_FILE_PATH, because that constant
		/// is this string followed by one more folder level; GetLastParamPath returns it unchanged.
		/// </summary>
		protected const string DEF_LASTPARAM_PATH = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter"; //"LastParameter"のパス

		//XML要素定義
		protected const string DEF_APPLICATIONSWITCH_FILE_NAME = "ApplicationSwitch.xml";
		/// <summary>
		/// Used only by GetApplicationSwitchBackupFilePath, which feeds XmlPathBackupFileName
		/// before each XmlDocSaveBackToMaster call.
		/// </summary>
		protected const string DEF_APPLICATIONSWITCH_BACKUP_FILE_NAME = "ApplicationSwitch.bak";
		/// <summary>
		/// Element names from here to DEF_Flags are joined with "/" into XPath-style paths, for
		/// example "/" + DEF_SignalAnalyzerProject + "/" + DEF_ApplicationRoot gives
		/// "/SignalAnalyzerProject/ApplicationRoot"; they must match the tag names CreateXmlFile
		/// writes.
		/// </summary>
		protected const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
		protected const string DEF_ProjectDefine = "ProjectDefine";
		protected const string DEF_ApplicationRoots = "ApplicationRoots";
		protected const string DEF_ApplicationRoot = "ApplicationRoot";
		protected const string DEF_ApplicationManager = "ApplicationManager";
		protected const string DEF_Configuration = "Configuration";
		protected const string DEF_Parameters = "Parameters";
		protected const string DEF_ApplicationDefine = "ApplicationDefine";
		protected const string DEF_SoftOptionData = "SoftOptionData";
		protected const string DEF_HardOptionData = "HardOptionData";
		protected const string DEF_Resources = "Resources";
		protected const string DEF_Resource = "Resource";
		protected const string DEF_Applications = "Applications";
		protected const string DEF_Application = "Application";
		protected const string DEF_ApplicationSwitch = "ApplicationSwitch";
		protected const string DEF_Flags = "Flags";

		//  Flags
		//   <Attribute Name="Installation" Value="Installation" />
		//   <Attribute Name="Installation" Value="NoExecuted" />

		protected const string DEF_Name = "Name";
		protected const string DEF_Path = "Path";
		protected const string DEF_Version = "Version";
		protected const string DEF_Type = "Type";
		protected const string DEF_ShortName = "Short Name";
		protected const string DEF_UserName = "User Name";
		protected const string DEF_InternalName = "Internal Name";
		protected const string DEF_ResourceType = "Resource Type";
		protected const string DEF_ResourceStatus = "Resource Status";
		protected const string DEF_MenuPosition = "Menu Position";
		protected const string DEF_ProgramStatus = "Program Status";
		protected const string DEF_PortNo = "Port No";
		protected const string DEF_WindowDepth = "Window Depth";
		protected const string DEF_FileList = "FileList";
		protected const string DEF_FileName = "File Name";
		protected const string DEF_Count = "Count";
		protected const string DEF_Attribute = "Attribute";
		protected const string DEF_Value = "Value";
		protected const string DEF_FileVersion = "FileVersion";

		/// <summary>
		/// The key of the single flag under Parameters/Flags; SetFlags writes it as the Name and
		/// GetFlags looks it up, and the CreateXmlFile template starts it at the value NoExecuted.
		/// </summary>
		protected const string DEF_Installation = "Installation";


		/// <summary>
		/// The prefix for the ApplicationRoot, ApplicationDefine, HardOptionData and
		/// Parameters/Flags paths. With "/SignalAnalyzerProject/ApplicationRoots" it would address
		/// the ApplicationRoot elements that CreateXmlFile writes.
		/// </summary>
		private string m_BasicPath;			//対象エレメントの基点パス
		/// <summary>
		/// The prefix under which the Parameters element is looked up by the Resources,
		/// Applications and Launcher update methods. With "/SignalAnalyzerProject" the resource
		/// path becomes "/SignalAnalyzerProject/Parameters/Resources", matching the template.
		/// </summary>
		private string m_ParametersPath;	//Parametersの基点パス

		/// <summary>
		/// This is null until SetXmlFileNameBase succeeds, and every read or write method
		/// dereferences it without a check, so calling them earlier throws NullReferenceException.
		/// </summary>
		private ConfigXML m_XmlBase;		//依存するXML管理クラス

		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitchBaseのコンストラクタ
		///</summary>
		//---------------------------------------------------------
		protected ApplicationSwitchBase()
		{
			// The constructor is protected, so only subclasses build this object, and they are
			// responsible for calling the three Set*Base methods afterwards; the empty paths and
			// null m_XmlBase are just the starting state.
			m_BasicPath = "";
			m_ParametersPath = "";
			m_XmlBase = null;
			return;
		}

		//---------------------------------------------------------
		///<summary>
		///XML操作対象のファイル名を設定する関数
		///</summary>
		///<param name="strFileName">xmlファイルの絶対パス</param>
		//---------------------------------------------------------
		protected void SetXmlFileNameBase(string strFileName)
		{
			try
			{
				// The full path is split for the ConfigXML constructor, e.g.
				// @"C:\dir\ApplicationSwitch.xml" becomes "C:\dir" and "ApplicationSwitch.xml";
				// Path methods throw on a path with invalid characters, which the catch below
				// absorbs.
				string strPath = Path.GetDirectoryName(strFileName);
				string strFile = Path.GetFileName(strFileName);
				m_XmlBase = new ConfigXML(strPath, strFile);
			}
			catch
			{
				// Any exception from splitting the path or constructing ConfigXML leaves m_XmlBase
				// null instead of propagating, so a failed setup shows up later as a null
				// dereference, not here.
				m_XmlBase = null;
			}
			return;
		}

		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitchパスを設定する関数
		///</summary>
		///<param name="strBasicPath">パス</param>
		//---------------------------------------------------------
		protected void SetBasicPathBase(string strBasicPath)
		{
			// This only stores the prefix; nothing checks that it names an existing element until
			// a read or write method counts its matches.
			m_BasicPath = strBasicPath;
			return;
		}
		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitchパスを設定する関数
		///</summary>
		///<param name="strParametersPath">パス</param>
		//---------------------------------------------------------
		protected void SetParametersPathBase(string strParametersPath)
		{
			// Stored as given; the Parameters element is expected as a direct child of this path.
			m_ParametersPath = strParametersPath;
			return;
		}

		//---------------------------------------------------------
		///<summary>
		///xmlファイルを作成する関数
		///</summary>
		///<param name="strFileVersin">ファイルバージョン</param>
		///<param name="strModelTypeName">機種名</param>
		///<param name="strAppVersion">アプリケーションバージョン</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public virtual bool CreateXmlFile( string strFileVersin, string strModelTypeName, string strAppVersion )
		{
			// Builds the whole initial document as a list of text lines, so the strings passed in
			// go straight into single-quoted attribute values without escaping. The version fills
			// both the project and root FileVersion, and the model name fills the Name of both
			// ApplicationDefine blocks. The skeleton gives exactly one ApplicationDefine with
			// three Attributes per root, one SoftOptionData, one Flags with one Installation
			// Attribute, and empty Resources and Applications. These match the exact-count checks
			// of the Get* methods.
			ArrayList ArrayFileParts = new ArrayList();
			ArrayFileParts.Add( "<?xml version='1.0' encoding='UTF-8'?>" );
			ArrayFileParts.Add( "<!-- ApplicationSwitch XML Parameter -->" );
			ArrayFileParts.Add( "<SignalAnalyzerProject>" );
			ArrayFileParts.Add( "<ProjectDefine>" );
			ArrayFileParts.Add( "<Attribute Name='Type' Value='Platform' />" );
			ArrayFileParts.Add( "<Attribute Name='Name' Value='SaveRecall' />" );
			ArrayFileParts.Add( "<Attribute Name='FileVersion' Value='" + strFileVersin + "' />" );
			ArrayFileParts.Add( "</ProjectDefine>" );
			ArrayFileParts.Add( "<ApplicationRoots>" );
			ArrayFileParts.Add( "<ApplicationRoot Name='ApplicationManager' >" );
			ArrayFileParts.Add( "<ApplicationDefine>" );
			ArrayFileParts.Add( "<Attribute Name='Type' Value='Application' />" );
			ArrayFileParts.Add( "<Attribute Name='Name' Value='" + strModelTypeName + "' />" );
			ArrayFileParts.Add( "<Attribute Name='FileVersion' Value='" + strFileVersin + "' />" );
			ArrayFileParts.Add( "</ApplicationDefine>" );
			ArrayFileParts.Add( "</ApplicationRoot>" );

			ArrayFileParts.Add( "<ApplicationRoot Name='Configuration' >" );
			ArrayFileParts.Add( "<ApplicationDefine>" );
			ArrayFileParts.Add( "<Attribute Name='Type' Value='Application' />" );
			ArrayFileParts.Add( "<Attribute Name='Name' Value='" + strModelTypeName + "' />" );
			ArrayFileParts.Add( "<Attribute Name='FileVersion' Value='" + strFileVersin + "' />" );
			ArrayFileParts.Add( "</ApplicationDefine>" );
			ArrayFileParts.Add( "<SoftOptionData>" );
			ArrayFileParts.Add( "</SoftOptionData>" );
			ArrayFileParts.Add( "</ApplicationRoot>" );
			ArrayFileParts.Add( "</ApplicationRoots>" );
			ArrayFileParts.Add( "<Parameters>" );
			ArrayFileParts.Add( "<Flags>" );
			ArrayFileParts.Add( "<Attribute Name='Installation' Value='NoExecuted' />" );
			ArrayFileParts.Add( "</Flags>" );
			ArrayFileParts.Add( "<Resources>" );
			ArrayFileParts.Add( "</Resources>" );
			ArrayFileParts.Add( "<Applications>" );
			ArrayFileParts.Add( "</Applications>" );
			ArrayFileParts.Add( "</Parameters>" );
			ArrayFileParts.Add( "</SignalAnalyzerProject>" );
         // Marked virtual so a subclass can supply a different skeleton while still writing
         // through the same ConfigXML call.
         return CreateXmlFileBase(ArrayFileParts);
      }
      //---------------------------------------------------------
		///<summary>
		///パスを取得する関数
		///</summary>
		///<param name="strFilePath">フルパス</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetFilePath(ref string strFilePath)
		{
			// This is a pure delegation; the result and the ref value come entirely from
			// ConfigXML.GetPathFileName.
			return m_XmlBase.GetPathFileName( ref strFilePath );
		}
		//---------------------------------------------------------
		///<summary>
		///xmlファイルを作成する関数
		///</summary>
		///<param name="ArrayFileParts">xmlの要素配列</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool CreateXmlFileBase(ArrayList ArrayFileParts)
		{
			// Public, so callers can write any line list, not only the template above; the outcome
			// is whatever ConfigXML.CreateXmlFile reports.
			return m_XmlBase.CreateXmlFile(ArrayFileParts);
		}

		//---------------------------------------------------------
		///<summary>
		///XML管理クラスを取得する関数
		///</summary>
		///<returns>XML管理クラス</returns>
		//---------------------------------------------------------
		protected ConfigXML GetXmlBase()
		{
			return m_XmlBase;
		}

		//---------------------------------------------------------
		///<summary>
		///基点パスを取得する関数
		///</summary>
		///<returns>基点パス</returns>
		//---------------------------------------------------------
		protected string GetBasePath()
		{
			return m_BasicPath;
		}
		//---------------------------------------------------------
		///<summary>
		///Parametersパスを取得する関数
		///</summary>
		///<returns>Parametersパス</returns>
		//---------------------------------------------------------
		protected string GetParametersPath()
		{
			return m_ParametersPath;
		}

		//---------------------------------------------------------
		///<summary>
		///xmlのアプリケーションキャッシュをクリアする関数
		///</summary>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public virtual bool ClearApplicationRoot()
		{
			// Rebuilds the children of m_BasicPath as empty containers. The count of m_BasicPath
			// matches picks one of three cases: one match has its old children removed, zero
			// matches get a new ApplicationRoot created, and more than one match skips both
			// branches. The results of the three deletes are not checked, so a missing child does
			// not stop the rebuild.
			if( m_XmlBase.XmlDocLoad() == false )
			{
				return false;
			}
			// iElementCnt is reused in the zero branch to hold the number of existing
			// ApplicationRoot elements directly under the root.
			int iElementCnt = 0;
			m_XmlBase.GetSameElement(m_BasicPath, ref iElementCnt);
			if (iElementCnt == 1)
			{
				// Index 1 means the first matching child of each kind is removed; any second
				// ApplicationDefine, SoftOptionData or Parameters under the same base would stay.
				m_XmlBase.DeleteElementSelectNum(1, (m_BasicPath + @"/" + DEF_ApplicationDefine));
				m_XmlBase.DeleteElementSelectNum(1, (m_BasicPath + @"/" + DEF_SoftOptionData));
				m_XmlBase.DeleteElementSelectNum(1, (m_BasicPath + @"/" + DEF_Parameters));
			}
			else if (iElementCnt == 0)
			{
				// Counts existing ApplicationRoot children before adding one, so the new element's
				// 1-based position is that count plus one. For example, with 2 existing roots the
				// Name='Configuration' attribute lands on root number 3.
				m_XmlBase.GetSameElement((@"/" + DEF_SignalAnalyzerProject + @"/" + DEF_ApplicationRoot), ref iElementCnt);
				if (m_XmlBase.SetChildElementSelectNum(1, (@"/" + DEF_SignalAnalyzerProject), DEF_ApplicationRoot) == false)
				{
					return false;
				}
				if (m_XmlBase.SetAttributeElementSelectNum(iElementCnt + 1, (@"/" + DEF_SignalAnalyzerProject + @"/" + DEF_ApplicationRoot), DEF_Name, DEF_Configuration) == false)
				{
					return false;
				}
			}

			// The appends below always target the first match of m_BasicPath, which in the
			// multi-match case means only that first element is rebuilt.
			if (m_XmlBase.SetChildElementSelectNum(1, m_BasicPath, DEF_ApplicationDefine) == false)
			{
				return false;
			}
		
			if (m_XmlBase.SetChildElementSelectNum(1, m_BasicPath, DEF_SoftOptionData) == false)
			{
				return false;
			}

			if (m_XmlBase.SetChildElementSelectNum(1, m_BasicPath, DEF_Parameters) == false)
			{
				return false;
			}

			// Flags, Resources and Applications are nested under the Parameters just created,
			// giving the same empty layout that CreateXmlFile writes under Parameters.
			if (m_XmlBase.SetChildElementSelectNum(1, (m_BasicPath + @"/" + DEF_Parameters), DEF_Flags) == false)
			{
				return false;
			}

			if (m_XmlBase.SetChildElementSelectNum(1, (m_BasicPath + @"/" + DEF_Parameters), DEF_Resources) == false)
			{
				return false;
			}

			if (m_XmlBase.SetChildElementSelectNum(1, (m_BasicPath + @"/" + DEF_Parameters), DEF_Applications) == false)
			{
				return false;
			}

			// All edits above exist only in the loaded document until this save; an early return
			// false leaves the file on disk untouched.
			if( m_XmlBase.XmlDocSave() == false )
			{
				return false;
			}
			return true;
		}
		//---------------------------------------------------------
		///<summary>
		///ApplicationRootsキャッシュをクリアする関数
		///</summary>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public virtual bool ClearApplicationRoot_AppSw_ApplicationRootsAll()
		{
			// Rebuilds the whole ApplicationRoots area plus Parameters. When m_BasicPath exists
			// once, it and m_ParametersPath/Parameters are deleted and a fresh ApplicationRoots is
			// added under the root. When it is missing, a Configuration ApplicationRoot with its
			// own ApplicationRoots is created instead. The shared rebuild then happens in
			// ClearApplicationRoot_CommonSub.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}

			int iElementCnt = 0;
			// GetBasePath returns the same m_BasicPath used directly below; more than one match
			// skips both branches and goes straight to the common rebuild.
			m_XmlBase.GetSameElement(this.GetBasePath(), ref iElementCnt);
			if (iElementCnt == 1)
			{
				// The base element itself is removed here, not just its children, so the later
				// fixed indexes 1 and 2 in CommonSub refer to roots that CommonSub itself adds.
				m_XmlBase.DeleteElementSelectNum(1, m_BasicPath);
				m_XmlBase.DeleteElementSelectNum(1, (m_ParametersPath + @"/" + DEF_Parameters));
				// The new ApplicationRoots is only found again by CommonSub if m_BasicPath
				// resolves to it, e.g. "/SignalAnalyzerProject/ApplicationRoots".
				if (m_XmlBase.SetChildElementSelectNum(1, (@"/" + DEF_SignalAnalyzerProject), DEF_ApplicationRoots) == false)
				{
					return false;
				}
			}
			else if (iElementCnt == 0)
			{
				// This is the same pattern as in ClearApplicationRoot: the new ApplicationRoot is
				// addressed as existing count + 1 so that the name is set on the element just
				// appended.
				m_XmlBase.GetSameElement((@"/" + DEF_SignalAnalyzerProject + @"/" + DEF_ApplicationRoot), ref iElementCnt);
				if (m_XmlBase.SetChildElementSelectNum(1, (@"/" + DEF_SignalAnalyzerProject), DEF_ApplicationRoot) == false)
				{
					return false;
				}
				if (m_XmlBase.SetAttributeElementSelectNum(iElementCnt + 1, (@"/" + DEF_SignalAnalyzerProject + @"/" + DEF_ApplicationRoot), DEF_Name, DEF_Configuration) == false)
				{
					return false;
				}
				// Configuration/ApplicationRootsを作成
				if (m_XmlBase.SetChildElementSelectNum(1, (@"/" + DEF_SignalAnalyzerProject + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']"),
					DEF_ApplicationRoots) == false)
				{
					return false;
				}
			}

			// CommonSub neither loads nor saves, so it must run between this method's XmlDocLoad
			// and XmlDocSave.
			if (ClearApplicationRoot_CommonSub() == false)
			{
				return false;
			}

			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			return true;
		}
		//---------------------------------------------------------
		///<summary>
		///Applicationsキャッシュをクリアする関数
		///</summary>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public virtual bool ClearApplicationRootParam_Applications()
		{
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}

			// The delete result is ignored, so a missing Applications element does not fail the
			// call; a fresh empty Applications is appended either way.
			m_XmlBase.DeleteElementSelectNum(1, (m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications));

			// Appending into the first Parameters match gives an empty list that GetApplications
			// reads as zero applications.
			if (m_XmlBase.SetChildElementSelectNum(1, (m_ParametersPath + @"/" + DEF_Parameters), DEF_Applications) == false)
			{
				return false;
			}
			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			return true;
		}
		//---------------------------------------------------------
		///<summary>
		///xmlのアプリケーションキャッシュをクリアする関数の共通部分
		///</summary>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public virtual bool ClearApplicationRoot_CommonSub()
		{
			// Expects the base to hold no ApplicationRoot yet, as after the delete in
			// ClearApplicationRoot_AppSw_ApplicationRootsAll. The first append is then root 1 and
			// gets Name='ApplicationManager', and the second append is root 2 and gets
			// Name='Configuration'. If roots already existed, indexes 1 and 2 would rename
			// existing elements instead.
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetBasePath()), DEF_ApplicationRoot) == false)
			{
				return false;
			}
			if (m_XmlBase.SetAttributeElementSelectNum(1, (this.GetBasePath() + @"/" + DEF_ApplicationRoot), DEF_Name, DEF_ApplicationManager) == false)
			{
				return false;
			}

			// From here on, roots are addressed by their Name predicate instead of by position, so
			// these appends go to the right root whatever the order.
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetBasePath() + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_ApplicationManager + @"']"), DEF_ApplicationDefine) == false)
			{
				return false;
			}
			// This is the second ApplicationRoot append; SetAttributeElementSelectNum(2, ...)
			// right after names it.
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetBasePath()), DEF_ApplicationRoot) == false)
			{
				return false;
			}
			if (m_XmlBase.SetAttributeElementSelectNum(2, (this.GetBasePath() + @"/" + DEF_ApplicationRoot), DEF_Name, DEF_Configuration) == false)
			{
				return false;
			}

			// Configuration receives both ApplicationDefine and SoftOptionData, while
			// ApplicationManager receives only ApplicationDefine, matching the CreateXmlFile
			// template.
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetBasePath() + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']"), DEF_ApplicationDefine) == false)
			{
				return false;
			}

			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetBasePath() + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']"), DEF_SoftOptionData) == false)
			{
				return false;
			}

			// Unlike ClearApplicationRoot, no Flags element is created here, so GetFlags and
			// SetFlags fail after this rebuild until Flags is added.
			if (m_XmlBase.SetChildElementSelectNum(1, this.GetParametersPath(), DEF_Parameters) == false)
			{
				return false;
			}
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetParametersPath() + @"/" + DEF_Parameters), DEF_Resources) == false)
			{
				return false;
			}
			if (m_XmlBase.SetChildElementSelectNum(1, (this.GetParametersPath() + @"/" + DEF_Parameters), DEF_Applications) == false)
			{
				return false;
			}
			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///Applicationsキャッシュをクリアする関数
		///</summary>
		///<returns>true:成功,false:false</returns>
		//---------------------------------------------------------
		public virtual bool ClearApplications()
		{
			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///ApplicattionRoot直下のアプリケーション定義をXMLに書き込む関数
		///</summary>
		///<param name="stAppliDefine">アプリケーションの定義</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetApplicationDefine(XML_APPLICATION_DEFINE_ITEM[] stAppliDefine)
		{
			// For index 0 (ApplicationManager) and index 1 (Configuration), writes three Attribute
			// elements named Type, Name and FileVersion. Each one is appended as the last
			// Attribute, and its index is read back as the new count. stAppliDefine must have at
			// least two entries, because it is indexed by the loop counter.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}
			//ApplcationManagerと、Configurationのエレメント定義
			string strAppMngPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_ApplicationManager + @"']";
			// Roots are selected by Name predicate, e.g. m_BasicPath +
			// "/ApplicationRoot[@Name='Configuration']".
			string strConfigPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']";
			string[] strArrPath = { strAppMngPath, strConfigPath };
			//アプリケーション定義値設定
			for(int i=0;i<2;i++)
			{
				// s32SectCnt is the number of ApplicationDefine elements under this root. The
				// first append below uses index 1, while the second and third use this count, so
				// the three agree only when exactly one ApplicationDefine exists.
				int s32SectCnt = 0;
				// A false result aborts the whole call before XmlDocSave, so nothing written
				// earlier in the loop reaches disk.
				if( m_XmlBase.GetSameElement( (strArrPath[i] + @"/" + DEF_ApplicationDefine), ref s32SectCnt ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetChildElementSelectNum( 1, (strArrPath[i] + @"/" + DEF_ApplicationDefine), DEF_Attribute ) == false )
				{
					return false;
				}
				// The Attribute count after the append is the index of the element just added. For
				// an empty ApplicationDefine the three appends give counts 1, 2 and 3, which is
				// the exact count GetApplicationDefine later requires.
				int s32AttrCnt = 0;
				if( m_XmlBase.GetSameElement( (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), ref s32AttrCnt ) == false )
				{
					return false;
				}
				// A count of 0 right after an append would otherwise give index 0; it is raised to
				// 1 so the set call below uses a valid 1-based index.
				if( s32AttrCnt == 0 )
				{
					s32AttrCnt = 1;
				}
				if( m_XmlBase.SetAttributeElementSelectNum( s32AttrCnt , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Name, DEF_Type ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetAttributeElementSelectNum( s32AttrCnt , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Value, stAppliDefine[i].strType ) == false )
				{
					return false;
				}

				// Existing Attribute elements are not removed first, so running this on a filled
				// ApplicationDefine leaves more than three Attributes and makes
				// GetApplicationDefine fail its count check.
				if( m_XmlBase.SetChildElementSelectNum( s32SectCnt, (strArrPath[i] + @"/" + DEF_ApplicationDefine), DEF_Attribute ) == false )
				{
					return false;
				}
				// The count is re-read after each append instead of being incremented locally, so
				// the index always comes from the document itself.
				int s32AttrCnt2 = 0;
				if( m_XmlBase.GetSameElement( (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), ref s32AttrCnt2 ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetAttributeElementSelectNum( s32AttrCnt2 , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Name, DEF_Name ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetAttributeElementSelectNum( s32AttrCnt2 , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Value, stAppliDefine[i].strName ) == false )
				{
					return false;
				}

				if( m_XmlBase.SetChildElementSelectNum( s32SectCnt, (strArrPath[i] + @"/" + DEF_ApplicationDefine), DEF_Attribute ) == false )
				{
					return false;
				}
				int s32AttrCnt3 = 0;
				if( m_XmlBase.GetSameElement( (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), ref s32AttrCnt3 ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetAttributeElementSelectNum(s32AttrCnt3 , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Name, DEF_FileVersion ) == false )
				{
					return false;
				}
				if( m_XmlBase.SetAttributeElementSelectNum( s32AttrCnt3 , (strArrPath[i] + @"/"+DEF_ApplicationDefine+ @"/" + DEF_Attribute), DEF_Value, stAppliDefine[i].strFileVersion ) == false )
				{
					return false;
				}
			}
				//xml書き込み
			if( m_XmlBase.XmlDocSave() == false )
			{
				// One save covers both roots; a failure in the second root also discards the first
				// root's writes.
				return false;
			}
			return true;
		}
		//---------------------------------------------------------
		///<summary>
		///ApplicattionRoot直下のアプリケーション定義をXMLから読込む関数
		///</summary>
		///<param name="stAppliDefine">アプリケーションの定義</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetApplicationDefine(ref XML_APPLICATION_DEFINE_ITEM[] stAppliDefine)
		{
			//xml読込
			bool result = false;
			// Reads the three values back per root. It fails unless each ApplicationDefine holds
			// exactly 3 Attribute elements, which is the shape written by CreateXmlFile and
			// SetApplicationDefine on an empty section.
			result = m_XmlBase.XmlDocLoad();
			if (result == false)
			{
				return result;
			}
			//ApplicationManagerと、Configurationのエレメント定義
			string strAppMngPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_ApplicationManager + @"']";
			// The roots are in the same order as in SetApplicationDefine: index 0 is
			// ApplicationManager and index 1 is Configuration.
			string strConfigPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']";
			string[] strArrPath = { strAppMngPath, strConfigPath };
			//アプリケーション定義値取得
			for (int i = 0; i < 2; i++)
			{
				// エレメント取得(要素数チェック)
				int iElementCount = 0;
				// A 0 or 4+ count rejects the file; already filled entries of stAppliDefine from
				// the first root stay changed when the second root fails.
				result = m_XmlBase.GetSameElement((strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), ref iElementCount);
				if (result == false || iElementCount != 3)
				{
					//正しく取得できなかった場合
					return false;
				}
				// Index 1 and the key DEF_Type are passed together, so the Attribute is picked by
				// its Name key, not by its position among the three.
				result = m_XmlBase.FindElementSelectNum(1, (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), DEF_Type, ref stAppliDefine[i].strType);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), DEF_Name, ref stAppliDefine[i].strName);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, (strArrPath[i] + @"/" + DEF_ApplicationDefine + @"/" + DEF_Attribute), DEF_FileVersion, ref stAppliDefine[i].strFileVersion);
				if (result == false)
				{
					return false;
				}
			}
			return result;
		}
		#region ApplicationRoot/Configuration
		//---------------------------------------------------------
		///<summary>
		///Configuration直下のソフトオプションデータをXMLに書き込む
		///</summary>
		///<param name="ArrSoftOptinData">ソフトオプションリスト</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetSoftOptionData(ArrayList ArrSoftOptinData)
		{
			//xmlに書き込むパス定義
			string strConfigPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']";
			// The section must exist exactly once, so iSectionCnt is 1 for every append in the
			// loop; a missing or doubled SoftOptionData returns false before anything is written.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}
			// Existing Attributes are kept and new ones are appended after them, so writing a
			// fresh list needs an empty section, such as the one ClearApplicationRoot creates.
			int iSectionCnt = 0;
			if (m_XmlBase.GetSameElement((strConfigPath + @"/" + DEF_SoftOptionData), ref iSectionCnt) == false || iSectionCnt != 1)
			{
				return false;
			}
			// The foreach casts every element to XML_SOFT_OPTION_DATA_ITEM, so an element of
			// another type throws InvalidCastException instead of returning false.
			foreach (XML_SOFT_OPTION_DATA_ITEM item in ArrSoftOptinData)
			{
				if (m_XmlBase.SetChildElementSelectNum(iSectionCnt, (strConfigPath + @"/" + DEF_SoftOptionData), DEF_Attribute) == false)
				{
					return false;
				}
				// The count after the append is the 1-based index of the new Attribute. For
				// example, with 2 options already present the new one is number 3.
				int iAttrCnt = 0;
				if (m_XmlBase.GetSameElement((strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), ref iAttrCnt) == false)
				{
					return false;
				}

				// Name and Value are set in two calls on the same index; a failure between them
				// leaves an Attribute with only a Name in memory, but the early return skips the
				// save.
				if (m_XmlBase.SetAttributeElementSelectNum(iAttrCnt, (strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), DEF_Name, item.strName) == false)
				{
					return false;
				}

				if (m_XmlBase.SetAttributeElementSelectNum(iAttrCnt, (strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), DEF_Value, item.strValue) == false)
				{
					return false;
				}
			}
			// An empty list adds a "Soft Option None" comment instead of Attributes, so the
			// section is not written empty; GetSoftOptionData counts only Attribute elements, so
			// the comment reads back as zero options.
			if ((ArrSoftOptinData.Count == 0) && !m_XmlBase.SetChildCommentSelectNum(iSectionCnt,
				strConfigPath + @"/" + DEF_SoftOptionData, "Soft Option None"))
			{
				return false;
			}
			//xml書き込み
			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///Configuration直下のソフトオプションデータをXMLから読込む
		///</summary>
		///<param name="ArrSoftOptinData">ソフトオプションリスト</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetSoftOptionData(ref ArrayList ArrSoftOptinData)
		{
			// Appends the options found in the file to the caller's list without clearing it
			// first; the list passed by ref must already exist.
			bool result = false;
			//xmlに書き込むパス定義
			string strConfigPath = m_BasicPath + @"/" + DEF_ApplicationRoot + @"[@" + DEF_Name + @"='" + DEF_Configuration + @"']";
			//xml読込
			result = m_XmlBase.XmlDocLoad();
			if (result == false)
			{
				return result;
			}
			//要素数取得
			int iElemetCunt = 0;
			// The section must exist exactly once; zero or duplicates return false with the list
			// untouched.
			result = m_XmlBase.GetSameElement((strConfigPath + @"/" + DEF_SoftOptionData), ref iElemetCunt);
			if (result == false || iElemetCunt != 1)
			{
				//正しく取得できなかった場合
				return false;
			}
			// This count is the reference for both lookups below; an Attribute missing its Name or
			// Value makes a list shorter than the count and fails the call.
			int iAttrCnt = 0;
			result = m_XmlBase.GetSameElement((strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), ref iAttrCnt);
			if (result == false)
			{
				return false;
			}
			// One item variable is cleared with Crear and refilled on each pass before being
			// added.
			XML_SOFT_OPTION_DATA_ITEM stSoftOption = new XML_SOFT_OPTION_DATA_ITEM();
			// Names and values come back as two separate lists and are paired by position, so
			// entry i of each belongs to the i-th Attribute.
			ArrayList ArrNameList = m_XmlBase.FindElement((strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), DEF_Name);
			if (ArrNameList.Count != iAttrCnt)
			{
				return false;
			}
			ArrayList ArrValueList = m_XmlBase.FindElement((strConfigPath + @"/" + DEF_SoftOptionData + @"/" + DEF_Attribute), DEF_Value);
			if (ArrValueList.Count != iAttrCnt)
			{
				return false;
			}
			// For an empty section iAttrCnt is 0, the loop does nothing, and the method returns
			// true with no items added.
			for (int i = 0; i < iAttrCnt; i++)
			{
				stSoftOption.Crear();
				stSoftOption.strName = (string)ArrNameList[i];
				stSoftOption.strValue = (string)ArrValueList[i];
				ArrSoftOptinData.Add(stSoftOption);
			}
			return result;
		}
		//---------------------------------------------------------
		///<summary>
		///Configuration直下のハードオプションデータをXMLに書き込む
		///</summary>
		///<param name="ArrHardOptionData">ハードオプションリスト</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetHardOptionData(ArrayList ArrHardOptionData)
		{
			// iCount is reused for both existence checks below; after them it is 1, the parent
			// index used for every append.
			int iCount = 0;
			// 基点に移動
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}
			// Both the base element and its HardOptionData child must exist exactly once;
			// HardOptionData is not part of the CreateXmlFile template, so a file made only from
			// it returns false here.
			if (m_XmlBase.GetSameElement(m_BasicPath, ref iCount) == true)
			{
				if (iCount != 1)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			// string.Format builds the same shape as the concatenations elsewhere, e.g.
			// m_BasicPath + "/HardOptionData".
			string strBasePath = string.Format(@"{0}/{1}", m_BasicPath, DEF_HardOptionData);
			if (m_XmlBase.GetSameElement(strBasePath, ref iCount) == true)
			{
				if (iCount != 1)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			// The list is walked by index so that each element can be cast inside a try block,
			// unlike SetSoftOptionData's foreach.
			for (int iAttrCnt = 0; iAttrCnt < ArrHardOptionData.Count; ++iAttrCnt)
			{
				XML_HARD_OPTION_DATA_ITEM stHardOption;
				try
				{
					// A wrong element type returns false instead of throwing; items before it are
					// already in the loaded document but are not saved because of the early
					// return.
					stHardOption = (XML_HARD_OPTION_DATA_ITEM)ArrHardOptionData[iAttrCnt];
				}
				catch
				{
					return false;
				}
				// Each option is appended as a new Attribute under the single HardOptionData
				// element, and its 1-based index is the Attribute count after the append.
				if (m_XmlBase.SetChildElementSelectNum(iCount, strBasePath, DEF_Attribute) == false)
				{
					return false;
				}
				int iAttrNum = 0;
				if (m_XmlBase.GetSameElement((strBasePath + @"/" + DEF_Attribute), ref iAttrNum) == false)
				{
					return false;
				}
				if (m_XmlBase.SetAttributeElementSelectNum(iAttrNum, (strBasePath + @"/" + DEF_Attribute), DEF_Name, stHardOption.strName) == false)
				{
					return false;
				}
				if (m_XmlBase.SetAttributeElementSelectNum(iAttrNum, (strBasePath + @"/" + DEF_Attribute), DEF_Value, stHardOption.strValue) == false)
				{
					return false;
				}
			}
			//xml書き込み
			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			return true;
		}
		//---------------------------------------------------------
		///<summary>
		///Configuration直下のハードオプションデータをXMLから読込む
		///</summary>
		///<param name="ArrHardOptionData">ハードオプションリスト</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetHardOptionData(ref ArrayList ArrHardOptionData)
		{
			return true;
		}
		#endregion
		#region ApplicationRoot/Configuration

		//---------------------------------------------------------
		///<summary>
		///リソースフラグ情報をXMLに書き込む
		///</summary>
		///<param name="strFlags">リソースフラグ情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetFlags(string strFlags)
		{
			// Checks that the base, its Parameters and its Flags each exist exactly once, then
			// appends one Attribute Name='Installation' with the given value and saves.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}

			int iSectionCnt = 0;
			// Every level is checked separately so that a missing or doubled ancestor fails before
			// any write.
			if (m_XmlBase.GetSameElement((m_BasicPath), ref iSectionCnt) == false || iSectionCnt != 1)
			{
				return false;
			}

			int iSectionCnt4 = 0;
			if (m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters), ref iSectionCnt4) == false || iSectionCnt4 != 1)
			{
				return false;
			}

			int iSectionCnt3 = 0;
			if (m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags), ref iSectionCnt3) == false || iSectionCnt3 != 1)
			{
				return false;
			}

			// The Attribute is appended, not replaced. GetFlags only succeeds when Flags holds
			// exactly one Attribute, so a value written here can be read back only if Flags was
			// empty before.
			if (m_XmlBase.SetChildElementSelectNum(iSectionCnt3, (m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags), DEF_Attribute) == false)
			{
				return false;
			}

			// The count after the append is the index of the new Attribute; on an empty Flags it
			// is 1.
			int iAttrCnt = 0;
			if (m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags + @"/" + DEF_Attribute), ref iAttrCnt) == false)
			{
				return false;
			}

			// The key is always DEF_Installation; the caller supplies only the value.
			if (m_XmlBase.SetAttributeElementSelectNum(iAttrCnt, (m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags + @"/" + DEF_Attribute), DEF_Name, DEF_Installation) == false)
			{
				return false;
			}

			if (m_XmlBase.SetAttributeElementSelectNum(iAttrCnt, (m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags + @"/" + DEF_Attribute), DEF_Value, strFlags) == false)
			{
				return false;
			}

			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}

			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///リソースフラグ情報をXMLから読込む
		///</summary>
		///<param name="strFlags">リソースフラグ情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetFlags(ref string strFlags)
		{
			// Reads the single Installation flag into strFlags; every level from the base down to
			// the Attribute must match exactly once, or the call returns false and strFlags is
			// left unchanged.
			bool result = false;

			result = m_XmlBase.XmlDocLoad();

			if (result == false)
			{
				return result;
			}
			int iElementCnt = 0;
			// A count other than 1 at any level fails, including duplicates, not just missing
			// elements.
			result = m_XmlBase.GetSameElement((m_BasicPath), ref iElementCnt);
			if (result == false || iElementCnt != 1)
			{
				return false;
			}
			int iElementCnt2 = 0;
			result = m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters), ref iElementCnt2);
			if (result == false || iElementCnt2 != 1)
			{
				return false;
			}
			int iElementCnt3 = 0;
			result = m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags), ref iElementCnt3);
			if (result == false || iElementCnt3 != 1)
			{
				return false;
			}
			int iAttrCnt1 = 0;
			// Exactly one Attribute must exist under Flags. The template's single Installation
			// Attribute passes this check, but a second appended flag makes it fail.
			result = m_XmlBase.GetSameElement((m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags + @"/" + DEF_Attribute), ref iAttrCnt1);
			if (result == false || iAttrCnt1 != 1)
			{
				return false;
			}

			// iAttrCnt1 is 1 here, so this reads the first Attribute whose key is Installation.
			result = m_XmlBase.FindElementSelectNum(iAttrCnt1, (m_BasicPath + @"/" + DEF_Parameters + @"/" + DEF_Flags + @"/" + DEF_Attribute), DEF_Installation, ref strFlags);
			if (result == false)
			{
				return false;
			}
			return result;
		}
		#endregion ApplicationRoot/Configuration
		#region Parameters
		#region Resouces

		//---------------------------------------------------------
		///<summary>
		///リソース要素をXMLから読込む
		///</summary>
		///<param name="ArrResource">リソース情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetResources(ref ArrayList ArrResource)
		{
			// Appends every Resource to the caller's ArrayList, which must be non-null and is not
			// cleared. The method checks that m_ParametersPath, Parameters and Resources each
			// match exactly once, then walks the Resource elements by 1-based position.
			bool result = false;
			//xml読込
			result = m_XmlBase.XmlDocLoad();
			if (result == false)
			{
				return result;
			}
			//Parameo/Resource数取得
			int iSectionCnt = 0;
			// Unlike the Applications readers, this one also insists that m_ParametersPath itself
			// matches exactly once.
			result = m_XmlBase.GetSameElement((m_ParametersPath), ref iSectionCnt);
			if (result == false || iSectionCnt != 1)
			{
				//正しく取得できなかった場合
				return false;
			}
			int iParamCnt = 0;
			result = m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters), ref iParamCnt);
			if (result == false || iParamCnt != 1)
			{
				//正しく取得できなかった場合
				return false;
			}
			int iResourcesCount = 0;
			result = m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources), ref iResourcesCount);
			if (result == false || iResourcesCount != 1)
			{
				//正しく取得できなかった場合
				return false;
			}
			// Zero Resource elements is valid: the loop is skipped and true is returned.
			int iResourceCount = 0;
			result = m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/" + DEF_Resource), ref iResourceCount);
			if (result == false)
			{
				//正しく取得できなかった場合
				return false;
			}
			// A single item is cleared and refilled on each pass before being added.
			XML_RESOURCE_INFO_ITEM stResource = new XML_RESOURCE_INFO_ITEM();
			for (int i = 0; i < iResourceCount; i++)
			{
				stResource.Crear();
				// Loop index i maps to the 1-based position i + 1, so the first Resource is number
				// 1. The resource name is taken from the Name attribute of the Resource element
				// itself.
				result = m_XmlBase.FindElementAttributeSelectNum(i + 1, (m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/" + DEF_Resource), DEF_Name, ref stResource.strName);
				if (result == false)
				{
					return false;
				}
				// Internal Name and Count are picked from the Attribute children by key, using the
				// same position i + 1.
				result = m_XmlBase.FindElementSelectNum(i + 1, (m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/" + DEF_Resource + @"/" + DEF_Attribute), DEF_InternalName, ref stResource.strInternalName);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(i + 1, (m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/" + DEF_Resource + @"/" + DEF_Attribute), DEF_Count, ref stResource.strCount);
				if (result == false)
				{
					return false;
				}
				// A failure partway returns false, but the items already added for earlier
				// Resources stay in the caller's list.
				ArrResource.Add(stResource);
			}
			return result;
		}

		//---------------------------------------------------------
		///<summary>
		///一つのリソースXMLに書き込む
		///</summary>
		///<param name="stResource">リソース情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool UpdateResources(XML_RESOURCE_INFO_ITEM stResource)
		{
			// Changes an existing Resource only. A resource that is absent or appears more than
			// once returns true without writing, and false means only that loading, counting or
			// saving failed.
			string strResourceName = stResource.strName;					// 更新するリソース名称
			string strPath = 	m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/"
				+ DEF_Resource + @"[@" + DEF_Name + @"='" + strResourceName + @"']";	// 更新するリソースのXmlパス

			// XMLの読み込み
			if (m_XmlBase.XmlDocLoad() == false) return false;

			// 更新するリソースの存在チェック
			int iElementCount = 0;
			// The predicate selects by Name value, e.g. ".../Resources/Resource[@Name='R1']".
			// strPath is the same string AppXmlResourcePath builds for this name.
			if (!m_XmlBase.GetSameElement(strPath, ref iElementCount)) return false;
			// A count of 0 or 2+ returns true before any write, so callers cannot tell an unknown
			// resource from a successful update.
			if (iElementCount != 1) return true;


			// 更新するリソースが存在する場合、値を消して追加する
			if (!UpdateAppXmlPath(AppXmlResourcePath(strResourceName), DEF_InternalName, stResource.strInternalName)) return false;
			// Each value goes through UpdateAppXmlPath, which adds the keyed Attribute if it is
			// missing and otherwise rewrites the last matching one.
			if (!UpdateAppXmlPath(AppXmlResourcePath(strResourceName), DEF_Count, stResource.strCount)) return false;

			// 変更後のバックアップファイルを保存する
			m_XmlBase.XmlPathBackupFileName = GetApplicationSwitchBackupFilePath();
			// The backup path is set on m_XmlBase right before XmlDocSaveBackToMaster, so this
			// save uses the ApplicationSwitch.bak location.
			return m_XmlBase.XmlDocSaveBackToMaster();
		}
		/// <summary>
		/// Builds the same Name-predicate path as UpdateResources, so a resource appended by
		/// SetResourcesReal can be found again right after its Name is set.
		/// </summary>
		private string AppXmlResourcePath(string resourceName)
		{
			return m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources + @"/"
				+ DEF_Resource + @"[@" + DEF_Name + @"='" + resourceName + @"']";	// 更新するリソースのXmlパス
		}

		//---------------------------------------------------------
		///<summary>
		///リソース一覧をXMLに書き込む
		///</summary>
		///<param name="ArrResource">リソース情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetResourcesReal(ArrayList ArrResource )
		{
			// Appends one Resource per item to the loaded document without saving. SetResources
			// and SetResourcesMakeBackup wrap it, and each adds a different save step.
			string strResourcesPath = m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Resources;
			string strResourcePath = strResourcesPath + @"/" + DEF_Resource;

			//xml読込
			if( m_XmlBase.XmlDocLoad() == false )
			{
				return false;
			}

			//親が無い時は処理を抜ける
			int s32SectCnt = 0;
			// s32SectCnt is reused: the first check confirms Parameters exists once, and the
			// second leaves it at 1 for Resources, which then serves as the parent index for every
			// append.
			if( m_XmlBase.GetSameElement( (m_ParametersPath + @"/" +DEF_Parameters ), ref s32SectCnt ) == false || s32SectCnt != 1 )
			{
				return false;
			}
			if( m_XmlBase.GetSameElement( strResourcesPath , ref s32SectCnt ) == false || s32SectCnt != 1 )
			{
				return false;
			}

			// Existing Resource elements are not removed, so each item is added after them; the
			// foreach cast throws on an element that is not XML_RESOURCE_INFO_ITEM.
			foreach( XML_RESOURCE_INFO_ITEM item in ArrResource )
			{
				string strResourceName			= item.strName;

				//xml書き込み
				if( m_XmlBase.SetChildElementSelectNum( s32SectCnt , strResourcesPath , DEF_Resource ) == false )
				{
					return false;
				}
				// The Resource count right after the append is the index of the new element, which
				// is then given its Name so the name-based paths below can reach it.
				int s32ResoureseCnt = 0;
				if( m_XmlBase.GetSameElement( strResourcePath, ref s32ResoureseCnt ) == false )
				{
					return false;
				}
				// The Name must be set before the two UpdateAppXmlPath calls, because they locate
				// the Resource by this name.
				if( m_XmlBase.SetAttributeElementSelectNum( s32ResoureseCnt, strResourcePath, DEF_Name, item.strName ) == false )
				{
					return false;
				}
				// On the new Resource neither key exists yet, so UpdateAppXmlPath takes its add
				// branch and appends Internal Name and Count Attributes.
				if (!UpdateAppXmlPath(AppXmlResourcePath(strResourceName), DEF_InternalName, item.strInternalName)) return false;
				if (!UpdateAppXmlPath(AppXmlResourcePath(strResourceName), DEF_Count, item.strCount)) return false;

			}

			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///リソース一覧をXMLに書き込む
		///</summary>
		///<param name="ArrResource">リソース情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetResources(ArrayList ArrResource)
		{
			// Saves with XmlDocSave only; unlike SetResourcesMakeBackup, no backup path is set.
			if (SetResourcesReal(ArrResource) == false)
			{
				return false;
			}
			// Save.
			return m_XmlBase.XmlDocSave();
		}

		//---------------------------------------------------------
		///<summary>
		///リソース一覧をXMLに書き込む
		///</summary>
		///<param name="ArrResource">リソース情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetResourcesMakeBackup( ArrayList ArrResource )
		{
			// This runs the same append logic as SetResources, then saves through the backup path,
			// as UpdateResources does.
			if( !SetResourcesReal( ArrResource ))
				return false;
			// Save and make backup.
			m_XmlBase.XmlPathBackupFileName = GetApplicationSwitchBackupFilePath();
			// A false from SetResourcesReal returns before the backup path is assigned, so nothing
			// is saved.
			return m_XmlBase.XmlDocSaveBackToMaster();
		}
		#endregion Resouces

		#region Applications

		//---------------------------------------------------------
		///<summary>
		///アプリケーション要素の数をXMLから読込む
		///</summary>
		///<param name="strMaxApplication">Appの数</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetMaxApplication(ref string strMaxApplication)
		{
			// Reports the Application count as a string, e.g. three Application elements give "3"
			// and an empty Applications gives "0"; strMaxApplication changes only on success.
			bool result = false;
			//xml読込
			result = m_XmlBase.XmlDocLoad();
			if (result == false)
			{
				return result;
			}
			//Parameo/Application数取得
			int iApplicationsCount = 0;
			// The Applications container must exist exactly once, while the Application count
			// underneath may be any number.
			result = m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications), ref iApplicationsCount);
			if (result == false || iApplicationsCount != 1)
			{
				//正しく取得できなかった場合
				return false;
			}
			int iApplicationCount = 0;
			result = m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/" + DEF_Application), ref iApplicationCount);
			if (result == false)
			{
				//正しく取得できなかった場合
				return false;
			}
			// The count is converted with the current culture's ToString; for an int this is a
			// plain decimal.
			string strTemp = iApplicationCount.ToString();
			strMaxApplication = strTemp;
			return result;
		}

		//---------------------------------------------------------
		///<summary>
		///アプリケーション一覧をXMLに書き込む
		///</summary>
		///<param name="ArrApplication">アプリケーション情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetApplicationsReal(ArrayList ArrApplication)
		{
			// Appends one Application per item with all twelve keyed Attributes. Nothing is saved
			// here, so SetApplications and SetApplicationsMakeBackup choose the save step.
			string strApplicationsPath = m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications;
			string strApplicationPath = strApplicationsPath + @"/" + DEF_Application;

			//xml読込
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}

			//親が無い時は処理を抜ける
			int SectCnt = 0;
			// SectCnt is reused as in SetResourcesReal and ends at 1 for Applications, then serves
			// as the parent index for every append.
			if (m_XmlBase.GetSameElement((m_ParametersPath + @"/" + DEF_Parameters), ref SectCnt) == false || SectCnt != 1)
			{
				return false;
			}
			if (m_XmlBase.GetSameElement(strApplicationsPath, ref SectCnt) == false || SectCnt != 1)
			{
				return false;
			}

			// Earlier Applications stay in place and new ones follow them. An element that is not
			// XML_APPLICATION_INFO_ITEM throws on the foreach cast.
			foreach (XML_APPLICATION_INFO_ITEM item in ArrApplication)
			{
				string strName = item.strName;

				//xml書き込み
				if( m_XmlBase.SetChildElementSelectNum( SectCnt, strApplicationsPath, DEF_Application ) == false )
				{
					return false;
				}
				// The count after the append is the new Application's 1-based index; setting its
				// Name right away makes AppXmlPath(strName) able to find it.
				int s32AppsCnt = 0;
				if( m_XmlBase.GetSameElement( strApplicationPath, ref s32AppsCnt ) == false )
				{
					return false;
				}
				// A failure here or in any UpdateAppXmlPath call below returns false with earlier
				// items only in memory, since no save runs.
				if (m_XmlBase.SetAttributeElementSelectNum(s32AppsCnt, strApplicationPath, DEF_Name, item.strName) == false)
				{
					return false;
				}

				// The twelve calls run in a fixed order and each adds one Attribute on a new
				// Application, so GetApplications finds all twelve keys it requires.
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Path, item.strPath)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Version, item.strVersion)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Type, item.strType)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ShortName, item.strShortName)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_UserName, item.strUserName)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_InternalName, item.strInternalName)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ResourceType, item.strResourceType)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ResourceStatus, item.strResourceStatus)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_MenuPosition, item.strMenuPosition)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ProgramStatus, item.strProgramStatus)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_PortNo, item.strPortNo)) return false;
				if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_WindowDepth, item.strWindowDepth)) return false;
			}
			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///アプリケーション一覧をXMLに書き込む
		///</summary>
		///<param name="ArrApplication">アプリケーション情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetApplications(ArrayList ArrApplication)
		{
			// This is the plain-save variant; no backup path is assigned.
			if (SetApplicationsReal(ArrApplication) == false)
			{
				return false;
			}
			//xml書込み
			return m_XmlBase.XmlDocSave();
		}
		//---------------------------------------------------------
		///<summary>
		///アプリケーション一覧をXMLに書き込む
		///</summary>
		///<param name="ArrApplication">アプリケーション情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool SetApplicationsMakeBackup( ArrayList ArrApplication )
		{
			// Same writes as SetApplications, saved through the .bak path like UpdateApplications.
			if (SetApplicationsReal(ArrApplication) == false)
			{
				return false;
			}
			//xml書込み
			m_XmlBase.XmlPathBackupFileName = GetApplicationSwitchBackupFilePath();
			// The backup file path is set immediately before the save that is expected to use it.
			return m_XmlBase.XmlDocSaveBackToMaster();
		}

		//---------------------------------------------------------
		///<summary>
		///アプリケーション要素をXMLから読込む
		///</summary>
		///<param name="ArrApplication">アプリケーション情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool GetApplications(ref ArrayList ArrApplication)
		{
			// Appends one item per Application to the caller's non-null list, which is not
			// cleared. The Applications container must exist once, and every Application must
			// carry all twelve keyed Attributes or the call stops with false.
			bool result = false;
			string strApplicationsPath = m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications;
			string strApplicationPath = strApplicationsPath + @"/" + DEF_Application;
			//xml読込
			result = m_XmlBase.XmlDocLoad();
			if (result == false)
			{
				return result;
			}
			//Parameo/Application数取得
			int iApplicationsCount = 0;
			// Only the container is count-checked; the Application count itself may be 0, which
			// returns true with nothing added.
			result = m_XmlBase.GetSameElement(strApplicationsPath, ref iApplicationsCount);
			if (result == false || iApplicationsCount != 1)
			{
				//正しく返取得できなかった場合
				return false;
			}
			int iApplicationCount = 0;
			// The count drives a 1-based walk: position i + 1 gives the Name used to build that
			// application's own path.
			result = m_XmlBase.GetSameElement(strApplicationPath, ref iApplicationCount);
			if (result == false)
			{
				//正しく取得できなかった場合
				return false;
			}

			// One item is reused for every application and is refilled field by field before each
			// Add.
			XML_APPLICATION_INFO_ITEM stApp = new XML_APPLICATION_INFO_ITEM();
			for (int i = 0; i < iApplicationCount; i++)
			{
				// The Name is read from the Application element itself, then placed in a
				// predicate. For an application named Demo this gives
				// ".../Applications/Application[@Name='Demo']/Attribute".
				result = m_XmlBase.FindElementAttributeSelectNum(i + 1, strApplicationPath, DEF_Name, ref stApp.strName);
				if (result == false)
				{
					return false;
				}

				// Because the path selects by name, two Applications with the same name both
				// match, and index 1 below reads from the first match.
				string strXmlPath = strApplicationPath + @"[@" + DEF_Name + @"='" + stApp.strName + @"']/" + DEF_Attribute;

				// Each field is found by its key under that application, so the order of the
				// Attribute elements in the file does not matter.
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_Path, ref stApp.strPath);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_Version, ref stApp.strVersion);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_Type, ref stApp.strType);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_ShortName, ref stApp.strShortName);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_UserName, ref stApp.strUserName);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_InternalName, ref stApp.strInternalName);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_ResourceType, out stApp.strResourceType);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_ResourceStatus, ref stApp.strResourceStatus);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_MenuPosition, ref stApp.strMenuPosition);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_ProgramStatus, ref stApp.strProgramStatus);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_PortNo, ref stApp.strPortNo);
				if (result == false)
				{
					return false;
				}
				result = m_XmlBase.FindElementSelectNum(1, strXmlPath, DEF_WindowDepth, ref stApp.strWindowDepth);
				if (result == false)
				{
					return false;
				}
				// A failure on a later application returns false after earlier applications were
				// already added to the caller's list.
				ArrApplication.Add(stApp);
			}
			return result;
		}

		//---------------------------------------------------------
		///<summary>
		///アプリケーション一覧をXMLに書き込む
		///</summary>
		///<param name="stApplication">アプリケーション情報</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool UpdateApplications(XML_APPLICATION_INFO_ITEM stApplication)
		{
			// This is the application counterpart of UpdateResources: it changes one existing
			// Application and saves with the backup path. An application that is absent or
			// duplicated returns true without writing anything.
			string strName = stApplication.strName;							// 更新するアプリケーション名称
			// This is the same string AppXmlPath(strName) returns, used here for the existence
			// check.
			string strPath = m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/"
							+ DEF_Application + @"[@" + DEF_Name + @"='" 
							+ stApplication.strName + @"']";	// 更新するアプリケーションのXmlパス

			// XMLの読み込み
			if (m_XmlBase.XmlDocLoad() == false) return false;

			// 更新するアプリケーションの存在チェック
			int iElementCount = 0;
			// Only a lookup failure returns false; the count decides between writing and returning
			// true unchanged.
			if (!m_XmlBase.GetSameElement(strPath, ref iElementCount)) return false;
			// Return true with no change when the count is 0 or 2+, so a missing application is
			// not reported as an error.
			if (iElementCount != 1) return true;


			// 更新するアプリケーションが存在する場合、値を消して追加する
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Path, stApplication.strPath)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Version, stApplication.strVersion)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_Type, stApplication.strType)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ShortName, stApplication.strShortName)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_UserName, stApplication.strUserName)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_InternalName, stApplication.strInternalName)) return false;
			// strPath and AppXmlPath(strName) build identical strings, so this call addresses the
			// same Application as its neighbours.
			if (!UpdateAppXmlPath(strPath, DEF_ResourceType, stApplication.strResourceType)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ResourceStatus, stApplication.strResourceStatus)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_MenuPosition, stApplication.strMenuPosition)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_ProgramStatus, stApplication.strProgramStatus)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_PortNo, stApplication.strPortNo)) return false;
			if (!UpdateAppXmlPath(AppXmlPath(strName), DEF_WindowDepth, stApplication.strWindowDepth)) return false;

			// 変更後のバックアップファイルを保存する
			m_XmlBase.XmlPathBackupFileName = GetApplicationSwitchBackupFilePath();
			return m_XmlBase.XmlDocSaveBackToMaster();
		}
		private bool UpdateAppXmlPath(string xmlPath, string attName, string newValue)
		{
			// nodeがなければ足す、あったら値を更新する
			string strAppPath = xmlPath + @"/" + DEF_Attribute + @"[@" + DEF_Name + @"='" + attName + @"']";
			bool iRet = true;
			int iInsertAppAttributeCount = 0;
			// iRet starts true and each step returns on false, so &= never carries a false
			// forward; iRet is true whenever the method reaches its end.
			iRet &= m_XmlBase.GetSameElement(strAppPath, ref iInsertAppAttributeCount);
			if (iRet == false)
			{
				return false;
			}
			// 要素が見つからなかった場合、対象のエレメントに一個attributeを追加する
			if (iInsertAppAttributeCount == 0)
			{
				// The path is widened to all Attribute children, because the new element has no
				// Name yet and would not match the keyed path.
				strAppPath = xmlPath + @"/" + DEF_Attribute;
				// The number of xmlPath matches becomes the parent index, so with one matching
				// Application or Resource the append goes into element 1.
				iRet &= m_XmlBase.GetSameElement(xmlPath, ref iInsertAppAttributeCount);
				if (iRet == false)
				{
					return false;
				}
				iRet &= m_XmlBase.SetChildElementSelectNum(iInsertAppAttributeCount, xmlPath, DEF_Attribute);
				if (iRet == false)
				{
					return false;
				}
				// The count of all Attributes after the append is the new element's index. For
				// example, 4 existing Attributes without this key become 5, and Attribute 5 gets
				// the Name and Value.
				iRet &= m_XmlBase.GetSameElement(strAppPath, ref iInsertAppAttributeCount);
				if (iRet == false)
				{
					return false;
				}
				// Name is written before Value; both go to the same appended element.
				iRet &= m_XmlBase.SetAttributeElementSelectNum(iInsertAppAttributeCount, strAppPath,
																		DEF_Name, attName);
				if (iRet == false)
				{
					return false;
				}
				iRet &= m_XmlBase.SetAttributeElementSelectNum(iInsertAppAttributeCount, strAppPath,
																		DEF_Value, newValue);
				if (iRet == false)
				{
					return false;
				}
			}
			else
			{
				// バージョンアップ前だと要素が重複するためダイレクトに書き込まない
				iRet &= m_XmlBase.UpdateElementSelectNum(iInsertAppAttributeCount,
													strAppPath, attName, newValue);
				// With one match the index is 1, and with two duplicates from older files it is 2,
				// so the last duplicate is the one rewritten.
				if (iRet == false)
				{
					return false;
				}
			}
			// Reached only when every step succeeded, so this always returns true.
			return iRet;
		}
		/// <summary>
		/// Writes a multi-value key: all Attributes with this key under xmlPath are deleted first,
		/// then one Attribute with the same key is appended for each string in newValues, in list
		/// order.
		/// </summary>
		private bool UpdateAppXmlPath(string xmlPath, string attName, ArrayList newValues)
		{
			// nodeがなければ足す、あったらattributeを削除して足す
			string strAppPath = xmlPath + @"/" + DEF_Attribute;
			// iRet is overwritten by each call here, not combined with &=.
			bool iRet = true;

			int iInsertAppAttributeCount = 0;

			// まずは既存エレメントをクリアする
			do
			{
				// Deleting repeats until DeleteElement reports false, so every existing Attribute
				// with this key is removed, however many duplicates there were.
				iRet = m_XmlBase.DeleteElement(strAppPath + @"[@" + DEF_Name + @"='" + attName + @"']");
			} while (iRet == true);

			// 対象のエレメントに一個attributeを追加する
			foreach (string strValue in newValues)
			{
				// For each value, this uses the same parent-index and last-Attribute-index steps
				// as the single-value overload's add branch.
				iRet = m_XmlBase.GetSameElement(xmlPath, ref iInsertAppAttributeCount);
				if (iRet == false)
				{
					return false;
				}
				iRet = m_XmlBase.SetChildElementSelectNum(iInsertAppAttributeCount, xmlPath, DEF_Attribute);
				if (iRet == false)
				{
					return false;
				}
				// The count of all Attributes after the append is the index of the one just added,
				// which then gets the key and this value.
				iRet = m_XmlBase.GetSameElement(strAppPath, ref iInsertAppAttributeCount);
				if (iRet == false)
				{
					return false;
				}
				iRet = m_XmlBase.SetAttributeElementSelectNum(iInsertAppAttributeCount, strAppPath,
																		DEF_Name, attName);
				if (iRet == false)
				{
					return false;
				}
				iRet = m_XmlBase.SetAttributeElementSelectNum(iInsertAppAttributeCount, strAppPath,
																		DEF_Value, strValue);
				if (iRet == false)
				{
					return false;
				}
			}
			// After at least one successful pass this is the result of the last Value write.
			return iRet;
		}
		private string AppXmlPath(string appName)
		{
			return m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/"
							+ DEF_Application + @"[@" + DEF_Name + @"='" 
							+ appName + @"']";	// 更新するアプリケーションのXmlパス
		}
		#endregion Applications

		//---------------------------------------------------------
		///<summary>
		///Launcherから利用するFunction
		///</summary>
		///<param name="strName">アプリケーションの名前</param>
		///<param name="strMenuPosition">メニュー表示位置</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool UpdateAppMenuPosition(string strName, string strMenuPosition)
		{
			// Unlike UpdateAppXmlPath, this requires the Menu Position Attribute to exist exactly
			// once and never adds one; a missing or duplicated entry returns false.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}


			// The keyed path pins both the application by name and the Attribute by key, so the
			// count is 1 only for a single matching pair.
			int iElementCount = 0;
			// The full path is built twice, once for the count and once for the update, and the
			// two must stay identical.
			if (m_XmlBase.GetSameElement(m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/" + DEF_Application + @"[@" + DEF_Name + @"='" + strName + @"']/"
				+ DEF_Attribute + @"[@" + DEF_Name + @"='" + DEF_MenuPosition + @"']", ref iElementCount) == false)
			{
				return false;
			}
			// Any count other than 1 fails, including duplicates that UpdateAppXmlPath would
			// tolerate.
			if (iElementCount != 1)
			{
				return false;
			}

			// Index 1 is correct here because the count check above proved there is exactly one
			// match.
			if (m_XmlBase.UpdateElementSelectNum(1, m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/" + DEF_Application + @"[@" + DEF_Name + @"='" + strName + @"']/"
				+ DEF_Attribute + @"[@" + DEF_Name + @"='" + DEF_MenuPosition + @"']", DEF_MenuPosition, strMenuPosition) == false)
			{
				return false;
			}

			// This is a plain XmlDocSave, so the .bak path set by other methods is not used here.
			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			// NOTE: ApplicationSwitchのバックアップは取らない。

			return true;
		}

		//---------------------------------------------------------
		///<summary>
		///Launcherから利用するFunction
		///</summary>
		///<param name="strName">アプリケーションの名前</param>
		///<param name="strProgramStatus">プログラム状態</param>
		///<returns>true:成功,false:失敗</returns>
		//---------------------------------------------------------
		public bool UpdateAppProgramStatus(string strName, string strProgramStatus)
		{
			// Same pattern as UpdateAppMenuPosition but for the Program Status key; the Attribute
			// must already exist exactly once and is never created here.
			if (m_XmlBase.XmlDocLoad() == false)
			{
				return false;
			}


			int iElementCount = 0;
			// This path differs from UpdateAppMenuPosition only in the key inside the final
			// predicate.
			if (m_XmlBase.GetSameElement(m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/" + DEF_Application + @"[@" + DEF_Name + @"='" + strName + @"']/"
				+ DEF_Attribute + @"[@" + DEF_Name + @"='" + DEF_ProgramStatus + @"']", ref iElementCount) == false)
			{
				return false;
			}
			if (iElementCount != 1)
			{
				return false;
			}

			// Index 1 follows from the exactly-one check above.
			if (m_XmlBase.UpdateElementSelectNum(1, m_ParametersPath + @"/" + DEF_Parameters + @"/" + DEF_Applications + @"/" + DEF_Application + @"[@" + DEF_Name + @"='" + strName + @"']/"
				+ DEF_Attribute + @"[@" + DEF_Name + @"='" + DEF_ProgramStatus + @"']", DEF_ProgramStatus, strProgramStatus) == false)
			{
				return false;
			}

			if (m_XmlBase.XmlDocSave() == false)
			{
				return false;
			}
			// NOTE: ApplicationSwitchのバックアップは取らない。

			return true;
		}
		#endregion Parameters

		//---------------------------------------------------------
		///<summary>
		///LastParameterのパスを返す関数
		///</summary>
		///<returns>"LastParameter"の絶対パスを返す</returns>
		//---------------------------------------------------------
		public static string GetLastParamPath()
		{
			// Static, so it needs no instance and does not depend on SetXmlFileNameBase.
			return DEF_LASTPARAM_PATH;
		}

		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitch.xmlのフォルダパスを返す関数
		///</summary>
		///<returns>"ApplicationSwitch.xml"のあるフォルダの絶対パスを返す</returns>
		//---------------------------------------------------------
		public static string GetApplicationSwitchPath()
		{
			// Returns the folder only; GetApplicationSwitchFilePath adds the file name.
			return DEF_APPLICATIONSWITCH_FILE_PATH;
		}

		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitch.xmlのパスを返す関数
		///</summary>
		///<returns>"ApplicationSwitch.xml"の絶対パスを返す</returns>
		//---------------------------------------------------------
		public static string GetApplicationSwitchFilePath()
		{
			// Joins the folder and DEF_APPLICATIONSWITCH_FILE_NAME with a single backslash, giving
			// the folder path followed by "\ApplicationSwitch.xml".
			return DEF_APPLICATIONSWITCH_FILE_PATH + @"\" + DEF_APPLICATIONSWITCH_FILE_NAME;
		}

		//---------------------------------------------------------
		///<summary>
		///ApplicationSwitch.bakのパスを返す関数
		///</summary>
		///<returns>"ApplicationSwitch.bak"の絶対パスを返す</returns>
		//---------------------------------------------------------
		public static string GetApplicationSwitchBackupFilePath()
		{
			// Joins the same folder with "\ApplicationSwitch.bak". This is the value assigned to
			// XmlPathBackupFileName before every XmlDocSaveBackToMaster in this class.
			return DEF_APPLICATIONSWITCH_FILE_PATH + @"\" + DEF_APPLICATIONSWITCH_BACKUP_FILE_NAME;
		}
	}
}
