/*
 * Asset holding the server host, zone, ports and REST base URL, stored as a unique network-context
 * component.
 */
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Network, Unique, CreateAssetMenu]
public class ConnectionConfigs : ScriptableObject
{
    public string host;
    public string zone;
    public int port;
    public int wsPort;
    public string apiUrl;
}
