using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as its README command does, on empty PlayerPrefs of the test's own.
public abstract class Essai : IDisposable
{
	protected readonly string fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
	protected Programme programme;

	protected Essai()
	{
		Relancer();
	}
	public void Dispose()
	{
		File.Delete(fichier);
	}

	protected void Relancer()
	{
		programme = new Programme(fichier);
	}
	// Runs the typed commands; returns the screen printed after the last.
	protected string Faire(params string[] commandes)
	{
		string ecran = null;
		foreach (string commande in commandes)
			ecran = programme.Commande(commande);
		return ecran;
	}
	// A tap on the reader's text, away from its controls.
	protected const string tape = "click 240 250";

	// From the start, the menu's "lire depuis le début": the narration's 0 s is at 7.10 s.
	protected string Lire()
	{
		return Faire("wait 7", "click lire depuis le début");
	}
	// Opens a scene as Unity would when asked, at the end of the next frame.
	protected string Ouvrir(int scene)
	{
		Application.LoadLevel(scene);
		return Faire("wait 0.1");
	}
	protected GestionLivre Livre
	{
		get { return (GestionLivre) programme.composant; }
	}
}
