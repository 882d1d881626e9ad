/*
 * Drives the menu scenes through Host clicks, key presses and waits, and judges each result by
 * which panel is centred, audio mute flags, the dumped screen text or the loaded scene name. Each
 * Start is a new run of the program on the test's own data folder. Calling Start twice in one test
 * therefore checks what a second run reads back, which is how saved sound settings are tested.
 * Steps that need panels or scenes to finish moving are preceded by Host.Wait calls, so removing a
 * wait can change which panel or scene a later assertion sees.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Example.Scenes;
using UnityEngine;
using Xunit;
using Config = GlobalConfiguration.ConfigurationType;

namespace Tests
{
	public class MenuTests : Session
	{
		/// <summary>
		/// Single throws unless exactly one panel is in the "Center" state, so every check also
		/// fails if two panels are centred at once or none is.
		/// </summary>
		static string Centred() { return Menu.Panels.Single(p => p.State == "Center").name; }

		[Fact]
		public void PanelsSlideInAndBackAndAWrongPanelActionDoesNothing()
		{
			Start("Menu");
			Host.Click("Options");
			Assert.Equal("OptionsMenu", Centred());
			Host.Click("Credits");
			Assert.Equal("CreditsMenu", Centred());
			// A button of a panel that is not centred (only reachable while panels slide).
			Player.Click(Host.Find("Options"));
			// The click on a button of the off-centre Options panel must not move anything, so
			// Credits stays centred.
			Assert.Equal("CreditsMenu", Centred());
			Host.Click("CreditsBack");
			Host.Click("OptionsBack");
			Assert.Equal("MainMenu", Centred());
			Host.Click("Exit");
			Assert.Equal("ExitSureMenu", Centred());
			// The same rule holds on the exit confirmation: a Credits button outside that panel
			// leaves ExitSureMenu in place.
			Player.Click(Host.Find("Credits"));
			Assert.Equal("ExitSureMenu", Centred());
			Host.Click("No");
			Assert.Equal("MainMenu", Centred());
		}

		[Fact]
		public void PlayClosesTheGateAndOpensTheMapOnceALevelIsPassed()
		{
			Start("Menu");
			// With level one already won, Play is expected to lead to the Levels map rather than
			// into a game, as it does for a new user.
			Report(Won(1, 2000, 3));
			Host.Wait(2);
			AudioSource music = Find<AudioSource>("FadeSound");
			// The baseline volume is taken after the two-second wait; half a second after Play it
			// must be more than 0.3 lower, for example below 0.7 from 1.0.
			float volume = music.volume;
			Host.Click("Play");
			Assert.Equal("Show", Find<Animator>("GateFadeScreen").State);
			Host.Wait(0.5f);
			Assert.True(music.volume < volume - 0.3f);
			Host.Wait(0.5f);
			Assert.Equal("Levels", Application.loadedLevelName);
		}

		[Fact]
		public void YesOnTheExitPanelEndsTheProgram()
		{
			Start("Menu");
			Host.Click("Exit");
			Host.Click("Yes");
			// The program does not really close here; Player only records that a quit was
			// requested.
			Assert.True(Player.QuitRequested);
		}

		[Fact]
		public void SoundAndMusicButtonsMuteTheirSourcesAndAreKeptForTheUser()
		{
			Start("Menu");
			Host.Wait(1);
			Host.Click("Options");
			Host.Click("Sound");
			Assert.True(Find<AudioSource>("Play").mute);
			Assert.False(Find<AudioSource>("FadeSound").mute);
			Host.Click("Music");
			Assert.True(Find<AudioSource>("FadeSound").mute);
			// Sound mutes the button sources but not FadeSound, and only Music mutes FadeSound, so
			// the two settings are independent.
			Assert.Contains("option Sound: SoundOff", Screen());

			List<string> heard = new List<string>();
			// The hook records every clip played unmuted while the second run loads, so the saved
			// Sound setting must already apply before the panels slide in.
			Player.OnSound = source => { if (!source.mute) heard.Add(source.clip.name); };
			Start("Menu");
			// The hook is cleared before further clicks so only loading sounds are recorded.
			Player.OnSound = null;
			Assert.DoesNotContain("Slide", heard);
			Assert.True(Find<AudioSource>("Play").mute);
			Assert.True(Find<AudioSource>("HelpDevelopers").mute);
			Host.Click("Options");
			Host.Click("Sound");
			Assert.False(Find<AudioSource>("Play").mute);
			Assert.Contains("option Sound: SoundOn", Screen());
			// Turning Sound back on leaves Music off, showing that each option is saved on its
			// own.
			Assert.Contains("option Music: MusicOff", Screen());
		}

		[Fact]
		public void TheLanguageButtonSwitchesTheTextsAtOnce()
		{
			Start("Levels");
			// From the Levels scene, Escape followed by a one-second wait brings up a menu whose
			// Options button can be clicked.
			Host.Key("Escape");
			Host.Wait(1);
			Host.Click("Options");
			Assert.Contains("OptionsTitleText: Options", Screen());
			Host.Click("Language");
			Assert.Contains("OptionsTitleText: Opções", Screen());
			Host.Click("OptionsBack");
			string tip = Find<TextMesh>("TipText").text;
			// The tip is only checked for membership in the Portuguese word list, so the test does
			// not depend on which tip was drawn.
			Assert.Contains(LanguageWords("Portuguese"), w => w == tip);
			Host.Click("Options");
			Host.Click("Language");
			Assert.Contains("option Language: English", Screen());
			Assert.Contains(LanguageWords("English"), w => w == Find<TextMesh>("TipText").text);
		}

		static IEnumerable<string> LanguageWords(string language)
		{
			string xml = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Languages.xml"));
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement[language].ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.InnerText);
		}

		[Fact]
		public void HiddenTutorialsAreKeptAndTheGameShowsNone()
		{
			Start("Menu");
			Host.Click("Options");
			Host.Click("HideTutorials");
			Assert.Contains("option HideTutorials: HideTutorialsOff", Screen());
			// Level 5 is set through the static GameScene.level before loading Game, and with
			// tutorials hidden no tutorial clone appears.
			GameScene.level = LevelsDataAccess.GetSPAdventureLevel(5);
			Player.Load("Game");
			Host.Wait(1);
			Assert.Null(Host.Find("WindowsTutorial(Clone)"));

			// Changing the setting through LUserLogic and reloading the scene shows the same
			// level's tutorial in its Creation state.
			LUserLogic.SetConfiguration(Config.HIDE_TUTORIALS, false);
			Player.Load("Game");
			Host.Wait(1);
			Assert.Equal("Creation", Find<Animator>("WindowsTutorial(Clone)").State);
		}

		[Fact]
		public void TheCreditsPanelPagesAndWrapsAndNextTipShowsAnotherTip()
		{
			Start("Menu");
			TextMesh tip = Find<TextMesh>("TipText");
			HashSet<string> tips = new HashSet<string> { tip.text };
			// Five NextTip clicks are gathered in a set, so more than one distinct text proves the
			// tip changes without depending on the seed's order.
			for (int i = 0; i < 5; i++)
			{
				Host.Click("NextTip");
				tips.Add(tip.text);
			}
			Assert.True(tips.Count > 1);

			Host.Click("Options");
			Host.Click("Credits");
			TextMesh credits = Find<TextMesh>("CreditsTextText");
			string first = credits.text;
			Host.Click("NextPage");
			Assert.StartsWith("MADE WITH", credits.text);
			// The credits panel has two pages: NextPage shows the page starting "MADE WITH", and a
			// second NextPage wraps back to the first.
			Host.Click("NextPage");
			Assert.Equal(first, credits.text);
		}

		[Fact]
		public void TheMenuShowsTheUsersNameAndTotalStars()
		{
			Start("Menu");
			Report(Won(1, 1600, 2));
			Player.Load("Menu");
			// Menu is loaded again after the report so the star total is read fresh; two stars
			// from level one give a total of 2.
			Host.Wait(0.1f);
			Assert.Contains("Username: User 0", Screen());
			Assert.Contains("TotalStarsText: 2", Screen());
		}

		[Fact]
		public void TheCreditsSceneShowsPageOneItsButtonsSwitchPagesAndEscapeLeaves()
		{
			Start("Menu");
			Host.Click("CreditsScene");
			Host.Wait(1);
			Assert.Equal("Credits", Application.loadedLevelName);
			GUIText text = Find<GUIText>("Credits");
			Assert.StartsWith("CREDITS", text.text);
			// The Credits scene pages with its own GUI buttons "2" and "1", and Escape returns to
			// Menu with no wait.
			Host.Gui("2");
			Assert.StartsWith("MADE WITH", text.text);
			Host.Gui("1");
			Assert.StartsWith("CREDITS", text.text);
			Host.Key("Escape");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}
}
