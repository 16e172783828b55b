using System;
using System.Collections.Generic;
using UnityEngine;

namespace KubePlayer
{
    /// <summary>
    /// ScanGame (build index 1). The base builder makes the scan scene's objects; other files add
    /// their parts through Parts, finding the base's objects in Context.Named.
    /// </summary>
    public static class ScanGameScene
    {
        public sealed class Context
        {
            public Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();
        }

        public static readonly List<Action<Context>> Parts = new List<Action<Context>>();

        [Setup]
        static void Register()
        {
            Engine.RegisterScene("ScanGame", Build);
        }

        static void Build()
        {
            var ctx = new Context();
            ctx.Named["Main Camera"] = Kit.Camera();
            foreach (Action<Context> part in Parts) part(ctx);
        }
    }
}
