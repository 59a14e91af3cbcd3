/*
 * The start: does the Unity player's part and no more. It starts the stand-in servers on
 * 127.0.0.1, registers the scenes, loads the scene named on the command line (Login by default)
 * and runs frames, taking typed taps from standard input between them.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Player.Start(args.Length > 0 ? args[0] : "Login");
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            while (!PlayerLoop.QuitRequested)
            {
                PlayerLoop.RunFrame();
                while (!PlayerLoop.QuitRequested && lines.TryTake(out var line))
                {
                    if (!Commands.Run(line, Console.Out)) Application.Quit();
                }
                if (!PlayerLoop.QuitRequested && lines.IsCompleted) Application.Quit();
                Thread.Sleep((int)(Time.deltaTime * 1000));
            }
            Player.Stop();
            return 0;
        }
    }
}
