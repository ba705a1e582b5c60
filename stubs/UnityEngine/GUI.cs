// Stand-in for the Unity engine, not Unity's code: the immediate-mode GUI and PlayerPrefs, written
// from the calls of the scripts in src/. Nothing is drawn: each call of a pass is written as one
// line of text, and that is the screen.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor;
		public static Color contentColor;
		// Where this pass's click lands, set by the start; the first control that holds it uses it up.
		public static Vector2? clic;
		// The lines of the pass, and where each button stood, by its text or texture name.
		public static List<string> ecran = new List<string>();
		public static Dictionary<string, Rect> boutons = new Dictionary<string, Rect>();

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode mode)
		{
			Ajouter("DrawTexture", position, image.name);
		}
		public static void Box(Rect position, string texte)
		{
			Ajouter("Box", position, '"' + texte + '"');
		}
		public static void Label(Rect position, string texte)
		{
			Label(position, texte, null);
		}
		public static void Label(Rect position, string texte, GUIStyle style)
		{
			Ajouter("Label", position, Nombre(contentColor.a) + " " + (style == null ? "-" : style.name + " " + (style.font == null ? "-" : style.font.name)) + " \"" + texte.Replace("\n", "\\n") + '"');
		}
		public static bool Button(Rect position, string texte)
		{
			return Bouton(position, texte);
		}
		public static bool Button(Rect position, Texture2D image)
		{
			return Bouton(position, image.name);
		}
		// A click takes the value at its x, linear between the ends.
		public static float HorizontalSlider(Rect position, float valeur, float gauche, float droite)
		{
			float x = clic?.x ?? 0;
			if (Touche(position))
				valeur = gauche + (droite - gauche) * (x - position.x) / position.width;
			Ajouter("HorizontalSlider", position, Nombre(valeur) + " " + Nombre(gauche) + ".." + Nombre(droite));
			return valeur;
		}

		static bool Bouton(Rect position, string nom)
		{
			Ajouter("Button", position, '"' + nom + '"');
			boutons[nom] = position;
			return Touche(position);
		}
		static bool Touche(Rect r)
		{
			if (!(clic is Vector2 p) || p.x < r.x || p.x >= r.x + r.width || p.y < r.y || p.y >= r.y + r.height)
				return false;
			clic = null;
			return true;
		}
		static void Ajouter(string genre, Rect r, string reste)
		{
			ecran.Add(genre + " " + Nombre(r.x) + " " + Nombre(r.y) + " " + Nombre(r.width) + " " + Nombre(r.height) + " " + reste);
		}
		static string Nombre(float nombre)
		{
			return nombre.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}

	// Saved values, kept in a file of KEY=VALUE lines so that they outlive the program.
	public static class PlayerPrefs
	{
		static string fichier;
		static Dictionary<string, string> valeurs;

		public static void Ouvrir(string chemin)
		{
			fichier = chemin;
			valeurs = File.Exists(chemin) ? File.ReadAllLines(chemin).Select(l => l.Split('=', 2)).ToDictionary(l => l[0], l => l[1]) : new Dictionary<string, string>();
		}
		public static int GetInt(string cle, int defaut)
		{
			return valeurs.TryGetValue(cle, out string valeur) ? int.Parse(valeur, CultureInfo.InvariantCulture) : defaut;
		}
		public static float GetFloat(string cle, float defaut)
		{
			return valeurs.TryGetValue(cle, out string valeur) ? float.Parse(valeur, CultureInfo.InvariantCulture) : defaut;
		}
		public static void SetInt(string cle, int valeur)
		{
			Ecrire(cle, valeur.ToString(CultureInfo.InvariantCulture));
		}
		public static void SetFloat(string cle, float valeur)
		{
			Ecrire(cle, valeur.ToString(CultureInfo.InvariantCulture));
		}
		static void Ecrire(string cle, string valeur)
		{
			valeurs[cle] = valeur;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fichier)));
			File.WriteAllLines(fichier, valeurs.Select(v => v.Key + "=" + v.Value));
		}
	}
}
