namespace VelreVex
{
	/// <summary>
	/// Stands in for the program's hidden string table: every id answers its placeholder "s" + id.
	/// </summary>
	public static class l
	{
		public static string kb(int id)
		{
			return "s" + id;
		}
	}
}
