/*
 * Declares a public session type whose constructor is internal and takes an XML element.
 */
namespace MilaRo.Plugins.Msnp
{
    using MilaRo.PluginFramework;
    using System.Xml;

    public class MsnpSession
    {
        internal MsnpSession(XmlElement threadData) { }
    }
}
