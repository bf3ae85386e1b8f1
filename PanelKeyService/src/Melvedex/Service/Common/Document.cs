/*
 * Wraps an XmlDocument whose root holds a ProjectDefine element and a Params element. Open loads
 * the file at _documentFilePath, and then Attach copies ProjectDefine's Type, Name and FileVersion
 * values into strings and binds _params. Create runs the New hook before Attach instead of loading
 * a file. Destroy runs Detach and then empties the tree. PanelKeyDocument sets the path and
 * extends Attach and Detach, calling the base versions.
 */
using System;

using System.Windows.Forms;
using Collections = System.Collections;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class Document
	{
		protected XmlDocument _xmlDocument;
		/// <summary>
		/// Never set here; a subclass assigns it before Open or Save.
		/// </summary>
		protected string _documentFilePath; // Document File Name
		/// <summary>
		/// These three are copies taken during Attach, so later edits to the XML do not change
		/// them. They are null before the first Attach and empty after Detach.
		/// </summary>
		protected string _projectDefineType; // ProjectDefine Type
		protected string _projectDefineName; // ProjectDefine Name 
		protected string _projectDefineFileVersion; // ProjectDefine FileVersion 
		protected Element _params; // Params Element


		public Document()
		{
			this._xmlDocument = new XmlDocument();
			this._params = new Element();
		}

		public string GetProjectDefineType()
		{
			return this._projectDefineType;
		}

		public string GetProjectDefineName()
		{
			return this._projectDefineName;
		}

		public string GetProjectDefineFileVersion()
		{
			return this._projectDefineFileVersion;
		}


		public virtual void Create()
		{
			// Create ProjectFile
			New();

			// Attach
			Attach();
		}

		/// <summary>
		/// Attach reads DocumentElement, so it must follow Load.
		/// </summary>
		public virtual void Open()
		{
			// Wait
			Event.Sleep(100);

			// Open file
			this._xmlDocument.Load(_documentFilePath);

			// Attach
			Attach();
		}

		/// <summary>
		/// Writes the in-memory tree, including values changed through the elements bound by
		/// Attach.
		/// </summary>
		public virtual void Save()
		{
			// Save File
			this._xmlDocument.Save(_documentFilePath);
		}

		public virtual void Destroy()
		{
			// Detach
			Detach();

			// Remove all
			this._xmlDocument.RemoveAll();
		}


		protected virtual void New()
		{
		}

		/// <summary>
		/// Every lookup starts from the root element, so the document must already be loaded or
		/// built by New.
		/// </summary>
		protected virtual void Attach()
		{
			// Store
			XmlElement xmlElement = this._xmlDocument.DocumentElement;

			// Attach ProjectDefine Element
			Element projectDefineElement = new Element();
			projectDefineElement.Attach(xmlElement, "ProjectDefine");

			// Attach XmlElement For Value
			// Attach _projectDefineType
			AttributeElement projectDefineTypeElement = new AttributeElement();
			projectDefineTypeElement.Attach(projectDefineElement.GetXmlElement(), "Type");
			this._projectDefineType = projectDefineTypeElement.GetStringValue();
			// Attach _projectDefineName
			AttributeElement projectDefineNameElement = new AttributeElement();
			projectDefineNameElement.Attach(projectDefineElement.GetXmlElement(), "Name");
			this._projectDefineName = projectDefineNameElement.GetStringValue();
			// Attach _projectDefineFileVersion
			AttributeElement projectDefineFileVersionElement = new AttributeElement();
			projectDefineFileVersionElement.Attach(projectDefineElement.GetXmlElement(), "FileVersion");
			this._projectDefineFileVersion = projectDefineFileVersionElement.GetStringValue();

			// Attach Params Element
			this._params.Attach(xmlElement, "Params");
		}

		protected virtual void Detach()
		{
			// Dettach Params
			this._params.Detach();

			// Dettach signal
			this._projectDefineFileVersion = "";
			this._projectDefineName = "";
			this._projectDefineType = "";
		}
	}
}
