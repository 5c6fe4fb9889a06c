/*
 * Reads a pattern instance's definition prefix and the model's PXOAV settings XML into small
 * wrappers, and exposes those settings as static configuration. PXOAVInstance.Load parses the
 * instance's pattern XML, and PXOAVSettings.Get parses the "PXOAV" entry of the model's pattern
 * settings. GlobalOAVConfig.FromXml must run before Config is used, because Config stays null
 * until then. Its lookups read attributes of named child groups under the settings root.
 * GlobalConfigGeneral likewise holds one static XmlDocument that its FromXml sets.
 */
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXOAV
{
    public class PXOAVInstance
    {
        public PXOAVDefinition Definition { get; } = new PXOAVDefinition();

        public static PXOAVInstance Load(PatternInstance instance)
        {
            PXOAVInstance loaded = new PXOAVInstance();
            // The root must have a "definition" child, or the indexer yields null and GetAttribute
            // throws; a missing attributesPrefix gives an empty string.
            loaded.Definition.AttributesPrefix = instance.PatternPart.ToXmlDocument().DocumentElement["definition"].GetAttribute("attributesPrefix");
            return loaded;
        }
    }

    public class PXOAVDefinition
    {
        public string AttributesPrefix { get; set; }
    }

    public class PXOAVSettings
    {
        private XmlDocument m_Document = new XmlDocument();

        public static PXOAVSettings Get(KBModel model)
        {
            PXOAVSettings settings = new PXOAVSettings();
            // The whole settings text must be well-formed XML, otherwise LoadXml throws an
            // XmlException.
            settings.m_Document.LoadXml(model.PatternSettings["PXOAV"]);
            return settings;
        }

        public XmlDocument ToXmlDocument()
        {
            // Returns the document this object holds, not a copy, so any change to it is seen by
            // every later caller.
            return m_Document;
        }
    }
}

namespace PuntoExe.Patterns.PXOAV.Helpers
{
    public class GlobalOAVConfig
    {
        private XmlElement m_Settings;

        public static GlobalOAVConfig Config { get; private set; }

        public static void FromXml(PXOAVSettings settings)
        {
            // Each call replaces the shared Config, and only the root element is kept.
            Config = new GlobalOAVConfig { m_Settings = settings.ToXmlDocument().DocumentElement };
        }

        public string Suffix(string name, string prefix)
        {
            // Example: with prefix "Cli" and suffixes DefinitionAttributes="Att", Value gives
            // "Att" and the result is "CliAtt".
            return prefix + Value("suffixes", name);
        }

        public string Literal(string name)
        {
            return Value("literals", name);
        }

        public string SystemDomain(string name)
        {
            return Value("systemDomains", name);
        }

        private string Value(string group, string name)
        {
            // A missing group element throws a NullReferenceException, while a missing attribute
            // gives an empty string.
            return m_Settings[group].GetAttribute(name);
        }
    }

    public class DktOAVParameters
    {
        public DktOAVParameters(PXOAVInstance instance, XmlNode element)
        {
            Instance = instance;
            Element = element;
        }

        public PXOAVInstance Instance { get; }

        public XmlNode Element { get; }
    }
}

namespace PuntoExe.Patterns.PXTools.Helper
{
    public static class GlobalConfigGeneral
    {
        public static XmlDocument Config { get; private set; }

        public static void FromXml(XmlDocument settings)
        {
            // Stores the reference passed in, so later edits to that document show through Config.
            Config = settings;
        }
    }
}
