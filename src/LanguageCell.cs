/*
 * Language list row: shows the language name with its flag and a tick for the selection, and a
 * click passes the language to the enclosing settings panel.
 */
using UnityEngine;
using System;

public class LanguageCell : MonoBehaviour {
    public UISprite m_Flag;
    public UILabel m_LanguageName;
    public UISprite m_Tick;
    private String picturePath;

	// Use this for initialization
	public void Init(string language) {
		m_LanguageName.text = language;
        // The flag is found by column: the language's position in the KEY row picks the same
        // position in the Flag row, so index 2 gives flags[2]; an unknown language falls back to
        // index 0.
        int index = 0;
        string[] keys;
        if (Localization.dictionary.TryGetValue("KEY", out keys)) {
            for (int i = 0; i < keys.Length; i++) {
                if (keys[i] == language) {
                    index = i;
                    break;
                }
            }
        }
        // Used when the Flag row is missing or shorter than the index.
        string flagName = "en-US";
        string[] flags;
        if (Localization.dictionary.TryGetValue("Flag", out flags)) {
            for (int i = 0; i < flags.Length; i++) {
                if (i == index) {
                    flagName = flags[i];
                    break;
                }
            }
        }
        m_Flag.spriteName = flagName;
	}

	public void ToggleCheck (bool value) {
		m_Tick.gameObject.SetActive (value);
	}

	// The cell's button: the settings panel takes this cell's language.
	public void OnLanguageClick () {
		NGUITools.FindInParents<SettingsPanelController>(gameObject).SetLanguage(m_LanguageName.text);
	}

}
