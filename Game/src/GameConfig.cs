/*
 * The game's settings. It derives from PluginConfig, so GameConfig.IS_ENABLE_MUSIC is the plug-ins'
 * music flag.
 */
using UnityEngine;

public class GameConfig : PluginConfig {
	public enum GameLanguage { ENGLISH, CHINESE };

	static public GameLanguage GameLang = GameLanguage.ENGLISH;
}
