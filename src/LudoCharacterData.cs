/*
 * Serializable data listing characters, each with per-colour tokens whose animation states pair a
 * TokenState with a SpriteAtlas; CreateAssetMenu lets the editor create the list as an asset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using Ludo.Data;
using UnityEngine.Serialization;

[System.Serializable]
public class LudoCharacter
{
    [System.Serializable]
    public struct AnimationState
    {
        public TokenState tokenState;

        public SpriteAtlas spriteAtlas;
    }

    [System.Serializable]
    public struct TokenColor
    {
        public Ludo.Data.Color color;

        public List<AnimationState> animationStates;
    }
    public string characterName;
    public List<TokenColor> tokens;
}

[CreateAssetMenu()]
public class LudoCharacterData : ScriptableObject
{
    public List<LudoCharacter> characters;
}
