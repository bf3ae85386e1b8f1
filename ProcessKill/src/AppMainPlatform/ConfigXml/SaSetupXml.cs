/*
 * Reads and writes an installer setup XML file rooted at SignalAnalyzerProject. The file holds a
 * ProjectDefine header, BasicData package fields, and Params lists of Applications,
 * SystemApplications and ApplicationFolders. CreateXmlFile writes the empty skeleton. Each Set
 * method then requires exactly one of the container elements that skeleton provides, appends
 * children through the ConfigXML helpers, and saves once at the end. The Get methods check the
 * same counts and fill caller-supplied structs or lists. Folder lists travel as a Hashtable
 * mapping a data-type string to a Hashtable of folder paths: GetApplicationFoldersFromHistory
 * builds that shape from a file, and SetApplication writes it back under ApplicationFolders.
 */
using System;
using System.Collections;

namespace AppMainPlatform.ConfigXml
{
	/// <summary>
	/// Installer setup XML file access.
	/// </summary>
	public class SaSetupXml : ConfigXML
	{
		#region Defind

		//################################# Param name
		private const string DEF_SignalAnalyzerProject	= "SignalAnalyzerProject";
		/// <summary>
		/// Element names used both in the XPath strings below and, as literal text, in the skeleton
		/// written by CreateXmlFile; changing one here without changing the skeleton makes the
		/// existence checks fail.
		/// </summary>
		private const string DEF_ProjectDefine			= "ProjectDefine";
		private const string DEF_BasicData				= "BasicData";
		private const string DEF_Attribute				= "Attribute";
		private const string DEF_Name					= "Name";
		private const string DEF_FileVersion			= "FileVersion";
		private const string DEF_Company				= "Company";
		private const string DEF_ProductType			= "ProductType";
		private const string DEF_Version				= "Version";
		private const string DEF_InstallType			= "InstallType";
		private const string DEF_Params					= "Params";
		private const string DEF_Resources				= "Resources";
		private const string DEF_Resource				= "Resource";
		private const string DEF_InstallName			= "Install Name";
		/// <summary>
		/// Keys containing spaces (Internal Name, Short Name, User Name, Port No, Resource Type)
		/// are never element names; they are written as the Name of an Attribute element and looked
		/// up by that Name when reading.
		/// </summary>
		private const string DEF_InternalName			= "Internal Name";
		private const string DEF_Count					= "Count";
		private const string DEF_SystemApplications		= "SystemApplications";
		private const string DEF_SystemApplication		= "SystemApplication";
		private const string DEF_Applications			= "Applications";
		private const string DEF_Application			= "Application";
		private const string DEF_ShortName				= "Short Name";
		private const string DEF_Type					= "Type";
		private const string DEF_Path					= "Path";
		private const string DEF_UserName				= "User Name";
		private const string DEF_PortNo					= "Port No";
		private const string DEF_OptionLicense			= "OptionLicense";
		private const string DEF_SoftwareOptionLicense	= "SoftwareOptionLicense";
		/// <summary>
		/// OptionName and SoftwareOptionName are the Name keys of each Attribute under
		/// OptionLicense and SoftwareOptionLicense; SubSetApplication and SubGetApplication must
		/// use the same pair.
		/// </summary>
		private const string DEF_OptionName				= "OptionName";
		private const string DEF_SoftwareOptionName		= "SoftwareOptionName";
		private const string DEF_Installer				= "Installer";
		private const string DEF_Install				= "Install";
		private const string DEF_Value					= "Value";
		private const string DEF_ResourceType			= "Resource Type";
		private const string DEF_ApplicationFolders		= "ApplicationFolders";
		private const string DEF_ApplicationFolder		= "ApplicationFolder";

		/// <summary>
		/// These three are also entries of m_DataTypeString, so an ApplicationFolder Name written
		/// from a data-type string matches what GetApplicationFolders filters on.
		/// </summary>
		private const string DEF_ApplicationFolderTraceData			= "Trace Data";
		private const string DEF_ApplicationFoldersDigitizerData	= "Digitizer Data";
		private const string DEF_ApplicationFoldersCorrectionData	= "Correction Data";


		#endregion

		/// <summary>
		/// The constructor body adds nothing beyond passing the file name to ConfigXML; loading
		/// happens at the start of each access method.
		/// </summary>
		public SaSetupXml(string strFileName)
			:base(strFileName)
		{
		}

		/// <summary>
		///  Create XmlFile
		/// </summary>
		/// <param name="strFileVersin"></param>
		/// <returns></returns>
		public bool CreateXmlFile(string strFileVersin)
		{
		
			// Each string is one line of the new file, and the list is handed to the ConfigXML
			// overload. The skeleton holds exactly three ProjectDefine Attribute elements, the
			// count GetProjectDefine insists on, plus one empty BasicData, SystemApplications,
			// Applications and ApplicationFolders element, which the Set methods require to exist
			// exactly once.
			ArrayList arrData = new ArrayList();
			
			arrData.Add("<?xml version='1.0' encoding='utf-8'?>");
			arrData.Add("<!-- Installer XML Parameter -->");
			arrData.Add("<SignalAnalyzerProject>");
			arrData.Add("<ProjectDefine>");
			arrData.Add("<Attribute Name='Type' Value='Installer' />");
			arrData.Add("<Attribute Name='Name' Value='Install' />");
			// The version text is inserted as given between single quotes, becoming the Value of
			// the FileVersion Attribute that GetProjectDefine reads back.
			arrData.Add("<Attribute Name='FileVersion' Value='" + strFileVersin + "' />");
			arrData.Add("</ProjectDefine>");
			arrData.Add("<!-- Installation Package Infomation -->");
			arrData.Add("<BasicData>");
			arrData.Add("</BasicData>");
			arrData.Add("<Params>");
			arrData.Add("<Resources>");
			arrData.Add("</Resources>");
			arrData.Add("<!-- Installation Application List -->");
			arrData.Add("<SystemApplications>");
			arrData.Add("</SystemApplications>");
			arrData.Add("<Applications>");
			arrData.Add("</Applications>");
			arrData.Add("<ApplicationFolders>");
			arrData.Add("</ApplicationFolders>");
			arrData.Add("</Params>");
			arrData.Add("</SignalAnalyzerProject>");
			
			// The result of the base-class overload is returned unchanged, so false means the
			// skeleton was not written.
			return CreateXmlFile(arrData);
		}
		
		/// <summary>
		///  <SignalAnalyzerProject>からプロジェクト定義情報を取得する
		/// </summary>
		/// <param name="stProjectDefine"></param>
		/// <returns></returns>
		public bool GetProjectDefine(ref XML_INSTALL_PROJECT_DEFINE stProjectDefine)
		{
			bool			bAns		= false;
			int				iElementCnt	= 0;

			
			// A load failure ends the method with false before any field of stProjectDefine is
			// touched.
			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			/////////////
			// ProjectDefine Attribute
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_ProjectDefine, ref iElementCnt); 
			if (bAns == false)
			{
				return false;
			}
			// Exactly one ProjectDefine must exist; zero or two both end the method with false.
			if (iElementCnt != 1)
			{
				return false;
			}
			/////////////
	
			/////////////
			// App Data
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_ProjectDefine + "/" + DEF_Attribute, ref iElementCnt);
			if (bAns == false)
			{
				return false;
			}
			// Exactly three Attribute children are required, matching the Type, Name and
			// FileVersion lines CreateXmlFile writes; a header with an extra attribute is
			// rejected.
			if (iElementCnt != 3)
			{
				return false;
			}

			// Type
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_ProjectDefine + "/" + DEF_Attribute, DEF_Type, ref stProjectDefine.strType);
			if (bAns == false)
			{
				return false;
			}

			// Name
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_ProjectDefine + "/" + DEF_Attribute, DEF_Name, ref stProjectDefine.strName);
			if (bAns == false)
			{
				return false;
			}

			// FileVersion
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_ProjectDefine + "/" + DEF_Attribute, DEF_FileVersion, ref stProjectDefine.strFileVersion);
			if (bAns == false)
			{
				return false;
			}
			/////////////
			return bAns;
		}

		


		/// <summary>
		/// <BasicData>タグを設定 
		/// </summary>
		/// <param name="stBasicData">設定データ</param>
		public bool SetBasicData(XML_INSTALL_BASIC_DATA stBasicData)
		{
			bool			bAns			= false;
			int				iElementCnt		= 0;
			int				iAttributeCnt	= 0;


			// The document is loaded fresh for this call; all changes below happen on that loaded
			// copy until XmlDocSave at the end.
			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicDataの存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, ref iElementCnt);
			// BasicData must occur exactly once. iElementCnt is then 1 and serves as the position
			// of that BasicData for every append below.
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/Attribute
			bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, DEF_Attribute);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/$/Attribute 'Name' 'Value'
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, ref iAttributeCnt);
			if (bAns == false)
			{
				return false;
			}
			// Name is set first, then Value, giving an Attribute whose Name is Company;
			// GetBasicData finds it by that key.
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Name, DEF_Company);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Value, stBasicData.strCompany);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/Attribute
			bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, DEF_Attribute);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/$/Attribute 'Name' 'Value'
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, ref iAttributeCnt);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Name, DEF_ProductType);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Value, stBasicData.strProductType);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/Attribute
			bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, DEF_Attribute);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/$/Attribute 'Name' 'Value'
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, ref iAttributeCnt);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Name, DEF_Version);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Value, stBasicData.strVersion);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/Attribute
			bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, DEF_Attribute);
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData/$/Attribute 'Name' 'Value'
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, ref iAttributeCnt);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Name, DEF_InstallType);
			if (bAns == false)
			{
				return false;
			}
			bAns = SetAttributeElementSelectNum(iAttributeCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Value, stBasicData.strInstallType);
			if (bAns == false)
			{
				return false;
			}

			// The save runs once, after all four attributes. An earlier failure returns before it.
			// BasicData is appended to, not cleared, so a second call on the same file leaves
			// eight Attribute elements, which GetBasicData then rejects.
			return XmlDocSave();
		}
	
		
		/// <summary>
		/// <BasicData>タグを取得 
		/// </summary>
		/// <param name="stBasicData">取得データ</param>
		public bool GetBasicData(ref XML_INSTALL_BASIC_DATA stBasicData)
		{
			bool			bAns			= false;
			int				iElementCnt		= 0;
			int				iAttributeCnt	= 0;


			// Loads the current file before reading; on failure none of stBasicData's fields are
			// changed.
			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/BasicData
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData, ref iElementCnt);
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}
			// /SignalAnalyzerProject/BasicData/Attribute	[Name/Value]
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, ref iAttributeCnt);
			// Four or five Attribute children are accepted: the four SetBasicData writes, plus one
			// more tolerated. Any other count returns false.
			if (bAns == false || (iAttributeCnt != 4 && iAttributeCnt != 5))
			{
				return false;
			}
			// Fields are looked up by the same Name keys SetBasicData writes (Company,
			// ProductType, Version, InstallType), each with position 1.
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Company, ref stBasicData.strCompany);
			if (bAns == false)
			{
				return false;
			}

			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_ProductType, ref stBasicData.strProductType);
			if (bAns == false)
			{
				return false;
			}
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_Version, ref stBasicData.strVersion);
			if (bAns == false)
			{
				return false;
			}
			bAns = FindElementSelectNum(1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_BasicData + "/" + DEF_Attribute, DEF_InstallType, ref stBasicData.strInstallType);
			if (bAns == false)
			{
				return false;
			}

			// bAns is always true here, since every failing step returned earlier.
			return bAns;
		}


		/// <summary>
		/// <Applications> を設定 
		/// </summary>
		/// <param name="ArrApplication">設定データ</param>
		public bool SetApplication(ArrayList ArrApplication,Hashtable htFolder)
		{
			// Writes each item of ArrApplication as an Application element under the single
			// Applications, then writes htFolder as ApplicationFolders, then saves once for both.
			bool				bAns			= false;
			int					iElementCnt		= 0;
			int					iChildCnt		= 0;
			int					i				= 0;
			XML_INSTALL_APPLICATION_ITEM stItem;


			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/Applications の存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications, ref iElementCnt);
			// iElementCnt becomes 1, the position of the one Applications element that every new
			// Application is appended under.
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/Applications/Application
			for (i = 0; i < ArrApplication.Count; i++) 
			{
				// The cast throws InvalidCastException if the list holds anything other than
				// XML_INSTALL_APPLICATION_ITEM.
				stItem = (XML_INSTALL_APPLICATION_ITEM)ArrApplication[i];

				// /SignalAnalyzerProject/Params/Applications/Application の作成
				bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications, DEF_Application);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/Applications/Application の 要素数取得
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, ref iChildCnt);
				if (bAns == false)
				{
					return false;
				}

				// Name Attribute
				bAns = SetAttributeElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Name, stItem.strName);
				if (bAns == false)
				{
					return false;
				}

				#region ##### Attribute #####


				//============ Attribute 要素複数の場合ここから

				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/Applications/Application/Attribute/$ の要素数取得
				// /SignalAnalyzerProject/Params/Applications/Application/Attribute/$/Attribute 'Name' 'Value'
				int iAttributeCnt = 0;
				// This path counts Attribute children across all Application elements, not just
				// the new one, so the count is the global position of the latest. With one
				// application already holding 8 attributes, the new Short Name is number 9.
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}

				//ApplicationShortName
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_ShortName);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strShortName);
				if (bAns == false)
				{
					return false;
				}
				
				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Type
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_Type);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strType);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Path
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_Path);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strPath);
				if (bAns == false)
				{
					return false;
				}


				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Version
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_Version);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strVersion);
				if (bAns == false)
				{
					return false;
				}


				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Internal Name
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_InternalName);
				if (bAns == false)
				{
					return false;
				}

				// The key is Internal Name but the value comes from strInstallName; GetApplication
				// maps the same key back into strInstallName.
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strInstallName);
				if (bAns == false)
				{
					return false;
				}


				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//User Name
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_UserName);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strUserName);
				if (bAns == false)
				{
					return false;
				}


				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Port No
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_PortNo);
				if (bAns == false)
				{
					return false;
				}

				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strPortNo);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/Applications/Application/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Resource Type
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Name,DEF_ResourceType);
				if (bAns == false)
				{
					return false;
				}

				// The Resource Type key carries strResource, which GetApplication reads back under
				// the same key.
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Value,stItem.strResource);
				if (bAns == false)
				{
					return false;
				}

				#endregion

				//============ Attribute 要素複数の場合ここまで

				// Optional
				bAns = SubSetApplication(stItem);
				if (bAns == false)
				{
					return false;
				}

			}

			// ApplicationFolders
			bAns = SetApplicationFolders(htFolder);
			if (bAns == false)
			{
				return false;
			}


			// Any failure above returns false before this line, so XmlDocSave is not reached for
			// that call.
			return XmlDocSave();
		}
		
		/// <summary>
		/// <ApplicationFolders>を設定
		/// </summary>
		/// <param name="htFolder"></param>
		/// <returns></returns>
		private bool SetApplicationFolders(Hashtable htFolder)
		{
			// bAns starts true, so an empty htFolder writes nothing and returns true.
			bool			bAns		= true;
			int				iElementCnt	= 0;		
			int				iDataNo		= 0;
			int				iFolderNo	= 1;
			Hashtable		htFolderData;

			// Hashtable enumeration order is not defined. The order of ApplicationFolder elements,
			// and of the numbered folders within each, need not match the order entries were
			// added.
			foreach(string strKind in htFolder.Keys)
			{
				// Folder Number
				iDataNo++;

				// Each value must be a Hashtable, or the cast throws. Its keys are the folder
				// paths; its values are not used here.
				htFolderData= (Hashtable)htFolder[strKind];

				// iFolderNo stays 1, the position of the single ApplicationFolders. iDataNo counts
				// kinds, so it is the position of the ApplicationFolder just appended when the
				// container started empty, as CreateXmlFile leaves it.
				bAns = SetChildElementSelectNum(iFolderNo, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders, DEF_ApplicationFolder);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iDataNo, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders + "/" + DEF_ApplicationFolder, DEF_Name, strKind);
				if (bAns == false)
				{
					return false;
				}
				// iInnerDataNo restarts for each kind and becomes the Name key. iElementCnt keeps
				// running over all kinds because the Attribute path counts across every
				// ApplicationFolder.
				int iInnerDataNo = 0;
				foreach(string strFolder in htFolderData.Keys)
				{
					iInnerDataNo++;
					iElementCnt++;
							
					// d2 pads to at least two digits: 1 becomes "01", 12 stays "12", and 100 stays
					// "100".
					string strInnerDataNo = String.Format("{0:d2}", iInnerDataNo);
					bAns = SetChildElementSelectNum(iDataNo, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders + "/" + DEF_ApplicationFolder, DEF_Attribute);
					if (bAns == false)
					{
						return false;
					}
					// Example: kind A with two folders, then kind B with three, uses global
					// positions 1, 2 and then 3, 4, 5, with Names 01, 02 and then 01, 02, 03.
					bAns = SetAttributeElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders + "/" + DEF_ApplicationFolder + "/" + DEF_Attribute, DEF_Name, strInnerDataNo);
					if (bAns == false)
					{
						return false;
					}

					bAns = SetAttributeElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders + "/" + DEF_ApplicationFolder + "/" + DEF_Attribute, DEF_Value, strFolder);
					if (bAns == false)
					{
						return false;
					}
				}
			}
			// Reached only when every append succeeded, or when htFolder was empty.
			return bAns;
		}
		
		/// <summary>
		/// <SystemApplications> を取得 
		/// このタグは<Installer>では使用しない
		/// </summary>
		/// <param name="ArrSystemApplication">取得データ</param>
		public bool GetSystemApplication(ref ArrayList ArrSystemApplication)
		{
			// Results are appended to the caller's list without clearing it, so items already in
			// ArrSystemApplication stay ahead of those read here.
			bool				bAns			= false;
			int					iElementCnt		= 0;
			int					i				= 0;
			XML_INSTALL_SYSTEM_APPLICATION_ITEM stItem;


			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/SystemApplications の存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications, ref iElementCnt);
			// Exactly one SystemApplications container is required, as the skeleton provides.
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication の存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, ref iElementCnt);
			// The count of SystemApplication elements may be zero; the loop then runs no times and
			// true is returned with nothing added.
			if (bAns == false)
			{
				return false;
			}

			// One stItem is created before the loop and refilled on every pass before each Add.
			stItem = new XML_INSTALL_SYSTEM_APPLICATION_ITEM();
			for (i = 0; i < iElementCnt; i++) 
			{
				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication
				// Name Attribute
				bAns = FindElementAttributeSelectNum(i+1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, DEF_Name, ref stItem.strName);
				if (bAns == false)
				{
					return false;
				}

				#region ##### Attribute #####

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute

				//＝＝＝＝＝＝＝＝＝＝＝＝＝Attribute 要素複数の場合ここから

				bAns = FindElementSelectNum(i+1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Type, ref stItem.strType);
				if (bAns == false)
				{
					return false;
				}

				bAns = FindElementSelectNum(i+1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Path, ref stItem.strPath);
				if (bAns == false)
				{
					return false;
				}

				bAns = FindElementSelectNum(i+1, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Version, ref stItem.strVersion);
				if (bAns == false)
				{
					return false;
				}

				//=========　Attribute 要素複数の場合ここまで
				#endregion

				// ArrayListに追加
				ArrSystemApplication.Add(stItem);
			}

			// bAns is true here: either the loop finished, or it never ran and the earlier count
			// succeeded.
			return bAns;
		}

		
		/// <summary>
		/// <SystemApplications>を設定 
		///  Installerは不要だが、上書きインストールのためにシステムアプリケーション情報をkeepしないといけない
		/// 同じアプリケーションが<Applications>と<SystemApplications>にある場合は<Applications>を優先させる
		/// </summary>
		/// <param name="ArrSystemApplication"></param>
		public bool SetSystemApplication(ArrayList ArrSystemApplication)
		{
			bool				bAns			= false;
			int					iElementCnt		= 0;
			int					iAttributeCnt	= 0;
			int					iChildCnt		= 0;
			int					i				= 0;
			XML_INSTALL_SYSTEM_APPLICATION_ITEM stItem;


			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/SystemApplications タグの存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications, ref iElementCnt);
			// The single SystemApplications element gives iElementCnt 1, the position every new
			// SystemApplication is appended under.
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}

			// For each item: append a SystemApplication, recount to find it, set its Name, then do
			// three rounds of append Attribute, recount, and set Name and Value for Type, Path and
			// Version.
			for (i = 0; i < ArrSystemApplication.Count; i++) 
			{
				// The cast throws InvalidCastException for any element that is not
				// XML_INSTALL_SYSTEM_APPLICATION_ITEM.
				stItem = (XML_INSTALL_SYSTEM_APPLICATION_ITEM)ArrSystemApplication[i];

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication
				bAns = SetChildElementSelectNum(iElementCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications, DEF_SystemApplication);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication の要素件数取得
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, ref iChildCnt);
				if (bAns == false)
				{
					return false;
				}
				// Name Attribute
				bAns = SetAttributeElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, DEF_Name, stItem.strName);
				if (bAns == false)
				{
					return false;
				}

				#region ##### Attribute #####

				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//＝＝＝＝＝＝＝＝＝＝＝＝＝Attribute 要素複数の場合ここから

				//Type
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Name,DEF_Type);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Value,stItem.strType);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications+ "/" + DEF_SystemApplication, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Path
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Name,DEF_Path);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Value,	stItem.strPath);
				if (bAns == false)
				{
					return false;
				}

				// /SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute
				bAns = SetChildElementSelectNum(iChildCnt, "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication, DEF_Attribute);
				if (bAns == false)
				{
					return false;
				}

				//Version
				bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, ref iAttributeCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Name,DEF_Version);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetAttributeElementSelectNum(iAttributeCnt,"/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_SystemApplications + "/" + DEF_SystemApplication + "/" + DEF_Attribute, DEF_Value,	stItem.strVersion);
				if (bAns == false)
				{
					return false;
				}

				//=========　Attribute 要素複数の場合ここまで 
				#endregion
			}

			// Saves once after all items. An empty list still loads and saves the document without
			// adding anything.
			return XmlDocSave();
		}
		
		/// <summary>
		/// <Applications>を取得
		/// </summary>
		/// <param name="ArrApplication"></param>
		public bool GetApplication(ref ArrayList ArrApplication)
		{
			// Appends to the caller's list without clearing it.
			bool				bAns			= false;
			int					iElementCnt		= 0;
			int					i				= 0;
			XML_INSTALL_APPLICATION_ITEM stItem;


			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/Applications の存在チェック → 各種アプリケーション一覧を集約 
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications, ref iElementCnt);
			// Exactly one Applications container is required.
			if (bAns == false || iElementCnt != 1)
			{
				return false;
			}

			// /SignalAnalyzerProject/Params/Applications/Application の存在チェック
			bAns = GetSameElement("/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, ref iElementCnt);
			// A count of zero leaves the loop unrun; true is returned with nothing added.
			if (bAns == false)
			{
				return false;
			}

			// One stItem is reused and refilled on every pass; SubGetApplication gives it new
			// license lists each time.
			stItem = new XML_INSTALL_APPLICATION_ITEM();
			for (i = 0; i < iElementCnt; i++) 
			{
				// /SignalAnalyzerProject/Params/Applications/Application
				// Name Attribute
				bAns = FindElementAttributeSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application, DEF_Name, ref stItem.strName);
				if (bAns == false)
				{
					return false;
				}

				//ApplicationShortName
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_ShortName, ref stItem.strShortName);
				if (bAns == false)
				{
					return false;
				}

				//＝＝＝＝＝＝＝＝＝＝＝＝＝Attribute 要素複数の場合ここから

				//Type
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Type, ref stItem.strType);
				if (bAns == false)
				{
					return false;
				}

				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Path, ref stItem.strPath);
				if (bAns == false)
				{
					return false;
				}

				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_Version, ref stItem.strVersion);
				if (bAns == false)
				{
					return false;
				}

				//Internal Name
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_InternalName, ref stItem.strInstallName);
				if (bAns == false)
				{
					return false;
				}

				//User Name
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_UserName, ref stItem.strUserName);
				if (bAns == false)
				{
					return false;
				}

				//Port No
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_PortNo, ref stItem.strPortNo);
				if (bAns == false)
				{
					return false;
				}

				//Resorce
				bAns = FindElementSelectNum(i+1,  "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "/" + DEF_Attribute, DEF_ResourceType, ref stItem.strResource);
				if (bAns == false)
				{
					return false;
				}

				//=========　Attribute 要素複数の場合ここまで 

				// SoftLicense
				bAns =  SubGetApplication(ref stItem);
				if (bAns == false)
				{
					return false;
				}
				// ArrayListに追加
				ArrApplication.Add(stItem);
			}

			return bAns;
		}


		/// <summary>
		/// <Applications>を設定（OptionalのLicenseList部）
		/// </summary>
		/// <param name="stApplication"></param>
		private bool SubSetApplication(XML_INSTALL_APPLICATION_ITEM stApplication)
		{
			// bAns starts true, so an item with both lists empty returns true without touching the
			// document. Both lists must be non-null, since Count is read without a check.
			bool				bAns		= true;
			int					i			= 0;
			string				strValue	= "";
			int					iElementCnt	= 0;

			// /SignalAnalyzerProject/Params/Applications/Application
			// Optional
			if (stApplication.ArrHardLicense.Count > 0)
			{
				// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]で要素数取得
				bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']", ref iElementCnt);
				if (bAns == false)
				{
					return false;
				}
				// One OptionLicense container per application holds all the hardware option names.
				bAns = SetChildElementSelectNum(iElementCnt, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']", DEF_OptionLicense);
				if (bAns == false)
				{
					return bAns;
				}

				// Each license becomes an Attribute with Name OptionName and Value set to the
				// entry's ToString text. Two entries give Attribute elements at positions 1 and 2
				// under OptionLicense.
				for (i = 0; i < stApplication.ArrHardLicense.Count; i++)
				{
					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/OptionLicense
					strValue = stApplication.ArrHardLicense[i].ToString();
					// Appended under the OptionLicense found through the same name filter and
					// position as its Application.
					bAns = SetChildElementSelectNum(iElementCnt, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_OptionLicense , DEF_Attribute);
					if (bAns == false)
					{
						return false;
					}
					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/OptionLicense要素数
					int iElementCntDev = 0;
					// Recounting after the append gives the position of the Attribute just added.
					bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_OptionLicense + "/Attribute", ref iElementCntDev);
					if (bAns == false)
					{
						return false;
					}
					bAns = SetAttributeElementSelectNum(iElementCntDev, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/"+ DEF_OptionLicense + "/Attribute", DEF_Name, DEF_OptionName);
					if (bAns == false)
					{
						return false;
					}
					bAns = SetAttributeElementSelectNum(iElementCntDev, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/"+ DEF_OptionLicense + "/Attribute", DEF_Value, strValue);
					if (bAns == false)
					{
						return false;
					}
				}
			}
			// /SignalAnalyzerProject/Params/Applications/Application
			// SoftLicense
			if (stApplication.ArrSoftLicense.Count > 0)
			{
				// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]で要素数取得
				bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']", ref iElementCnt);
				if (bAns == false)
				{
					return false;
				}
				bAns = SetChildElementSelectNum(iElementCnt, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']", DEF_SoftwareOptionLicense);
				if (bAns == false)
				{
					return bAns;
				}

				for (i = 0; i < stApplication.ArrSoftLicense.Count; i++)
				{
					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/SoftwareOptionLicense
					strValue = stApplication.ArrSoftLicense[i].ToString();
					bAns = SetChildElementSelectNum(iElementCnt, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_SoftwareOptionLicense , DEF_Attribute);
					if (bAns == false)
					{
						return false;
					}

					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/SoftwareOptionLicense要素数
					int iElementCntDev = 0;
					// Counted under this application's SoftwareOptionLicense only, so positions
					// restart at 1 for each application.
					bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_SoftwareOptionLicense + "/Attribute", ref iElementCntDev);
					if (bAns == false)
					{
						return false;
					}
					bAns = SetAttributeElementSelectNum(iElementCntDev, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/"+ DEF_SoftwareOptionLicense + "/Attribute", DEF_Name, DEF_SoftwareOptionName);
					if (bAns == false)
					{
						return false;
					}
					bAns = SetAttributeElementSelectNum(iElementCntDev, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/"+ DEF_SoftwareOptionLicense + "/Attribute", DEF_Value, strValue);
					if (bAns == false)
					{
						return false;
					}
				}
			}

			// True when both lists were written, or when both were empty.
			return bAns;
		}

		/// <summary>
		/// <Applications>を取得（OptionalのLicenseList部)
		/// </summary>
		/// <param name="stApplication"></param>
		private bool SubGetApplication(ref XML_INSTALL_APPLICATION_ITEM stApplication)
		{
			int					iElementCnt	= 0;
			int					iElementCntDev;
			bool				bAns		= false;
			int					i			= 0;
			string				strValue	= "";

			// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/OptionLicense
			bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application +  "[@Name='" +stApplication.strName + "']/" + DEF_OptionLicense, ref iElementCnt);
			if (bAns == false)
			{
				return false;
			}

			// HardLicenseList
			stApplication.ArrHardLicense = new ArrayList();
			// The list above is created fresh on every call, replacing whatever the reused item
			// held, so entries from the previously read Application are not carried over.
			if (iElementCnt > 0)
			{
				// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/OptionLicenseの要素数を取得
				iElementCntDev = 0;
				// Counts the Attribute children of this application's OptionLicense only.
				bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_OptionLicense + "/Attribute", ref iElementCntDev);
				if (bAns == false)
				{
					return false;
				}
				strValue = "";
				for (i = 0; i <iElementCntDev; i++)
				{
					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/OptionLicenseの値を取得 
					bAns = FindElementSelectNum(i+1, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_OptionLicense + "/Attribute", DEF_OptionName, ref strValue);
					if (bAns == false)
					{
						return false;
					}
					// ArrayListにストア
					stApplication.ArrHardLicense.Add(strValue);
				}
			}

			// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/SoftwareOptionLicense
			bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application +  "[@Name='" +stApplication.strName + "']/" + DEF_SoftwareOptionLicense, ref iElementCnt);
			if (bAns == false)
			{
				return false;
			}
			//SoftLicenseList
			stApplication.ArrSoftLicense = new ArrayList();
			if (iElementCnt > 0)
			{
				// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/SoftwareOptionLicenseの要素数を取得
				iElementCntDev = 0;
				bAns = GetSameElement("/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_SoftwareOptionLicense + "/Attribute", ref iElementCntDev);
				if (bAns == false)
				{
					return false;
				}
				strValue = "";
				for (i = 0; i <iElementCntDev; i++)
				{
					// <SignalAnalyzerProject/Params/Applications/Application[@Name=Application名]/SoftwareOptionLicenseの値を取得 
					bAns = FindElementSelectNum(i+1, "/"+DEF_SignalAnalyzerProject+"/" + DEF_Params + "/" + DEF_Applications + "/" + DEF_Application + "[@Name='" +stApplication.strName + "']/" + DEF_SoftwareOptionLicense + "/Attribute", DEF_SoftwareOptionName, ref strValue);
					if (bAns == false)
					{
						return false;
					}
					// ArrayListにストア
					stApplication.ArrSoftLicense.Add(strValue);
				}
			}

			// bAns is true here, since every failing lookup returned earlier.
			return bAns;
		}
		/// <summary>
		/// Installerが読み込む<ApplicationFolders>の取得
		/// </summary>
		/// <param name="enFileKind"></param>
		/// <param name="xmlStruct"></param>
		/// <returns></returns>
		public bool GetApplicationFolders(FileKind enFileKind, out XmlDataInfo xmlStruct)
		{
			bool		bAns			= true;
			string		strDataType		= "";
			// The out parameter is set to null first, so it is assigned even when the load fails
			// and false is returned.
			xmlStruct = null;

			bAns = XmlDocLoad();
			if (bAns == false)
			{
				return false;
			}
			// The kind is mapped to the Name its ApplicationFolder carries.
			strDataType = GetDataTypeString(enFileKind);

			// A kind whose entry is "Trace Data" builds .../ApplicationFolder[@Name='Trace
			// Data']/Attribute, selecting the folder list SetApplicationFolders wrote for that
			// kind.
			string strPath = "/" + DEF_SignalAnalyzerProject + "/" + DEF_Params + "/" + DEF_ApplicationFolders + "/" + DEF_ApplicationFolder + "[@Name='" + strDataType + "']" + "/" + DEF_Attribute;
			// xmlStruct is what ToGrepApplicationName reads; its items are cast to XmlKeyValueInfo
			// there.
			bAns = GetElementDataList(strPath, out xmlStruct);
		
			return bAns;
		}
		/// <summary>
		/// 次回の参照パステキストボックで表示するためのデータタイプ文字の取得
		/// </summary>
		/// <param name="enKind"></param>
		/// <returns></returns>
		public string GetDataTypeString(FileKind enKind)
		{
			// The enum's integer value is used as the array index, so the order of
			// m_DataTypeString must follow FileKind's numeric values. A value outside 0 to 6
			// throws IndexOutOfRangeException.
			return m_DataTypeString[(int)enKind];
		}

		/// <summary>
		/// <ApplicationFolders>の取得
		///  同名のものは１つにして、ハッシュでKey(アプリケーション)、Value(ファイル)として持つ
		/// </summary>
		/// <param name="htFolder"></param>
		/// <returns></returns>
		public bool GetApplicationFoldersFromHistory(ref Hashtable htFolder)
		{
			// Merges this file's Trace, Digitizer and Correction folder lists into htFolder, keyed
			// by data-type string. Existing entries are extended, not replaced, and the first
			// failing kind stops the rest. The result has the shape SetApplication expects for
			// htFolder.
			bool		bAns		= true;
			
			// Each call loads the document again through GetApplicationFolders.
			bAns = GetApplicationFoldersFromHistory_PerData(FileKind.Trace, ref htFolder);
			if (bAns == false)
			{
				return false;
			}
			bAns = GetApplicationFoldersFromHistory_PerData(FileKind.Digitizer, ref htFolder);
			if (bAns == false) 
			{
				return false;
			}
			bAns = GetApplicationFoldersFromHistory_PerData(FileKind.Correction, ref htFolder);
			if (bAns == false)
			{
				return false;
			}
			return bAns;
		}

		/// <summary>
		///  GetApplicationFoldersFromHistoryメソッドの実体	
		/// </summary>
		/// <param name="enKind"></param>
		/// <param name="htFolder"></param>
		/// <returns></returns>
		private bool GetApplicationFoldersFromHistory_PerData(FileKind enKind, ref Hashtable htFolder)
		{
			bool			bAns		= true;
			string			strDataType	= "";
			XmlDataInfo		xmlStruct;
			// htDataType starts as a new table and is used only when htFolder has no entry for
			// this kind yet.
			Hashtable		htDataType	= new Hashtable();


			// データタイプ文字の取得
			strDataType = GetDataTypeString(enKind);

			// get <ApplicationFolders>
			bAns = GetApplicationFolders(enKind, out xmlStruct);
			// A failed read returns false before htFolder is changed for this kind.
			if (bAns == false)
			{
				return false;
			}
			// Fails with a cast error if the table holds a non-Hashtable value here; if no entry
			// exists a new table is used.
			if (htFolder[strDataType] != null)
			{
				htDataType = (Hashtable)htFolder[strDataType];
			}

			// file name preservation
			ToGrepApplicationName(ref htDataType, ref xmlStruct);
			// Storing back is needed for the new-table case; for an existing entry it puts back
			// the same object already held.
			htFolder[strDataType] = htDataType;

			return bAns;
		}
		/// <summary>
		///  アプリケーション名をフォルダパス毎に抜き出す
		/// </summary>
		/// <param name="htName"></param>
		/// <param name="xmlStruct"></param>
		private void ToGrepApplicationName(ref Hashtable htName, ref XmlDataInfo xmlStruct)
		{
			int			iCnt		= 0;
			int			i			= 0;
			string		strName		= "";


			// xmlStruct must be non-null here, which holds because this is only reached after
			// GetApplicationFolders succeeded.
			iCnt = xmlStruct.XmlData.Count;
			for (i = 0; i < iCnt; i++)
			{
				// The folder path is stored as both key and value; only the keys are used later by
				// SetApplicationFolders.
				strName = ((XmlKeyValueInfo)xmlStruct.XmlData[i]).XmlValue;

				// Duplicates are skipped, because Hashtable.Add throws ArgumentException for a key
				// already present. Values X, Y, X leave two keys, and a path already in the table
				// from an earlier file is kept once.
				if (htName.ContainsKey(strName) == false)
				{
					htName.Add(strName, strName);
				}
			}
		}

		#region Local Name

		/// <summary>
		/// データタイプ文字配列
		/// </summary>
		private static string[] m_DataTypeString = {"Parameter Save Data",
													"Copy Data",
													DEF_ApplicationFolderTraceData,			// Trace Data
													DEF_ApplicationFoldersDigitizerData,	// Digitizer Data
													"SG Wave Data",
													DEF_ApplicationFoldersCorrectionData,	// Correction Data
													"System Information"
												  };

		#endregion
	}

}
