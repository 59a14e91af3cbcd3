/*
 * Starts the stand-in servers at the addresses of the ConnectionConfigs asset (all on 127.0.0.1),
 * registers the scenes once and loads the first one.
 */
using System;
using Backend;
using SmartFoxServer.StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Player
    {
        static bool _started;
        public static readonly SfsServer SmartFox = new SfsServer();
        public static readonly BackendServer Backend = new BackendServer();

        public static void Start(string scene)
        {
            if (!_started)
            {
                _started = true;
                Scenes.Register();
                var configs = Resources.Load<ConnectionConfigs>("ConnectionConfigs");
                SmartFox.Start(configs.host, configs.port);
                Backend.Start(new Uri(configs.apiUrl).GetLeftPart(UriPartial.Authority) + "/");
            }
            SceneManager.LoadScene(scene);
        }

        public static void Stop()
        {
            SmartFox.Stop();
            Backend.Stop();
        }
    }
}
