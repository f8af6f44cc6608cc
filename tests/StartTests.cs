/*
 * Drives the game through GameFixture's text commands and checks the shown scene tree and the save
 * at start and in the title and menu flow. The first test starts a fixture, waits past Loading,
 * and checks the defaults in Player.xml against PlayerProperties.ppts. It then edits the file and
 * starts a second fixture on the same Save folder to show the file is read back. The second test
 * moves through Jinru, ShengJiKey and Back with menuMessage and checks which Camera/Anchor
 * subtrees are listed.
 */
using System.IO;
using Xunit;

public class StartTests
{
	/// <summary>The first start writes Player.xml, loads it, fills the bar and opens MeunMain; a second start loads the same save.</summary>
	[Fact]
	public void FirstStartMakesTheSaveAndSecondStartLoadsIt()
	{
		using (GameFixture first = new GameFixture())
		{
			// Right after construction the Loading scene is shown, and "wait 2" lets it pass to
			// MeunMain.
			Assert.Contains("scene Loading", first.Run("show"));
			string menu = first.Run("wait 2", "show");
			Assert.Contains("scene MeunMain", menu);
			Assert.Contains("Camera/Anchor/Logo/Music/Sprite sprite UI_Music", menu);
			Assert.True(File.Exists(Path.Combine(first.Save, "Player.xml")));
			Assert.Equal("50", first.Saved("金币"));
			Assert.Equal("100", first.Saved("体力"));
			Assert.Equal(50, PlayerProperties.ppts.Gold);
			Assert.Equal(100, PlayerProperties.ppts.Prop_Item_Tili);
			Assert.Equal(1f, PlayerProperties.ppts.LodingTime);

			// Quitting ends this run first, so the edited file below is what the second fixture
			// finds at start.
			first.Run("quit");
			string xml = File.ReadAllText(Path.Combine(first.Save, "Player.xml"));
			// The value 777 is one a fresh start would not write, so seeing it in the label and in
			// Saved shows the save was loaded and not reset.
			File.WriteAllText(Path.Combine(first.Save, "Player.xml"), xml.Replace("<金币>50</金币>", "<金币>777</金币>"));
			using (GameFixture second = new GameFixture(first.Save))
			{
				string again = second.Run("wait 2", "call menuMessage Jinru", "wait 2", "show");
				Assert.Contains("scene MeunMain", again);
				Assert.Contains("Camera/Anchor/Money/Gold label \"777\"", again);
				Assert.Equal("777", second.Saved("金币"));
			}
		}
	}

	/// <summary>Jinru opens the menu, Back returns to the title; Back from a sub-panel returns to the menu.</summary>
	[Fact]
	public void TitleAndMenu()
	{
		using (GameFixture g = new GameFixture())
		{
			string menu = g.Run("wait 2", "call menuMessage Jinru", "wait 2", "show");
			Assert.Contains("Camera/Anchor/KaiShi/", menu);
			Assert.Contains("Camera/Anchor/Money/Gold label \"50\"", menu);
			Assert.DoesNotContain("Camera/Anchor/Logo/", menu);

			string up = g.Run("call menuMessage ShengJiKey", "show");
			Assert.Contains("Camera/Anchor/PlayerUP/", up);
			Assert.DoesNotContain("Camera/Anchor/KaiShi/", up);
			string back = g.Run("call menuMessage Back", "show");
			Assert.Contains("Camera/Anchor/KaiShi/", back);
			Assert.DoesNotContain("Camera/Anchor/PlayerUP/", back);

			// A second Back, from the menu itself, returns to the title and also hides the Money
			// panel.
			string title = g.Run("call menuMessage Back", "show");
			Assert.Contains("Camera/Anchor/Logo/Music/Sprite sprite UI_Music", title);
			Assert.DoesNotContain("Camera/Anchor/KaiShi/", title);
			Assert.DoesNotContain("Camera/Anchor/Money/", title);
			// Moving between panels leaves the saved 金币 value unchanged.
			Assert.Equal("50", g.Saved("金币"));
		}
	}
}
