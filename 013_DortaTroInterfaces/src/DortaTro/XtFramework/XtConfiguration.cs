using System;
using System.IO;
using System.Xml;
using ShopStreamXt.ElbeDorServiceInterfaces.Exceptions;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Reads the XtFramework section of the running program's configuration file.
	/// </summary>
	internal static class XtConfiguration
	{
		/// <summary>
		/// Returns the node at <paramref name="path"/> (e.g. configuration/XtFramework/XtModules) of the running
		/// program's configuration file, or <i>null</i> when the file or the node does not exist.
		/// </summary>
		internal static XmlNode SelectNode(string path)
		{
			string fileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return null;
			}

			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException ex)
			{
				throw new ConfigurationCorruptException(fileName, ex);
			}

			return doc.SelectSingleNode(path);
		}

		/// <summary>
		/// Resolves the type named by the Type attribute of a configuration element.
		/// </summary>
		internal static Type ResolveType(XmlElement element)
		{
			string typeName = element.GetAttribute("Type");
			Type type = null;
			try
			{
				type = Type.GetType(typeName, false);
			}
			catch (Exception ex)
			{
				throw new ModuleTypeException(typeName, ex);
			}

			if (type == null)
			{
				throw new ModuleTypeException(typeName, null);
			}

			return type;
		}
	}
}
