/*
 * Holds one static music-enable flag, shared across all instances, true by default.
 */
using UnityEngine;

public class PluginConfig : MonoBehaviour
{

    static public bool IS_ENABLE_MUSIC = true;

}
