/*
 * Checks three things: a full render through the factory and property table, the factory's null
 * result for an unrecognised name, and that resetting the properties table discards values set
 * before. Each test builds its own instance and template.
 */
using System.IO;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using Artech.TemplateEngine;
using Xunit;

public class TemplateTests
{
    [Fact]
    public void RenderCodeNamesTheAttributeFromThePrefixAndTheSettings()
    {
        PatternInstance instance = new PatternInstance();
        instance.PatternPart.Xml = "<instance><definition attributesPrefix=\"Cli\" /></instance>";
        // The asserted output lines up with these inputs. Id and Name "CliAttKey" join the prefix
        // "Cli" with the suffixes "Att" and "Key". Title is the DefinitionId literal "Client key",
        // and idBasedOn is "Domain:" followed by the IdSubLevel domain "SubId".
        instance.Model.PatternSettings["PXOAV"] = "<settings><suffixes DefinitionAttributes=\"Att\" DefinitionId=\"Key\" /><literals DefinitionId=\"Client key\" /><systemDomains IdSubLevel=\"SubId\" /></settings>";
        PatternInstanceElement element = new PatternInstanceElement();
        // This path points at the definition element of the instance XML set above.
        element.InternalPath = "/instance/definition";
        ITemplateInfoInterface template = (ITemplateInfoInterface)TemplatesClassesFactory.GetTemplateInstance("OAVAttributeDefinitionId");
        template.PropertiesObject["Instance"] = instance;
        template.PropertiesObject["Element"] = element;
        StringWriter writer = new StringWriter();
        ((ITemplateInterface)template).RenderCode(writer);
        // The comparison is exact, including the \r\n line breaks, the tab and the space before
        // the second break.
        Assert.Equal("<Object Type=\"Attribute\" Id=\"CliAttKey\" name=\"CliAttKey\" >\r\n\t<Properties><Property><Name>Name</Name><Value>CliAttKey</Value></Property><Property><Name>Title</Name><Value>Client key</Value></Property><Property><Name>idBasedOn</Name><Value>Domain:SubId</Value></Property><Property><Name>IsDefault</Name><Value>False</Value></Property></Properties> \r\n</Object>\r\n", writer.ToString());
    }

    [Fact]
    public void FactoryGivesNullForAnUnknownName()
    {
        // An unknown name gives null rather than an exception, which is the case Program checks
        // before its error exit.
        Assert.Null(TemplatesClassesFactory.GetTemplateInstance("OAVAttributeDefinitionName"));
    }

    [Fact]
    public void CreateEmptyPropertiesTableDropsThePropertiesSetBefore()
    {
        OAVAttributeDefinitionId template = (OAVAttributeDefinitionId)TemplatesClassesFactory.GetTemplateInstance("OAVAttributeDefinitionId");
        template.PropertiesObject["Instance"] = new PatternInstance();
        template.CreateEmptyPropertiesTable();
        // A name the new table never received reads as null, so this assertion holds only if the
        // earlier entry is gone.
        Assert.Null(template.PropertiesObject["Instance"]);
    }
}
