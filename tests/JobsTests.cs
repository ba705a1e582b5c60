/*
 * Drives the player through each job end to end, typing the commands a user would and checking the
 * printed screen, the scene number, the saved PlayerPrefs and the reader's audio position. Each
 * test starts from Essai on an empty prefs file of its own, and Relancer builds a new Programme on
 * that same file, so saved values outlive it as they would a restart. A wait of S seconds runs S /
 * 0.05 frames and a click runs two, so each command moves game time by a known step.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One test for each job of shared/JOBS.md, in its order.
public class JobsTests : Essai
{
	[Fact]
	public void Splash_draws_its_background_then_opens_the_menu_after_six_seconds()
	{
		// The constructor already ran the first frame at 0 s, so the splash is on screen before
		// any command.
		Assert.Contains("DrawTexture 0 0 480 800 fond", programme.Ecran());
		// wait 6 runs 120 frames and ends at 6.00 s, still on the splash; the menu shows only
		// after wait 0.1 adds frames at 6.05 and 6.10 s.
		Assert.StartsWith("scène 0 GestionLogo", Faire("wait 6"));
		Assert.StartsWith("scène 1 GestionMenu", Faire("wait 0.1"));
	}

	[Fact]
	public void Resume_reading_opens_the_reader_at_the_saved_page()
	{
		// Set before the menu scene loads, so the menu reads it; 51.5 s is the time that the
		// saving test below finds for page 2.
		PlayerPrefs.SetFloat("tempsprecis", 51.5f);
		string ecran = Faire("wait 7", "click reprendre la lecture");
		Assert.Equal(2, programme.scene);
		Assert.Contains("0 lestyle font32 \"" + Livre.lespagestotal[2], ecran);
		Assert.Contains(Livre.lespagestotal[2], Faire("wait 1"));
	}

	[Fact]
	public void Read_from_the_start_clears_the_saved_place_and_opens_the_first_page()
	{
		PlayerPrefs.SetInt("nochapitre", 2);
		PlayerPrefs.SetFloat("tempsprecis", 51.5f);
		string ecran = Lire();
		Assert.StartsWith("scène 2 GestionLivre", ecran);
		Assert.Contains(Livre.lespagestotal[0], ecran);
		// Both saved values are overwritten, to chapter 1 at time 0.
		Assert.Equal(1, PlayerPrefs.GetInt("nochapitre", 0));
		Assert.Equal(0, PlayerPrefs.GetFloat("tempsprecis", -1));
	}

	[Fact]
	public void Other_apps_opens_the_store_address()
	{
		string ecran = Faire("wait 7", "click autres applications");
		Assert.Contains("adresse ouverte : market://search?q=pub:Fenmenia", ecran);
		// The address line shows once, since Ecran clears it after printing, and the menu stays
		// the scene.
		Assert.StartsWith("scène 1", ecran);
	}

	[Fact]
	public void Credits_show_the_text_and_retour_brings_the_menu_back()
	{
		string ecran = Faire("wait 7", "click crédit");
		Assert.Contains("Pierre Lambert", ecran);
		// The credit button itself is hidden while the credits show.
		Assert.DoesNotContain("\"crédit\"", ecran);
		// The retour button keeps its spot and widens from 20 to 400 within three seconds.
		Assert.Contains("Button 40 654 20 66 \"retour\"", ecran);
		Assert.Contains("Button 40 654 400 66 \"retour\"", Faire("wait 3"));
		ecran = Faire("click retour");
		Assert.DoesNotContain("Pierre Lambert", ecran);
		Assert.Contains("\"lire depuis le début\"", ecran);
		Assert.Contains("\"crédit\"", ecran);
	}

	[Fact]
	public void Reader_shows_the_page_of_the_narration_time()
	{
		string ecran = Lire();
		Assert.Contains("lestyletitre font32 \"" + Livre.lespagestotal[0], ecran);
		// Sixty seconds on, the third page shows, in the plain style rather than the title style
		// of the first.
		Assert.Contains("lestyle font32 \"" + Livre.lespagestotal[2], Faire("wait 60"));
	}

	[Fact]
	public void A_tap_shows_the_controls_for_five_seconds_and_a_drag_moves_the_text()
	{
		Lire();
		// The tap lands on the text, away from any button, so it only brings up the controls.
		Assert.Contains("\"boutonstop\"", Faire(tape));
		Assert.Contains("\"boutonstop\"", Faire("wait 4"));
		// 5.5 s after the tap the controls are gone; the drag then runs a Moved frame with delta
		// (0, -40) and an Ended frame.
		Assert.DoesNotContain("\"boutonstop\"", Faire("wait 1.5"));
		string ecran = Faire("drag 40");
		// The text's top goes from 10 to 50, 40 down the screen, and that offset is saved under
		// ytexte.
		Assert.Contains("Label 24 50 432 790", ecran);
		Assert.DoesNotContain("\"boutonstop\"", ecran);
		Assert.Equal(50, PlayerPrefs.GetInt("ytexte", 0));
	}

	[Fact]
	public void Previous_and_next_seek_to_the_page_markers_and_leave_the_book_at_its_start()
	{
		Lire();
		Faire(tape);
		Assert.Contains(Livre.lespagestotal[1], Faire("click boutonavant"));
		// Next seeks the audio to the second page's marker, between 24.4 and 24.5 s.
		Assert.InRange(Livre.audio.time, 24.4f, 24.5f);
		Assert.Contains(Livre.lespagestotal[0], Faire("click boutonarriere"));
		Assert.InRange(Livre.audio.time, 0f, 0.1f);
		Assert.StartsWith("scène 0", Faire("click boutonarriere"));
	}

	[Fact]
	public void Page_slider_shows_the_chosen_page_then_jumps_to_its_marker()
	{
		Lire();
		Faire(tape);
		// The page slider spans x 48 to 480 - 48 with range 0..89: 89 * (245 - 48) / 384 ≈ 45.66,
		// and it shows page 45.
		string ecran = Faire("click 245 90");
		Assert.Contains("HorizontalSlider 48 80 384 26 45 0..89", ecran);
		Assert.Contains(Livre.lespagestotal[45], ecran);
		Faire("wait 1");
		Assert.InRange(Livre.audio.time, 1172.0f, 1173f);
		Assert.Equal(45, Livre.nopage);
	}

	[Fact]
	public void Volume_slider_sets_saves_and_restores_the_volume()
	{
		Lire();
		// The second click lands on the volume slider; Relancer reopens the same prefs file, so
		// the next reader starts at the saved volume.
		Faire(tape, "click 240 730");
		Assert.Equal(0.5f, Livre.audio.volume);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("volume", 1));
		Relancer();
		Lire();
		Assert.Equal(0.5f, Livre.audio.volume);
	}

	[Fact]
	public void Magnifier_changes_the_text_size_and_a_later_start_keeps_it()
	{
		Assert.Contains("lestyletitre font32", Lire());
		Faire(tape);
		Assert.Contains("lestyletitre font40", Faire("click boutonloupe"));
		Assert.Equal(40, PlayerPrefs.GetInt("font", 0));
		Relancer();
		Assert.Contains("lestyletitre font40", Lire());
	}

	[Fact]
	public void Pause_and_play_share_one_spot()
	{
		Lire();
		Faire(tape);
		string ecran = Faire("click boutonpause");
		// Play takes the exact rect that pause had.
		Assert.Contains("Button 96 573 96 96 \"boutonplay\"", ecran);
		Assert.DoesNotContain("boutonpause", ecran);
		float temps = Livre.audio.time;
		Faire("wait 1");
		// While paused AudioSource.time adds nothing, so the float is exactly equal a second
		// later.
		Assert.Equal(temps, Livre.audio.time);
		Assert.Contains("Button 96 573 96 96 \"boutonpause\"", Faire("click boutonplay"));
		Assert.True(Livre.audio.time > temps);
	}

	[Fact]
	public void Stop_opens_the_chapter_screen_with_the_chapter_left()
	{
		Lire();
		Faire(tape);
		string ecran = Faire("click boutonstop");
		Assert.StartsWith("scène 3 GestionChapitres", ecran);
		Assert.Equal(1, PlayerPrefs.GetInt("provenance", 0));
		Assert.Contains("\"retour au chapitre 1\"", ecran);
	}

	[Fact]
	public void Reading_saves_the_start_of_the_page_shown_for_a_later_start()
	{
		Lire();
		Faire("wait 60");
		// The saved time is 51.5, the shown page's marker, not the narration time of 60 s.
		Assert.Equal(51.5f, PlayerPrefs.GetFloat("tempsprecis", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("nochapitre", 0));
		Relancer();
		Assert.Contains("\"reprendre la lecture\"", Faire("wait 7"));
	}

	[Fact]
	public void The_end_of_the_last_chapter_resets_the_saved_place_and_opens_scene_0()
	{
		Lire();
		// 89 * (430 - 48) / 384 ≈ 88.54 picks the last page; the book is not finished a second
		// later but is after 17 more.
		Faire(tape, "click 430 90", "wait 1");
		Assert.Equal(0, Livre.cestfini);
		Faire("wait 17");
		Assert.Equal(1, Livre.cestfini);
		Assert.Equal(2335.7f, PlayerPrefs.GetFloat("tempsprecis", 0));
		// Going back from the last seconds, at once or page by page, leaves the chapter unfinished.
		Faire(tape, "click 48 90");
		Assert.StartsWith("scène 2", Faire("wait 1"));
		Faire(tape, "click 430 90", "wait 18", tape);
		// 88 presses of previous walk from page 88 back to page 0 without leaving the reader.
		for (int page = 88; page > 0; page--)
			Faire("click boutonarriere");
		Assert.Contains(Livre.lespagestotal[0], Faire("wait 1"));
		Faire(tape, "click 430 90", "wait 18");
		// Only when the last seconds play out unbroken does the reader open scene 0 and reset the
		// place to chapter 1 at time 0.
		Assert.StartsWith("scène 0", Faire("wait 5"));
		Assert.Equal(0, PlayerPrefs.GetFloat("tempsprecis", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("nochapitre", 0));
	}

	[Fact]
	public void Chapter_screen_opens_on_the_saved_section_and_picks_chapters()
	{
		PlayerPrefs.SetInt("nochapitre", 8);
		// Section 8 falls in chapter 3; < and > step one chapter, and x 399 on the chapter slider
		// picks the epilogue.
		Assert.Contains("\"CHAPITRE 3\"", Ouvrir(3));
		Assert.Contains("\"CHAPITRE 4\"", Faire("click >"));
		Assert.Contains("\"CHAPITRE 3\"", Faire("click <"));
		Assert.Contains("\"EPILOGUE\"", Faire("click 399 380"));
	}

	[Fact]
	public void Reading_the_chosen_chapter_saves_its_first_section()
	{
		PlayerPrefs.SetFloat("tempsprecis", 51.5f);
		Ouvrir(3);
		Faire("click >");
		Assert.StartsWith("scène 2", Faire("click lire le chapitre 2"));
		// Chapter 2 is saved as its first section, 5, and the time drops to 0.
		Assert.Equal(5, PlayerPrefs.GetInt("nochapitre", 0));
		Assert.Equal(0, PlayerPrefs.GetFloat("tempsprecis", -1));
	}

	[Fact]
	public void Return_opens_the_menu_or_the_reader_where_it_was_left()
	{
		// Stop after 60 s, then the return button reopens the reader at page 2 where it was left.
		Assert.StartsWith("scène 2", Faire("wait 7", "click lire depuis le début", "wait 60", tape, "click boutonstop", "click retour au chapitre 1"));
		Assert.Contains(Livre.lespagestotal[2], Faire("wait 1"));
		Relancer();
		Faire("wait 7");
		// After a fresh start, opened while the menu is the scene, the chapter screen offers the
		// menu instead.
		Assert.Contains("\"retour à l'accueil\"", Ouvrir(3));
		Assert.StartsWith("scène 1", Faire("click retour à l'accueil"));
	}

	[Fact]
	public void The_start_reads_typed_commands_until_quit()
	{
		TextWriter console = Console.Out;
		StringWriter sortie = new StringWriter();
		// quit ends the loop, so the wait 1 after it is never read; drag with no number fails its
		// parse and prints the help line.
		Console.SetIn(new StringReader("wait 7\nclick crédit\ndrag\nquit\nwait 1\n"));
		Console.SetOut(sortie);
		try
		{
			Programme.Main(new[] { fichier });
		}
		finally
		{
			Console.SetOut(console);
		}
		string texte = sortie.ToString();
		// wait 7 ends at 7.00 s on the menu that the splash opened; every command prints its
		// screen.
		Assert.StartsWith("scène 0 GestionLogo, 0.00 s\n  DrawTexture 0 0 480 800 fond\nscène 1 GestionMenu, 7.00 s\n", texte);
		// After the two frames of the click the time is 7.10 s; Label writes line breaks as a
		// backslash and n.
		Assert.Contains("scène 1 GestionMenu, 7.10 s\n  DrawTexture -2 -2 482 802 fond\n  Label 48 66 384 390 1 lestyle3 - \"Fenmenia.example vous présente\\nLe Rosier", texte);
		Assert.EndsWith("? drag (wait SECONDES, click X Y, click TEXTE, drag DY, quit)\n", texte);
	}
}
