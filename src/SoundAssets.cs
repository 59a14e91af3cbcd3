/*
 * Pairs each SoundType with a clip, a music flag, a volume from 0 to 1 and a pitch from 0.1 to 3,
 * and collects these entries in a list asset.
 */
using System;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Serializable]
public class Sound
{
    public SoundType soundType;
    public AudioClip clip;
    public bool isMusic = false;
    [Range(0f, 1f)] public float volume = 1f;
    [Range(0.1f, 3f)] public float pitch = 1f;
}

[CreateAssetMenu]
[Unique]
public class Sounds : ScriptableObject
{
    public List<Sound> list;
}
