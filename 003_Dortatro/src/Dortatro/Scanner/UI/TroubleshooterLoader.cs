using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using BradaVio.Interfaces.Troubleshooter;

namespace DortaTro.Scanner.UI
{
	/// <summary>
	/// Provides a number of methods to load Troubleshooter libraries bassed on their interface
	/// signatures.
	/// </summary>
	internal class TroubleshooterLoader
	{
		/// <summary>
		/// Attempts to locate and load a library that exports the ITroubleshooterWindow interface.  
		/// </summary>
		public ITroubleshooterWindow FindAndLoadTroubleshooterLibrary(params string [] searchPathList)
		{

			// Try each search path and return the first one that complies with the interface.
			// This allows the user to add overrides to the default troublesooter library if
			// desired
			string [] searchPath = searchPathList;
			int index = 0;
			List<Type> typeList = new List<Type>();

			// Stops at the first path that yields any matching type, so earlier paths take
			// priority over later ones.
			while (typeList.Count == 0 && index < searchPath.Length)
			{
				typeList = FindITroubleshooterWindowTypes(searchPath[index++]);
			}

			// More than one match in that path counts as ambiguous and gives null, as does no
			// match at all.
			if (typeList.Count != 1)
				return null;

			// The type needs a public parameterless constructor.
			return Activator.CreateInstance(typeList[0]) as ITroubleshooterWindow;
		}

		/// <summary>
		/// Locate any types that export the ITroubleshooter interface in the supplied
		/// searchPath list
		/// </summary>
		private List<Type> FindITroubleshooterWindowTypes(string searchPath)
		{
			// The file-name part may hold wildcards; it is passed as the search pattern for the
			// folder.
			string folderName = Path.GetDirectoryName(searchPath);
			string fileName = Path.GetFileName(searchPath);

			List<Type> typeList = new List<Type>();

			if (!Directory.Exists(folderName))
				return typeList;

			string[] assemblyFileNames = Directory.GetFiles(folderName, fileName);

			foreach (string assemblyFileName in assemblyFileNames)
			{
				try
				{
					Assembly assembly = Assembly.LoadFrom(assemblyFileName);
					Type[] typeArray = assembly.GetTypes();
					foreach (Type type in typeArray)
					{
						Type[] interfaceArray = type.GetInterfaces();
						// Matched by the interface's full name, so a type built against another
						// copy of the interface assembly still matches, but the cast in the caller
						// may then give null.
						if (type.GetInterface(typeof(ITroubleshooterWindow).FullName) != null)
						{
							typeList.Add(type);
						}
					}
				}
				// This happens when we attempt to load a DLL that is not compiled for this architecture.
				catch (BadImageFormatException)
				{
					// Swallow the exception as there's nothing we can do about it and it happens with some
					// of our DLLs for different architechtures.
				}
				// Sometimes, a type cannot be loaded.  This is non-fatal for our task and should be swallowed
				// as it is not really an error we can do anything about.
				catch (ReflectionTypeLoadException)
				{
				}
			}
			return typeList;
		}
	}
}
