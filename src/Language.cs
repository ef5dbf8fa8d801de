namespace Language
{
	/// <summary>
	/// The language picked in the language scene, set before the main scene loads.
	/// </summary>
	public class LanguageService
	{
		public static readonly LanguageService Instance = new LanguageService();

		public LanguageInfo Language { get; set; }
	}

	/// <summary>
	/// A language, by its name ("English", "Chinese").
	/// </summary>
	public class LanguageInfo
	{
		public LanguageInfo(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
