// Stand-in for the GeneXus SDK (Artech.*), the host program that loads pattern templates: only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace Artech.TemplateEngine
{
    public class Template
    {
        protected void Write(TextWriter writer, string text)
        {
            writer.Write(text);
        }
    }
}

namespace Artech.Template.Base
{
    public interface ITemplateInterface
    {
        void RenderCode(TextWriter writer);
    }

    public interface ITemplateInfoInterface
    {
        Artech.Helper.PropertyTable PropertiesObject { get; set; }
    }

    public interface IMainTemplateInterface
    {
        bool IsMainTemplate { get; }
    }
}

namespace Artech.Helper
{
    public class PropertySpec
    {
        public PropertySpec(string name, Type type, string category, string description)
        {
        }
    }

    public class PropertyTable
    {
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

        public object this[string name]
        {
            get { return m_Values.GetValueOrDefault(name); }
            set { m_Values[name] = value; }
        }
    }
}

namespace Artech.Architecture.Common.Objects
{
    public class KBObject
    {
    }

    public class KBObjectPart
    {
    }

    public class KBModel
    {
        public Dictionary<string, string> PatternSettings { get; } = new Dictionary<string, string>();
    }
}

namespace Artech.Packages.Patterns.Objects
{
    public class PatternInstance
    {
        public KBModel Model { get; } = new KBModel();

        public PatternPart PatternPart { get; } = new PatternPart();
    }

    public class PatternPart
    {
        public string Xml { get; set; }

        public XmlDocument ToXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(Xml);
            return document;
        }
    }

    public class PatternInstanceElement
    {
        public string InternalPath { get; set; }
    }
}
