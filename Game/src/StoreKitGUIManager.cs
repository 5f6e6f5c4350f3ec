/*
 * Defines an empty MonoBehaviour component that can attach to a GameObject but adds no behaviour.
 */
using UnityEngine;


public class StoreKitGUIManager : MonoBehaviour
{
}
