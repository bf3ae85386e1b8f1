/*
 * Loads or creates an XML project file and reads three text values from its ProjectDefine element,
 * keeping a handle on its Params element. Create runs New then Attach, and Open loads the file at
 * _documentFilePath then runs Attach. Destroy detaches and clears the XML tree. Subclasses fill
 * New and extend Attach and Detach.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class Document
	{
		protected XmlDocument	_xmlDocument;
		/// <summary>
		/// Starts null, and Open and Save use it as is.
		/// </summary>
		protected string		_documentFilePath = null;	

		protected string	_projectDefineType = null;
		protected string	_projectDefineName = null;
		protected string	_projectDefineFileVersion = null;
		protected Element	_params;
	
		public Document()
		{
			_xmlDocument = new XmlDocument();
			_params = new Element();
		}
	
		public		string	GetProjectDefineType() { return (_projectDefineType); }
		public		string	GetProjectDefineName() { return (_projectDefineName); }
		public		string	GetProjectDefineFileVersion() { return (_projectDefineFileVersion); }
		
		public virtual	void	Create()
		{
			New();
			Attach();
		}
	
		public virtual	void	Open()
		{
			Event.Sleep(100);
			
			_xmlDocument.Load(_documentFilePath);
			Attach();
		}

		public virtual	void	Save()
		{
			_xmlDocument.Save(_documentFilePath);
		}
		
		public virtual	void	Destroy()
		{
			Detach();
			_xmlDocument.RemoveAll();
		}

		protected virtual void	New()
		{
		}

		/// <summary>
		/// Requires a root holding ProjectDefine with Type, Name and FileVersion Attribute
		/// children. If one is absent, its AttributeElement stays unattached and GetStringValue
		/// throws NullReferenceException.
		/// </summary>
		protected virtual	void	Attach()
		{
			XmlElement		xmlRootElement = _xmlDocument.DocumentElement;
			Element			projectDefineElement = new Element();
			AttributeElement	typeAttribute = new AttributeElement();
			AttributeElement	nameAttribute = new AttributeElement();
			AttributeElement	fileVersionAttribute = new AttributeElement();

			projectDefineElement.Attach(xmlRootElement, "ProjectDefine");

			typeAttribute.Attach(projectDefineElement.GetXmlElement(), "Type");
			_projectDefineType = typeAttribute.GetStringValue();
			
			nameAttribute.Attach(projectDefineElement.GetXmlElement(), "Name");
			_projectDefineName = nameAttribute.GetStringValue();

			fileVersionAttribute.Attach(projectDefineElement.GetXmlElement(),"FileVersion" );
			_projectDefineFileVersion = fileVersionAttribute.GetStringValue();

			_params.Attach(xmlRootElement, "Params");
		}
	
		protected virtual	void	Detach()
		{
			_params.Detach();
			
			// Resets to empty strings, not null, so after Destroy the getters return "" whereas
			// before any Attach they return null.
			_projectDefineFileVersion = "";
			_projectDefineName = "";
			_projectDefineType = "";
		}
	}
}
