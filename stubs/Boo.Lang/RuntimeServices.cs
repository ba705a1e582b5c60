// Stand-in for the Boo runtime (not served on NuGet), not its code: the one operator that
// src/GestionChapitres.cs calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The + of a text and a value: joins them.
		public static object op_Addition(string texte, object valeur)
		{
			return texte + valeur;
		}
	}
}
