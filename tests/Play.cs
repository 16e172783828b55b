using System;
using System.IO;
using KubePlayer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kube.Tests
{
    /// <summary>Starts the player as a new user would (a data folder of its own) and runs commands,
    /// keeping what the console printed.</summary>
    public sealed class Play : IDisposable
    {
        readonly StringWriter console = new StringWriter();
        readonly TextWriter original = Console.Out;

        public Play(string dataFolder = null)
        {
            Console.SetOut(console);
            Application.persistentDataPath = dataFolder ?? Directory.CreateTempSubdirectory("kube-test").FullName;
            Player.Start();
        }

        public string Output { get { return console.ToString(); } }

        /// <summary>Runs the commands and returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            int from = console.GetStringBuilder().Length;
            foreach (string c in commands) Player.Run(c);
            return console.ToString().Substring(from);
        }

        public string Show() { return Player.Show(); }

        public static GameObject Find(string name) { return Player.Find(name); }

        public void Dispose() { Console.SetOut(original); }
    }
}
