/*
 * Maps a .NET configuration section that holds a list of folder shortcuts, each with a key name, a
 * path, a device type, a device-shortcut flag and an optional image.
 * DataManagementVisualComponentsSection exposes the list through UserShortcuts, whose collection
 * looks elements up by position, by name, by device type or by directory and can replace them in
 * place. Stored paths are resolved when read: environment variables are expanded and relative
 * paths are joined to the application data folder, so lookups by directory compare against that
 * resolved form. A nested converter turns Image attributes into loaded images while the
 * configuration is read.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using TALTANOR.DeviceManagement.Interface;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;

namespace TALTANOR.DataManagement.VisualComponents.Configuration
{
    /// <summary>
    /// Elements are keyed by Name, so an element whose name is already present collides with the
    /// existing entry instead of becoming a second one.
    /// </summary>
    public class DefaultFoldersCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each element it reads into the collection.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new DefaultFolderElement();
        }
        
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DefaultFolderElement)element).Name;
        }
        
        /// <summary>
        /// Setting removes the old element first so the new one takes the same slot instead of
        /// pushing the old one along.
        /// </summary>
        public new DefaultFolderElement this[int index]
        {
            get
            {
                return (DefaultFolderElement)BaseGet(index);
            }
            set
            {
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }
        
        public new DefaultFolderElement this[string name]
        {
            get
            {
                return (DefaultFolderElement)BaseGet(name);
            }
            set
            {
                int index = BaseIndexOf(value);

                if (index >= 0)
                    BaseRemoveAt(index);

                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// The getter returns the first element with the given device type. The setter replaces the
        /// last match and returns silently when nothing matches, so it never adds a new element.
        /// </summary>
        public new DefaultFolderElement this[DeviceEnums.TALTANORDeviceTypes deviceType]
        {
            get
            {
                foreach (DefaultFolderElement shortcut in this)
                    if (shortcut.DeviceType == deviceType)
                        return shortcut;
                return null;
            }
            set
            {
                int index = -1;
                foreach (DefaultFolderElement shortcut in this)
                    if (shortcut.DeviceType == deviceType)
                        index = BaseIndexOf(shortcut);
                if (index < 0)
                    return;

                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, (ConfigurationElement)value);
            }
        }

        /// <summary>
        /// Matching is an exact, case-sensitive string comparison of the resolved Path with the
        /// directory's full name, so "C:\Data\Cam" and "c:\data\cam" are different entries. The
        /// setter behaves like the device-type setter.
        /// </summary>
        public new DefaultFolderElement this[DirectoryInfo directory]
        {
            get
            {
                foreach (DefaultFolderElement shortcut in this)
                    if (shortcut.Path == directory.FullName)
                        return shortcut;
                return null;
            }
            set
            {
                int index = -1;
                foreach (DefaultFolderElement shortcut in this)
                    if (shortcut.Path == directory.FullName)
                        index = BaseIndexOf(shortcut);
                if (index < 0)
                    return;

                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, (ConfigurationElement)value);
            }
        }

        /// <summary>
        /// Add a new favorite shortcut to the settings. If it already exists, it is overwritten
        /// </summary>
        /// <param name="shortcut"></param>
        /// <returns>True if successful, false if not</returns>
        public bool AddNew(DefaultFolderElement shortcut)
        {
            // Any exception from BaseAdd, including the collection rejecting the element, is
            // reported as false instead of being passed on.
            try
            {
                BaseAdd(shortcut, true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes a shortcut
        /// </summary>
        /// <param name="name"></param>
        /// <returns>True if successful, false if not</returns>
        public bool Remove(string name)
        {
            try
            {
                // Count is taken before removal so that a deletion can be detected by comparing
                // afterwards.
                int count = Count;
                BaseRemove(name);
                // The result reports whether the element is marked as removed or was deleted by
                // BaseRemove, not only whether the call completed without throwing.
                return BaseIsRemoved(name) || Count < count;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Contains(string name)
        {
            // BaseGet returns null for a key that is not present, so this is a lookup by the Name
            // key.
            DefaultFolderElement shortcut = this[name];
            return shortcut != null;
        }

        public bool Contains(DeviceEnums.TALTANORDeviceTypes deviceType)
        {
            foreach (DefaultFolderElement shortcut in this)
                if (shortcut.DeviceType == deviceType)
                    return true;
            return false;
        }

        /// <summary>
        /// The comparison uses the resolved Path, so a stored relative path only matches the
        /// directory beneath the application data folder.
        /// </summary>
        public bool Contains(DirectoryInfo directory)
        {
            foreach (DefaultFolderElement shortcut in this)
                if (shortcut.Path == directory.FullName)
                    return true;
            return false;
        }
    }

    public class DefaultFolderElement : ConfigurationSection
    {
        /// <summary>
        /// The type derives from ConfigurationSection but serves as an element of
        /// DefaultFoldersCollection; returning false lets its properties be set at run time after
        /// loading.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        [ConfigurationProperty("Name", IsRequired=true, IsKey=true)]
        public string Name
        {
            get
            {
                return base["Name"].ToString();
            }
            set
            {
                base["Name"] = value;
            }
        }

        [ConfigurationProperty("Path", IsRequired = true)]
        public string Path
        {
            get
            {
                string path = base["Path"].ToString();
                // Example: a stored "Cameras" with an application data folder of "C:\AppData"
                // gives "C:\AppData\Cameras"; a stored "%TEMP%\Cameras" is expanded first and,
                // being rooted, is returned as it is. If the folder is null, a relative value is
                // returned unchanged.
                path = Environment.ExpandEnvironmentVariables(path);
                if (!System.IO.Path.IsPathRooted(path) && TALTANOR.Common.CommonResources.ApplicationDataFolder != null)
                    path = System.IO.Path.Combine(TALTANOR.Common.CommonResources.ApplicationDataFolder, path);
                return path; 
            }
            set
            {
                // For device shortcuts a relative value is cut to its last component, so
                // "Devices\Cam1" is stored as "Cam1". Rooted values and non-device shortcuts are
                // stored unchanged. The flag's value at the moment of the call decides which
                // branch runs.
                if (IsDeviceShortcut == true && System.IO.Path.IsPathRooted(value) == false)
                {
                    // Change to the representative text if this is a device
                    DirectoryInfo directory = new DirectoryInfo(value);
                    base["Path"] = directory.Name;
                }
                else
                    base["Path"] = value;
            }
        }

        [ConfigurationProperty("IsDeviceShortcut", DefaultValue = false)]
        private bool IsDeviceShortcut
        {
            get
            {
                // The value is written as the text of a bool and read back with Convert.ToBoolean,
                // which accepts either a bool or "True"/"False" in any case.
                return Convert.ToBoolean(base["IsDeviceShortcut"]);
            }
            set
            {
                base["IsDeviceShortcut"] = value.ToString();
            }
        }

        [ConfigurationProperty("DeviceType", DefaultValue = DeviceEnums.TALTANORDeviceTypes.None)]
        public DeviceEnums.TALTANORDeviceTypes DeviceType
        {
            get
            {
                string devTypeStr = base["DeviceType"].ToString();
                // Parsing ignores case. A stored name that is not a member of the enum makes
                // Enum.Parse throw ArgumentException.
                DeviceEnums.TALTANORDeviceTypes devType = (DeviceEnums.TALTANORDeviceTypes)Enum.Parse(typeof(DeviceEnums.TALTANORDeviceTypes), devTypeStr, true);
                return devType;
            }
            set
            {
                base["DeviceType"] = value.ToString();
            }
        }

        /// <summary>
        /// The property is read-only. The value comes from the Image attribute through
        /// ImageConverter when the configuration is loaded, and it is null when the attribute is
        /// absent or the file does not exist.
        /// </summary>
        [ConfigurationProperty("Image", DefaultValue = null)]
        [TypeConverter(typeof(ImageConverter))]
        public System.Drawing.Image Image
        {
            get
            {
                return (System.Drawing.Image)base["Image"];
            }
        }

        private class ImageConverter : ConfigurationConverterBase
        {
            internal ImageConverter()
            {
            }

            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext ctx, System.Type type)
            {
                // Accepting string is what lets the configuration system pass the raw attribute
                // text to ConvertFrom.
                if (type == typeof(string))
                    return true;

                return base.CanConvertFrom(ctx, type);
            }

            public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                if (base.CanConvertFrom(value.GetType()) && value.GetType() == typeof(string))
                {
                    string valueStr = value.ToString();
                    // A relative name is resolved against the folder of this assembly, not the
                    // working directory, so "icons\cam.png" is looked for next to the DLL.
                    if (!System.IO.Path.IsPathRooted(valueStr))
                    {
                        string execDllFile = Assembly.GetExecutingAssembly().Location;
                        string execFolder = System.IO.Path.GetDirectoryName(execDllFile);
                        valueStr = System.IO.Path.Combine(execFolder, valueStr);
                    }
                    // A missing file gives null instead of an error.
                    if (!File.Exists(valueStr))
                        return null;

                    // Image.FromFile keeps the file open until the image is disposed.
                    System.Drawing.Image img = System.Drawing.Image.FromFile(valueStr);
                    return img;
                }

                // Non-string input goes to the base converter, which throws NotSupportedException
                // for values it cannot convert.
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

    public class DataManagementVisualComponentsSection : ConfigurationSection
    {
        [ConfigurationProperty("UserShortcuts")]
        public DefaultFoldersCollection UserShortcuts
        {
            get
            {
                // The configuration system creates this collection and fills it from the
                // UserShortcuts element; callers add, replace and remove entries through it.
                DefaultFoldersCollection folders = (DefaultFoldersCollection)base["UserShortcuts"];
                return folders;
            }
        }
    }
}
