/*
 * Checks the finer rules under the jobs: text fading, which sections make which chapter, the
 * magnifier's cycle, when volume is saved, page and chapter edges, when resume is offered, and
 * drags under the controls. Tests drive Programme as JobsTests does, and one calls Image directly
 * to see a single frame.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class ReglesTests : Essai
{
	[Fact]
	public void Text_fades_in_after_each_marker_and_out_before_the_next_unless_controls_or_pause_show()
	{
		Lire();
		// Narration 0 s is at 7.10 s: alpha is 0.5 at 1.5 s, 1 at 10 s, 0.5 again at 22.9 s, and 0
		// on the next page at 24.4 s.
		Assert.Contains("Label 24 10 432 790 0.5 lestyletitre", Faire("wait 1.5"));
		Assert.Contains("Label 24 10 432 790 1 lestyletitre", Faire("wait 8.5"));
		Assert.Contains("Label 24 10 432 790 0.5 lestyletitre", Faire("wait 12.9"));
		string ecran = Faire("wait 1.5");
		Assert.Contains("Label 24 10 432 790 0 lestyle font32 \"" + Livre.lespagestotal[1], ecran);
		Assert.Contains("Label 24 10 432 790 0.5 lestyle", Faire("wait 1.5"));
		// With the controls up the text shows at 1; paused, it stays at 1 after the controls go.
		Assert.Contains("Label 24 10 432 790 1 lestyle", Faire(tape));
		Faire("click boutonpause", "wait 6");
		Assert.Contains("Label 24 10 432 790 1 lestyle", Faire("wait 0.1"));
		// coefimage is compared to one decimal place.
		Assert.Equal(0.5f, Livre.coefimage, 1);
	}

	[Fact]
	public void Chapter_screen_maps_sections_to_chapters_and_the_slider_band_to_a_chapter()
	{
		// Sections on each side of every boundary, with section 15 alone the epilogue.
		int[] sections = { 1, 4, 5, 7, 8, 10, 11, 13, 14, 15 };
		string[] libelles = { "CHAPITRE 1", "CHAPITRE 1", "CHAPITRE 2", "CHAPITRE 2", "CHAPITRE 3", "CHAPITRE 3", "CHAPITRE 4", "CHAPITRE 4", "CHAPITRE 5", "EPILOGUE" };
		for (int i = 0; i < sections.Length; i++)
		{
			PlayerPrefs.SetInt("nochapitre", sections[i]);
			Assert.Contains("\"" + libelles[i] + "\"", Ouvrir(3));
		}
		// 5.9 * (254 - 80) / 320 = 3.2 lies in the band [3, 4).
		Assert.Contains("\"CHAPITRE 4\"", Faire("click 254 380"));
		// At x 81 the value is 5.9 * 1 / 320 ≈ 0.02, chapter 1, and < stays there; x 399 gives
		// about 5.88, the epilogue, where > stays.
		Assert.Contains("\"CHAPITRE 1\"", Faire("click 81 380"));
		Assert.Contains("\"CHAPITRE 1\"", Faire("click <"));
		Assert.Contains("\"EPILOGUE\"", Faire("click 399 380", "click >"));
		Assert.Contains("\"lire le chapitre 6\"", Faire("wait 3"));
	}

	[Fact]
	public void Each_chapter_is_read_from_its_first_section()
	{
		// Each pass restarts on the same file with chapter 1 saved, then presses > chapter - 1
		// times.
		int[] sections = { 1, 5, 8, 11, 14, 15 };
		for (int chapitre = 1; chapitre <= 6; chapitre++)
		{
			Relancer();
			PlayerPrefs.SetInt("nochapitre", 1);
			Ouvrir(3);
			for (int i = 1; i < chapitre; i++)
				Faire("click >");
			Faire("click lire le chapitre " + chapitre);
			Assert.Equal(sections[chapitre - 1], PlayerPrefs.GetInt("nochapitre", 0));
		}
	}

	[Fact]
	public void Magnifier_cycles_the_sizes_and_the_saved_size_is_restored()
	{
		Lire();
		Faire(tape);
		// From the default 32 the sizes go 40, 20, 24, 28 and back to 32, each one saved.
		foreach (int taille in new[] { 40, 20, 24, 28, 32 })
		{
			Assert.Contains("lestyletitre font" + taille, Faire("click boutonloupe"));
			Assert.Equal(taille, PlayerPrefs.GetInt("font", 0));
		}
		PlayerPrefs.SetInt("font", 24);
		Relancer();
		Assert.Contains("lestyletitre font24", Lire());
	}

	[Fact]
	public void Volume_is_saved_only_once_the_slider_stops()
	{
		Lire();
		Faire(tape);
		// A single frame by hand: the touch ends on the volume slider at x 144, giving 0.25, yet
		// nothing is saved until the next frame.
		programme.Image(new Touch { phase = TouchPhase.Ended }, new Vector2(144, 730));
		Assert.Equal(0.25f, Livre.audio.volume);
		Assert.Equal(-1, PlayerPrefs.GetFloat("volume", -1));
		programme.Image(null, null);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("volume", -1));
	}

	[Fact]
	public void Next_past_the_last_page_ends_the_book()
	{
		Lire();
		Faire(tape, "click 430 90", "wait 1");
		// On the last page, next ends the book as its last seconds do.
		Assert.StartsWith("scène 0", Faire("click boutonavant"));
		Assert.Equal(1, PlayerPrefs.GetInt("nochapitre", 0));
		Assert.Equal(0, PlayerPrefs.GetFloat("tempsprecis", -1));
	}

	[Fact]
	public void Previous_before_the_first_page_of_a_chapter_loads_the_previous_chapter_at_its_last_page()
	{
		Ouvrir(3);
		// Chapter 2 starts at section 5; previous on its first page loads section 4, whose chap4
		// clip is set a frame later near 283.9 s with page 70 shown.
		Faire("click >", "click lire le chapitre 2", tape);
		Assert.Equal(5, Livre.nochapitre);
		Faire("click boutonarriere");
		Assert.Equal(4, Livre.nochapitre);
		string ecran = Faire("wait 0.1");
		Assert.Equal("chap4", Livre.audio.clip.name);
		Assert.InRange(Livre.audio.time, 283.8f, 284f);
		Assert.Contains(Livre.lespagestotal[70], ecran);
	}

	[Fact]
	public void Resume_is_offered_only_when_a_place_is_saved()
	{
		int[] chapitres = { 1, 1, 2 };
		float[] temps = { 0, 0.5f, 0 };
		// Resume is offered unless the place is chapter 1 at time 0.
		bool[] offert = { false, true, true };
		for (int i = 0; i < chapitres.Length; i++)
		{
			PlayerPrefs.SetInt("nochapitre", chapitres[i]);
			PlayerPrefs.SetFloat("tempsprecis", temps[i]);
			Assert.Equal(offert[i], Ouvrir(1).Contains("\"reprendre la lecture\""));
		}
	}

	[Fact]
	public void A_drag_while_the_controls_show_leaves_the_text_in_place()
	{
		Lire();
		Faire(tape);
		string ecran = Faire("drag 40");
		// While the controls show, the drag leaves the text at 10, keeps the controls and saves no
		// offset.
		Assert.Contains("Label 24 10 432 790", ecran);
		Assert.Contains("\"boutonstop\"", ecran);
		Assert.Equal(0, PlayerPrefs.GetInt("ytexte", 0));
	}
}
