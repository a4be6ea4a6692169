/*
 * Checks that the device language picks the menu and level texts among the languages the config
 * offers. German is offered as the config stands, Japanese falls back to English, and Polish and
 * Chinese work once the config lists them.
 */
using Xunit;

public class LanguageTests
{
	[Fact]
	public void GermanDeviceGetsGermanMenuAndLevelLabels ()
	{
		Play.Fresh ("UNITY_SYSTEM_LANGUAGE=German");
		Play.Run ("wait 6", "click Play");
		// The trailing space is part of the translated text.
		Assert.Equal ("STUFEN ", Play.Text ("SelectLevel"));
		Assert.Equal ("Kristalle kaufen", Play.Get<MyWords> ("_GM").PurchaseTextLabel[0].text);
		Play.Run ("click Level 1");
		Assert.Equal ("Stufe 1", Play.Text ("LevelText"));
		Assert.Equal ("Lernprogramm ", Play.Text ("Tutorial"));
		Assert.Equal ("Verloren!", Play.Get<MyWords> ("_GM").Lose.text);
		Assert.Equal ("Drücke auf die Taste", Play.Text ("WaveText"));
		Play.Run ("load HardLevel", "wait 0.1");
		Assert.Equal ("endlose Ebene", Play.Text ("LevelText"));
		Assert.Equal ("Endlose Wellen", Play.Text ("WaveNumberText"));
	}

	[Fact]
	public void LanguageTheConfigDoesNotOfferFallsBackToEnglish ()
	{
		Play.Fresh ("UNITY_SYSTEM_LANGUAGE=Japanese");
		Play.Run ("wait 6", "click Play");
		Assert.Equal ("LEVELS", Play.Text ("SelectLevel"));
		Play.Run ("click Level 1");
		Assert.Equal ("Level 1", Play.Text ("LevelText"));
	}

	[Fact]
	public void PolishAndChineseDevicesGetTheirOwnTextsWhenTheConfigOffersThem ()
	{
		// Adds PL and ZH right after EN in the config's language list; both fresh starts use this
		// config.
		string config = Play.Config (c => c.Replace ("\"EN\",", "\"EN\", \"PL\", \"ZH\","));
		Play.Fresh ("UNITY_SYSTEM_LANGUAGE=Polish", config);
		Play.Run ("wait 6", "click Play");
		Assert.Equal ("POZIOMY ", Play.Text ("SelectLevel"));
		Assert.Equal ("Sklep bonusów: ", Play.Get<MyWords> ("_GM").BonusShopLabel.text);
		Play.Fresh ("UNITY_SYSTEM_LANGUAGE=ChineseSimplified", config);
		Play.Run ("wait 6", "click Play");
		Assert.Equal ("级别", Play.Text ("SelectLevel"));
	}
}
