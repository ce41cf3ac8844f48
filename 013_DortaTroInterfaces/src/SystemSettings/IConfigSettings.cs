namespace DortaTro.Interfaces.SystemSettings
{
	/// <summary>
	/// Defines methods for accessing the Config Settings Database
	/// </summary>
	public interface IConfigSettings
	{
		/// <summary>
		/// Get the value for the specified path or key or default.
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be retrieved from the ConfigSettings.db</param>
		/// <param name="defaultValue">The default value to return if the system does not contain a value</param>
		/// <returns>The value for the specified key as a string, or defaultValue is returned</returns>
		string GetValue(string path, string key, string defaultValue);

		/// <summary>
		/// Get the value for the specified path or key or default.
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be retrieved from the ConfigSettings.db</param>
		/// <param name="defaultValue">The default value to return if the system does not contain a value</param>
		/// <returns>The value for the specified key as a boolean value, or defaultValue is returned</returns>
		bool GetValue(string path, string key, bool defaultValue);

		/// <summary>
		/// Get the value for the specified path or key or default.
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be retrieved from the ConfigSettings.db</param>
		/// <param name="defaultValue">The default value to return if the system does not contain a value</param>
		/// <returns>The value for the specified key as an integer, or defaultValue is returned</returns>
		int GetValue(string path, string key, int defaultValue);

		/// <summary>
		/// Get the value for the specified path or key or default.
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be retrieved from the ConfigSettings.db</param>
		/// <param name="defaultValue">The default value to return if the system does not contain a value</param>
		/// <returns>The value for the specified key as a double, or defaultValue is returned</returns>
		double GetValue(string path, string key, double defaultValue);

		/// <summary>
		/// Set the value for the specified path
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be set in ConfigSettings.db</param>
		/// <param name="value">The string value to be stored in the database</param>
		void SetValue(string path, string key, string value);

		/// <summary>
		/// Set the value for the specified path
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be set in ConfigSettings.db</param>
		/// <param name="value">The boolean value to be stored in the database</param>
		void SetValue(string path, string key, bool value);

		/// <summary>
		/// Set the value for the specified path
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be set in ConfigSettings.db</param>
		/// <param name="value">The integer value to be stored in the database</param>
		void SetValue(string path, string key, int value);

		/// <summary>
		/// Set the value for the specified path
		/// </summary>
		/// <param name="path">The path to the xml element to retrieve the config value from</param>
		/// <param name="key">The key to the element who's value is to be set in ConfigSettings.db</param>
		/// <param name="value">The double value to be stored in the database</param>
		void SetValue(string path, string key, double value);
	}
}
