/*
 * Base for an XML settings document held in memory. Open loads the file at _documentFilePath, then
 * Attach reads the ProjectDefine Type, Name and FileVersion entries and binds Params. Create does
 * the same after New, and Destroy detaches and then empties the document. Subclasses extend Attach
 * to read their own blocks under Params.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class Document
	{
		protected XmlDocument _xmlDocument;
		protected string _documentFilePath;
		protected string _projectDefineType;
		protected string _projectDefineName;
		protected string _projectDefineFileVersion;
		protected Element _params;

		public Document()
		{
			_xmlDocument = new XmlDocument();
			_params = new Element();
		}

		public string GetProjectDefineType()
		{
			return _projectDefineType;
		}

		public string GetProjectDefineName()
		{
			return _projectDefineName;
		}

		public string GetProjectDefineFileVersion()
		{
			return _projectDefineFileVersion;
		}

		public virtual void Create()
		{
			New();

			// The base New adds nothing, so a subclass must build the root, ProjectDefine and
			// Params in New before Attach reads them.
			Attach();
		}

		public virtual void Open()
		{
			Event.Sleep(100);	// 再度のOpen時に書き込み中ファイルに対するOpen処理始まるためディレー追加

			_xmlDocument.Load(_documentFilePath);

			Attach();
		}

		public virtual void Save()
		{
			_xmlDocument.Save(_documentFilePath);
		}

		public virtual void Destroy()
		{
			Detach();

			_xmlDocument.RemoveAll();
		}

		protected virtual void New()
		{
		}

		/// <summary>
		/// Requires a ProjectDefine with Type, Name and FileVersion entries; if one is missing, its
		/// binding stays null and GetStringValue dereferences that null.
		/// </summary>
		protected virtual void Attach()
		{
			XmlElement rootElement = _xmlDocument.DocumentElement;

			Element projectDefine = new Element();
			projectDefine.Attach(rootElement, "ProjectDefine");

			AttributeElement typeAttribute = new AttributeElement();
			typeAttribute.Attach(projectDefine.GetXmlElement(), "Type");
			_projectDefineType = typeAttribute.GetStringValue();

			AttributeElement nameAttribute = new AttributeElement();
			nameAttribute.Attach(projectDefine.GetXmlElement(), "Name");
			_projectDefineName = nameAttribute.GetStringValue();

			AttributeElement fileVersionAttribute = new AttributeElement();
			fileVersionAttribute.Attach(projectDefine.GetXmlElement(), "FileVersion");
			_projectDefineFileVersion = fileVersionAttribute.GetStringValue();

			_params.Attach(rootElement, "Params");
		}

		protected virtual void Detach()
		{
			_params.Detach();

			_projectDefineFileVersion = "";
			_projectDefineName = "";
			_projectDefineType = "";
		}
	}
}
