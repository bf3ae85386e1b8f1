namespace ConfigLib
{
	/// <summary>
	/// DataLibClass defined Query ID
	/// The following defines are derived from the Command Rule Book.
	/// The reference section to each define is provided.
	/// </summary>
	public enum DataLibQueryId : int
	{
		/// <summary>
		/// These values are fixed query numbers and are not sequential. Keep them as given.
		/// </summary>
		DataLib_SG_Option					= 20,	// Supported by DataLib class
		DataLib_13MHzReferenceInput_Option	= 9,	// Supported by DataLib class
	}
}
