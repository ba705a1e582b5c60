/*
 * Draws the main menu with immediate-mode GUI. Start works out a layout from the screen size and
 * reads the saved chapter and playback time. OnGUI then draws buttons that resume, restart, open a
 * store search or show the credits page. The clique and credit flags choose which panel is drawn,
 * and departdelai restarts a fade-in of button widths each time the panel changes.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionMenu : MonoBehaviour
{
	public GUISkin leskin;
	public GUISkin leskin2;
	public GUIStyle lestyle;
	public GUIStyle lestyle2;
	public GUIStyle lestyle3;
	public GUIStyle lestyle4;
	public int hauteurLimite;
	public int clique;
	public int credit;
	public int choisir;
	public int carre = 1;
	public int autre;
	public Texture2D boutonplay;
	public Texture2D imagecredit;
	public Texture2D autres;
	public Texture2D fond;
	public int largeur;
	public int hauteur;
	public int xbouton;
	public int ybouton;
	public int xboutonlarge;
	public int taillebouton;
	public int largeurbouton;
	public int hauteurbouton;
	public int intervalle1;
	public int intervalle2;
	public int intervalle3;
	public int nochapitre;
	public float coefficientimage;
	public float tempsprecis;
	public int largeurimage;
	public int hauteurimage;
	public int margeh;
	public int margev;
	public int barrestatut;
	public string texte;
	public int numero;
	public int departdelai;
	public int dureedelai;
	public int fadin;
	public int fadout;
	public float coef;
	public virtual void Start()
	{
		hauteurLimite = 800;
		largeur = Screen.width;
		hauteur = Screen.height;
		barrestatut = 20;
		// Truncated to whole seconds, so a fade starts partway: Start at 3.7 s gives departdelai 3
		// and a first coef of 0.35.
		departdelai = (int) Time.time;
		dureedelai = 2;
		fadin = 2;
		// Integer layout from screen size: 800x1280 gives taillebouton 106, largeurbouton 667,
		// xboutonlarge 66 and intervalle1 (1280-530)/6 = 125.
		taillebouton = hauteur / 12;
		xbouton = largeur / 2 - taillebouton / 2;
		ybouton = hauteur - taillebouton - hauteur / 10;
		largeurbouton = largeur - largeur / 6;
		hauteurbouton = taillebouton;
		margeh = largeur / 10;
		margev = hauteur / 12;
		intervalle1 = (hauteur - 5 * taillebouton) / 6;
		xboutonlarge = (largeur - largeurbouton) / 2;
		intervalle2 = (hauteur - 6 * hauteurbouton - taillebouton - barrestatut) / 8;
		intervalle3 = (largeur - 5 * taillebouton) / 6;
		// Defaults of chapter 1 and time 0 mean no saved progress, which hides the resume button.
		nochapitre = PlayerPrefs.GetInt("nochapitre", 1);
		tempsprecis = PlayerPrefs.GetFloat("tempsprecis", 0);
		PlayerPrefs.SetInt("provenance", 0);
		Screen.orientation = ScreenOrientation.Portrait;
	}
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(-2, -2, largeur + 2, hauteur + 2), fond, ScaleMode.StretchToFill);
		GUI.skin = leskin;
		GUI.backgroundColor = new Color(0, 1, 1, 1);
		GUI.contentColor = Color.white;
		coef = 1f;
		// Buttons widen from zero to full width over fadin seconds: one second after departdelai
		// with fadin 2, coef is 0.5; outside that window it stays 1.
		if (Time.time >= departdelai && Time.time <= departdelai + fadin)
		{
			coef = (Time.time - departdelai) / fadin;
		}
		// Set together with clique = 1, so the credits replace the main buttons rather than
		// overlay them.
		if (credit == 1)
		{
			coefficientimage = 0.38504156f;
			largeurimage = largeur;
			hauteurimage = (int) (coefficientimage * largeurimage);
			GUI.Label(new Rect(margeh, margev, largeur - 2 * margeh, ybouton - 4 * margev),
				"Fenmenia.example vous présente" + "\n" +
				"Le Rosier de Madame Husson" + "\n" +
				"de Guy de Maupassant" + "\n" +
				"\n" +
				"Narrateur :" + "\n" +
				"Pierre Lambert" + "\n" +
				"\n" +
				"Image fond :" + "\n" +
				"(c) Marc Dubois - Fotolia.com" + "\n" +
				"Images boutons :" + "\n" +
				"(c) studio42 - Fotolia.com" + "\n" +
				"Image icône :" + "\n" +
				"(c) Claire Morel - Fotolia.com" + "\n" +
				"Bouton icône :" + "\n" +
				"(c) Lucas Bernard - Fotolia.com", lestyle3);
			if (GUI.Button(new Rect(xboutonlarge, ybouton, coef * largeurbouton, hauteurbouton), "retour"))
			{
				// Resetting departdelai makes the main buttons fade in again after leaving the
				// credits.
				departdelai = (int) Time.time;
				credit = 0;
				clique = 0;
			}
		}
		if (clique == 0)
		{
			// Resume appears for any chapter past the first, or for chapter 1 with a nonzero saved
			// time.
			if (nochapitre > 1 || nochapitre == 1 && tempsprecis > 0)
			{
				if (GUI.Button(new Rect(xboutonlarge, barrestatut + intervalle1, coef * largeurbouton, hauteurbouton), "reprendre la lecture"))
				{
					Application.LoadLevel(2);
					clique = 1;
				}
			}
			// Slot n sits at barrestatut plus n gaps and n-1 button heights; this is slot 2, slot
			// 3 stays empty.
			if (GUI.Button(new Rect(xboutonlarge, barrestatut + 2 * intervalle1 + hauteurbouton, coef * largeurbouton, hauteurbouton), "lire depuis le début"))
			{
				// Saved progress is cleared before loading scene 2, so playback restarts at
				// chapter 1, time 0.
				PlayerPrefs.SetInt("nochapitre", 1);
				PlayerPrefs.SetFloat("tempsprecis", 0);
				Application.LoadLevel(2);
				clique = 1;
			}
			if (GUI.Button(new Rect(xboutonlarge, barrestatut + 4 * intervalle1 + 3 * hauteurbouton, coef * largeurbouton, hauteurbouton), "autres applications"))
			{
				Application.OpenURL("market://search?q=pub:Fenmenia");
			}
			if (GUI.Button(new Rect(xboutonlarge, barrestatut + 5 * intervalle1 + 4 * hauteurbouton, coef * largeurbouton, hauteurbouton), "crédit"))
			{
				departdelai = (int) Time.time;
				credit = 1;
				clique = 1;
			}
		}
	}
}
