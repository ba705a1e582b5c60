/*
 * Shows a full-screen splash texture, stretched to the screen size read in Start, then loads scene
 * index 1 once delailogo (six) seconds have passed since Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionLogo : MonoBehaviour
{
	public float tempsdepart;
	public Texture2D fond;
	public int largeur;
	public int hauteur;
	public float delailogo;
	public virtual void Start()
	{
		delailogo = 6f;
		tempsdepart = Time.time;
		hauteur = Screen.height;
		largeur = Screen.width;
	}
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, largeur, hauteur), fond, ScaleMode.StretchToFill);
		if (Time.time - tempsdepart > delailogo)
		{
			Application.LoadLevel(1);
		}
	}
}
