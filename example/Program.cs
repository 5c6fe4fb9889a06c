// Plays the GeneXus pattern engine's part: loads one instance and the PXOAV settings, and renders the named template.
using System;
using System.IO;
using Artech.Helper;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using Artech.TemplateEngine;

// Arguments are template name, instance XML file, PXOAV settings file and element path; fewer than
// four throws before any lookup.
PatternInstance instance = new PatternInstance();
instance.PatternPart.Xml = File.ReadAllText(args[1]);
instance.Model.PatternSettings["PXOAV"] = File.ReadAllText(args[2]);
PatternInstanceElement element = new PatternInstanceElement();
element.InternalPath = args[3];

Template template = TemplatesClassesFactory.GetTemplateInstance(args[0]);
// Unknown names give null; exit with 1.
if (template == null)
{
    Console.Error.WriteLine("No template named " + args[0]);
    return 1;
}
PropertyTable properties = ((ITemplateInfoInterface)template).PropertiesObject;
properties["Instance"] = instance;
properties["Element"] = element;
((ITemplateInterface)template).RenderCode(Console.Out);
return 0;
