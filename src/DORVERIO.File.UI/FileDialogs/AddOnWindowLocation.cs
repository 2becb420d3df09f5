namespace DORVERIO.File.UI.FileDialogs
{
	/// <summary>
	/// Where a file dialog's add-on window (e.g. the encoding choice of <see cref="SaveCustomFileDialog"/>) is shown.
	/// </summary>
	public enum AddOnWindowLocation
	{
		Parent = 0,
		/// <summary>
		/// Also used when Parent is chosen but ShowDialog gets no owner.
		/// </summary>
		Screen
	}
}
