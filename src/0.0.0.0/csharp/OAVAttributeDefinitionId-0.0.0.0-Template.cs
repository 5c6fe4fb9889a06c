/*
 * Emits an XML fragment that defines one attribute for a pattern instance. RenderCode loads the
 * instance definition and its model settings, pushes those settings into shared global
 * configuration holders, derives the attribute id through two chained suffix lookups, and writes
 * the element. The template's inputs live in a property table keyed by name, and RenderCode
 * dereferences Instance and Element, so both have to be set before it runs. A factory turns a
 * template name into a new instance of this class.
 */
using System;
using System.IO;
using Artech.Template.Base;
using Artech.Architecture.Common.Objects;
using Artech.Helper;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using System.ComponentModel;

namespace Artech.TemplateEngine
{
    [Serializable]
    public class OAVAttributeDefinitionId : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
    {
        /// <summary>
        /// These static fields back the info properties below, so a value set through any one
        /// instance is seen by every instance of this class.
        /// </summary>
        private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XTilo\DktCompiler\PXOAV\";
        public static string myLanguageString = "C#";
        public static string myDescription = "";
        public static string myTargetLanguage = "GX";

        /// <summary>
        /// Each instance starts with its own table holding the four entries declared in
        /// CreatePropertiesTable, which the typed properties below read and write by name.
        /// </summary>
        protected PropertyTable m_Properties = CreatePropertiesTable();

        #region Constructors
        public OAVAttributeDefinitionId()
        {
        }
        #endregion

        #region Implement the IMainTemplateInterface

        /// <summary>
        /// Returns true for every instance; no state affects it.
        /// </summary>
        public virtual bool IsMainTemplate { get { return true; } }

        #endregion

        #region Implement the ITemplateInfoInterface

        /// <summary>
        /// Gets or sets the template directory name
        /// </summary>
        /// <returns>the template directory name</returns>
        public virtual string DirectoryName
        {
            get { return myDirectoryName; }
            set { myDirectoryName = value; }
        }

        /// <summary>
        /// Gets or sets the language name
        /// </summary>
        /// <returns>the language name</returns>
        public virtual string LanguageString
        {
            get { return myLanguageString; }
            set { myLanguageString = value; }
        }

        /// <summary>
        /// Gets or sets the template description
        /// </summary>
        /// <returns>the template description</returns>
        public virtual string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        /// <summary>
        /// Gets or sets the target language
        /// </summary>
        /// <returns>target language: vb net, c#, etc.</returns>
        public virtual string TargetLanguage
        {
            get { return myTargetLanguage; }
            set { myTargetLanguage = value; }
        }

		/// <summary>
		/// Gets or sets the Property Table of the Template
		/// </summary>
		/// <returns>The Property Table (PropertiesTable)</returns>
		public virtual PropertyTable PropertiesObject
		{
			get{ return m_Properties; }
			set{ m_Properties = value; }
		}

		#endregion

		#region Public Properties

		[Description("")]
		public virtual Artech.Architecture.Common.Objects.KBObject Object
		{
			// The key string has to match the name given to the PropertySpec in
			// CreatePropertiesTable, and the getter casts whatever value is stored under it.
			get{ return (Artech.Architecture.Common.Objects.KBObject) m_Properties["Object"]; }
			set{ m_Properties["Object"] = value; }
		}

		[Description("")]
		public virtual Artech.Architecture.Common.Objects.KBObjectPart Part
		{
			get{ return (Artech.Architecture.Common.Objects.KBObjectPart) m_Properties["Part"]; }
			set{ m_Properties["Part"] = value; }
		}

		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance
		{
			get{ return (Artech.Packages.Patterns.Objects.PatternInstance) m_Properties["Instance"]; }
			set{ m_Properties["Instance"] = value; }
		}

		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
		{
			get{ return (Artech.Packages.Patterns.Objects.PatternInstanceElement) m_Properties["Element"]; }
			set{ m_Properties["Element"] = value; }
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// Create the properties table with the template properties
        /// </summary>
        public virtual void CreateEmptyPropertiesTable()
        {
            // Replaces the whole table, so values set earlier through Object, Part, Instance and
            // Element are dropped and have to be set again.
            m_Properties  = CreatePropertiesTable();
        }

        /// <summary>
        /// Run the template engine and renders the specified template
        /// </summary>
        /// <param name="writer">The text stream where the template is written</param>
        public virtual void RenderCode(System.IO.TextWriter writer)
        {
		// The definition comes from the instance itself, while the settings come from the
		// instance's model.
		PuntoExe.Patterns.PXOAV.PXOAVInstance Definition = PuntoExe.Patterns.PXOAV.PXOAVInstance.Load (Instance);
		PuntoExe.Patterns.PXOAV.PXOAVSettings Config = PuntoExe.Patterns.PXOAV.PXOAVSettings.Get (Instance.Model);
		// Loads the settings into the shared GlobalOAVConfig.Config holder; the Suffix, Literal
		// and SystemDomain calls below read from it, so this has to run before them.
		PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml (Config);
		PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(Config.ToXmlDocument());			
		System.Xml.XmlDocument xmlPart = Instance.PatternPart.ToXmlDocument ();
		// Element.InternalPath is used as an XPath query over the pattern part's XML;
		// SelectSingleNode yields null when nothing matches.
		System.Xml.XmlNode InstanceElement = xmlPart.SelectSingleNode (Element.InternalPath);

		PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(Config.ToXmlDocument());
		
		PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters DP = new PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters (Definition, InstanceElement);
                
        string  AttributesPrefix = Definition.Definition.AttributesPrefix;
        // The id is built in two steps: the configured suffix for "DefinitionAttributes" is
        // applied to the definition's AttributesPrefix, and the result then feeds the
        // "DefinitionId" suffix lookup.
        string defattsPrefix = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("DefinitionAttributes", AttributesPrefix);

		string attId = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("DefinitionId", defattsPrefix);

//Definition Attribute To Add: 
Write(writer, "<Object Type=\"Attribute\" Id=\""); 
 Write(writer, attId);
 Write(writer, "\" name=\""); 
 Write(writer, attId);
 Write(writer, "\" >\r\n\t<Properties><Property><Name>Name</Name><Value>");
 Write(writer, attId);
 Write(writer, "</Value></Property><Property><Name>Title</Name><Value>");
 // Title comes from the configured literal for "DefinitionId", not from attId.
 Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Literal ("DefinitionId"));
 Write(writer, "</Value></Property><Property><Name>idBasedOn</Name><Value>Domain:");
 // idBasedOn is written as "Domain:" followed by the configured system domain for "IdSubLevel".
 Write(writer, PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemDomain("IdSubLevel"));
 // IsDefault is always written as False, and the Object element is closed here.
 Write(writer, "</Value></Property><Property><Name>IsDefault</Name><Value>False</Value></Property></Properties> \r\n</Object>\r\n");
}

        /// <summary>
        /// Dispose the domain of the template engine.
        /// </summary>
        public virtual void DisposeDomain()    
        {
        }

        #endregion

		#region Private Methods

        /// <summary>
        /// Create the properties table with the defined properties for the template
        /// </summary>
        private static PropertyTable CreatePropertiesTable()
        {
            // The spec names added here are the keys that the typed properties index with, so
            // renaming either side breaks the lookup.
            PropertyTable table = new PropertyTable();
            PropertySpec ps;

			ps = new PropertySpec("Object", typeof(Artech.Architecture.Common.Objects.KBObject), "", "");
			table.Properties.Add(ps);
			ps = new PropertySpec("Part", typeof(Artech.Architecture.Common.Objects.KBObjectPart), "", "");
			table.Properties.Add(ps);
			ps = new PropertySpec("Instance", typeof(Artech.Packages.Patterns.Objects.PatternInstance), "", "");
			table.Properties.Add(ps);
			ps = new PropertySpec("Element", typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement), "", "");
			table.Properties.Add(ps);

            return table;
        }
    
		#endregion
	}

    [Serializable]
    public class TemplatesClassesFactory
    {
        /// <summary>
        /// The private constructor prevents instances of the factory, so it is used only through
        /// its static method.
        /// </summary>
        private TemplatesClassesFactory()
        {
        }

        public static Template GetTemplateInstance(string templateName)
        {
            // The match is an exact, case-sensitive string comparison; any other name, including
            // null, falls through to return null.
            if (templateName == "OAVAttributeDefinitionId")
                return new OAVAttributeDefinitionId();

            return null;
        }
    }
}
