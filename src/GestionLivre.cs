/*
 * Plays a narrated text chapter by chapter, showing the page that matches the current audio
 * position and fading it in and out around per-page time markers. Start fills the page text table
 * (etablirtotal), restores the saved chapter, font, volume and position, builds that chapter's
 * markers and pages (etablirreperes) and starts playback. Each OnGUI pass reads the audio time,
 * runs the end-of-chapter state machine, computes the fade, finds the page, draws it and, when
 * shown, the overlay controls. Update turns touches into either scrolling the text or showing
 * those controls. A chapter change drops the clip and runs the dechargement coroutine, and the
 * chargement flag makes OnGUI show a preview page until that finishes.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Keeps all reader state in public fields shared by Start, Update, OnGUI and the coroutine, and it
/// relies on the AudioSource of its own GameObject. No array is allocated here, so before Start
/// runs lesreperes needs at least 90 entries, lespagestotal and lespagestexte at least 89, and
/// pagedebut at least 3 (indices 1 and 2 are written, and index nbchapitres+1 is read).
/// </summary>
public class GestionLivre : MonoBehaviour
{
	/// <summary>
	/// Five font sizes for the body and title text; the magnifier button cycles through them in the
	/// order 20, 24, 28, 32, 40, then back to 20.
	/// </summary>
	public Font font20;
	public Font font24;
	public Font font28;
	public Font font32;
	public Font font40;
	
	/// <summary>
	/// Texture of the button centred on the screen that steps the text to the next font size.
	/// </summary>
	public Texture2D boutonloupe;
	
	/// <summary>
	/// Font size read from the "font" preference in Start; 0, the default, or any value other than
	/// the five sizes makes Start choose a font from the screen height.
	/// </summary>
	public int lafont;
	/// <summary>
	/// Style for ordinary pages; only its font is changed at runtime.
	/// </summary>
	public GUIStyle lestyle;
	public GUIStyle lestyle2;
	/// <summary>
	/// Style for title pages, chosen in OnGUI; its font is always reassigned to match lestyle.
	/// </summary>
	public GUIStyle lestyletitre;
	public GUIStyle lestyletitre2;
	
	/// <summary>
	/// leskin is used on screens 500 pixels tall or less and leskin2 on taller ones, and only while
	/// the two sliders are drawn.
	/// </summary>
	public GUISkin leskin;
	public GUISkin leskin2;
	
	/// <summary>
	/// Seconds between writes of the reading position; a write needs the whole-second clock to have
	/// moved by more than this value.
	/// </summary>
	public int intervalleplayerprefs=5;
	/// <summary>
	/// Seconds the overlay controls stay visible after the last tap.
	/// </summary>
	public int tempsaffichagecontroles=5;

	/// <summary>
	/// Page count of the loaded chapter; lesreperes[nbpages] is not a page start but the end time
	/// of the last page.
	/// </summary>
	public int  nbpages;
	/// <summary>
	/// Chapter-end state: 0 normal, 1 end reached or next chapter requested, 2 previous chapter
	/// requested, 3 leaving the scene.
	/// </summary>
	public int	cestfini;
	public int	fini;
	/// <summary>
	/// Seconds: the end zone starts this long before the last marker, and a pending cestfini is
	/// acted on only once the audio time is under this value.
	/// </summary>
	public int	balise = 5;
	/// <summary>
	/// Fade lengths in seconds; the fade-out runs before a marker and the fade-in after it.
	/// </summary>
	public int	fadout;
	public int  fadin;
	
	/// <summary>
	/// Number of pages in the whole book; it is the upper bound of the page slider, while global
	/// page indices run from 0 to nbpagestotal-1.
	/// </summary>
	public int	nbpagestotal;
	/// <summary>
	/// Chapter count; chapter numbers are 1-based and pagedebut is indexed by them.
	/// </summary>
	public int	nbchapitres;
	public int	minutage;
 
	/// <summary>
	/// Start time in seconds of each page of the loaded chapter within its audio clip, ascending
	/// from 0, followed by one end marker at index nbpages.
	/// </summary>
	public 	float[]	lesreperes;

	/// <summary>
	/// Page texts of the loaded chapter, indexed by nopage.
	/// </summary>
	public	string[]	lespagestexte;
	/// <summary>
	/// Every page of the book, indexed by global page number; used both to fill lespagestexte and
	/// to preview pages while sliding or loading.
	/// </summary>
	public	string[]	lespagestotal;
	/// <summary>
	/// Global index of each chapter's first page; pagedebut[c+1] is one past chapter c's last page,
	/// so chapter c covers pagedebut[c] to pagedebut[c+1]-1.
	/// </summary>
	public	int[]		pagedebut;
	
	/// <summary>
	/// Text opacity from 0 to 1; coefimage keeps the faded value while coef is forced to 1 when
	/// controls are shown or playback is paused.
	/// </summary>
	public	float coefimage;
	public	float coef;
	/// <summary>
	/// Audio time rounded to one decimal place so that it compares cleanly with the one-decimal
	/// markers.
	/// </summary>
	public	float tempsprecis;
	/// <summary>
	/// Position restored from the "tempsprecis" preference, default 0, applied to the audio before
	/// the first Play.
	/// </summary>
	public  float	  tempsdemarrage;
	
	public	bool testsurordi;
	public	string texteaffiche;
	
	/// <summary>
	/// Loop counter shared by Start and OnGUI; every loop resets it before use, so its value
	/// between loops means nothing.
	/// </summary>
	public	int	indice;
	/// <summary>
	/// Whole-second timestamps from Time.time used to pace the position writes.
	/// </summary>
	public	int	actuel;
	public	int	tempsprecedent;
	
	/// <summary>
	/// Screen size captured once in Start; every layout value below derives from it.
	/// </summary>
	public	int	hauteur;
	public	int largeur;
	public	int largeurimage;
	public	int hauteurimage;
	
	/// <summary>
	/// Slider width and height and button side, all derived from the screen size in Start.
	/// </summary>
	public	int largeurslider;
	public	int hauteurslider;
	public	int taillebouton;
	
	/// <summary>
	/// Pixel positions of the page slider (haut), the volume slider (bas), the two top buttons, the
	/// two bottom buttons and the text area, all set in Start.
	/// </summary>
	public	int xsliderhaut;
	public	int ysliderhaut;
	public	int xsliderbas;
	public	int ysliderbas;
	public	int x1boutonhaut;
	public	int x2boutonhaut;
	public	int yboutonhaut;
	public	int xboutonbas;
	public	int xboutonbas2;
	public	int margeboutonbas;
	public	int yboutonbas;
	public	int xtexte;
	public	int ytexte;
	public	int largeurtexte;
	public	int hauteurtexte;

	/// <summary>
	/// Button and background textures; play and pause share one rectangle and only one of them is
	/// drawn at a time.
	/// </summary>
	public	Texture2D	boutonplay;
	public	Texture2D	boutonpause;
	public	Texture2D	boutonavant;
	public	Texture2D	boutonarriere;
	public	Texture2D	boutonstop;
	public	Texture2D	fond;
	
	/// <summary>
	/// nopage is the page index within the loaded chapter, and nochapitre is the 1-based chapter
	/// number.
	/// </summary>
	public	int nopage;
	public 	int nochapitre;
	
	/// <summary>
	/// Slider scratch values: hSliderValue is the volume, and hSliderValue2 and hSliderValue2bis
	/// are the page slider value before and after the user's input.
	/// </summary>
	public	float hSliderValue;
	public	float hSliderValue2;
	public	float hSliderValue2bis;
	/// <summary>
	/// Overlay state: 0 hidden, 1 controls visible, 2 text being dragged.
	/// </summary>
	public	int	affichercontroles;
	/// <summary>
	/// Whole-second time of the last tap that showed the controls; it is compared with
	/// tempsaffichagecontroles.
	/// </summary>
	public	int	timercontroles;
	/// <summary>
	/// 1 while the user has paused playback; the coroutine uses it to pause again after loading a
	/// clip.
	/// </summary>
	public	int	enpause;
	public	int debug1;
	public	float debug2;
	public	float debug3;	
	/// <summary>
	/// Scratch value for rounding a marker before seeking.
	/// </summary>
	public	float travailfloat;
	/// <summary>
	/// 1 while the page slider is being moved; page lookup then stops and the preview page is shown
	/// instead.
	/// </summary>
	public 	int glissementencours;
	public	float tempsprovisoire;
	/// <summary>
	/// Time of the last slider change and how long, in seconds, the slider must stay still before
	/// the chosen page is applied.
	/// </summary>
	public	float departglissement;
	public	float delaiglissement;
	/// <summary>
	/// volumencours is 1 while the volume slider is changing; the final value is copied into
	/// levolume and saved once the slider stops.
	/// </summary>
	public	float levolume;
	public	int	volumencours;
	/// <summary>
	/// Global page index shown while sliding or loading and used to pick the target chapter and
	/// page.
	/// </summary>
	public	int	pageprovisoire	;
	public	int	taillerepere;
	public	float tempsboucle;
	/// <summary>
	/// 1 from the moment a chapter switch starts until dechargement has loaded and started the new
	/// clip.
	/// </summary>
	public	int	chargement;
	/// <summary>
	/// Audio time the coroutine seeks to after the new clip is loaded.
	/// </summary>
	public	float tempsaudiocharge;
			
	/// <summary>
	/// Completes a chapter switch. Callers first set audio.clip to null and set tempsaudiocharge,
	/// then start this coroutine. The coroutine waits for the asset unload, loads the chapter clip,
	/// seeks, plays and clears chargement.
	/// </summary>
	public	virtual System.Collections.IEnumerator dechargement()
	{
		// Waiting on the unload operation lets the clip dropped by the caller be released before
		// the next one is loaded.
		yield return Resources.UnloadUnusedAssets();
		// The clip comes from a Resources path built from the chapter number, so chapter 2 loads
		// "chap2".
		audio.clip = (AudioClip) Resources.Load("chap" + nochapitre);
		// Clearing chargement here makes OnGUI return from the preview page to the chapter's own
		// pages on its next pass.
		chargement = 0;
		audio.time= tempsaudiocharge;
		audio.Play();
		// Play followed at once by Pause leaves a paused reader paused at the new position.
		if (enpause == 1)
			audio.Pause();
	}

	/// <summary>
	/// Fills the global page table and chapter bounds; Start calls it before etablirreperes, which
	/// copies from lespagestotal.
	/// </summary>
	public	virtual void etablirtotal()
	{
		// With one chapter whose bounds are 0 and 89, every global page from 0 to 88 maps to
		// chapter 1 in the slider's chapter search.
		nbchapitres= 1;
		pagedebut[1]=0;
		pagedebut[2]= 89;

		// Also the maximum of the page slider in OnGUI.
		nbpagestotal = 89;

		lespagestotal[0]= "Nous venions de passer Gisors, où je m’étais réveillé en entendant le nom de la ville crié par les employés, et j’allais m’assoupir de nouveau, quand une secousse épouvantable me jeta sur la grosse dame qui me faisait vis-à-vis. Une roue s’était brisée à la machine qui gisait en travers de la voie.";
		lespagestotal[1]= "Le tender et le wagon de bagages, déraillés aussi, s’étaient couchés à côté de cette mourante qui râlait, geignait, sifflait, soufflait, crachait, ressemblait à ces chevaux tombés dans la rue, dont le flanc bat, dont la poitrine palpite, dont les naseaux fument et dont tout le corps frissonne, mais qui ne paraissent plus capables du moindre effort pour se relever et se remettre à marcher.";
		lespagestotal[2]= "Il n’y avait ni morts ni blessés, quelques contusionnés seulement, car le train n’avait pas encore repris son élan, et nous regardions, désolés, la grosse bête de fer estropiée, qui ne pourrait plus nous traîner et qui barrait la route pour longtemps peut-être, car il faudrait sans doute faire venir de Paris un train de secours. Il était alors dix heures du matin, et je me décidai tout de suite à regagner Gisors pour y déjeuner.";
		lespagestotal[3]= "Tout en marchant sur la voie, je me disais : «\u00A0Gisors, Gisors, mais je connais quelqu’un ici. Qui donc\u00A0? Gisors\u00A0? Voyons, j’ai un ami dans cette ville.\u00A0» Un nom soudain jaillit dans mon souvenir : «\u00A0Albert Marambot.\u00A0» C’était un ancien camarade de collège, que je n’avais pas vu depuis douze ans au moins, et qui exerçait à Gisors la profession de médecin.";
		lespagestotal[4]= "Souvent il m’avait écrit pour m’inviter\u00A0; j’avais toujours promis, sans tenir. Cette fois enfin je profiterais de l’occasion. Je demandai au premier passant : «\u00A0Savez-vous où demeure M. le docteur Marambot\u00A0?\u00A0» Il répondit sans hésiter, avec l’accent traînard des Normands : «\u00A0Rue Dauphine.\u00A0» J’aperçus en effet, sur la porte de la maison indiquée, une grande plaque de cuivre où était gravé le nom de mon ancien camarade.";
		lespagestotal[5]= "Je sonnai\u00A0; mais la servante, une fille à cheveux jaunes, aux gestes lents, répétait d’un air stupide : «\u00A0I y est paas, i y est paas.\u00A0» J’entendais un bruit de fourchettes et de verres, et je criai : «\u00A0Hé\u00A0! Marambot.\u00A0» Une porte s’ouvrit, et un gros homme à favoris parut, l’air mécontent, une serviette à la main. Certes, je ne l’aurais pas reconnu.";
		lespagestotal[6]= "On lui aurait donné quarante-cinq ans au moins, et, en une seconde, toute la vie de province m’apparut, qui alourdit, épaissit et vieillit. Dans un seul élan de ma pensée, plus rapide que mon geste pour lui tendre la main, je connus son existence, sa manière d’être, son genre d’esprit et ses théories sur le monde.";
		lespagestotal[7]= "Je devinai les longs repas qui avaient arrondi son ventre, les somnolences après dîner, dans la torpeur d’une lourde digestion arrosée de cognac, et les vagues regards jetés sur les malades avec la pensée de la poule rôtie qui tourne devant le feu.";
		lespagestotal[8]= "Ses conversations sur la cuisine, sur le cidre, l’eau-de-vie et le vin, sur la manière de cuire certains plats et de bien lier certaines sauces me furent révélées, rien qu’en apercevant l’empâtement rouge de ses joues, la lourdeur de ses lèvres, l’éclat morne de ses yeux. Je lui dis : «\u00A0Tu ne me reconnais pas. Je suis Raoul Aubertin.\u00A0» Il ouvrit les bras et faillit m’étouffer, et sa première phrase fut celle-ci :";
		lespagestotal[9]= "—\u00A0Tu n’as pas déjeuné, au moins\u00A0? —\u00A0Non. —\u00A0Quelle chance\u00A0! je me mets à table et j’ai une excellente truite. Cinq minutes plus tard je déjeunais en face de lui. Je lui demandai : —\u00A0Tu es resté garçon\u00A0? —\u00A0Parbleu\u00A0! —\u00A0Et tu t’amuses ici\u00A0? —\u00A0Je ne m’ennuie pas, je m’occupe. J’ai des malades, des amis. Je mange bien, je me porte bien, j’aime à rire et chasser. Ça va. —\u00A0La vie n’est pas trop monotone dans cette petite ville\u00A0?";
		lespagestotal[10]= "—\u00A0Non, mon cher, quand on sait s’occuper. Une petite ville, en somme, c’est comme une grande. Les événements et les plaisirs y sont moins variés, mais on leur prête plus d’importance\u00A0; les relations y sont moins nombreuses, mais on se rencontre plus souvent. Quand on connaît toutes les fenêtres d’une rue, chacune d’elles vous occupe et vous intrigue davantage qu’une rue entière à Paris.";
		lespagestotal[11]= "C’est très amusant, une petite ville, tu sais, très amusant, très amusant. Tiens, celle-ci, Gisors, je la connais sur le bout du doigt depuis son origine jusqu’à aujourd’hui. Tu n’as pas idée comme son histoire est drôle. —\u00A0Tu es de Gisors\u00A0? —\u00A0Moi\u00A0? Non. Je suis de Gournay, sa voisine et sa rivale. Gournay est à Gisors ce que Lucullus était à Cicéron. Ici, tout est pour la gloire, on dit :";
		lespagestotal[12]= "«\u00A0les orgueilleux de Gisors.\u00A0» À Gournay, tout est pour le ventre, on dit : «\u00A0les mâqueux de Gournay.\u00A0» Gisors méprise Gournay, mais Gournay rit de Gisors. C’est très comique, ce pays-ci. Je m’aperçus que je mangeais quelque chose de vraiment exquis, des œufs mollets enveloppés dans un fourreau de gelée de viande aromatisée aux herbes et légèrement saisie dans la glace.";
		lespagestotal[13]= "Je dis en claquant la langue pour flatter Marambot : «\u00A0Bon, ceci.\u00A0» Il sourit : «\u00A0Deux choses nécessaires, de la bonne gelée, difficile à obtenir, et de bons œufs. Oh\u00A0! les bons œufs, que c’est rare, avec le jaune un peu rouge, bien savoureux\u00A0! Moi, j’ai deux basses-cours, une pour l’œuf, l’autre pour la volaille. Je nourris mes pondeuses d’une manière spéciale.";
		lespagestotal[14]= "J’ai mes idées. Dans l’œuf comme dans la chair du poulet, du bœuf ou du mouton, dans le lait, dans tout, on retrouve et on doit goûter le suc, la quintessence des nourritures antérieures de la bête. Comme on pourrait mieux manger si on s’occupait davantage de cela\u00A0! Je riais. —\u00A0Tu es donc gourmand\u00A0? —\u00A0Parbleu\u00A0! Il n’y a que les imbéciles qui ne soient pas gourmands.";
		lespagestotal[15]= "On est gourmand comme on est artiste, comme on est instruit, comme on est poète. Le goût, mon cher, c’est un organe délicat, perfectible et respectable comme l’œil et l’oreille. Manquer de goût, c’est être privé d’une faculté exquise, de la faculté de discerner la qualité des aliments, comme on peut être privé de celle de discerner les qualités d’un livre ou d’une œuvre d’art\u00A0;";
		lespagestotal[16]= "c’est être privé d’un sens essentiel, d’une partie de la supériorité humaine\u00A0; c’est appartenir à une des innombrables classes d’infirmes, de disgraciés et de sots dont se compose notre race\u00A0; c’est avoir la bouche bête, en un mot, comme on a l’esprit bête.";
		lespagestotal[17]= "Un homme qui ne distingue pas une langouste d’un homard, un hareng, cet admirable poisson qui porte en lui toutes les saveurs, tous les arômes de la mer, d’un maquereau ou d’un merlan, et une poire crassane d’une duchesse, est comparable à celui qui confondrait Balzac avec Eugène Sue, une symphonie de Beethoven avec une marche militaire d’un chef de musique de régiment, et l’Apollon du Belvédère avec la statue du général de Blanmont\u00A0!";
		lespagestotal[18]= "—\u00A0Qu’est-ce donc que le général de Blanmont\u00A0? —\u00A0Ah\u00A0! c’est vrai, tu ne sais pas. On voit bien que tu n’es point de Gisors\u00A0! Mon cher, je t’ai dit tout à l’heure qu’on appelait les habitants de cette ville les «\u00A0orgueilleux de Gisors\u00A0» et jamais épithète ne fut mieux méritée. Mais déjeunons d’abord, et je te parlerai de notre ville en te la faisant visiter. Il cessait de parler de temps en temps pour boire lentement un demi-verre de vin qu’il regardait avec tendresse en le reposant sur la table.";
		lespagestotal[19]= "Une serviette nouée au col, les pommettes rouges, l’œil excité, les favoris épanouis autour de sa bouche en travail, il était amusant à voir. Il me fit manger jusqu’à la suffocation. Puis, comme je voulais regagner la gare, il me saisit le bras et m’entraîna par les rues.";
		lespagestotal[20]= "La ville, d’un joli caractère provincial, dominée par sa forteresse, le plus curieux monument de l’architecture militaire du viie siècle qui soit en France, domine à son tour une longue vallée où les lourdes vaches de Normandie broutent et ruminent dans les pâturages. Le docteur me dit : «\u00A0Gisors, ville de 4000 habitants, aux confins de l’Eure, mentionnée déjà dans les Commentaires de Jules César :";
		lespagestotal[21]= "Cæsaris ostium, puis Cæsartium, Cæsortium, Gisortium, Gisors. Je ne te mènerai pas visiter le campement de l’armée romaine dont les traces sont encore très visibles. Je riais et je répondis : «\u00A0Mon cher, il me semble que tu es atteint d’une maladie spéciale que tu devrais étudier, toi médecin, et qu’on appelle l’esprit de clocher.\u00A0» Il s’arrêta net :";
		lespagestotal[22]= "«\u00A0L’esprit de clocher, mon ami, n’est pas autre chose que le patriotisme naturel. J’aime ma maison, ma ville et ma province par extension, parce que j’y trouve encore les habitudes de mon village\u00A0; mais si j’aime la frontière, si je la défends, si je me fâche quand le voisin y met le pied, c’est parce que je me sens déjà menacé dans ma maison, parce que la frontière que je ne connais pas est le chemin de ma province.";
		lespagestotal[23]= "Ainsi moi, je suis Normand, un vrai Normand\u00A0; eh bien, malgré ma rancune contre l’Allemand et mon désir de vengeance, je ne le déteste pas, je ne le hais pas d’instinct comme je hais l’Anglais, l’ennemi véritable, l’ennemi héréditaire, l’ennemi naturel du Normand, parce que l’Anglais a passé sur ce sol habité par mes aïeux, l’a pillé et ravagé vingt fois, et que l’aversion de ce peuple perfide m’a été transmise avec la vie par mon père…";
		lespagestotal[24]= "Tiens, voici la statue du général. —\u00A0Quel général\u00A0? —\u00A0Le général de Blanmont\u00A0! Il nous fallait une statue. Nous ne sommes pas pour rien les orgueilleux de Gisors\u00A0! Alors nous avons découvert le général de Blanmont. Regarde donc la vitrine de ce libraire. Il m’entraîna vers la devanture d’un libraire où une quinzaine de volumes jaunes, rouges ou bleus attiraient l’œil.";
		lespagestotal[25]= "En lisant les titres, un rire fou me saisit\u00A0; c’étaient : Gisors, ses origines, son avenir, par M. X…, membre de plusieurs sociétés savantes\u00A0; Histoire de Gisors, par l’abbé A…\u00A0; Gisors, de César à nos jours, par M. B…, propriétaire\u00A0; Gisors et ses environs, par le docteur C. D…\u00A0; Les Gloires de Gisors, par un chercheur. —\u00A0Mon cher, reprit Marambot, il ne se passe pas une année, par une année, tu entends bien, sans que paraisse ici une nouvelle histoire de Gisors\u00A0;";
		lespagestotal[26]= "nous en avons vingt-trois. —\u00A0Et les gloires de Gisors\u00A0? demandai-je. —\u00A0Oh\u00A0! je ne te les dirai pas toutes, je te parlerai seulement des principales. Nous avons eu d’abord le général de Blanmont, puis le baron Davillier, le célèbre céramiste qui fut l’explorateur de l’Espagne et des Baléares et révéla aux collectionneurs les admirables faïences hispano-arabes.";
		lespagestotal[27]= "Dans les lettres, un journaliste de grand mérite, mort aujourd’hui, Charles Brainne, et parmi les bien vivants le très éminent directeur du Nouvelliste de Rouen, Charles Lapierre… et encore beaucoup d’autres, beaucoup d’autres… Nous suivions une longue rue, légèrement en pente, chauffée d’un bout à l’autre par le soleil de juin, qui avait fait rentrer chez eux les habitants.";
		lespagestotal[28]= "Tout à coup, à l’autre bout de cette voie, un homme apparut, un ivrogne qui titubait. Il arrivait, la tête en avant, les bras ballants, les jambes molles, par périodes de trois, six ou dix pas rapides, que suivait toujours un repos. Quand son élan énergique et court l’avait porté au milieu de la rue, il s’arrêtait net et se balançait sur ses pieds, hésitant entre la chute et une nouvelle crise d’énergie.";
		lespagestotal[29]= " Puis il repartait brusquement dans une direction quelconque. Il venait alors heurter une maison sur laquelle il semblait se coller, comme s’il voulait entrer dedans, à travers le mur. Puis il se retournait d’une secousse et regardait devant lui, la bouche ouverte, les yeux clignotants sous le soleil, puis d’un coup de reins, détachant son dos de la muraille, il se remettait en route.";
		lespagestotal[30]= "Un petit chien jaune, un roquet famélique, le suivait en aboyant, s’arrêtant quand il s’arrêtait, repartant quand il repartait. —\u00A0Tiens, dit Marambot, voilà le rosier de Mme Husson. Je fus très surpris et je demandai : «\u00A0Le rosier de Mme Husson, qu’est-ce que tu veux dire par là\u00A0?\u00A0» Le médecin se mit à rire. —\u00A0Oh\u00A0! c’est une manière d’appeler les ivrognes que nous avons ici.";
		lespagestotal[31]= "Cela vient d’une vieille histoire passée maintenant à l’état de légende, bien qu’elle soit vraie en tous points. —\u00A0Est-elle drôle, ton histoire\u00A0? —\u00A0Très drôle. —\u00A0Alors, raconte-la. —\u00A0Très volontiers. Il y avait autrefois dans cette ville une vieille dame, très vertueuse et protectrice de la vertu, qui s’appelait Mme Husson. Tu sais, je te dis les noms véritables et pas des noms de fantaisie.";
		lespagestotal[32]= "Mme Husson s’occupait particulièrement des bonnes œuvres, de secourir les pauvres et d’encourager les méritants. Petite, trottant court, ornée d’une perruque de soie noire, cérémonieuse, polie, en fort bons termes avec le bon Dieu représenté par l’abbé Malou, elle avait une horreur profonde, une horreur native du vice, et surtout du vice que l’Église appelle luxure.";
		lespagestotal[33]= "Les grossesses avant mariage la mettaient hors d’elle, l’exaspéraient jusqu’à la faire sortir de son caractère. Or c’était l’époque où l’on couronnait des rosières aux environs de Paris, et l’idée vint à Mme Husson d’avoir une rosière à Gisors. Elle s’en ouvrit à l’abbé Malou, qui dressa aussitôt une liste de candidates.";
		lespagestotal[34]= "Mais Mme Husson était servie par une bonne, par une vieille bonne nommée Françoise, aussi intraitable que sa patronne. Dès que le prêtre fut parti, la maîtresse appela sa servante et lui dit : —\u00A0Tiens, Françoise, voici les filles que me propose M. le curé pour le prix de vertu\u00A0; tâche de savoir ce qu’on pense d’elles dans le pays. Et Françoise se mit en campagne.";
		lespagestotal[35]= "Elle recueillit tous les potins, toutes les histoires, tous les propos, tous les soupçons. Pour ne rien oublier, elle écrivait cela avec la dépense, sur son livre de cuisine et le remettait chaque matin à Mme Husson, qui pouvait lire, après avoir ajusté ses lunettes sur son nez mince :";
		lespagestotal[36]= " Pain quatre sous. Lait  deux sous. Beurre huit sous. Malvina Levesque s’a dérangé l’an dernier avec Mathurin Poilu. Un gigot  vingt-cinq sous. Sel  un sou. Rosalie Vatinel qu’a été rencontrée dans le boi Riboudet avec Césaire Piénoir par Mme Onésime repasseuse, le vingt juillet à la brune. Radis un sou. Vinaigre deux sous. Sel d’oseille deux sous.";
		lespagestotal[37]= "Joséphine Durdent qu’on ne croit pas qu’al a fauté nonobstant qu’al est en correspondance avec le fil Oportun qu’est en service à Rouen et qui lui a envoyé un bonet en cado par la diligence. Pas une ne sortit intacte de cette enquête scrupuleuse. Françoise interrogeait tout le monde, les voisins, les fournisseurs, l’instituteur, les sœurs de l’école et recueillait les moindres bruits.";
		lespagestotal[38]= "Comme il n’est pas une fille dans l’univers sur qui les commères n’aient jasé, il ne se trouva pas dans le pays une seule jeune personne à l’abri d’une médisance. Or Mme Husson voulait que la rosière de Gisors, comme la femme de César, ne fût même pas soupçonnée, et elle demeurait désolée, désespérée, devant le livre de cuisine de sa bonne. On élargit alors le cercle des perquisitions jusqu’aux villages environnants\u00A0; on ne trouva rien. Le maire fut consulté.";
		lespagestotal[39]= "Ses protégées échouèrent. Celles du Dr Barbesol n’eurent pas plus de succès, malgré la précision de ses garanties scientifiques. Or, un matin, Françoise, qui rentrait d’une course, dit à sa maîtresse : —\u00A0Voyez-vous, madame, si vous voulez couronner quelqu’un, n’y a qu’Isidore dans la contrée. Mme Husson resta rêveuse. Elle le connaissait bien, Isidore, le fils de Virginie la fruitière.";
		lespagestotal[40]= "Sa chasteté proverbiale faisait la joie de Gisors depuis plusieurs années déjà, servait de thème plaisant aux conversations de la ville et d’amusement pour les filles qui s’égayaient à le taquiner. Âgé de vingt ans passés, grand, gauche, lent et craintif, il aidait sa mère dans son commerce et passait ses jours à éplucher des fruits ou des légumes, assis sur une chaise devant la porte.";
		lespagestotal[41]= "Il avait une peur maladive des jupons qui lui faisait baisser les yeux dès qu’une cliente le regardait en souriant, et cette timidité bien connue le rendait le jouet de tous les espiègles du pays. Les mots hardis, les gauloiseries, les allusions graveleuses le faisaient rougir si vite que le Dr Barbesol l’avait surnommé le thermomètre de la pudeur. Savait-il ou ne savait-il pas\u00A0?";
		lespagestotal[42]= "se demandaient les voisins, les malins. Était-ce le simple pressentiment de mystères ignorés et honteux, ou bien l’indignation pour les vils contacts ordonnés par l’amour qui semblait émouvoir si fort le fils de la fruitière Virginie\u00A0? Les galopins du pays, en courant devant sa boutique, hurlaient des ordures à pleine bouche afin de le voir baisser les yeux\u00A0;";
		lespagestotal[43]= "les filles s’amusaient à passer et repasser devant lui en chuchotant des polissonneries qui le faisaient rentrer dans la maison. Les plus hardies le provoquaient ouvertement, pour rire, pour s’amuser, lui donnaient des rendez-vous, lui proposaient un tas de choses abominables. Donc Mme Husson était devenue rêveuse. Certes, Isidore était un cas de vertu exceptionnel, notoire, inattaquable.";
		lespagestotal[44]= "Personne, parmi les plus sceptiques, parmi les plus incrédules, n’aurait pu, n’aurait osé soupçonner Isidore de la plus légère infraction à une loi quelconque de la morale. On ne l’avait jamais vu non plus dans un café, jamais rencontré le soir dans les rues. Il se couchait à huit heures et se levait à quatre. C’était une perfection, une perle.";
		lespagestotal[45]= "Cependant Mme Husson hésitait encore. L’idée de substituer un rosier à une rosière la troublait, l’inquiétait un peu, et elle se résolut à consulter l’abbé Malou. L’abbé Malou répondit : «\u00A0Qu’est-ce que vous désirez récompenser, madame\u00A0? C’est la vertu, n’est-ce pas, et rien que la vertu. «\u00A0Que vous importe, alors, qu’elle soit mâle ou femelle\u00A0! La vertu est éternelle, elle n’a pas de patrie et pas de sexe : elle est la Vertu.\u00A0» ";
		lespagestotal[46]= "Encouragée ainsi, Mme Husson alla trouver le maire. Il approuva tout à fait. «\u00A0Nous ferons une belle cérémonie, dit-il. Et une autre année, si nous trouvons une femme aussi digne qu’Isidore nous couronnerons une femme. C’est même là un bel exemple que nous donnerons à Nanterre. Ne soyons pas exclusifs, accueillons tous les mérites.\u00A0» Isidore, prévenu, rougit très fort et sembla content.";
		lespagestotal[47]= "Le couronnement fut donc fixé au 15 août, fête de la Vierge Marie et de l’empereur Napoléon. La municipalité avait décidé de donner un grand éclat à cette solennité et on avait disposé l’estrade sur les Couronneaux, charmant prolongement des remparts de la vieille forteresse où je te mènerai tout à l’heure.";
		lespagestotal[48]= "Par une naturelle révolution de l’esprit public, la vertu d’Isidore, bafouée jusqu’à ce jour, était devenue soudain respectable et enviée depuis qu’elle devait lui rapporter 500 francs, plus un livret de caisse d’épargne, une montagne de considération et de la gloire à revendre. Les filles maintenant regrettaient leur légèreté, leurs rires, leurs allures libres\u00A0;";
		lespagestotal[49]= "et Isidore, bien que toujours modeste et timide, avait pris un petit air satisfait qui disait sa joie intérieure. Dès la veille du 15 août, toute la rue Dauphine était pavoisée de drapeaux. Ah\u00A0! j’ai oublié de te dire à la suite de quel événement cette voie avait été appelée rue Dauphine.";
		lespagestotal[50]= "Il paraîtrait que la Dauphine, une dauphine, je ne sais plus laquelle, visitant Gisors, avait été tenue si longtemps en représentation par les autorités, que, au milieu d’une promenade triomphale à travers la ville, elle arrêta le cortège devant une des maisons de cette rue et s’écria : «\u00A0Oh\u00A0! la jolie habitation, comme je voudrais la visiter\u00A0! À qui donc appartient-elle\u00A0?\u00A0»";
		lespagestotal[51]= "On lui nomma le propriétaire, qui fut cherché, trouvé et amené, confus et glorieux, devant la princesse. Elle descendit de voiture, entra dans la maison, prétendit la connaître du haut en bas et resta même enfermée quelques instants seule dans une chambre. Quand elle ressortit, le peuple, flatté de l’honneur fait à un citoyen de Gisors, hurla : «\u00A0Vive la Dauphine\u00A0!\u00A0»";
		lespagestotal[52]= "Mais une chansonnette fut rimée par un farceur, et la rue garda le nom de l’altesse royale, car :La princesse très pressée, Sans cloche, prêtre ou bedeau, L’avait, avec un peu d’eau, Baptisée. Mais je reviens à Isidore. On avait jeté des fleurs tout le long du parcours du cortège, comme on fait aux processions de la Fête-Dieu,";
		lespagestotal[53]= "et la garde nationale était sur pied, sous les ordres de son chef, le commandant Desbarres, un vieux solide de la Grande Armée qui montrait avec orgueil, à côté du cadre contenant la croix d’honneur donnée par l’Empereur lui-même, la barbe d’un cosaque cueillie d’un seul coup de sabre au menton de son propriétaire par le commandant, pendant la retraite de Russie.";
		lespagestotal[54]= "Le corps qu’il commandait était d’ailleurs un corps d’élite célèbre dans toute la province, et la compagnie des grenadiers de Gisors se voyait appelée à toutes les fêtes mémorables dans un rayon de quinze à vingt lieues. On raconte que le roi Louis-Philippe, passant en revue les milices de l’Eure, s’arrêta émerveillé devant la compagnie de Gisors, et s’écria :";
		lespagestotal[55]= "«\u00A0Oh\u00A0! quels sont ces beaux grenadiers\u00A0? —\u00A0Ceux de Gisors, répondit le général. —\u00A0J’aurais dû m’en douter\u00A0», murmura le roi. Le commandant Desbarres s’en vint donc avec ses hommes, musique en tête, chercher Isidore dans la boutique de sa mère. Après un petit air joué sous ses fenêtres, le Rosier lui-même apparut sur le seuil. Il était vêtu de coutil blanc des pieds à la tête, et coiffé d’un chapeau de paille qui portait, comme cocarde, un petit bouquet de fleurs d’oranger.";
		lespagestotal[56]= "Cette question du costume avait beaucoup inquiété Mme Husson, qui hésita longtemps entre la veste noire des premiers communiants et le complet tout à fait blanc. Mais Françoise, sa conseillère, la décida pour le complet blanc en faisant voir que le Rosier aurait l’air d’un cygne. Derrière lui parut sa protectrice, sa marraine, Mme Husson triomphante.";
		lespagestotal[57]= "Elle prit son bras pour sortir, et le maire se plaça de l’autre côté du Rosier. Les tambours battaient. Le commandant Desbarres commanda : «\u00A0Présentez armes\u00A0!\u00A0» Le cortège se remet en marche vers l’église, au milieu d’un immense concours de peuple venu de toutes les communes voisines. Après une courte messe et une allocution touchante de l’abbé Malou, on repartit vers les Couronneaux où le banquet était servi sous une tente.";
		lespagestotal[58]= "Avant de se mettre à table, le maire prit la parole. Voici son discours textuel. Je l’ai appris par cœur, car il est beau : «\u00A0Jeune homme, une femme de bien, aimée des pauvres et respectée des riches, Mme Husson, que le pays tout entier remercie ici, par ma voix, a eu la pensée, l’heureuse et bienfaisante pensée, de fonder en cette ville un prix de vertu qui serait un précieux encouragement offert aux habitants de cette belle contrée.";
		lespagestotal[59]= "«\u00A0Vous êtes, jeune homme, le premier élu, le premier couronné de cette dynastie de la sagesse et de la chasteté. Votre nom restera en tête de cette liste des plus méritants\u00A0; et il faudra que votre vie, comprenez-le bien, que votre vie tout entière réponde à cet heureux commencement.";
		lespagestotal[60]= "Aujourd’hui, en face de cette noble femme qui récompense votre conduite, en face de ces soldats-citoyens qui ont pris les armes en votre honneur, en face de cette population émue, réunie pour vous acclamer, ou plutôt pour acclamer en vous la vertu, vous contractez l’engagement solennel envers la ville, envers nous tous, de donner jusqu’à votre mort l’excellent exemple de votre jeunesse.";
		lespagestotal[61]= "«\u00A0Ne l’oubliez point, jeune homme. Vous êtes la première graine jetée dans ce champ de l’espérance, donnez-nous les fruits que nous attendons de vous.\u00A0» Le maire fit trois pas, ouvrit les bras et serra contre son cœur Isidore qui sanglotait. Il sanglotait, le Rosier, sans savoir pourquoi, d’émotion confuse, d’orgueil, d’attendrissement vague et joyeux. Puis le maire lui mit dans une main une bourse de soie où sonnait de l’or, cinq cents francs en or\u00A0!…";
		lespagestotal[62]= "et dans l’autre un livret de caisse d’épargne. Et il prononça d’une voix solennelle : «\u00A0Hommage, gloire et richesse à la vertu.\u00A0» Le commandant Desbarres hurlait : «\u00A0Bravo\u00A0!\u00A0» Les grenadiers vociféraient, le peuple applaudit. À son tour Mme Husson s’essuya les yeux. Puis on prit place autour de la table où le banquet était servi. Il fut interminable et magnifique.";
		lespagestotal[63]= "Les plats suivaient les plats\u00A0; le cidre jaune et le vin rouge fraternisaient dans les verres voisins et se mêlaient dans les estomacs. Les chocs d’assiettes, les voix et la musique qui jouait en sourdine faisaient une rumeur continue, profonde, s’éparpillant dans le ciel clair où volaient les hirondelles. Mme Husson rajustait par moments sa perruque de soie noire chavirée sur une oreille et causait avec l’abbé Malou.";
		lespagestotal[64]= "Le maire, excité, parlait politique avec le commandant Desbarres, et Isidore mangeait, Isidore buvait, comme il n’avait jamais bu et mangé\u00A0! Il prenait et reprenait de tout, s’apercevant pour la première fois qu’il est doux de sentir son ventre s’emplir de bonnes choses qui font plaisir d’abord en passant dans la bouche.";
		lespagestotal[65]= "Il avait desserré adroitement la boucle de son pantalon qui le serrait sous la pression croissante de son bedon, et silencieux, un peu inquiété cependant par une tache de vin tombée sur son veston de coutil, il cessait de mâcher pour porter son verre à sa bouche, et l’y garder le plus possible, car il goûtait avec lenteur. L’heure des toasts sonna. Ils furent nombreux et très applaudis. Le soir venait\u00A0; on était à table depuis midi.";
		lespagestotal[66]= "Déjà flottaient dans la vallée les vapeurs fines et laiteuses, léger vêtement de nuit des ruisseaux et des prairies\u00A0; le soleil touchait à l’horizon\u00A0; les vaches beuglaient au loin dans les brumes des pâturages. C’était fini : on redescendait vers Gisors. Le cortège, rompu maintenant, marchait en débandade. Mme Husson avait pris le bras d’Isidore et lui faisait des recommandations nombreuses, pressantes, excellentes.";
		lespagestotal[67]= "Ils s’arrêtèrent devant la porte de la fruitière, et le Rosier fut laissé chez sa mère. Elle n’était point rentrée. Invitée par sa famille à célébrer aussi le triomphe de son fils, elle avait déjeuné chez sa sœur, après avoir suivi le cortège jusqu’à la tente du banquet. Donc Isidore resta seul dans la boutique où pénétrait la nuit. Il s’assis sur une chaise, agité par le vin et par l’orgueil, et regarda autour de lui.";
		lespagestotal[68]= "Les carottes, les choux, les oignons répandaient dans la pièce fermée leur forte senteur de légumes, leur aromes jardiniers et rudes, auxquels se mêlaient une douce et pénétrante odeur de fraises et le parfum léger, le parfum fuyant d’une corbeille de pêches. Le Rosier en prit une et la mangea à pleines dents, bien qu’il eût le ventre rond comme une citrouille.";
		lespagestotal[69]= "Puis tout à coup, affolé de joie, il se mit à danser\u00A0; et quelque chose sonna dans sa veste. Il fut surpris, enfonça ses mains en ses poches et ramena la bourse aux cinq cents francs qu’il avait oubliée dans son ivresse\u00A0! Cinq cents francs\u00A0! quelle fortune\u00A0! Il versa les louis sur le comptoir et les étala d’une lente caresse de sa main grande ouverte pour les voir tous en même temps.";
		lespagestotal[70]= "Il y en avait vingt-cinq, vingt-cinq pièces rondes, en or\u00A0! toutes en or\u00A0! Elles brillaient sur le bois dans l’ombre épaissie, et il les comptait et les recomptait, posant le doigt sur chacune et murmurant : «\u00A0Une, deux, trois, quatre, cinq, —\u00A0cent\u00A0; —\u00A0six, sept, huit, neuf, dix, —\u00A0deux cents\u00A0»\u00A0; puis il les remit dans sa bourse qu’il cacha de nouveau dans sa poche.";
		lespagestotal[71]= "Qui saura et qui pourrait dire le combat terrible livré dans l’âme du Rosier entre le mal et le bien, l’attaque tumultueuse de Satan, ses ruses, les tentations qu’il jeta en ce cœur timide et vierge\u00A0? Quelles suggestions, quelles images, quelles convoitises inventa le Malin pour émouvoir et perdre cet élu\u00A0?";
		lespagestotal[72]= "Il saisit son chapeau, l’élu de Mme Husson, son chapeau qui portait encore le petit bouquet de fleurs d’oranger, et, sortant par la ruelle derrière la maison, il disparut dans la nuit. La fruitière Virginie, prévenue que son fils était rentré, revint presque aussitôt et trouva la maison vide. Elle attendit, sans s’étonner d’abord\u00A0; puis, au bout d’un quart d’heure, elle s’informa.";
		lespagestotal[73]= "Les voisins de la rue Dauphine avaient vu entrer Isidore et ne l’avaient point vu ressortir. Donc on le chercha : on ne le découvrit point. La fruitière, inquiète, courut à la mairie : le maire ne savait rien, sinon qu’il avait laissé le Rosier devant sa porte. Mme Husson venait de se coucher quand on l’avertit que son protégé avait disparu. Elle remit aussitôt sa perruque, se leva et vint elle-même chez Virginie.";
		lespagestotal[74]= "Virginie, dont l’âme populaire avait l’émotion rapide, pleurait toutes ses larmes au milieu de ses choux, de ses carottes et de ses oignons. On craignait un accident. Lequel\u00A0? Le commandant Desbarres prévint la gendarmerie qui fit une ronde autour de la ville\u00A0; et on trouva, sur la route de Pontoise, le petit bouquet de fleurs d’oranger. Il fut placé sur une table autour de laquelle délibéraient les autorités.";
		lespagestotal[75]= "Le Rosier avait dû être victime d’une ruse, d’une machination, d’une jalousie\u00A0; mais comment\u00A0? Quel moyen avait-on employé pour enlever cet innocent, et dans quel but\u00A0? Las de chercher sans trouver, les autorités se couchèrent. Virginie seule veilla dans les larmes.";
		lespagestotal[76]= "Or, le lendemain soir, quand passa, à son retour, la diligence de Paris, Gisors apprit avec stupeur que son Rosier avait arrêté la voiture à deux cents mètres du pays, était monté, avait payé sa place en donnant un louis dont on lui remit la monnaie, et qu’il était descendu tranquillement dans le cœur de la grande ville. L’émotion devint considérable dans le pays.";
		lespagestotal[77]= "Des lettres furent échangées entre le maire et le chef de la police parisienne, mais n’amenèrent aucune découverte. Les jours suivaient les jours, la semaine s’écoula. Or, un matin, le Dr Barbesol, sortit de bonne heure, aperçut, assis sur le seuil d’une porte, un homme vêtu de toile grise, et qui dormait la tête contre le mur. Il s’approcha et reconnut Isidore.";
		lespagestotal[78]= "Voulant le réveiller, il n’y put parvenir. L’ex-Rosier dormait d’un sommeil profond, invincible, inquiétant, et le médecin, surpris, alla requérir de l’aide afin de porter le jeune homme à la pharmacie Boncheval. Lorsqu’on le souleva, une bouteille vide apparut, cachée sous lui, et, l’ayant flairée, le docteur déclara qu’elle avait contenu de l’eau-de-vie. C’était un indice qui servit pour les soins à donner. Ils réussirent.";
		lespagestotal[79]= "Isidore était ivre, ivre et abruti par huit jours de soûlerie, ivre et dégoûtant à n’être pas touché par un chiffonnier. Son beau costume de coutil blanc était devenu une loque grise, jaune, graisseuse, fangeuse, déchiquetée, ignoble\u00A0; et sa personne sentait toutes sortes d’odeurs d’égout, de ruisseau et de vice. Il fut lavé, sermonné, enfermé, et pendant quatre jours ne sortit point.";
		lespagestotal[80]= "Il semblait honteux et repentant. On n’avait retrouvé sur lui ni la bourse aux cinq cents francs, ni le livret de caisse d’épargne, ni même sa montre d’argent, héritage sacré laissé par son père le fruitier. Le cinquième jour, il se risqua dans la rue Dauphine. Les regards curieux le suivaient et il allait le long des maisons la tête basse, les yeux fuyants.";
		lespagestotal[81]= "On le perdit de vue à la sortie du pays vers la vallée\u00A0; mais deux heures plus tard il reparut, ricanant et se heurtant aux murs. Il était ivre, complètement ivre. Rien ne le corrigea. Chassé par sa mère, il devint charretier et conduisit les voitures de charbon de la maison Pougrisel, qui existe encore aujourd’hui. Sa réputation d’ivrogne devint si grande, s’étendit si loin, qu’à Évreux même on parlait du Rosier de Mme Husson, et les pochards du pays ont conservé ce surnom.";
		lespagestotal[82]= "Un bienfait n’est jamais perdu. Le Dr Marambot se frottait les mains en terminant son histoire. Je lui demandai : —\u00A0As-tu connu le Rosier, toi\u00A0? —\u00A0Oui, j’ai eu l’honneur de lui fermer les yeux. —\u00A0De quoi est-il mort\u00A0? —\u00A0Dans une crise de delirium tremens, naturellement. Nous étions arrivés près de la vieille forteresse, amas de murailles ruinées que dominent l’énorme tour Saint-Thomas-de-Cantorbéry et la tour dite du Prisonnier.";
		lespagestotal[83]= "Marambot me conta l’histoire de ce prisonnier qui, au moyen d’un clou, couvrit de sculptures les murs de son cachot, en suivant les mouvements du soleil à travers la fente étroite d’une meurtrière.";
		lespagestotal[84]= "Puis j’appris que Clotaire II avait donné le patrimoine de Gisors à son cousin saint Romain, évêque de Rouen, que Gisors cessa d’être la capitale de tout le Vexin après le traité de Saint-Clair-sur-Epte, que la ville est le premier point stratégique de toute cette partie de la France et qu’elle fut, par suite de cet avantage, prise et reprise un nombre infini de fois.";
		lespagestotal[85]= "Sur l’ordre de Guillaume le Roux, le célèbre ingénieur Robert de Bellesme y construisit une puissante forteresse attaquée plus tard par Louis le Gros, puis par les barons normands, défendue par Robert de Candos, cédée enfin à Louis le Gros par Geoffroy Plantagenet,";
		lespagestotal[86]= "reprise par les Anglais à la suite d’une trahison des Templiers, disputée entre Philippe-Auguste et Richard Cœur de Lion, brûlée par Edouard III d’Angleterre qui ne put prendre le château, enlevée de nouveau par les Anglais en 1419, rendue plus tard à Charles VII par Richard de Marbury, prise par le duc de Calabre, occupée par la Ligue, habitée par Henri IV, etc., etc.";
		lespagestotal[87]= "Et Marambot, convaincu, presque éloquent, répétait : «\u00A0Quels gueux, ces Anglais\u00A0!!! Et quels pochards, mon cher\u00A0; tous Rosiers, ces hypocrites-là\u00A0!\u00A0» Puis après un silence, tendant son bras vers la mince rivière qui brillait dans la prairie :";
		lespagestotal[88]= "—\u00A0Savais-tu qu’Henry Monnier fût un des pêcheurs les plus assidus des bords de l’Epte\u00A0? —\u00A0Non, je ne savais pas. —\u00A0Et Bouffé, mon cher, Bouffé a été ici peintre vitrier. —\u00A0Allons donc\u00A0! —\u00A0Mais oui. Comment peux-tu ignorer ces choses-là ?";

	}

	/// <summary>
	/// Loads the markers, nbpages and page texts of the chapter in nochapitre. Only values 1 to 5
	/// change anything. For any other value the arrays and nbpages keep what the previous call
	/// left, so callers change nochapitre first and read lesreperes or nbpages only after this
	/// call.
	/// </summary>
	public	virtual void etablirreperes()
	{
			// Chapter 1 uses 89 pages, the whole table in order, and 90 markers, the last being
			// the end time.
			if (nochapitre == 1)
		{
				// Markers are seconds into the chapter clip and must ascend; the page lookup in
				// OnGUI picks index i when lesreperes[i] is at or below the time and
				// lesreperes[i+1] above it.
				lesreperes[0]	= 0;
				lesreperes[1]	= 24.4f;
				lesreperes[2]	= 51.5f;
				lesreperes[3]	= 80.3f;
				lesreperes[4]	= 110.1f;
				lesreperes[5]	= 143.3f;
				lesreperes[6]	= 171.7f;
				lesreperes[7]	= 191.4f;
				lesreperes[8]	= 209.1f;
				lesreperes[9]	= 240.3f;
				lesreperes[10]	= 273.6f;
				lesreperes[11]	= 296.5f;
				lesreperes[12]	= 323.5f;
				lesreperes[13]	= 350.2f;
				lesreperes[14]	= 379.5f;
				lesreperes[15]	= 406.0f;
				lesreperes[16]	= 432.7f;
				lesreperes[17]	= 450.3f;
				lesreperes[18]	= 479.1f;
				lesreperes[19]	= 510.8f;
				lesreperes[20]	= 530.7f;
				lesreperes[21]	= 558.5f;
				lesreperes[22]	= 585.5f;
				lesreperes[23]	= 613.9f;
				lesreperes[24]	= 642.9f;
				lesreperes[25]	= 667.5f;
				lesreperes[26]	= 706.7f;
				lesreperes[27]	= 733.0f;
				lesreperes[28]	= 757.6f;
				lesreperes[29]	= 781.8f;
				lesreperes[30]	= 801.8f;
				lesreperes[31]	= 828.8f;
				lesreperes[32]	= 853.2f;
				lesreperes[33]	= 878.9f;
				lesreperes[34]	= 902.3f;
				lesreperes[35]	= 925.3f;
				lesreperes[36]	= 943.0f;
				lesreperes[37]	= 969.1f;
				lesreperes[38]	= 991.3f;
				lesreperes[39]	= 1023.0f;
				lesreperes[40]	= 1053.2f;
				lesreperes[41]	= 1079.2f;
				lesreperes[42]	= 1104.6f;
				lesreperes[43]	= 1126.9f;
				lesreperes[44]	= 1152.2f;
				lesreperes[45]	= 1172.0f;
				lesreperes[46]	= 1205.6f;
				lesreperes[47]	= 1233.0f;
				lesreperes[48]	= 1251.7f;
				lesreperes[49]	= 1279.0f;
				lesreperes[50]	= 1300.0f;
				lesreperes[51]	= 1321.9f;
				lesreperes[52]	= 1345.1f;
				lesreperes[53]	= 1370.4f;
				lesreperes[54]	= 1390.8f;
				lesreperes[55]	= 1411.0f;
				lesreperes[56]	= 1441.6f;
				lesreperes[57]	= 1468.6f;
				lesreperes[58]	= 1497.3f;
				lesreperes[59]	= 1529.7f;
				lesreperes[60]	= 1549.8f;
				lesreperes[61]	= 1576.6f;
				lesreperes[62]	= 1612.9f;
				lesreperes[63]	= 1645.2f;
				lesreperes[64]	= 1672.6f;
				lesreperes[65]	= 1696.9f;
				lesreperes[66]	= 1733.3f;
				lesreperes[67]	= 1765.2f;
				lesreperes[68]	= 1796.7f;
				lesreperes[69]	= 1825.3f;
				lesreperes[70]	= 1857.5f;
				lesreperes[71]	= 1893.4f;
				lesreperes[72]	= 1919.9f;
				lesreperes[73]	= 1949.4f;
				lesreperes[74]	= 1974.7f;
				lesreperes[75]	= 2002.1f;
				lesreperes[76]	= 2025.0f;
				lesreperes[77]	= 2051.7f;
				lesreperes[78]	= 2077.8f;
				lesreperes[79]	= 2113.5f;
				lesreperes[80]	= 2145.4f;
				lesreperes[81]	= 2169.6f;
				lesreperes[82]	= 2211.3f;
				lesreperes[83]	= 2242.8f;
				lesreperes[84]	= 2255.7f;
				lesreperes[85]	= 2278.3f;
				lesreperes[86]	= 2293.5f;
				lesreperes[87]	= 2316.0f;
				lesreperes[88]	= 2335.7f;
				// End marker: from 2352.0, which is this value less balise, OnGUI flags the
				// chapter as ending, and past 2357.0 the text is fully transparent.
				lesreperes[89]	= 2357.0f;


			// nbpages must stay equal to the number of texts in this chapter.
			nbpages = 89;
			// Copies global pages 0 to 88 into the chapter slots with the same indices.
			int i = 0;
			while (i< nbpages)
			{
				lespagestexte[i]= lespagestotal[i];
				i++;
			}

		}
		// Chapter 2 shows global pages 15 to 33 as local pages 0 to 18, with lesreperes[19] as its
		// end.
		if (nochapitre == 2)
		{
				lesreperes[0]	= 0;
				lesreperes[1]	= 24;
				lesreperes[2]	= 48;
				lesreperes[3]	= 63.8f;
				lesreperes[4]	= 78.5f;
				lesreperes[5]	= 97.0f;
				lesreperes[6]	= 129.5f;
				lesreperes[7]	= 136.0f;
				lesreperes[8]	= 154.7f;
				lesreperes[9]	= 177.3f;
				lesreperes[10]	= 196.9f;
				lesreperes[11]	= 207.8f;
				lesreperes[12]	= 228.2f;
				lesreperes[13]	= 234;
				lesreperes[14]	= 245.9f;
				lesreperes[15]	= 272.5f;
				lesreperes[16]	= 289.0f;
				lesreperes[17]	= 311.9f;
				lesreperes[18]	= 331.0f;
				lesreperes[19]	= 355.0f;


				// Must equal the index of the end marker written above, here 19.
				nbpages = 19;

				lespagestexte[0]= lespagestotal[15];
				lespagestexte[1]= lespagestotal[16];
				lespagestexte[2]= lespagestotal[17];
				lespagestexte[3]= lespagestotal[18];
				lespagestexte[4]= lespagestotal[19];
				lespagestexte[5]= lespagestotal[20];
				lespagestexte[6]= lespagestotal[21];
				lespagestexte[7]= lespagestotal[22];
				lespagestexte[8]= lespagestotal[23];
				lespagestexte[9]= lespagestotal[24];
				lespagestexte[10]= lespagestotal[25];
				lespagestexte[11]= lespagestotal[26];
				lespagestexte[12]= lespagestotal[27];
				lespagestexte[13]= lespagestotal[28];
				lespagestexte[14]= lespagestotal[29];
				lespagestexte[15]= lespagestotal[30];
				lespagestexte[16]= lespagestotal[31];
				lespagestexte[17]= lespagestotal[32];
				lespagestexte[18]= lespagestotal[33];



		}
		// Chapter 3 shows global pages 34 to 52 as local pages 0 to 18, ending at 334.0 seconds.
		if (nochapitre == 3)
		{
				lesreperes[0]	= 0;
				lesreperes[1]	= 26.4f;
				lesreperes[2]	= 40.5f;
				lesreperes[3]	= 62.1f;
				lesreperes[4]	= 85.0f;
				lesreperes[5]	= 98.5f;
				lesreperes[6]	= 116.0f;
				lesreperes[7]	= 132.0f;
				lesreperes[8]	= 153.6f;
				lesreperes[9]	= 175.5f;
				lesreperes[10]	= 190.0f;
				lesreperes[11]	= 217.5f;
				lesreperes[12]	= 225.6f;
				lesreperes[13]	= 243.8f;
				lesreperes[14]	= 258.8f;
				lesreperes[15]	= 272.0f;
				lesreperes[16]	= 292.7f;
				lesreperes[17]	= 302.2f;
				lesreperes[18]	= 320.0f;
				lesreperes[19]	= 334.0f;

				nbpages = 19;

				lespagestexte[0]	= lespagestotal[34];
				lespagestexte[1]	= lespagestotal[35];
				lespagestexte[2]	= lespagestotal[36];
				lespagestexte[3]	= lespagestotal[37];
				lespagestexte[4]	= lespagestotal[38];
				lespagestexte[5]	= lespagestotal[39];
				lespagestexte[6]	= lespagestotal[40];
				lespagestexte[7]	= lespagestotal[41];
				lespagestexte[8]	= lespagestotal[42];
				lespagestexte[9]	= lespagestotal[43];
				lespagestexte[10]	= lespagestotal[44];
				lespagestexte[11]	= lespagestotal[45];
				lespagestexte[12]	= lespagestotal[46];
				lespagestexte[13]	= lespagestotal[47];
				lespagestexte[14]	= lespagestotal[48];
				lespagestexte[15]	= lespagestotal[49];
				lespagestexte[16]	= lespagestotal[50];
				lespagestexte[17]	= lespagestotal[51];
				lespagestexte[18]	= lespagestotal[52];

		}
		// Chapter 4 shows global pages 53 to 70 as 18 local pages, ending at 307.0 seconds.
		if (nochapitre == 4)
		{
				lesreperes[0]	= 0;
				lesreperes[1]	= 19.0f;
				lesreperes[2]	= 37.4f;
				lesreperes[3]	= 50.0f;
				lesreperes[4]	= 63.5f;
				lesreperes[5]	= 75.5f;
				lesreperes[6]	= 97.0f;
				lesreperes[7]	= 117.9f;
				lesreperes[8]	= 132.8f;
				lesreperes[9]	= 153.7f;
				lesreperes[10]	= 163.5f;
				lesreperes[11]	= 186.2f;
				lesreperes[12]	= 214.7f;
				lesreperes[13]	= 231.3f;
				lesreperes[14]	= 245.0f;
				lesreperes[15]	= 252.8f;
				lesreperes[16]	= 269.4f;
				lesreperes[17]	= 283.8f;
				lesreperes[18]	= 307.0f;


				nbpages = 18;

				lespagestexte[0]	= lespagestotal[53];
				lespagestexte[1]	= lespagestotal[54];
				lespagestexte[2]	= lespagestotal[55];
				lespagestexte[3]	= lespagestotal[56];
				lespagestexte[4]	= lespagestotal[57];
				lespagestexte[5]	= lespagestotal[58];
				lespagestexte[6]	= lespagestotal[59];
				lespagestexte[7]	= lespagestotal[60];
				lespagestexte[8]	= lespagestotal[61];
				lespagestexte[9]	= lespagestotal[62];
				lespagestexte[10]	= lespagestotal[63];
				lespagestexte[11]	= lespagestotal[64];
				lespagestexte[12]	= lespagestotal[65];
				lespagestexte[13]	= lespagestotal[66];
				lespagestexte[14]	= lespagestotal[67];
				lespagestexte[15]	= lespagestotal[68];
				lespagestexte[16]	= lespagestotal[69];
				lespagestexte[17]	= lespagestotal[70];


		}
		// Chapter 5 shows global pages 71 to 83 as 13 local pages; its end marker, lesreperes[13],
		// is 316.0.
		if (nochapitre == 5)
		{
				lesreperes[0]	= 0;
				lesreperes[1]	= 30.0f;
				lesreperes[2]	= 39.7f;
				lesreperes[3]	= 63.7f;
				lesreperes[4]	= 67.5f;
				lesreperes[5]	= 82.5f;
				lesreperes[6]	= 95.9f;
				lesreperes[7]	= 112.3f;
				lesreperes[8]	= 125.0f;
				lesreperes[9]	= 135.0f;
				lesreperes[10]	= 145.0f;
				lesreperes[11]	= 155.0f;
				lesreperes[12]	= 165.0f;
				lesreperes[13]	= 316.0f;




				nbpages = 13;

				lespagestexte[0]	= lespagestotal[71];
				lespagestexte[1]	= lespagestotal[72];
				lespagestexte[2]	= lespagestotal[73];
				lespagestexte[3]	= lespagestotal[74];
				lespagestexte[4]	= lespagestotal[75];
				lespagestexte[5]	= lespagestotal[76];
				lespagestexte[6]	= lespagestotal[77];
				lespagestexte[7]	= lespagestotal[78];
				lespagestexte[8]	= lespagestotal[79];
				lespagestexte[9]	= lespagestotal[80];
				lespagestexte[10]	= lespagestotal[81];
				lespagestexte[11]	= lespagestotal[82];
				lespagestexte[12]	= lespagestotal[83];

		}
	}
	
	/// <summary>
	/// Runs once. It clears markers, sets the timings, picks the font, computes the layout from the
	/// screen size, restores the chapter and position, and starts playback. The fields it relies on
	/// (texts, markers, chapter) must be set before the first OnGUI pass reads them.
	/// </summary>
	public	virtual void Start()
	{
		// Only indices 0 to 49 are cleared; etablirreperes below overwrites the entries the chosen
		// chapter uses.
		nopage = 0; 
		indice= 0;
		while (indice<=49)
		{
			lesreperes[indice] = 0;
			indice++;
		}
		
		volumencours = 0;
		glissementencours = 0;
		chargement = 0;
		
		// Half a second with the slider unchanged commits the chosen page.
		delaiglissement = 0.5f;
		
		minutage = 15;
		fadin = 3;  // durée du fade in (déjà compté dans le repère) pour les pages ou le repère est au début de la page.
		fadout= 3; 	//durée du fade out en fin de page - comptée en plus du repère
		

		
		hauteur = Screen.height;
		largeur = Screen.width;
		// A saved size wins; otherwise, for example, a 1280-pixel-tall screen falls through to the
		// last branch and gets font40, and an 800-pixel screen gets font32.
		lafont = PlayerPrefs.GetInt("font",0);
		
		if (lafont ==20)
			lestyle.font = font20;
		else if (lafont ==24)
			lestyle.font = font24;
		else if (lafont ==28)
			lestyle.font = font28;
		else if (lafont ==32)
			lestyle.font = font32;
		else if (lafont ==40)
			lestyle.font = font40;
		else if (hauteur <=500) 
			lestyle.font = font20;
		else if (hauteur<=600)
			lestyle.font = font24;
		else if (hauteur<=700)
			lestyle.font = font28;
		else if (hauteur <=900)
			lestyle.font = font32;
		else
			lestyle.font = font40;	
		// Title pages always use the same size as body pages.
		lestyletitre.font = lestyle.font;	
		
		// Worked layout for 720 by 1280: button 144, slider 576 wide and 42 tall, page slider at
		// (72,128), volume slider at y 1280-93-42=1145, top buttons at x 72 and 504, y 254.
		taillebouton = largeur/5;
		
		largeurslider = largeur - largeur/5;
		hauteurslider = hauteur/30;
		
		xsliderhaut = largeur/10;
		ysliderhaut = hauteur/10;
		
		xsliderbas = largeur/10;
		// The volume slider sits above the bottom edge by one sixth of the height's excess over
		// the width, plus its own height.
		ysliderbas = hauteur - (hauteur-largeur)/6- hauteurslider;

		x1boutonhaut = largeur/5 - taillebouton/2;
		x2boutonhaut = largeur - largeur/5 - taillebouton/2;

		margeboutonbas= largeur/10;

		// Bottom buttons sit on either side of the centre line with a gap of width/10 each: x 144
		// and 432 for a 720-pixel width.
		xboutonbas = largeur/2 - margeboutonbas - taillebouton;
		xboutonbas2 = largeur/2 + margeboutonbas;
		
		// Bottom buttons end two slider heights above the volume slider, which puts them at y 917
		// in the 720 by 1280 example.
		yboutonbas = ysliderbas - 2*hauteurslider-taillebouton;
		// Top buttons start three slider heights below the page slider.
		yboutonhaut= ysliderhaut +3*hauteurslider;
		
		// The text box leaves a margin of one twentieth of the width on each side and starts 10
		// pixels down; ytexte is later moved by dragging.
		xtexte = largeur/20;
		ytexte = 10;
		largeurtexte = largeur-2*xtexte;
		hauteurtexte =  hauteur-10;
		
		affichercontroles =0;
		
		enpause = 0;

	    // The saved value is a page start marker in seconds, so 24.4 resumes at 24.4.
	    tempsdemarrage = PlayerPrefs.GetFloat("tempsprecis",0);


		// etablirtotal must run before etablirreperes, and nochapitre must be read before it, so
		// the right chapter's slices are copied.
		etablirtotal();
		nochapitre= PlayerPrefs.GetInt("nochapitre",1);
		etablirreperes();

		fini =0;
		// The layout above was computed from the size read before this call, and the device is
		// kept awake during playback.
		Screen.orientation= ScreenOrientation.Portrait;
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		
		
		nopage  = 0;
		// Start does not run dechargement, so the first playback uses whatever clip the
		// AudioSource already holds, seeked to the restored marker.
		audio.time = tempsdemarrage;
		audio.Play();
		audio.volume= PlayerPrefs.GetFloat("volume",1);
		// Starts the pacing clock for the periodic position writes in OnGUI.
		tempsprecedent = (int) Time.time;

	}
	
	/// <summary>
	/// Handles touches each frame. A drag while controls are hidden scrolls the text. Lifting a
	/// finger after a tap shows the controls, and lifting it after a drag ends the drag and saves
	/// the text offset.
	/// </summary>
	public	virtual void Update()
	{
		
		foreach(Touch toucher in Input.touches)
		{
			// Moves are ignored while controls are visible, so dragging a slider does not also
			// scroll the text.
			if (toucher.phase == TouchPhase.Moved && affichercontroles != 1)
		{   affichercontroles = 2	;
			// Touch y grows upward while GUI y grows downward, so subtracting the delta makes the
			// text follow the finger.
			ytexte = (int) (ytexte - toucher.deltaPosition.y);
		}
			// The else belongs to the inner test: a lift after a tap shows the controls, or
			// restarts their timer if already shown, while a lift after a drag clears state 2.
			if (toucher.phase == TouchPhase.Ended || toucher.phase == TouchPhase.Canceled)
				if (affichercontroles !=2)
			{
				affichercontroles = 1;
				timercontroles = (int) Time.time;
			}
				else
			{
				affichercontroles = 0; // finalement on ne reviens pas à l'écran standard quand on a déplacé le texte
				PlayerPrefs.SetInt("ytexte",ytexte);  //on mémorise la position ordonnée du texte
			}
			
		}
		
		
	}

	/// <summary>
	/// Runs every GUI event. It draws the background, steps the chapter-end state machine, saves
	/// the position periodically, computes the fade, finds the page and draws it with its style.
	/// When the overlay is shown it also handles the volume and page sliders and the stop,
	/// previous, next, font and pause/play buttons.
	/// </summary>
	public	virtual void OnGUI()
	{
		// The background starts 2 pixels left of the screen and is 2 pixels wider, and an empty
		// box covers the whole screen above it.
		GUI.DrawTexture(new Rect(-2,0,largeur+2,hauteur),fond,ScaleMode.StretchToFill);
		GUI.Box(new Rect(0,0,largeur,hauteur),string.Empty);
	
		actuel = (int) Time.time;
		// Rounds to tenths: 24.437 becomes 244.37, then 244, then 24.4.
		tempsprecis = audio.time;
		tempsprecis*=10; 
		tempsprecis = Mathf.Round(tempsprecis); 
		tempsprecis /= 10;
		debug3 = tempsprecis;
		
		// Near the start of the clip a pending end is acted on; otherwise a time within balise of
		// the end marker sets cestfini to 1, and a time between the two zones clears a pending 1.
		if (cestfini >0 && tempsprecis < balise )
		{
			// After the book has been left, passes near time zero draw only the background.
			if (cestfini ==3) 
				return;
			if (cestfini ==1)
				{
				cestfini = 0;
				// Next chapter: nochapitre is incremented before etablirreperes and the lookup of
				// pagedebut, so both use the new chapter, and the new clip starts at 0.
				if (nochapitre < nbchapitres)
				{
					nochapitre +=1;
					// Dropping the clip reference before the coroutine's unload lets the old
					// chapter's audio be released.
					audio.clip = null;
					tempsaudiocharge = 0;
					etablirreperes();
					// While loading, the first page of the new chapter, as a global index, is
					// shown.
					pageprovisoire = pagedebut[nochapitre];
					chargement = 1;
	    			StartCoroutine(dechargement());
				}
				else
				{
					cestfini = 3; // le livre est terminé
					nochapitre = 1;
					// End of the last chapter: the saved position is reset to chapter 1 at time 0,
					// then scene 0 is loaded.
					PlayerPrefs.SetFloat("tempsprecis",0) ;
					PlayerPrefs.SetInt("nochapitre",nochapitre);
					Application.LoadLevel(0);
				}
				return;
			}
			if (cestfini ==2)
				{
				cestfini =0;
				if (nochapitre >1)
				{
					nochapitre-=1;
					audio.clip = null;
					etablirreperes();
					// Previous chapter: after the markers are reloaded, playback resumes at that
					// chapter's last page start, and the preview shows its last global page, one
					// before the next chapter's first.
					tempsaudiocharge = lesreperes[nbpages-1];
					chargement = 1;
					pageprovisoire= pagedebut[nochapitre+1]-1;
	    			StartCoroutine(dechargement());
				}
				else
				{
					cestfini =3;
					nochapitre= nbchapitres;
					// Going back from chapter 1 jumps the chapter number to the last one and
					// leaves for scene 0 without writing preferences.
					Application.LoadLevel(0);
				}
				return;
			}


		}
		else if (tempsprecis >= lesreperes[nbpages]- balise)
				cestfini =1;
		else if (cestfini ==1)
				cestfini =0;
		else if (actuel - tempsprecedent > intervalleplayerprefs)
	    {	tempsprecedent= actuel;
			// Reached only when no end branch ran, at most once per interval: with tempsprecedent
			// 10 and interval 5 the write happens when actuel reaches 16. Resuming replays the
			// current page from its start.
			PlayerPrefs.SetFloat("tempsprecis", lesreperes[nopage]);
			PlayerPrefs.SetInt("nochapitre",nochapitre);
		}
		
		
		// The controls hide themselves tempsaffichagecontroles seconds after the last tap.
		if (	affichercontroles == 1 &&	Time.time - timercontroles > tempsaffichagecontroles)
			affichercontroles = 0;
		// Full opacity unless a fade window below applies.
		coef = 1;	
		
		// Fade-out: inside the fadout seconds before any marker, opacity falls linearly to 0 at
		// the marker itself.
		indice = 0;
		while (indice<= nbpages)
		{
			if (tempsprecis >= lesreperes[indice] - fadout && tempsprecis <= lesreperes[indice])
			{
				// For marker 24.4 and time 22.9: (22.9-21.4)/3 = 0.5, so coef becomes 0.5.
				coef = ( tempsprecis - (lesreperes[indice] - fadout))/fadout;
				coef = 1-coef;
			}
			indice++;
		}
		
		// Fade-in runs second, so where windows overlap (markers under six seconds apart, such as
		// 63.7 and 67.5 in chapter 5) its value wins.
		indice = 0;
		while (indice <= nbpages)
		{
			if (tempsprecis>= lesreperes[indice] && tempsprecis<=lesreperes[indice]+fadin)
			{
				// For marker 24.4 and time 25.9: (25.9-24.4)/3 = 0.5.
				coef = (tempsprecis - lesreperes[indice])/fadin;
			}
			indice++;
		}
		// Past the chapter's end marker the text stays invisible until the chapter changes.
		if (tempsprecis>= lesreperes[nbpages] )
		{
			coef = 0;	
		}
		
		coefimage = coef;
		// Visible controls or a pause show the text fully opaque whatever the fade says.
		if (affichercontroles == 1 || enpause	== 1)
			coef =1;
		
		if  (glissementencours == 0) // le curseur du slider n'est pas en train de se déplacer
		{
		// Page lookup: with ascending markers at most one interval contains the time, for example
		// time 30 in chapter 1 gives nopage 1 (24.4 to 51.5); past the end marker nopage keeps its
		// last value.
		indice = 0;

		while (indice < nbpages)
		{
			if (tempsprecis >= lesreperes[indice] && tempsprecis < lesreperes[indice+1])
			{
				nopage = indice; 
			
			}
			indice++;
		}
		}
		
		// An index outside the chapter draws a diagnostic label with its value instead of a page.
		if (nopage >= nbpages)
			GUI.Label(new Rect(0,10,largeur,hauteur),"Problème nopage :"+nopage);
		else 
		{	
					// The text alpha carries the fade.
					GUI.contentColor = new Color(1,1,1,coef);
					// While sliding or loading, the global page pageprovisoire is shown instead of
					// the chapter page.
					if (glissementencours == 0 && chargement ==0)
						texteaffiche = lespagestexte[nopage];
					else
						texteaffiche = lespagestotal[pageprovisoire];
					// The title style is used for chapter 1's first page, for chapter 5's pages
					// from local index 7 on, and for a chapter 1 preview of its first global page.
					if (nopage == 0 && nochapitre ==1 && glissementencours == 0 && chargement == 0 ||
					    nopage >= 7 && nochapitre == 5 && glissementencours == 0 && chargement == 0 ||
					    (glissementencours == 1 || chargement == 1) && pageprovisoire == pagedebut[nochapitre] && nochapitre == 1)
						GUI.Label(new Rect(xtexte,ytexte,largeurtexte,hauteurtexte), texteaffiche,lestyletitre);
					else
						GUI.Label(new Rect(xtexte,ytexte,largeurtexte,hauteurtexte), texteaffiche,lestyle);

		}				

		// Overlay controls, drawn only in state 1; the skin applies to the two sliders and is
		// reset to null before the buttons.
		if (affichercontroles == 1)
		{
			
			if (hauteur >500)
				GUI.skin = leskin2;
			else
				GUI.skin = leskin;

			
			// Volume slider: changes apply live, and the first pass after the value stops changing
			// saves it once to "volume" rather than on every pass.
			hSliderValue = audio.volume;
			hSliderValue = GUI.HorizontalSlider(new Rect(xsliderbas,ysliderbas,largeurslider,hauteurslider),hSliderValue,0,1);
			if (hSliderValue != audio.volume)
			{
					volumencours = 1;
					audio.volume = hSliderValue;			
			}
			else if (volumencours == 1)
			{
						volumencours = 0;
						audio.volume = hSliderValue;
						levolume = audio.volume;
						PlayerPrefs.SetFloat("volume",levolume);
			}
				
					
			// The page slider shows the global page, the local page plus the chapter's first
			// global index, or the preview page during sliding or loading.
			if (glissementencours == 1|| chargement	== 1)
				hSliderValue2 = pageprovisoire;
			else
				hSliderValue2  =nopage  + pagedebut[nochapitre];
			// Range 0 to nbpagestotal; any value that differs from the shown one counts as a drag.
			hSliderValue2bis = GUI.HorizontalSlider(new Rect(xsliderhaut,ysliderhaut,largeurslider,hauteurslider),hSliderValue2,0,nbpagestotal);
			
			// Each changed value restarts the delaiglissement wait, so the page is committed only
			// after the slider has reported the same value for over half a second.
			if (hSliderValue2bis != hSliderValue2)
				{
					glissementencours = 1;
					departglissement= Time.time;
					indice = 0;
					// Takes the whole part of the slider value: 12.7 gives page 12. The maximum,
					// 89, matches no index, so pageprovisoire keeps its previous value.
					while (indice < nbpagestotal)
					{
						if (indice <= hSliderValue2bis && hSliderValue2bis <	indice +1)
							pageprovisoire = indice;
						indice ++;
					}
				}
			else if (glissementencours == 1 && Time.time - departglissement >  delaiglissement)
				{
					// Finds the chapter holding the chosen global page: with bounds 0 and 89, page
					// 40 falls in chapter 1, gives nopage 40 and seeks to lesreperes[40] = 1053.2.
					glissementencours = 0;
					indice = 1;
					while (indice<=nbchapitres)
					{
						if (pagedebut[indice] <= pageprovisoire && pageprovisoire< pagedebut[indice+1])
						{
							// On a chapter change the markers are reloaded before nopage is
							// computed and its marker is handed to the coroutine as the resume
							// time.
							if (nochapitre != indice)
							{
								nochapitre = indice;
								audio.clip = null;
								etablirreperes();
								nopage = pageprovisoire - pagedebut[nochapitre];
								tempsaudiocharge = lesreperes[nopage];
								chargement = 1;
	    						StartCoroutine(dechargement());
							}
							nopage = pageprovisoire - pagedebut[nochapitre];
							cestfini = 0; // a jump back from the chapter's end cancels its pending end
							audio.time = lesreperes[nopage]; // on positionne le temps avant de remettre le livre en route
						}	
						indice ++;
					}
				}
						

			// Buttons are drawn with the default skin.
			GUI.skin = null;
				
			// Stop saves the current chapter as "provenance" and loads the chapter screen, scene 3.
			// cestfini = 3 keeps any further passes of this object from drawing text.
			if (GUI.Button(new Rect(xboutonbas2,yboutonbas,taillebouton,taillebouton),boutonstop))

			{
				PlayerPrefs.SetInt("provenance",nochapitre);
				Application.LoadLevel(3);
				cestfini = 3;
			}
			else

			{

				// Previous button; the else belongs to the nopage test. On the first page it
				// pauses at time 0 and sets cestfini to 2, so the next pass, seeing a time under
				// balise, goes to the previous chapter.
				if (GUI.Button(new Rect(x1boutonhaut,yboutonhaut,taillebouton,taillebouton),boutonarriere))
			       if (nopage > 0 )
			       {
					nopage --;
					// Rounding the marker to tenths keeps the seek on the same tenth that the page
					// lookup compares against.
					travailfloat = lesreperes[nopage];
					travailfloat*=10; 
					travailfloat = Mathf.Round(travailfloat); 
					travailfloat /=10;
					audio.time = travailfloat	;
				}
				else
				{
					audio.time  = 0;
					audio.Pause();
					cestfini = 2;
				}
			
				// Next button: it seeks to the next page start; on the last page it pauses at time
				// 0 with cestfini 1, which moves to the next chapter or ends the book on the next
				// pass.
				if (GUI.Button(new Rect(x2boutonhaut,yboutonhaut,taillebouton,taillebouton),boutonavant))
				   if (nopage < nbpages - 1)
				   {
						nopage ++;
						debug1 = nopage;
						travailfloat = lesreperes[nopage];
						travailfloat*=10; 
		    			travailfloat = Mathf.Round(travailfloat); 
						travailfloat /=10;
						audio.time = travailfloat;
						debug2 = lesreperes[nopage];
				}
				else
				{
					audio.time = 0;
					audio.Pause();
					cestfini = 1;
				}
				// Magnifier: each press moves to the next size and saves it; a font other than the
				// five leaves everything unchanged.
				if (GUI.Button(new Rect((largeur - taillebouton)/2,(hauteur-taillebouton)/2,taillebouton,taillebouton),boutonloupe))
				{
					if (lestyle.font == font20)
					{	lestyle.font = font24;
						PlayerPrefs.SetInt("font",24);
					}
					else if (lestyle.font == font24)
					{	lestyle.font  = font28;
						PlayerPrefs.SetInt("font",28);
					}
					else if (lestyle.font == font28)
					{	lestyle.font = font32;
						PlayerPrefs.SetInt("font",32);
					}
					else if (lestyle.font == font32)
					{	lestyle.font = font40;
						PlayerPrefs.SetInt("font",40);
					}
					else if (lestyle.font == font40)
					{	lestyle.font = font20;
						PlayerPrefs.SetInt("font",20);
					}
					
					// Keeps the title pages the same size as the body.
					lestyletitre.font = lestyle.font;

				}
					
		
				// Pause and play share one rectangle: enpause decides which texture is drawn, and
				// pressing it switches playback and the flag.
				if (enpause== 0 && GUI.Button(new Rect(xboutonbas,yboutonbas,taillebouton,taillebouton),boutonpause))
				   {
					audio.Pause();
					enpause = 1;
				}
				// Play resumes from the paused position and clears the flag, so the coroutine no
				// longer re-pauses after a load.
				if (enpause == 1 && GUI.Button(new Rect(xboutonbas,yboutonbas,taillebouton,taillebouton),boutonplay))
				{  	
					audio.Play();
					enpause = 0;
				}
			}
		}
		
	}
	

	
} 
