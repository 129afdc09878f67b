/*
 * Stores two Texture2D arrays, named for iOS and Android, as ScriptableObject data.
 */
using UnityEngine;

public class IconsData : ScriptableObject
{
        public Texture2D[] iOSTextures;
        public Texture2D[] androidTextures;
}
