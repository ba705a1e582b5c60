// The start: does the part of Unity's build settings, scenes and player for the four scripts in
// src/, on the engine stand-in of stubs/UnityEngine. It runs the frames, reads typed commands and
// prints after each the scene, the time and the screen's lines.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Programme
{
	// The scene list as the build settings hold it.
	public static readonly Type[] scenes = { typeof(GestionLogo), typeof(GestionMenu), typeof(GestionLivre), typeof(GestionChapitres) };
	// Seconds of game time a frame.
	public const double pas = 0.05;
	public int scene;
	public MonoBehaviour composant;
	bool demarre;
	long images;

	// Takes the PlayerPrefs file as its argument, by default PlayerPrefs.txt under the user's data.
	public static void Main(string[] arguments)
	{
		Programme programme = new Programme(arguments.Length > 0 ? arguments[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "player", "PlayerPrefs.txt"));
		Console.Write(programme.Ecran());
		string ligne;
		while ((ligne = Console.ReadLine()) != null && ligne.Trim() != "quit")
			Console.Write(programme.Commande(ligne));
	}

	public Programme(string fichierPrefs)
	{
		PlayerPrefs.Ouvrir(fichierPrefs);
		Screen.width = 480;
		Screen.height = 800;
		Application.niveauDemande = -1;
		Application.adresseOuverte = null;
		Charger(0);
		Image(null, null);
	}

	// A scene's component, with the values its inspector would hold.
	void Charger(int numero)
	{
		scene = numero;
		demarre = false;
		composant = (MonoBehaviour) Activator.CreateInstance(scenes[numero]);
		foreach (FieldInfo champ in scenes[numero].GetFields())
			if (champ.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
			{
				UnityEngine.Object objet = (UnityEngine.Object) Activator.CreateInstance(champ.FieldType);
				objet.name = champ.Name;
				champ.SetValue(composant, objet);
			}
		if (composant is GestionLivre livre)
		{
			livre.lesreperes = new float[90];
			livre.lespagestexte = new string[89];
			livre.lespagestotal = new string[89];
			// Indexed with every section number that GestionChapitres saves, up to 15.
			livre.pagedebut = new int[16];
			livre.audio = new AudioSource { clip = (AudioClip) Resources.Load("chap1") };
		}
	}

	// One frame: Start before the first Update, Update, coroutines, the GUI pass, the scene switch.
	public void Image(Touch? toucher, Vector2? clic)
	{
		Time.time = (float) (images++ * pas);
		Input.touches = toucher == null ? new Touch[0] : new[] { toucher.Value };
		if (!demarre)
		{
			demarre = true;
			Appeler("Start");
		}
		Appeler("Update");
		foreach (IEnumerator routine in composant.coroutines.ToArray())
			if (!routine.MoveNext())
				composant.coroutines.Remove(routine);
		GUI.ecran.Clear();
		GUI.boutons.Clear();
		GUI.clic = clic;
		Appeler("OnGUI");
		GUI.clic = null;
		if (Application.niveauDemande >= 0)
		{
			Charger(Application.niveauDemande);
			Application.niveauDemande = -1;
		}
	}

	void Appeler(string methode)
	{
		try
		{
			scenes[scene].GetMethod(methode)?.Invoke(composant, null);
		}
		catch (TargetInvocationException erreur)
		{
			// As in Unity, a script's exception is logged and the frames go on.
			Console.Error.WriteLine(erreur.InnerException);
		}
	}

	// wait SECONDS, click X Y, click TEXT (a button's text or texture name), drag DY (down the screen).
	public string Commande(string ligne)
	{
		string[] mots = ligne.Trim().Split(' ', 2);
		string reste = mots.Length > 1 ? mots[1] : "";
		string[] nombres = reste.Split(' ');
		if (mots[0] == "wait" && double.TryParse(reste, NumberStyles.Float, CultureInfo.InvariantCulture, out double secondes))
			for (long n = (long) Math.Round(secondes / pas); n > 0; n--)
				Image(null, null);
		else if (mots[0] == "click" && nombres.Length == 2 && float.TryParse(nombres[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(nombres[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			Cliquer(new Vector2(x, y));
		else if (mots[0] == "click" && GUI.boutons.TryGetValue(reste, out Rect r))
			Cliquer(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
		else if (mots[0] == "drag" && float.TryParse(reste, NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
		{
			Image(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, -dy) }, null);
			Image(new Touch { phase = TouchPhase.Ended }, null);
		}
		else
			return "? " + ligne + " (wait SECONDES, click X Y, click TEXTE, drag DY, quit)\n";
		return Ecran();
	}

	// A touch that ends at the point with the GUI click, then a frame that shows what it did.
	void Cliquer(Vector2 point)
	{
		Image(new Touch { phase = TouchPhase.Ended }, point);
		Image(null, null);
	}

	public string Ecran()
	{
		StringBuilder texte = new StringBuilder();
		texte.AppendLine("scène " + scene + " " + scenes[scene].Name + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		if (Application.adresseOuverte != null)
			texte.AppendLine("adresse ouverte : " + Application.adresseOuverte);
		Application.adresseOuverte = null;
		foreach (string ligne in GUI.ecran)
			texte.AppendLine("  " + ligne);
		return texte.ToString();
	}
}
