/*
 * Drives the menu through the settings screen in every language and compares the shown labels with
 * the language JSON files under the test binaries. Texts reads one such file as a flat
 * key-to-string map. The tests check the printed panel dump and single Text components, check that
 * the chosen language survives a Restart on the same saved data, and follow the Thai path, which
 * also swaps fonts and reshapes strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Language codes passed to SetLanguageInMenu; each one also names a file in
    /// Resources/Languages.
    /// </summary>
    static readonly string[] codes = { "_eng", "_fra", "_ger", "_rus", "_ita", "_spa", "_por", "_tur", "_pol", "_srb", "_gre", "_dut", "_dan", "_nor", "_fin", "_swe", "_chi", "_jap", "_kor", "_ind", "_th", "_mal", "_vie" };

    static Dictionary<string, string> Texts(string code)
    {
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources/Languages/" + code + ".json")));
    }

    [Fact]
    public void EveryLanguageRelabelsTheMenuAndSerbianOpensTheNextStartWithItsTitleScale()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.SettingsFromWorldsOrLevels");
            // Thai is left out here because its shown text is rewritten by ThaiFontAdjuster and so
            // never equals the raw file entry; the second test covers it.
            foreach (string code in codes.Where(c => c != "_th"))
            {
                Dictionary<string, string> texts = Texts(code);
                string shown = run.Type("click GameControllerMenu.SetLanguageInMenu " + code, "show");
                Assert.Contains("settings/settings: " + texts["settings"], shown);
                Assert.Contains("settings/languageBtn: " + texts["languageBtn"], shown);
                Assert.Equal(texts["quitGame"], GameObject.Find("Canvas").transform.Find("quitMenu/quitGame").GetComponent<Text>().text);
                Assert.Equal(texts["playBtn"], GameObject.Find("Canvas").transform.Find("levelMenu_1/card_1/playButton/play").GetComponent<Text>().text);
                // The Thai button label is read from each language's own file, so it changes with
                // the chosen language too.
                Assert.Equal(texts["lngThai"], GameObject.Find("Canvas").transform.Find("language/lngThai").GetComponent<Text>().text);
            }
            run.Type("click GameControllerMenu.SetLanguageInMenu _srb", "quit");

            // Restart keeps the saved data, so the last choice, Serbian, must label the logo
            // screen of the next start.
            run.Restart();
            Assert.Contains("logo/startButton: " + Texts("_srb")["startButton"], run.Type("show"));
            Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), GameObject.Find("gameText").transform.localScale);
        }
    }

    [Fact]
    public void ThaiSwapsEveryFontAndAdjustsTheTextsThenSwitchingBackRestoresTheFonts()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.SettingsFromWorldsOrLevels");
            GameControllerMenu menu = Object.FindObjectsOfType<GameControllerMenu>().Single();
            Text settings = GameObject.Find("Canvas").transform.Find("settings/settings").GetComponent<Text>();
            Assert.Equal(menu.normalFonts[0], settings.font);

            run.Type("click GameControllerMenu.SetLanguageInMenu _th");
            // FindObjectsOfTypeAll also returns inactive Text components, so the font of every
            // panel is checked, not only the visible ones.
            Assert.All(Resources.FindObjectsOfTypeAll<Text>(), t => Assert.Equal(menu.thaiFonts[0], t.font));
            string thai = Texts("_th")["settings"];
            Assert.NotEqual(thai, settings.text);
            Assert.Equal(ThaiFontAdjuster.Adjust(thai), settings.text);

            run.Type("click GameControllerMenu.SetLanguageInMenu _eng");
            Assert.All(Resources.FindObjectsOfTypeAll<Text>(), t => Assert.Equal(menu.normalFonts[0], t.font));
            Assert.Equal("Settings", settings.text);
        }
    }
}
