namespace Obvoto.BaseClasses.Localization
{
	public static partial class Loc
	{
		/// <summary>
		/// Waits until the language tables are loaded. They are registered before any lookup here,
		/// so there is nothing to wait for.
		/// </summary>
		public static void Wait()
		{
		}
	}
}
