/*
 * Draws a chapter-selection screen with Unity's immediate-mode GUI. Start sizes every rectangle
 * once from the screen size and turns the saved sub-part number "nochapitre" from PlayerPrefs into
 * one of six chapters. OnGUI redraws each frame: a slider and two arrow buttons change
 * chapitreactuel. One button saves that chapter's first sub-part and loads scene 2. Another loads
 * scene 1 or 2 depending on the saved "provenance". Either button sets clique to 1, after which
 * OnGUI draws only the background.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionChapitres : MonoBehaviour
{
	public GUISkin leskin;
	public GUISkin leskin2;
	public GUIStyle lestyle;
	public GUIStyle lestyle2;
	
	public int clique;
	public int credit;
	
	public int choisir;
	public int carre = 1;
	public float nbchapitres;
	
	public float tempsprecis;
	public Texture2D boutonplay;
	public Texture2D imagecredit;
	public Texture2D fond;
	public int largeur;
	public int hauteur;
	
	
	public int xslider;
	public int yslider;
	public int largeurslider;
	public int hauteurslider;
	public int xtexte;
	public int ytexte;
	public int largeurtexte;
	public int hauteurtexte;
	public int xbouton;
	public int ybouton;
	public int xboutonlarge;
	public int yboutonlarge;
	public int taillebouton;
	public int largeurbouton;
	public int hauteurbouton;
	public int intervalle1;
	public int intervalle2;
	public int intervalle3;
	public int chapitrededepart;
	public float coefficientimage;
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
	public int chapitreactuel;
	public int i;
	public float hSliderValue;
	public float hSliderValue2;
	public float hSliderValuebis;
	public string libellechapitre;
	public int provenance;
	public string libelleprovenance;
	public int nochapitre;
	
	
	public virtual void Start()
	{
		// The slider spans 0 to 5.9, and chapter n covers slider values [n-1, n), so the right end
		// still falls in chapter 6. The ">" button compares against this float too: 5 < 5.9 allows
		// a step to 6, and 6 < 5.9 stops there.
		nbchapitres = 5.9f;
		largeur = Screen.width;
		hauteur = Screen.height;
		xslider = largeur/6;
		yslider = (2*hauteur)/5;
		largeurslider = (2*largeur)/3;
		hauteurslider = hauteur/20;
		xtexte = largeur/10;
		ytexte = hauteur/30;
		largeurtexte = largeur - largeur/5;
		hauteurtexte = hauteur/3;
	
		barrestatut = 20;
		// The cast drops the fraction of Time.time, so the fade-in timer starts at a whole second
		// and can already be partly elapsed on the first frame.
		departdelai = (int) Time.time;
		dureedelai = 2;
		fadin = 2;
		taillebouton = hauteur/12;
		xbouton = (largeur/2) - (taillebouton/2);
		ybouton = hauteur - taillebouton - (hauteur/10);
		xboutonlarge = largeur/12;
		yboutonlarge = ((2*hauteur)/5) + (hauteur/10);
		largeurbouton = largeur - (largeur/6);
		hauteurbouton = taillebouton;
		margeh = (largeur/10);
		margev = (hauteur/12);
		intervalle1 = (hauteur - (4*taillebouton))/5;
		// Replaces the value set above with a centred position, e.g. width 600 gives largeurbouton
		// 500 and x = 50.
		xboutonlarge = (largeur - largeurbouton)/2;
		intervalle2 = (hauteur - ((6*hauteurbouton) + taillebouton + barrestatut))/8;
		intervalle3 = (largeur - (5*taillebouton))/6;
		// Groups sub-parts into chapters: 1–4, 5–7, 8–10 and 11–13 map to chapters 1 to 4, 14 to 5
		// and 15 to 6. Any other stored number leaves chapitreactuel at its previous value.
		nochapitre = PlayerPrefs.GetInt("nochapitre", 1);
		if (nochapitre == 1 || nochapitre == 2 || nochapitre == 3 || nochapitre == 4)
		{
			chapitreactuel = 1;
		}
		if (nochapitre == 5 || nochapitre == 6 || nochapitre == 7)
		{
			chapitreactuel = 2;
		}
		if (nochapitre == 8 || nochapitre == 9 || nochapitre == 10)
		{
			chapitreactuel = 3;
		}
		if (nochapitre == 11 || nochapitre == 12 || nochapitre == 13)
		{
			chapitreactuel = 4;
		}
		if (nochapitre == 14)
		{
			chapitreactuel = 5;
		}
		if (nochapitre == 15)
		{
			chapitreactuel = 6;
		}
		tempsprecis = PlayerPrefs.GetFloat("tempsprecis", 0);
		chapitrededepart = chapitreactuel;
		provenance = PlayerPrefs.GetInt("provenance", 0);
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, largeur, hauteur), fond, ScaleMode.StretchToFill);
		GUI.Box(new Rect(0, 0, largeur, hauteur), string.Empty);
		// Screens taller than 500 pixels get the second skin. The chapter title uses the second
		// style under the same test.
		if (hauteur > 500)
		{
			GUI.skin = leskin2;
		}
		else
		{
			GUI.skin = leskin;
		}
		GUI.backgroundColor = Color.green;
		GUI.contentColor = Color.white;
		coef = 1;
		// coef grows linearly from 0 to 1 over fadin seconds after departdelai, e.g. 1 s in with
		// fadin 2 gives 0.5. It scales the width of both wide buttons so they grow into view.
		// Outside that window it stays 1.
		if (Time.time >= departdelai && Time.time <= departdelai + fadin)
		{
			coef = (Time.time - departdelai)/fadin;
		}
		if (clique == 0)
		{
			// The slider is reset each frame to the middle of the current chapter, e.g. chapter 3
			// gives 2.5. A different returned value therefore means the user dragged it. The loop
			// scans i from 0 to 5 and picks the unit interval holding the value, e.g. 3.7 gives
			// chapter 4.
			hSliderValue = (chapitreactuel - 0.5f);
			hSliderValuebis = GUI.HorizontalSlider(new Rect(xslider, barrestatut + yslider + hauteur/30, largeurslider, hauteurslider), hSliderValue, 0, nbchapitres);
			if (hSliderValuebis != hSliderValue)
			{
				i = 0;
				while (i <= nbchapitres)
				{
					if (i <= hSliderValuebis && hSliderValuebis < i + 1)
					{
						chapitreactuel = i + 1;
					}
					i++;
				}
			}
			if (chapitreactuel == 1)
			{
				libellechapitre = "CHAPITRE 1";
			}
			if (chapitreactuel == 2)
			{
				libellechapitre = "CHAPITRE 2";
			}
			if (chapitreactuel == 3)
			{
				libellechapitre = "CHAPITRE 3";
			}
			if (chapitreactuel == 4)
			{
				libellechapitre = "CHAPITRE 4";
			}
			if (chapitreactuel == 5)
			{
				libellechapitre = "CHAPITRE 5";
			}
			if (chapitreactuel == 6)
			{
				libellechapitre = "EPILOGUE";
			}
			GUI.contentColor = Color.white;
			if (hauteur > 500)
			{
				GUI.Label(new Rect(xtexte, barrestatut + 0, largeurtexte, hauteurtexte), libellechapitre, lestyle2);
			}
			else
			{
				GUI.Label(new Rect(xtexte, barrestatut + 0, largeurtexte, hauteurtexte), libellechapitre, lestyle);
			}
			GUI.contentColor = Color.white;
			if (GUI.Button(new Rect(0, barrestatut + yslider - hauteur/12, 2*taillebouton, taillebouton), "<"))
			{
				if (chapitreactuel > 1)
				{
					chapitreactuel--;
				}
			}
			if (GUI.Button(new Rect(largeur - 2*taillebouton, barrestatut + yslider - hauteur/12, 2*taillebouton, taillebouton), ">"))
			{
				if (chapitreactuel < nbchapitres)
				{
					chapitreactuel++;
				}
			}
			// Inverse of the grouping in Start: each chapter stores its first sub-part, e.g.
			// chapter 2 saves 5. "tempsprecis" is reset to 0 before the scene loads.
			if (GUI.Button(new Rect(xboutonlarge, barrestatut + yboutonlarge + hauteur/20, coef*largeurbouton, hauteurbouton), "lire le chapitre " + chapitreactuel))
			{
				if (chapitreactuel == 1)
				{
					nochapitre = 1;
				}
				if (chapitreactuel == 2)
				{
					nochapitre = 5;
				}
				if (chapitreactuel == 3)
				{
					nochapitre = 8;
				}
				if (chapitreactuel == 4)
				{
					nochapitre = 11;
				}
				if (chapitreactuel == 5)
				{
					nochapitre = 14;
				}
				if (chapitreactuel == 6)
				{
					nochapitre = 15;
				}
				PlayerPrefs.SetInt("nochapitre", nochapitre);
				PlayerPrefs.SetFloat("tempsprecis", 0);
				Application.LoadLevel(2);
				// LoadLevel takes effect after this frame, so clique = 1 keeps the remaining
				// frames from drawing or handling these buttons again.
				clique = 1;
			}
			// Uses the same sub-part grouping as Start to name where the user came from. 0 means
			// the home screen.
			if (provenance == 0)
			{
				libelleprovenance = "à l\'accueil";
			}
			if (provenance == 1 || provenance == 2 || provenance == 3 || provenance == 4)
			{
				libelleprovenance = "au chapitre 1";
			}
			if (provenance == 5 || provenance == 6 || provenance == 7)
			{
				libelleprovenance = "au chapitre 2";
			}
			if (provenance == 8 || provenance == 9 || provenance == 10)
			{
				libelleprovenance = "au chapitre 3";
			}
			if (provenance == 11 || provenance == 12 || provenance == 13)
			{
				libelleprovenance = "au chapitre 4";
			}
			if (provenance == 14)
			{
				libelleprovenance = "au chapitre 5";
			}
			if (provenance == 15)
			{
				libelleprovenance = "au chapitre 6";
			}
			// Sits two button heights plus 2*hauteur/20 below the read button. Only provenance 0
			// returns to scene 1; every other value loads scene 2.
			if (GUI.Button(new Rect(xboutonlarge, barrestatut + yboutonlarge + hauteur/20 + 2*hauteurbouton + 2*hauteur/20, coef*largeurbouton, hauteurbouton), "retour " + libelleprovenance))
			{
				if (provenance == 0)
				{
					Application.LoadLevel(1);
				}
				else
				{
					Application.LoadLevel(2);
				}
				clique = 1;
			}
		}
	}
}
