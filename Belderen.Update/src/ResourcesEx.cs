namespace Belderen.Update
{
	/// <summary>
	/// Strings of the update dialogs by name, in the current UI language.
	/// </summary>
	public static class ResourcesEx
	{
		public static string Get(string name)
		{
			return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
		}
	}
}
