// Stand-in for the outside MilaRo client library (the hook through which a plug-in's client
// library attaches to a connection), written for this project.
using System;
using System.Xml;

namespace MilaRo.PluginFramework
{
	/// <summary>
	/// The client side of a server plug-in. Plugin.Interface creates one per connection (first use
	/// while the plug-in is loaded) and calls Attach; Thread.GetPluginData hands it the thread's
	/// &lt;plugin-data&gt; element.
	/// </summary>
	public interface IPluginInterface
	{
		void Attach(RemoteServer server, Plugin plugin);

		object CreatePluginData(XmlElement data);
	}

	/// <summary>Marks the IPluginInterface class of the plug-in with that name.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginInterfaceAttribute : Attribute
	{
		private readonly string myName;

		public PluginInterfaceAttribute(string name)
		{
			myName = name;
		}

		public string Name { get { return myName; } }
	}
}
