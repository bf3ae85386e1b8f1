/*
 * Four plain structs hold string fields, and one also holds two ArrayLists; each has a Crear
 * method that sets its string fields to empty strings. Being structs, they are copied on
 * assignment, so calling Crear on a copy leaves the original unchanged.
 */
using System.Collections;

namespace AppMainPlatform.ConfigXml
{
  /// <summary>
  /// A default instance has null strings until Crear runs.
  /// </summary>
  public struct XML_INSTALL_PROJECT_DEFINE
	{
    public string strType;
    public string strName;
    public string strFileVersion;
    public void Crear() { strType = "";strName = "";strFileVersion = ""; }
  }

  public struct XML_INSTALL_BASIC_DATA
	{
    public string strCompany;
    public string strProductType;
    public string strVersion;
    public string strInstallType;
    public void Crear() { strCompany = "";strProductType = "";strVersion = "";strInstallType = ""; }
  }

  public struct XML_INSTALL_APPLICATION_ITEM
	{
    public string strName;
    public string strShortName;
    public string strType;
    public string strPath;
    public string strVersion;
    public string strInstallName;
    public string strUserName;
    public string strPortNo;
    public string strResource;
    public ArrayList ArrHardLicense;
    public ArrayList ArrSoftLicense;
    /// <summary>
    /// Crear sets only the nine strings; ArrHardLicense and ArrSoftLicense keep whatever list, or
    /// null, they held before.
    /// </summary>
    public void Crear()
    {
      strName = "";strShortName = "";strType = "";strPath = "";
      strVersion = "";strInstallName = "";strUserName = ""; 
      strPortNo="";strResource="";
    }
  }

  public struct XML_INSTALL_SYSTEM_APPLICATION_ITEM
	{
    public string strName;
    public string strType;
    public string strPath;
    public string strVersion;
    public void Crear() { strName = "";strType = "";strPath = "";strVersion = ""; }
  }
}
